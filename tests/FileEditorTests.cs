/*
 * Opens real files from the test's Data folder in the standalone FileEditor window and drives it
 * through its private controls and menu items, read by reflection. The tests cover saving rich and
 * plain text, find and find previous, case changes, a file that cannot be opened, and mailing a
 * note. FileEditor.Data_Folder is static and set before each editor is built, so logs land in the
 * test folder, where Log.xml is read back. Message boxes the editor raises are closed by a Windows
 * Forms timer on this thread.
 */
using System;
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
        /// <summary>
        /// Reads a private instance field of FileEditor, as its designer-made controls are stored.
        /// </summary>
        static T Field<T>(FileEditor editor, string name) =>
            (T)typeof(FileEditor).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);

        /// <summary>Opens the file as the start does and shows the editor.</summary>
        static FileEditor Open(TestData data, string name, string content)
        {
            string path = data.PathOf(name);
            File.WriteAllText(path, content);
            // Set before the editor is built, because it is static and shared by every editor.
            FileEditor.Data_Folder = data.Folder;
            var editor = new FileEditor(new[] { path });
            editor.Show();
            return editor;
        }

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
                // A star at the start of the title marks unsaved changes; saving clears it.
                Assert.StartsWith("*", editor.Text);
                Field<ToolStripButton>(editor, "saveB").PerformClick();
                Assert.False(editor.Text.StartsWith("*"));
            }
            // The file is read after the editor is disposed, so what is checked is only what Save
            // wrote.
            return File.ReadAllText(path);
        }

        [Fact]
        public void AnRtfFileIsSavedBackAsRichTextWithTheChange()
        {
            using (var data = new TestData())
            {
                // A small RTF file with one bold word; after saving, the header, the bold run and
                // the typed word must all be there.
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
                    // Selects the second "bold" at index 11; the search starts from the top, so
                    // the first match, at index 2, is what ends up selected.
                    note.Select(11, 4);
                    Field<ToolStripMenuItem>(editor, "searchThisNoteForToolStripMenuItem").PerformClick();
                    // Single also checks that just one find window was opened; it is closed before
                    // the selection is read.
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
                    // A file that failed to open leaves Save disabled.
                    Assert.False(Field<ToolStripButton>(editor, "saveB").Enabled);
                }
                // Each logged error keeps its text in an Other_Message element.
                var logged = XDocument.Load(data.PathOf("Log.xml")).Root.Elements("Error").Select(x => x.Element("Other_Message").Value);
                Assert.Contains(logged, m => m.StartsWith("Failed to open"));
            }
        }

        [Fact]
        public void FindPreviousEndsInAnEmptyNoteAndWrapsToALoneMatchAtTheStart()
        {
            using (var data = new TestData())
            {
                // Two runs: an empty note, where the search must end with a status, and a note
                // whose only match is at the very start.
                foreach (string text in new[] { "", "abc def" })
                    using (var editor = Open(data, "find.txt", text))
                    {
                        // The Replace menu item opens the find window used for find previous.
                        Field<ToolStripMenuItem>(editor, "replaceToolStripMenuItem").PerformClick();
                        var find = Application.OpenForms.OfType<Replace>().Single();
                        ((TextBox)typeof(Replace).GetField("find_txt", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(find)).Text = "abc";
                        var previous = (Button)typeof(Replace).GetField("findPreviousB", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(find);
                        previous.PerformClick();
                        previous.PerformClick();   // wraps from the top to the same match
                        string status = find.status;
                        find.Close();
                        var note = Field<RichTextBox>(editor, "note_txt");
                        if (text.Length == 0)
                            Assert.Equal("abc can't be found", status);
                        else
                            Assert.Equal((0, 3), (note.SelectionStart, note.SelectionLength));
                    }
            }
        }

        [Fact]
        public void CaseChangesKeepLettersWithoutCaseAndLowerAccentedOnes()
        {
            // An RTF note with a bold word starting with an accented capital, two characters that
            // have no case, and "aB".
            using (var data = new TestData())
            using (var editor = Open(data, "case.rtf", @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 \b \'c9COLE\b0  \u28450?\u23383? aB\par}"))
            {
                var note = Field<RichTextBox>(editor, "note_txt");
                note.SelectAll();
                Field<ToolStripMenuItem>(editor, "toLowerToolStripMenuItem").PerformClick();
                // Lowering changes only letters with case; TrimEnd drops the trailing paragraph
                // break the box adds.
                Assert.Equal("\u00e9cole \u6f22\u5b57 ab", note.Text.TrimEnd('\n'));
                note.Select(0, 1);
                // The case change keeps the run's bold formatting.
                Assert.True(note.SelectionFont.Bold);
                note.SelectAll();
                // Inverting the lowered text turns every cased letter upper again and leaves the
                // others.
                Field<ToolStripMenuItem>(editor, "toINVERTCaseToolStripMenuItem").PerformClick();
                Assert.Equal("\u00c9COLE \u6f22\u5b57 AB", note.Text.TrimEnd('\n'));
            }
        }

        [Fact]
        public void ANoteTitledWithASlashIsMailedAsAnAttachmentAndWithoutMapiAsText()
        {
            using (var data = new TestData())
            using (var editor = Open(data, "a.rtf", @"{\rtf1 Hello}"))
            using (var closer = new Timer { Interval = 100 })
            {
                // A failure is shown in a modal message box: the timer closes it.
                closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => !(f is FileEditor) && !f.InvokeRequired).ToList().ForEach(f => f.Close());
                closer.Start();
                string outbox = data.PathOf("outbox.txt"), path = Environment.GetEnvironmentVariable("PATH");
                // Without MAPI, Mono starts the mailto link as a program looked up in PATH: one named as the link stands in for the mail client.
                string link = data.PathOf("mailto:?Subject=Plan%201%2F2&Body=Hello");
                // A shell script that does nothing, named exactly as the link so it is found in
                // PATH.
                File.WriteAllText(link, "#!/bin/sh\n");
                // The script must be executable to be started.
                System.Diagnostics.Process.Start("chmod", "+x \"" + link + "\"").WaitForExit();
                try
                {
                    // The slash in the title becomes an underscore in the attachment name, "Plan
                    // 1_2.rtf" in the temp folder, and is escaped as %2F in the link's subject.
                    Field<TextBox>(editor, "title_txt").Text = "Plan 1/2";
                    // The outbox file named here is where the attachment line is looked for
                    // afterwards.
                    Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
                    Field<ToolStripMenuItem>(editor, "asattachmentToolStripMenuItem").PerformClick();
                    // A path in a folder that does not exist makes the second send go by the link
                    // instead.
                    Environment.SetEnvironmentVariable("MAPI_OUTBOX", data.PathOf("missing/outbox.txt"));
                    // The test folder goes first in PATH so the script is found before anything
                    // else.
                    Environment.SetEnvironmentVariable("PATH", data.Folder + ":" + path);
                    Field<ToolStripMenuItem>(editor, "asemailToolStripMenuItem").PerformClick();
                }
                finally
                {
                    // The environment is put back even if a click throws, since later tests share
                    // it.
                    Environment.SetEnvironmentVariable("MAPI_OUTBOX", null);
                    Environment.SetEnvironmentVariable("PATH", path);
                }
                Assert.Contains("Attachment: " + Path.GetTempPath() + "Plan 1_2.rtf", File.ReadAllText(outbox));
                // Neither send may have logged an error.
                Assert.Empty(XDocument.Load(data.PathOf("Log.xml")).Root.Elements("Error"));
            }
        }
    }
}
