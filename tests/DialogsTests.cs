/*
 * Tests the program's dialogs and option pages by building each form, setting its controls by name
 * and invoking its private handlers through reflection, as a click or load would. Database tests
 * first create a fresh SQLite file holding one note and point the static Form1.connectionString at
 * it, so the dialogs under test read and write that note. Message boxes raised inside a handler
 * are closed by a timer on this thread. Tests that change the shared Settings.Default keep the old
 * value and put it back in a finally block.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Notes_Keeper.Properties;
using Xunit;

// Tests set the program's static Data folder and settings, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Notes_Keeper.Tests
{
    public class DialogsTests
    {
        /// <summary>Runs a dialog's private handler as its control would.</summary>
        static void Handle(object form, string handler, object sender = null) =>
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new[] { sender, EventArgs.Empty });

        /// <summary>A new database file in the test's Data folder, opened as the program's, holding one note.</summary>
        static long NewDatabaseWithNote(TestData data, string txt)
        {
            // The database goes in the test's own folder, so each test starts from an empty file
            // and leaves nothing behind.
            string file = data.PathOf("Test.nkdb");
            // The insert below needs the note table in this file, so the file is created before
            // anything connects to it.
            createdb_uc.CreateDatabase(file);
            // The connection string is static and the dialogs under test open it themselves, so
            // setting it here makes them work on this file.
            Form1.connectionString = new SQLiteConnectionStringBuilder { DataSource = file, Version = 3 }.ConnectionString;
            using (var conn = new SQLiteConnection(Form1.connectionString, true))
            using (var cmd = new SQLiteCommand("insert into note (title, txt, filetype, created, modified, position) values ('A note', @txt, 'file', date('now'), date('now'), 0)", conn))
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@txt", txt);
                cmd.ExecuteNonQuery();
                // The new note's rowid; the tests use it as the note's id, and PasswordColumns
                // finds the row by it.
                return conn.LastInsertRowId;
            }
        }

        /// <summary>
        /// Returns a note's password and passwordProtected values exactly as the reader gives them:
        /// an unset password comes back as DBNull.Value and the flag as a long.
        /// </summary>
        static object[] PasswordColumns(long id)
        {
            using (var conn = new SQLiteConnection(Form1.connectionString, true))
            using (var cmd = new SQLiteCommand("select password, passwordProtected from note where id = @id", conn))
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@id", id);
                using (var r = cmd.ExecuteReader())
                {
                    // The result of Read is not checked, so an id with no row makes the indexing
                    // below throw rather than return nulls.
                    r.Read();
                    return new[] { r[0], r[1] };
                }
            }
        }

        /// <summary>Closes each message box the code under test opens, as its user would.</summary>
        static void DismissingMessageBoxes(Form owner, Action action)
        {
            // A Windows Forms timer ticks on this thread's message loop, so it fires only while a
            // modal box inside action runs its own loop. At each 50 ms tick it closes every open
            // form except the owner.
            using (var timer = new Timer { Interval = 50 })
            {
                // ToList copies the forms first because closing one changes Application.OpenForms
                // while it is being walked.
                timer.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != owner).ToList()) f.Close(); };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Searches every nested control, not just direct children; with no match, indexing the
        /// empty result throws, and a control of another type fails the cast.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        [Fact]
        public void DateTimeFormListsTheSavedFormatsFirstThenTheStockOnes()
        {
            using (var data = new TestData())
            using (var form = new dateTime())
            {
                // The file is written before the load handler runs, so the saved format is read
                // and placed ahead of the stock ones.
                new XDocument(new XElement("Formats", new XElement("Format", "yyyy 'week'"))).Save(data.PathOf("DateFormats.xml"));
                Handle(form, "DateTime_Load");
                var list = Find<ListBox>(form, "listBox1");
                // The list shows dates, not formats, so each entry is compared with the current
                // time formatted the same way.
                Assert.Equal(System.DateTime.Now.ToString("yyyy 'week'"), list.Items[0]);
                Assert.Equal(System.DateTime.Now.ToString("dd/MM/yyyy"), list.Items[1]);
                // One saved format plus the stock list gives 25 entries, so the stock list holds
                // 24.
                Assert.Equal(25, list.Items.Count);
            }
        }

        [Fact]
        public void DateTimeFormSavesATypedFormatAndHandsOnItsText()
        {
            using (var data = new TestData())
            using (var form = new dateTime())
            {
                // An empty Formats root makes the typed format the first and only Format element
                // after saving.
                new XDocument(new XElement("Formats")).Save(data.PathOf("DateFormats.xml"));
                Handle(form, "DateTime_Load");
                string inserted = null;
                // fillFormat hands on the formatted date text, not the format string itself.
                form.fillFormat += text => inserted = text;
                Find<TextBox>(form, "format_txt").Text = "yyyy";
                Handle(form, "OkB_Click");
                Assert.Equal(System.DateTime.Now.ToString("yyyy"), inserted);
                // Casting an XElement to string reads its text value.
                Assert.Equal("yyyy", (string)XDocument.Load(data.PathOf("DateFormats.xml")).Root.Element("Format"));
            }
        }

        [Fact]
        public void DateTimeFormKeepsAFormatBeingTypedAndOffersNoStaleDate()
        {
            using (var data = new TestData())
            using (var form = new dateTime())
            {
                new XDocument(new XElement("Formats")).Save(data.PathOf("DateFormats.xml"));
                // Showing the form creates its handles, so focus and text-change events behave as
                // they do while typing.
                form.Show();
                var format = Find<TextBox>(form, "format_txt");
                format.Focus();
                // "H" alone is read as a one-letter standard format, which DateTime does not
                // define, and "HH '" leaves a quote open; both throw FormatException when used as
                // formats.
                foreach (string typed in new[] { "H", "HH '" })
                {
                    format.Text = typed;
                    Window.Pump();
                    Assert.Equal(typed, format.Text);
                    Assert.False(Find<Button>(form, "okB").Enabled);   // no date left over from the list to add
                }
                // A closed quote makes the format valid, and date_txt is checked at once, with no
                // pump, after the text is set.
                format.Text = "HH 'h'";
                Assert.Equal(System.DateTime.Now.ToString("HH 'h'"), Find<TextBox>(form, "date_txt").Text);
            }
        }

        [Fact]
        public void NotePasswordSetsThenRemovesANotesPassword()
        {
            using (var data = new TestData())
            {
                long id = NewDatabaseWithNote(data, "text");
                var node = new TreeNode("A note");
                string shown = null;
                using (var form = new NotePassword("A note", id, "0", node))
                {
                    // The dialog gets its password through this event, so the test wires in the
                    // same helper the program uses.
                    form.GetPasswordAsync += Helper.GetPasswordAsync;
                    form.updatePasswordBox += (state, n) => shown = state;
                    // In add mode the same word goes in both the new and current boxes.
                    Find<RadioButton>(form, "add_rb").Checked = true;
                    Find<TextBox>(form, "new_txt").Text = "secret";
                    Find<TextBox>(form, "current_txt").Text = "secret";
                    Handle(form, "applyB_Click");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Assert.Equal("1", shown);
                // The password is stored as the typed text and the flag reads back as the integer
                // 1.
                Assert.Equal(new object[] { "secret", 1L }, PasswordColumns(id));

                // The third argument "1" opens the dialog for a note that is already protected;
                // delete mode needs only the current password.
                using (var form = new NotePassword("A note", id, "1", node))
                {
                    form.GetPasswordAsync += Helper.GetPasswordAsync;
                    form.updatePasswordBox += (state, n) => shown = state;
                    Find<RadioButton>(form, "delete_rb").Checked = true;
                    Find<TextBox>(form, "current_txt").Text = "secret";
                    Handle(form, "applyB_Click");
                }
                Assert.Equal("0", shown);
                // Removing the password stores NULL and clears the flag to 0.
                Assert.Equal(new object[] { DBNull.Value, 0L }, PasswordColumns(id));
            }
        }

        [Fact]
        public void ExportWritesTheSelectedTreeNoteToATextFile()
        {
            using (var data = new TestData())
            using (var tree = new TreeView())
            {
                long id = NewDatabaseWithNote(data, "Hello export");
                // The tag ties the tree node to the inserted note's row; Export works from the
                // tree's selected node.
                var node = new TreeNode("A note") { Tag = new TagNode(id, "file", "", 0) };
                tree.Nodes.Add(node);
                tree.SelectedNode = node;
                using (var form = new Export(tree))
                {
                    Find<TextBox>(form, "desfolder_txt").Text = data.Folder;
                    Find<RadioButton>(form, "txt_rb").Checked = true;
                    // The export ends with a message box, which the helper closes so the handler
                    // can return.
                    DismissingMessageBoxes(form, () => Handle(form, "exportB_Click"));
                }
                // The file is named after the node's text plus .txt in the chosen folder; TrimEnd
                // allows a trailing newline.
                Assert.Equal("Hello export", File.ReadAllText(data.PathOf("A note.txt")).TrimEnd());
            }
        }

        [Fact]
        public void GeneralPageWritesTheStartupShortcutAndReadsItsTargetBack()
        {
            using (var page = new General_uc())
            {
                // The shortcut is real and lives outside the test folder, so the finally block
                // deletes it even when an assertion fails.
                page.CreateStartupShortcut();
                try
                {
                    string file = page.GetShortcutFile();
                    Assert.NotEqual("", file);
                    // getOriginalPath is private and takes the shortcut file's path, returning the
                    // target it points to.
                    var target = page.GetType().GetMethod("getOriginalPath", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { file });
                    Assert.Equal(Application.ExecutablePath, target);
                }
                finally
                {
                    page.DeleteStartupShortcut();
                }
                // After deletion an empty string means no shortcut is found.
                Assert.Equal("", page.GetShortcutFile());
            }
        }

        [Fact]
        public void OptionsDateAndTimePageSavesTheClockChoiceAndTellsTheWindow()
        {
            // Settings.Default is shared by every test and the program, so the old value is kept
            // and written back to disk afterwards.
            bool saved = Settings.Default.timeMain;
            try
            {
                using (var form = new Options(0))
                {
                    bool? shown = null;
                    form.timeStarter += show => shown = show;
                    // The page and its controls exist only after its button has been clicked.
                    Handle(form, "datetimeB_Click");
                    // The setting is cleared first, so checking the box is a real change and its
                    // effect can be seen.
                    Settings.Default.timeMain = false;
                    Find<CheckBox>(form, "maintime_cb").Checked = true;
                    // Checking the box both raises timeStarter with the new choice and writes the
                    // setting, with no apply step.
                    Assert.Equal(true, shown);
                    Assert.True(Settings.Default.timeMain);
                }
            }
            finally
            {
                Settings.Default.timeMain = saved;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void OptionsDateAndTimePageAppliesOnlyAFormatThatFormats()
        {
            string saved = Settings.Default.timeformat;
            try
            {
                using (var form = new Options(0))
                {
                    Handle(form, "datetimeB_Click");
                    var page = Find<Date_uc>(form, "Date_uc");
                    Find<RadioButton>(form, "cus_cb").Checked = true;
                    Find<TextBox>(form, "cus_txt").Text = "HH 'h";   // the quote is never closed
                    Handle(page, "applyB_Click");
                    // A new Settings instance reads the stored values rather than the in-memory
                    // Default, so it shows only what apply actually saved.
                    Assert.NotEqual("HH 'h", new Settings().timeformat);
                    Find<TextBox>(form, "cus_txt").Text = "HH 'h'";
                    Handle(page, "applyB_Click");
                    // With the quote closed the format works and apply stores it.
                    Assert.Equal("HH 'h'", new Settings().timeformat);
                }
            }
            finally
            {
                Settings.Default.timeformat = saved;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void ADisabledButtonCellPaintsTheTextTheGridHandsIt()
        {
            using (var grid = new DataGridView())
            {
                grid.Columns.Add(new DataGridViewDisableButtonColumn());
                grid.Rows.Add();
                var cell = (DataGridViewDisableButtonCell)grid.Rows[0].Cells[0];
                // The cell is disabled so that its own painting path is taken instead of the stock
                // button's.
                cell.Enabled = false;
                // A shared row is painted with the text in formattedValue; the cell itself holds none.
                string Paint(object text)
                {
                    using (var bitmap = new Bitmap(80, 24))
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        var bounds = new Rectangle(0, 0, 80, 24);
                        // Paint is called with the text as both value and formattedValue, as the
                        // grid passes it for a shared row.
                        typeof(DataGridViewDisableButtonCell).GetMethod("Paint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cell, new object[] {
                            graphics, bounds, bounds, 0, DataGridViewElementStates.None, text, text, "", grid.DefaultCellStyle,
                            new DataGridViewAdvancedBorderStyle(), DataGridViewPaintParts.All });
                        // Flattens the 80 × 24 = 1920 pixels row by row (i % 80 is the column, i /
                        // 80 the row) into one string of ARGB values, so two drawings compare as
                        // strings.
                        return string.Join(",", Enumerable.Range(0, 80 * 24).Select(i => bitmap.GetPixel(i % 80, i / 80).ToArgb()));
                    }
                }
                // The two drawings differ only if the cell draws the text it was handed; drawing
                // its own empty value would give identical pixels.
                Assert.NotEqual(Paint(null), Paint("Open"));
            }
        }

        [Fact]
        public void ColorsAlphaSliderReachesTheBackgroundColorSetting()
        {
            Color saved = Settings.Default.BackgroundColor;
            try
            {
                using (var form = new Colors())
                {
                    bool raised = false;
                    form.SetColors += () => raised = true;
                    var slider = Find<TrackBar>(form, "bgcS");
                    // Setting Value raises no Scroll, so the handler is invoked by hand with the
                    // slider as its sender.
                    slider.Value = 100;
                    Handle(form, "bgcS_Scroll", slider);
                    // The alpha becomes 100 while red, green and blue stay; ToArgb is compared
                    // because Color equality also compares names.
                    Assert.Equal(Color.FromArgb(100, saved).ToArgb(), Settings.Default.BackgroundColor.ToArgb());
                    Assert.True(raised);
                }
            }
            finally
            {
                // The colour is restored in memory only; nothing here saves it.
                Settings.Default.BackgroundColor = saved;
            }
        }
    }
}
