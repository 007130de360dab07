using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Notes_Keeper.Tests
{
    /// <summary>The program's Windows API imports reach the native stand-in through the dllmap in
    /// Notes_Keeper.exe.config.</summary>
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

        [Fact]
        public void TheTextColourButtonColoursTheSelection()
        {
            using (var data = new TestData())
            {
                string path = data.PathOf("a.rtf");
                File.WriteAllText(path, @"{\rtf1\ansi one two\par}");
                FileEditor.Data_Folder = data.Folder;
                using (var editor = new FileEditor(new[] { path }))
                {
                    editor.Show();
                    var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    var note = (RichTextBox)typeof(FileEditor).GetField("note_txt", flags).GetValue(editor);
                    var button = (ExHtmlEditor.ColorPicker.ThemeColorPickerToolStripSplitButton)typeof(FileEditor).GetField("color_cmb", flags).GetValue(editor);
                    button.Color = Color.Red;
                    note.Select(4, 3);
                    button.PerformButtonClick();
                    Assert.Equal(Color.Red.ToArgb(), note.SelectionColor.ToArgb());
                }
            }
        }

        [Fact]
        public void MailIsRecordedInTheOutbox()
        {
            using (var data = new TestData())
            {
                string outbox = data.PathOf("outbox.txt"), note = data.PathOf("note.rtf");
                Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
                try
                {
                    var mail = new SendByMAPI();
                    mail.AddAttachment(note);
                    Assert.Equal(0, mail.SendMailPopup("Shopping", "milk, bread"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("MAPI_OUTBOX", null);
                }
                string sent = File.ReadAllText(outbox);
                Assert.Contains("Subject: Shopping", sent);
                Assert.Contains("Attachment: " + note, sent);
                Assert.Contains("milk, bread", sent);
            }
        }
    }
}
