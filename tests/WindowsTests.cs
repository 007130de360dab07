/*
 * Drives the program's windows and workers from the test thread: most tests build a form, set its
 * controls by name, press buttons and check what the form shows or raises. Asynchronous work is
 * awaited with Pump, which runs the message loop for up to 20 seconds. The update check reads a
 * page served by a local HttpListener. Password prompts are answered from a background thread by
 * AnswerPassword, which must be started before the action that opens the dialog. Tests that change
 * the SynchronizationContext or the UpdateSite setting put the old value back in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Notes_Keeper.Tests
{
    public class WindowsTests
    {
        /// <summary>
        /// Controls.Find with true also searches nested controls, and Single needs exactly one
        /// match, so a missing or duplicated name throws rather than returning null.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>Runs the window messages (a worker's completion comes through them) until done.</summary>
        static void Pump(Func<bool> done)
        {
            // The 20-second limit stops a hung worker from blocking the run, and the assertion
            // after the loop turns that timeout into a failure.
            var end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                // DoEvents dispatches queued messages, such as completions posted through a
                // WindowsFormsSynchronizationContext, and the 10 ms sleep keeps the loop from
                // spinning.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        [Fact]
        public void UpdateCheckTellsOfANewerVersionOnlyAtTheSite()
        {
            // Binding port 0 lets the system pick a free loopback port, which is read and released
            // at once so the HttpListener can take it.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string prefix = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();
            Version current = typeof(CheckForUpdate).Assembly.GetName().Version;
            string page = null;
            string site = Properties.Settings.Default.UpdateSite;
            using (var server = new HttpListener())
            using (var icon = new NotifyIcon())
            {
                server.Prefixes.Add(prefix);
                server.Start();
                // Every request gets the same one-line page, built from whatever page holds at
                // that moment, so the two checks below differ only in the version written into it.
                Task.Run(() =>
                {
                    while (server.IsListening)
                    {
                        var context = server.GetContext();
                        byte[] body = Encoding.UTF8.GetBytes("<p>Latest version: " + page + "</p>");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                // Settings.Default is shared by the whole process, so the saved site is put back
                // in finally.
                Properties.Settings.Default.UpdateSite = prefix + "notes-keeper.html";
                try
                {
                    var label = new ToolStripStatusLabel("Notes Keeper " + current);
                    void Check()
                    {
                        using (var worker = new CheckForUpdate(true, icon, label))
                        {
                            bool done = false;
                            worker.RunWorkerCompleted += (s, e) => done = true;
                            // Completion on the thread pool: this thread runs no message loop.
                            var context = SynchronizationContext.Current;
                            // RunWorkerAsync captures the current context at the call, so the
                            // plain one only needs to be in place for that call and can be
                            // restored straight after.
                            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
                            worker.RunWorkerAsync();
                            SynchronizationContext.SetSynchronizationContext(context);
                            Pump(() => done);
                        }
                    }
                    // With the same version at the site, the label keeps its text and no balloon
                    // text is set.
                    page = current.ToString();
                    Check();
                    Assert.Equal("Notes Keeper " + current, label.Text);
                    Assert.Equal("", icon.BalloonTipText);

                    page = new Version(current.Major, current.Minor + 1, 0, 0).ToString();
                    Check();
                    Assert.Contains(page + " is available", label.Text);
                    Assert.Contains(page, icon.BalloonTipText);
                }
                finally
                {
                    Properties.Settings.Default.UpdateSite = site;
                    server.Stop();
                }
            }
        }

        [Fact]
        public void StatisticsShowTheCountsOfTheNote()
        {
            // The first three arguments and the last one come back in the Lines, Characters, Words
            // and Modified rows, each with its value in the second column.
            using (var form = new StatisticsForm("2", "11", "3", "Shopping", "1/2/2026 10:00", "1/3/2026 11:00"))
            {
                var list = form.Controls.OfType<ListView>().Single();
                // ToDictionary keys on the row text, so two rows with the same name would throw
                // here.
                var shown = list.Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
                Assert.Equal("2", shown["Lines"]);
                Assert.Equal("11", shown["Characters"]);
                Assert.Equal("3", shown["Words"]);
                Assert.Equal("1/3/2026 11:00", shown["Modified"]);
            }
        }

        [Fact]
        public void CreateTableHandsOnRowsColumnsAndFit()
        {
            using (var form = new CreateTableForm())
            {
                Find<NumericUpDown>(form, "rows_num").Value = 3;
                Find<NumericUpDown>(form, "columns_num").Value = 4;
                Find<CheckBox>(form, "autosize_chk").Checked = true;
                var got = new int[0];
                bool fit = false;
                form.InsertTable += (rows, columns, autoSize) => { got = new[] { rows, columns }; fit = autoSize; };
                // Show comes before the click because Button.PerformClick does nothing on a
                // control that cannot be selected, as on a form never shown.
                form.Show();
                Find<Button>(form, "insert_btn").PerformClick();
                Assert.Equal(new[] { 3, 4 }, got);
                Assert.True(fit);
            }
        }

        [Fact]
        public void ConfirmPasswordAllowsOkOnlyForTwoEqualPasswords()
        {
            using (var form = new ConfirmPasswordBox())
            {
                var ok = Find<Button>(form, "ok_btn");
                // OK stays disabled until both boxes hold the same text, and the comparison is
                // case-sensitive, so "secreT" does not match "secret".
                Find<TextBox>(form, "pass_txt").Text = "secret";
                Assert.False(ok.Enabled);
                Find<TextBox>(form, "confirm_txt").Text = "secreT";
                Assert.False(ok.Enabled);
                Find<TextBox>(form, "confirm_txt").Text = "secret";
                Assert.True(ok.Enabled);
                Assert.Equal("secret", form.Password);
            }
        }

        [Fact]
        public void EncryptedNoteOpensOnlyWithItsPassword()
        {
            // \'e9 is the RTF escape for é, so the round trip must also keep a non-ASCII
            // character.
            string rtf = @"{\rtf1\ansi Caf\'e9 list}";
            // As the note is encrypted and decrypted: the password layer inside the key-less one.
            string stored = EncryptText.Encrypt(EncryptText.Encrypt(rtf, "right one"));
            // The stored text must not give away the plain word.
            Assert.DoesNotContain("list", stored);
            Assert.Equal(rtf, EncryptText.Decrypt(EncryptText.Decrypt(stored), "right one"));
            // ThrowsAny also accepts any subclass of CryptographicException that a wrong password
            // raises.
            Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => EncryptText.Decrypt(EncryptText.Decrypt(stored), "wrong one"));

            using (var w = new Window())
            {
                // Note 3 gets the doubly encrypted text inside an RTF group and is marked
                // encrypted and locked.
                TestDb.Scalar("update note set rtf = @p0, encrypted = 1, lock = 1 where id = 3", @"{\rtf1 " + stored + "}");
                w.Select(3);
                // The answering thread is started before the click because the prompt is modal and
                // the click only returns after it closes.
                AnswerPassword("wrong one");
                // The wrong password must lead to exactly one entry from Boxes.Closed.
                Assert.Single(Boxes.Closed(() => w.Click("decryptnoteB_ClickAsync")));
                AnswerPassword("right one");
                w.Click("decryptnoteB_ClickAsync");   // a wrong try spoils no later one
                Assert.Equal("Caf\u00e9 list", w.Note.Text.TrimEnd());
                // After a successful decrypt the note's encrypted flag in the database is 0.
                Assert.Equal(0L, Window.Field(3, "encrypted"));
            }
        }

        /// <summary>Types the answer into the next password dialog that opens and presses OK.</summary>
        internal static void AnswerPassword(string password)
        {
            // Polls every 25 ms, up to 400 times or about 10 seconds, and then gives up quietly if
            // no dialog appears.
            new Thread(() =>
            {
                for (int i = 0; i < 400; i++)
                {
                    Thread.Sleep(25);
                    // The dialog is found by its password box, a TextBox with
                    // UseSystemPasswordChar set. ToList takes a snapshot of OpenForms, which the
                    // UI thread may change while this thread reads it.
                    var dialog = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f.IsHandleCreated && f.Controls.OfType<TextBox>().Any(b => b.UseSystemPasswordChar));
                    if (dialog != null)
                    {
                        // BeginInvoke makes the change on the dialog's own thread, and setting
                        // DialogResult on a modal form closes it.
                        dialog.BeginInvoke((Action)(() => { dialog.Controls.OfType<TextBox>().First(b => b.UseSystemPasswordChar).Text = password; dialog.DialogResult = DialogResult.OK; }));
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
        }

        [Fact]
        public void SearchFindsNotesByWordByTagAndFavourites()
        {
            using (new TestDb())
            {
                // Note 1 is a folder. Note 2 has "milk" in its text and sits in folder 1. Note 3
                // has "Milk" in its title and an empty tag between money and food. Note 4 is
                // tagged food2, which tag:food must not match.
                TestDb.Scalar("insert into note (id, title, txt, tags, fid, filetype, passwordProtected, created, modified, position) values "
                    + "(1, 'Home', null, null, 0, 'folder', 0, '2026-01-01', '2026-01-01', 0), (2, 'Shopping', 'eggs and milk', ';food;', 1, 'file', 0, '2026-01-01', '2026-01-02', 0),"
                    + "(3, 'Milk prices', 'up again', 'money;;food', 0, 'file', 1, '2026-01-03', '2026-01-04', 1), (4, 'Work', 'meeting', ';food2;', 0, 'file', 0, '2026-01-05', '2026-01-06', 2)");
                TestDb.Scalar("insert into fav values (4)");
                // Only note 3 gets a password, so it is the one whose opening must ask for it.
                TestDb.Scalar("update note set password = 'pw' where id = 3");
                var context = SynchronizationContext.Current;
                // Completions posted to this context arrive through the message queue that Pump
                // drains.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                try
                {
                    using (var form = new SearchForm())
                    {
                        var grid = Find<DataGridView>(form, "dataGridView1");
                        var status = form.Controls.OfType<StatusStrip>().Single().Items[0];
                        // Sets the word, waits until the status no longer reads "Searching...",
                        // then returns column 1, the title, of each row.
                        string[] Search(string word)
                        {
                            form.SetSearchWord(word);
                            Pump(() => status.Text != "Searching...");
                            return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
                        }
                        // "milk" finds note 3 by its capitalised title and note 2 by its text.
                        Assert.Equal(new[] { "Milk prices", "Shopping" }, Search("milk"));
                        // Column 2 holds the parent's title, and Shopping's parent is folder 1,
                        // Home.
                        Assert.Equal("Home", grid.Rows[1].Cells[2].Value);
                        Assert.Equal(new[] { "Milk prices", "Shopping" }, Search("tag:food"));   // one as a tag's rename leaves it
                        // Note 4, the only row in fav, is the only result.
                        Assert.Equal(new[] { "Work" }, Search("fav:%"));
                        // A blank word clears the grid and asks for a word instead of searching.
                        Assert.Empty(Search("  "));
                        Assert.Equal("Type a word to search for.", status.Text);
                        Assert.Empty(Search("cheese"));
                        Assert.Contains("Nothing found", status.Text);
                        // Items[1] is taken from the tool strip that is not the status strip.
                        form.Controls.OfType<ToolStrip>().Single(t => !(t is StatusStrip)).Items[1].PerformClick();   // last 10 modified
                        Pump(() => status.Text != "Searching...");
                        // Newest modified comes first (Work 01-06, Milk prices 01-04, Shopping
                        // 01-02, Home 01-01), and the folder is included.
                        Assert.Equal(new[] { "Work", "Milk prices", "Shopping", "Home" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));

                        long found = 0;
                        form.Find += id => found = id;
                        Search("work");
                        grid.CurrentCell = grid.Rows[0].Cells[1];
                        // OpenSelected raises Find with the id of the current row's note, and an
                        // unprotected note asks for no password.
                        form.OpenSelected();
                        Pump(() => found != 0);
                        Assert.Equal(4, found);

                        // A protected note opens only after its password.
                        form.GetPasswordAsync += Helper.GetPasswordAsync;
                        found = 0;
                        Search("milk prices");
                        grid.CurrentCell = grid.Rows[0].Cells[1];
                        AnswerPassword("nope");
                        // A wrong password gives one entry, "Notes Keeper", and Find is not
                        // raised.
                        Assert.Equal(new[] { "Notes Keeper" }, Boxes.Closed(() => { form.OpenSelected(); Window.Pump(); }));
                        Assert.Equal(0, found);
                        AnswerPassword("pw");
                        form.OpenSelected();
                        Pump(() => found != 0);
                        Assert.Equal(3, found);
                    }
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                }
            }
        }

        [Fact]
        public void OpenedNotesListsWhoHoldsThemAndClosesAStaleOne()
        {
            using (new TestDb())
            {
                // The created and modified values are empty strings because only titles and the
                // opened rows matter here.
                TestDb.Scalar("insert into note (id, title, filetype, created, modified, position) values (1, 'Plan', 'file', '', '', 0), (2, 'Budget', 'file', '', '', 1)");
                TestDb.Scalar("insert into opened values (1, 'PC-1'), (2, 'PC-2')");
                using (var form = new OpenedNotesForm())
                {
                    var list = Find<ListView>(form, "opened_lv");
                    // Budget comes before Plan even though its id is higher, and each row's second
                    // column shows the holder from opened.
                    Assert.Equal(new[] { "Budget PC-2", "Plan PC-1" }, list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
                    form.Show();
                    // Item 1 is Plan, so closing it leaves only Budget.
                    list.Items[1].Selected = true;
                    Find<Button>(form, "close_btn").PerformClick();
                    Assert.Equal(new[] { "Budget" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                }
            }
        }

        [Fact]
        public void IconSelectorShowsTheIconAndAppliesAnImportedOne()
        {
            using (var db = new TestDb())
            {
                var data = db.Data;
                TestDb.Scalar("insert into note (id, title, filetype, created, modified, position, icon) values (7, 'Plan', 'file', '', '', 0, 'a.png')");
                // Icons_Folder is only a path until it is created here, before the note's icon
                // a.png is written into it.
                System.IO.Directory.CreateDirectory(Form1.Icons_Folder);
                using (var blank = new System.Drawing.Bitmap(16, 16))
                {
                    blank.Save(System.IO.Path.Combine(Form1.Icons_Folder, "a.png"));
                    // b.png lies outside the icons folder and serves as the import source.
                    blank.Save(data.PathOf("b.png"));
                }
                using (var form = new IconSelector(7))
                {
                    var list = Find<ListView>(form, "icons_lv");
                    form.Show();
                    // The icon named in the note's icon column is preselected when the form shows.
                    Assert.Equal("a.png", list.SelectedItems.Cast<ListViewItem>().Single().Name);
                    string applied = null;
                    // SaveIcon copies the imported file into the icons folder, so Apply receives
                    // the path inside that folder rather than the import source.
                    form.SaveIcon += path => File.Copy(path, System.IO.Path.Combine(Form1.Icons_Folder, System.IO.Path.GetFileName(path)));
                    form.Apply += path => applied = path;
                    form.Import(data.PathOf("b.png"));
                    // The imported icon is listed beside a.png, which makes two items.
                    Assert.Equal(2, list.Items.Count);
                    Find<Button>(form, "apply_btn").PerformClick();
                    Assert.Equal(System.IO.Path.Combine(Form1.Icons_Folder, "b.png"), applied);
                }
            }
        }
    }
}
