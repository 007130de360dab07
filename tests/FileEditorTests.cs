using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace Notes_Keeper.Tests
{
    public class FileEditorTests
    {
        static T Field<T>(FileEditor editor, string name) =>
            (T)typeof(FileEditor).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);

        /// <summary>Opens the file as the start does, types a word at its end, clicks Save and
        /// returns what the file then holds on disk.</summary>
        static string EditAndSave(TestData data, string name, string content)
        {
            string path = data.PathOf(name);
            File.WriteAllText(path, content);
            FileEditor.Data_Folder = data.Folder;
            using (var editor = new FileEditor(new[] { path }))
            {
                editor.Show();
                var note = Field<RichTextBox>(editor, "note_txt");
                note.Select(note.TextLength, 0);
                note.SelectedText = " changed";
                Assert.StartsWith("*", editor.Text);
                Field<ToolStripButton>(editor, "saveB").PerformClick();
                Assert.False(editor.Text.StartsWith("*"));
            }
            return File.ReadAllText(path);
        }

        [Fact]
        public void AnRtfFileIsSavedBackAsRichTextWithTheChange()
        {
            using (var data = new TestData())
            {
                string saved = EditAndSave(data, "a.rtf", @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 plain \b bold\b0\par}");
                Assert.StartsWith(@"{\rtf", saved);
                Assert.Contains(@"\b bold", saved);
                Assert.Contains("changed", saved);
            }
        }

        [Fact]
        public void ATextFileIsSavedBackAsPlainTextWithTheChange()
        {
            using (var data = new TestData())
                Assert.Equal("line one\nline two changed", EditAndSave(data, "a.txt", "line one\nline two"));
        }

        [Fact]
        public void FindSelectsTheFirstMatchOfTheSelectedWord()
        {
            using (var data = new TestData())
            {
                string path = data.PathOf("find.txt");
                File.WriteAllText(path, "a bold and bold");
                FileEditor.Data_Folder = data.Folder;
                using (var editor = new FileEditor(new[] { path }))
                {
                    editor.Show();
                    var note = Field<RichTextBox>(editor, "note_txt");
                    note.Select(11, 4);
                    Field<ToolStripMenuItem>(editor, "searchThisNoteForToolStripMenuItem").PerformClick();
                    Application.OpenForms.OfType<Replace>().Single().Close();
                    Assert.Equal(2, note.SelectionStart);
                    Assert.Equal(4, note.SelectionLength);
                }
            }
        }

        [Fact]
        public void AMissingFileIsReportedAndSavingIsOff()
        {
            using (var data = new TestData())
            using (var closer = new Timer { Interval = 100 })
            {
                FileEditor.Data_Folder = data.Folder;
                // Error.Log shows a modal message box: the timer closes it (a form of this thread) as a user would.
                closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => !(f is FileEditor) && !f.InvokeRequired).ToList().ForEach(f => f.Close());
                closer.Start();
                using (var editor = new FileEditor(new[] { data.PathOf("missing.rtf") }))
                {
                    editor.Show();
                    Assert.False(Field<ToolStripButton>(editor, "saveB").Enabled);
                }
                var logged = XDocument.Load(data.PathOf("Log.xml")).Root.Elements("Error").Select(x => x.Element("Other_Message").Value);
                Assert.Contains(logged, m => m.StartsWith("Failed to open"));
            }
        }
    }
}
