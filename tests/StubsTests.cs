using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IWshRuntimeLibrary;
using Xunit;

namespace Notes_Keeper.Tests
{
    /// <summary>The program's Windows API imports reach the native stand-in through the dllmap in
    /// Notes_Keeper.exe.config, and the outside libraries' stand-ins do their work.</summary>
    public class StubsTests
    {
        [Fact]
        public void FullRichtextBoxIsCreatedAndHoldsText()
        {
            using (var form = new Form())
            using (var box = new FullRichtextBox())
            {
                form.Controls.Add(box);
                form.Show();   // the handle: LoadLibrary in CreateParams, SendMessage in OnHandleCreated
                box.Text = "first line";
                box.SelectAll();
                box.SelectionFont = new Font(box.Font, FontStyle.Bold);
                Assert.Equal("first line", box.Text);
                Assert.Contains(@"\b", box.Rtf);
            }
        }

        [Fact]
        public void TreeThemeAndDragScrollCallsDoNotThrow()
        {
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
            using (var tree = new TreeView { Dock = DockStyle.Fill })
            {
                form.Controls.Add(tree);
                form.Show();
                SetTheme.setTheme(tree.Handle);
                Cursor.Position = tree.PointToScreen(new Point(5, 5));   // near the top: one step up
                tree.Scroll();
            }
        }

        // General_uc, which keeps the start-up shortcut, is not in the build yet: the stand-in alone.
        [Fact]
        public void ShortcutIsWrittenAndReadBack()
        {
            using (var data = new TestData())
            {
                string path = data.PathOf("Notes_Keeper.lnk");
                var shortcut = (IWshShortcut)new WshShell().CreateShortcut(path);
                shortcut.TargetPath = "/opt/notes/Notes_Keeper.exe";
                shortcut.WorkingDirectory = "/opt/notes";
                shortcut.Save();
                Assert.True(File.Exists(shortcut.FullName));
                Assert.Equal("/opt/notes/Notes_Keeper.exe", ((IWshShortcut)new WshShell().CreateShortcut(path)).TargetPath);
            }
        }
    }
}
