/*
 * Opens a FileEditor on a one-line RTF file in a temporary data folder. It then checks that
 * clicking the colour split button gives the selected text the button's chosen colour.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Notes_Keeper.Tests
{
    /// <summary>The program's jobs that run through a stand-in of stubs/.</summary>
    public class StubsTests
    {
        [Fact]
        public void TheTextColourButtonColoursTheSelection()
        {
            using (var data = new TestData())
            {
                string path = data.PathOf("a.rtf");
                File.WriteAllText(path, @"{\rtf1\ansi one two\par}");
                // FileEditor keeps its own Data_Folder, separate from the Form1 one that TestData
                // sets.
                FileEditor.Data_Folder = data.Folder;
                using (var editor = new FileEditor(new[] { path }))
                {
                    editor.Show();
                    // The rich text box and the button are private fields reached by reflection,
                    // so renaming note_txt or color_cmb breaks this test.
                    var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    var note = (RichTextBox)typeof(FileEditor).GetField("note_txt", flags).GetValue(editor);
                    var button = (ExHtmlEditor.ColorPicker.ThemeColorPickerToolStripSplitButton)typeof(FileEditor).GetField("color_cmb", flags).GetValue(editor);
                    button.Color = Color.Red;
                    // The plain text is "one two", so starting at index 4 and taking three
                    // characters selects "two".
                    note.Select(4, 3);
                    button.PerformButtonClick();
                    Assert.Equal(Color.Red.ToArgb(), note.SelectionColor.ToArgb());
                }
            }
        }
    }
}
