/*
 * Runs the program's database code against real SQLite files in a TestData folder. TestDb creates
 * a notes database, names it in Settings.Default.DatabaseName and connects through
 * Form1.ConnectDatabase; Add then inserts rows as a new note does, and Scalar runs single queries
 * through Form1.connectionString. Boxes lets code that shows modal boxes run on the test thread: a
 * polling thread closes message boxes or answers input dialogs, and Run waits out a
 * BackgroundWorker. Call and Field reach private members of the program's forms, so their handlers
 * run without clicks. Several tests set Settings.Default before connecting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Notes_Keeper.Properties;
using Xunit;

namespace Notes_Keeper.Tests
{
    /// <summary>A notes database in a TestData folder, opened as the program opens it.</summary>
    public sealed class TestDb : IDisposable
    {
        public readonly TestData Data = new TestData();

        public TestDb(string name = "Notes.nkdb")
        {
            createdb_uc.CreateDatabase(Data.PathOf(name));
            // Only the file name goes into the setting, which is what the create and connect tests
            // expect the program itself to store ("First.nkdb").
            Settings.Default.DatabaseName = name;
            // Boxes.Closed returns the captions of the boxes it closed, so an empty list means the
            // connect showed neither a notice nor an error.
            Assert.Empty(Boxes.Closed(Form1.ConnectDatabase));
        }

        /// <summary>Adds a row as Form1's new note does (ids reused from deleted first).</summary>
        public long Add(string title, long fid, string filetype = "file", string tags = "")
        {
            // The id is the smallest id in deleted, else max(id) + 1, which is 1 in an empty
            // table. With notes 2 and 3 and deleted holding 1, the row takes 1; with deleted empty
            // it takes 4. fid and tfid both get the parent id, position is 0, and both dates are
            // local time.
            Scalar("insert into note (id, title, filetype, tags, created, modified, fid, tfid, position) values ((ifnull((select min(id) from deleted), (select (ifnull(max(id),0) + 1) from note))), @p0, @p1, @p2, datetime('now','localtime'), datetime('now','localtime'), @p3, @p3, 0)", title, filetype, tags, fid);
            // The id is read back by title, taking the highest rowid among rows with that title.
            long id = Convert.ToInt64(Scalar("select max(rowid) from note where title = @p0", title));
            // Takes a reused id out of deleted so no later insert can take it again; when the id
            // came from max(id) + 1, nothing matches.
            Scalar("delete from deleted where id = @p0", id);
            return id;
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (var c = new SQLiteConnection(Form1.connectionString, true))
            {
                c.Open();
                using (var command = new SQLiteCommand(sql, c))
                {
                    for (int i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, values[i]);
                    return command.ExecuteScalar();
                }
            }
        }

        public void Dispose() => Data.Dispose();
    }

    /// <summary>Closes the message boxes an action shows, so no test waits on one.</summary>
    public static class Boxes
    {
        /// <summary>
        /// Runs the action on the calling thread, where a message box blocks in its own modal loop.
        /// Meanwhile a background thread polls every 50 ms for open forms whose type is named
        /// MessageBoxForm and asks each to close. Each box is recorded under its caption plus its
        /// hash code, so a box still waiting for its posted Close is not counted twice, yet two
        /// boxes with the same caption both count.
        /// </summary>
        public static List<string> Closed(Action action)
        {
            var captions = new List<string>();
            bool done = false;
            var closer = new Thread(() =>
            {
                // The lambda captures done, so both threads share it; Volatile makes the test
                // thread's final write visible to this loop.
                while (!Volatile.Read(ref done))
                {
                    Thread.Sleep(50);
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated && !captions.Contains(f.Text + "#" + f.GetHashCode()))
                        {
                            lock (captions) captions.Add(f.Text + "#" + f.GetHashCode());
                            // The form belongs to the test thread, so Close is posted to it with
                            // BeginInvoke instead of being called from the poller.
                            f.BeginInvoke((Action)f.Close);
                        }
                }
            }) { IsBackground = true };
            closer.Start();
            // The finally stops and joins the poller even when the action throws, so no thread
            // outlives the test and the list is complete before it is read.
            try { action(); }
            finally { Volatile.Write(ref done, true); closer.Join(); }
            // Strips the appended hash at the last '#', so a caption that itself holds '#'
            // survives: "A#B#123" gives "A#B".
            return captions.Select(c => c.Substring(0, c.LastIndexOf('#'))).ToList();
        }

        /// <summary>Types text into the input dialog titled title that an action opens, and presses OK.</summary>
        public static void Answered(string title, string text, Action action)
        {
            bool done = false;
            var answered = new List<Form>();
            var typer = new Thread(() =>
            {
                while (!Volatile.Read(ref done))
                {
                    Thread.Sleep(50);
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.Text == title && f.IsHandleCreated && !answered.Contains(f))
                        {
                            answered.Add(f);
                            // On the dialog's own thread this fills the first TextBox and clicks
                            // the AcceptButton; in the InputDialog these are the input box and OK,
                            // so Input takes the text.
                            f.BeginInvoke((Action)(() => { f.Controls.OfType<TextBox>().First().Text = text; ((Button)f.AcceptButton).PerformClick(); }));
                        }
                }
            }) { IsBackground = true };
            typer.Start();
            try { action(); }
            finally { Volatile.Write(ref done, true); typer.Join(); }
        }

        /// <summary>Runs a worker to its end and gives its result.</summary>
        public static object Run(BackgroundWorker worker)
        {
            object result = null;
            var context = SynchronizationContext.Current;
            using (var finished = new ManualResetEventSlim())
            {
                worker.RunWorkerCompleted += (s, e) => { result = e.Result; finished.Set(); };
                // RunWorkerCompleted is raised through the context that is current when
                // RunWorkerAsync starts. A WinForms context on the test thread would post it to
                // this thread, which is blocked in Wait below, and the test would hang. So the
                // context is cleared for that one call.
                SynchronizationContext.SetSynchronizationContext(null);   // completes on a pool thread
                worker.RunWorkerAsync();
                // Puts the context back for the code that follows.
                SynchronizationContext.SetSynchronizationContext(context);
                // Fails after 30 seconds instead of hanging when the worker never completes.
                Assert.True(finished.Wait(30000));
            }
            return result;
        }
    }

    public class DataTests
    {
        /// <summary>
        /// A detached tree node whose Tag is a TagNode holding the given row id and file type.
        /// </summary>
        static TreeNode Node(long id, string text, string type = "file") => new TreeNode(text) { Tag = new TagNode(id, type, null, 0) };

        [Fact]
        public void CreateRefusesEmptyAndDuplicateNamesThenConnectOpensTheFile()
        {
            using (var data = new TestData())
            {
                // The dialog is shown so its create control works inside a live form; the control
                // is found in the private panel1 field.
                var man = new Db_man(true);
                man.Show();
                var create = Field<Panel>(man, "panel1").Controls.OfType<createdb_uc>().Single();
                int connects = 0;
                man.connect += () => connects++;
                // An empty name is refused with one box.
                Assert.Single(Boxes.Closed(create.createB.PerformClick));
                create.name_txt.Text = "First";
                // A valid name creates First.nkdb, stores that name and connects, with no box at
                // all.
                Assert.Empty(Boxes.Closed(create.createB.PerformClick));
                Assert.Equal("First.nkdb", Settings.Default.DatabaseName);
                Assert.True(man.IsDisposed);   // created and connected: the dialog closes
                // A fresh create control given the same name as an existing file is refused with
                // one box; connects stays at 1, the count from the successful create.
                Assert.Single(Boxes.Closed(new createdb_uc { name_txt = { Text = "First" } }.createB.PerformClick));
                Assert.Equal(1, connects);

                Assert.Empty(Boxes.Closed(Form1.ConnectDatabase));
                Assert.Equal("First", Form1.DBNameWithoutExt);
                // The new database has no notes and all five tables.
                Assert.Equal(0L, TestDb.Scalar("select count(*) from note"));
                Assert.Equal(5L, TestDb.Scalar("select count(*) from sqlite_master where name in ('note','deleted','fav','opened','files')"));

                // A second control, wired to the same counter.
                var connect = new connectdb_uc();
                connect.connect += () => connects++;
                File.WriteAllText(data.PathOf("text.nkdb"), "not a database");
                connect.path_txt.Text = data.PathOf("text.nkdb");
                // A text file under a .nkdb name is refused with one box; a real database then
                // connects silently and raises connect, bringing the count to 2.
                Assert.Single(Boxes.Closed(connect.connectB.PerformClick));
                createdb_uc.CreateDatabase(data.PathOf("Second.nkdb"));
                connect.path_txt.Text = data.PathOf("Second.nkdb");
                Assert.Empty(Boxes.Closed(connect.connectB.PerformClick));
                Assert.Equal("Second.nkdb", Settings.Default.DatabaseName);
                Assert.Equal(2, connects);

                // A zero-byte file and a missing file give no box: ConnectDatabase throws
                // ArgumentException, and its message tells the two cases apart.
                File.WriteAllBytes(data.PathOf("Empty.nkdb"), new byte[0]);
                Settings.Default.DatabaseName = "Empty.nkdb";
                Assert.Contains("corrupted", Assert.Throws<ArgumentException>(() => Form1.ConnectDatabase()).Message);
                Settings.Default.DatabaseName = "Missing.nkdb";
                Assert.Contains("doesn't exists", Assert.Throws<ArgumentException>(() => Form1.ConnectDatabase()).Message);
            }
        }

        [Fact]
        public void UpgradeConvertsTheOldLayout()
        {
            using (var data = new TestData())
            {
                using (var c = new SQLiteConnection("Data Source=" + data.PathOf("Old.nkdb"), true))
                {
                    c.Open();
                    // Rows in the older layout: rtf and plain text in note and text_note,
                    // notegroup '<Folders>' on the folder, the parent in folder, and ';fav;' in
                    // tags. The new layout keeps these in filetype, fid and the fav table.
                    new SQLiteCommand("create table note (id INTEGER PRIMARY KEY, title TEXT, note TEXT, text_note TEXT, notegroup TEXT, crypt INTEGER, folder TEXT, tags TEXT, lock TEXT, position INTEGER, created DATE, modified DATE, password TEXT, backcolor TEXT);" +
                        "insert into note (id, title, notegroup, folder, position) values (1, 'My Folder', '<Folders>', 'note', 0);" +
                        "insert into note (id, title, note, text_note, folder, tags, lock, position) values (2, 'Inside', '{\\rtf1 a}', 'a', 'MyFolder', ';fav;', 'on', 0);" +
                        "insert into note (id, title, folder, position) values (3, 'Binned', 'trash', 0);" +
                        "insert into note (id, title, notegroup, crypt, folder, position) values (4, 'Secret', 'on', 1, 'note', 1);", c).ExecuteNonQuery();
                }
                Settings.Default.DatabaseName = "Old.nkdb";
                var boxes = Boxes.Closed(Form1.ConnectDatabase);

                Assert.DoesNotContain("Notes Keeper ", Assert.Single(boxes));   // the "got upgraded" notice, no error
                // The file as it stood is copied into Old_database_before_upgrading, exactly once.
                Assert.Single(Directory.GetFiles(data.PathOf("Old_database_before_upgrading"), "*.nkdb", SearchOption.AllDirectories));
                Assert.Equal("folder", TestDb.Scalar("select filetype from note where id = 1"));
                // Row 2's folder value 'MyFolder' still resolves to row 1, titled 'My Folder'; fid
                // is stored as text.
                Assert.Equal("1", TestDb.Scalar("select fid from note where id = 2"));
                Assert.Equal("{\\rtf1 a}", TestDb.Scalar("select rtf from note where id = 2"));
                // The old lock text 'on' becomes the integer 1.
                Assert.Equal(1L, TestDb.Scalar("select lock from note where id = 2"));
                // The bin marker 'trash' becomes fid -1.
                Assert.Equal("-1", TestDb.Scalar("select fid from note where id = 3"));
                // Row 4's crypt 1 and notegroup 'on' come out as encrypted 1 and passwordProtected
                // 1.
                Assert.Equal("1 1", TestDb.Scalar("select encrypted || ' ' || passwordProtected from note where id = 4"));
                Assert.True(Helper.IsInFavorites(2));
                // None of the old columns remain, and the five current tables exist.
                Assert.Equal(0L, TestDb.Scalar("select count(*) from pragma_table_info('note') where name in ('note','folder','notegroup','fav')"));
                Assert.Equal(5L, TestDb.Scalar("select count(*) from sqlite_master where name in ('note','deleted','fav','opened','files')"));

                Assert.Empty(Boxes.Closed(Form1.ConnectDatabase));   // a second start finds nothing to do
            }
        }

        [Fact]
        public void UpgradeMovesTheFavColumnIntoTheFavTable()
        {
            using (var data = new TestData())
            {
                using (var c = new SQLiteConnection("Data Source=" + data.PathOf("Fav.nkdb"), true))
                {
                    c.Open();
                    // This layout already has the current columns plus an integer fav column; row
                    // 1 is a favourite and row 2 is not.
                    new SQLiteCommand("create table note (id INTEGER PRIMARY KEY NOT NULL, rtf TEXT, txt TEXT, title TEXT NOT NULL, encrypted INTEGER DEFAULT 0, filetype TEXT NOT NULL, passwordProtected INTEGER DEFAULT 0, password TEXT, backcolor TEXT, created DATE NOT NULL, modified DATE NOT NULL, tags TEXT, fid TEXT NOT NULL DEFAULT '0', tfid TEXT NOT NULL DEFAULT '0', lock INTEGER DEFAULT 0, position INTEGER NOT NULL, icon TEXT, fav INTEGER DEFAULT 0);" +
                        "insert into note (id, title, filetype, created, modified, position, fav) values (1, 'Loved', 'file', '2020-01-01', '2020-01-01', 0, 1), (2, 'Plain', 'file', '2020-01-01', '2020-01-01', 1, 0);", c).ExecuteNonQuery();
                }
                Settings.Default.DatabaseName = "Fav.nkdb";
                Assert.DoesNotContain("Notes Keeper ", Assert.Single(Boxes.Closed(Form1.ConnectDatabase)));

                Assert.True(Helper.IsInFavorites(1));
                Assert.False(Helper.IsInFavorites(2));
                Assert.Equal(0L, TestDb.Scalar("select count(*) from pragma_table_info('note') where name = 'fav'"));
                // The upgrade also gives row 2 a dtkUrls value of 1, in a column the old table
                // lacked.
                Assert.Equal(1L, TestDb.Scalar("select dtkUrls from note where id = 2"));
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task NotesAreRenamedMovedCopiedTrashedRestoredDeletedAndTheirIdsReused()
        {
            using (var db = new TestDb())
            {
                // In an empty database Folder gets id 1 and Note id 2; the root node stands for id
                // 0.
                var root = Node(0, "Notes", "folder");
                var folder = Node(db.Add("Folder", 0, "folder"), "Folder", "folder");
                var note = Node(db.Add("Note", 0), "Note");
                root.Nodes.AddRange(new[] { folder, note });

                // SaveNote is a worker; Run waits for it. It renames the node as well as writing
                // the text.
                Boxes.Run(new SaveNote(note, "Renamed", "{\\rtf1 body}", "body", "White", ((TagNode)note.Tag).Id));
                Assert.Equal("Renamed", note.Text);
                Assert.Equal("body", TestDb.Scalar("select txt from note where id = @p0", ((TagNode)note.Tag).Id));

                // The move sets the note's fid to the folder's id; the test mirrors the move in
                // the tree.
                Assert.True(await Helper.Move_Note_In_DBAsync(folder, note));
                folder.Nodes.Add(note);
                Assert.Equal("1", TestDb.Scalar("select fid from note where id = 2"));

                // The copy takes max(id) + 1 = 3 and keeps the text.
                TagNode copy = await Helper.CopyANoteAsync(root, note);
                Assert.Equal(3, copy.Id);
                Assert.Equal("body", TestDb.Scalar("select txt from note where id = 3"));

                Helper.SendToTrashAsync(note);
                Assert.Equal("-1", TestDb.Scalar("select fid from note where id = 2"));
                // GetTfidAsync gives the folder the note was trashed from, 1, so the restore
                // succeeds and fid is 1 again.
                Assert.True(await DatabaseActions.RestoreItemAsync(2, await Helper.GetTfidAsync(2)));
                Assert.Equal("1", TestDb.Scalar("select fid from note where id = 2"));

                Helper.SendToTrashAsync(folder);   // its former folder is the root
                Helper.SendToTrashAsync(note);     // its former folder is now in the bin
                // The restore reports false when the former folder is in the bin, and the note
                // goes to the root instead, fid "0".
                Assert.False(await DatabaseActions.RestoreItemAsync(2, await Helper.GetTfidAsync(2)));
                Assert.Equal("0", TestDb.Scalar("select fid from note where id = 2"));
                // Detaching the node keeps the tree in step with the row, which now sits at the
                // root.
                note.Remove();

                // Deleting the folder for good removes its row and records id 1 in deleted.
                await Helper.PermanentDeleteItemsAsync(folder);
                Assert.Equal(0L, TestDb.Scalar("select count(*) from note where id = 1"));
                Assert.Equal(1L, TestDb.Scalar("select min(id) from deleted"));
                // The next copy reuses id 1, the smallest in deleted, and takes it out of that
                // table.
                Assert.Equal(1, (await Helper.CopyANoteAsync(root, note)).Id);
                Assert.Equal(0L, TestDb.Scalar("select count(*) from deleted"));
            }
        }

        [Fact]
        public void InMultiUserModeThisClientMarksTheNotesItOpens()
        {
            using (var db = new TestDb())
            {
                long note = db.Add("Note", 0);
                // MultiUser is on only for this connect and is reset in the finally, so other
                // tests connect in single-user mode.
                Settings.Default.MultiUser = true;
                try { Form1.ConnectDatabase(); }
                finally { Settings.Default.MultiUser = false; }
                // Connecting in multi-user mode writes this client's Program.SN into the users XML
                // file.
                Assert.Contains(Program.SN, File.ReadAllText(Program.UsersXMLFile));

                // Marking a note open, then all closed, flips IsOpened; removing SN then takes it
                // out of the file.
                Helper.MarkAsOpenAsync(note);
                Assert.True(Helper.IsOpened(note));
                Helper.MarkAllAsClosedAsync();
                Assert.False(Helper.IsOpened(note));
                Helper.RemoveSNFromXMLFile();
                Assert.DoesNotContain(Program.SN, File.ReadAllText(Program.UsersXMLFile));
            }
        }

        static ImageList Icons()
        {
            var list = new ImageList();
            list.Images.Add(new Bitmap(16, 16));
            list.Images.Add(new Bitmap(16, 16));
            return list;
        }

        [Fact]
        public void FavouritesAreListedAndRemoved()
        {
            using (var db = new TestDb())
            {
                long folder = db.Add("Folder", 0, "folder");
                long note = db.Add("Note", folder);
                // A favourite is just the note's id in fav.
                TestDb.Scalar("insert into fav (id) values (@p0)", note);
                Assert.True(Helper.IsInFavorites(note));

                // ShowFav yields grid rows with the title in cell 1 and the parent folder's title
                // in cell 2.
                var rows = (List<DataGridViewRow>)Boxes.Run(new ShowFav(null, Icons()));
                Assert.Equal("Note", Assert.Single(rows).Cells[1].Value);
                Assert.Equal("Folder", rows[0].Cells[2].Value);

                // Removal works from a tree node built here, which carries only the id.
                Helper.RemoveFromFavoritesAsync(Node(note, "Note"));
                Assert.False(Helper.IsInFavorites(note));
                Assert.Empty((List<DataGridViewRow>)Boxes.Run(new ShowFav(null, Icons())));
            }
        }

        [Fact]
        public void TheLastTenListAndTheTagsComeFromTheNotes()
        {
            using (var db = new TestDb())
            {
                // Twelve notes take ids 1 to 12; note 1 has tags ';work;;home;', note 2 has
                // ';home;' and the rest have none.
                for (int i = 1; i <= 12; i++)
                    db.Add("Note " + i, 0, tags: i == 1 ? ";work;;home;" : i == 2 ? ";home;" : "");
                // The newest ten by id are Note 12 down to Note 3; a fid of 0 shows as Root in
                // cell 2.
                var rows = (List<DataGridViewRow>)Boxes.Run(new FilterLast10("select * from note where fid <> '-1' order by id desc limit 10", Icons()));
                Assert.Equal(10, rows.Count);
                Assert.Equal("Note 12", rows[0].Cells[1].Value);
                Assert.Equal("Root", rows[0].Cells[2].Value);
                // The tags come out as home and work only, with no empty item and no repeat; their
                // order is not fixed, hence the sort.
                Assert.Equal(new[] { "home", "work" }, Tags.GetTags().OrderBy(t => t));
            }
        }

        [Fact]
        public void BackupKeepsAtMostMaxBackupCopies()
        {
            using (var db = new TestDb())
            {
                // The backup folder is named after the database, here backup/Notes.
                string folder = db.Data.PathOf(Path.Combine("backup", "Notes"));
                Directory.CreateDirectory(folder);
                // Two older copies dated two days and one day back (i - 3 gives -2, then -1).
                for (int i = 1; i <= 2; i++)
                {
                    File.WriteAllText(Path.Combine(folder, "Notes_old" + i + ".nkdb"), "");
                    File.SetLastWriteTime(Path.Combine(folder, "Notes_old" + i + ".nkdb"), System.DateTime.Now.AddDays(i - 3));   // Mono's creation time
                }
                Settings.Default.MaxBackup = 2;
                // Form1 is made without running its constructor, so no window or control is built;
                // SuppressFinalize keeps the finalizer off that half-made object.
                var form = (Form1)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Form1));
                GC.SuppressFinalize(form);

                Assert.Empty(Boxes.Closed(() => form.Backup(false)));
                var files = Directory.GetFiles(folder);
                // With MaxBackup at 2, the new copy pushes out the oldest, old1, leaving old2 and
                // the new copy.
                Assert.Equal(2, files.Length);
                string copy = files.Single(f => !f.EndsWith("old2.nkdb"));
                Assert.Contains("Notes_", copy);
                // The new copy opens as a database.
                Assert.True(Database.try_To_Connect("Data Source=" + copy));
            }
        }

        [Fact]
        public void ExtractAllWritesFoldersAndNotes()
        {
            using (var db = new TestDb())
            {
                long folder = db.Add("Folder", 0, "folder");
                long note = db.Add("Note", folder);
                // The note sits in Folder and holds only rtf.
                TestDb.Scalar("update note set rtf = '{\\rtf1 x}' where id = @p0", note);
                string target = db.Data.PathOf("out");
                // ExportAll runs as a worker and shows one box, captioned "Exporting all to
                // folder", which Boxes closes. The tree comes out as target/Notes/Folder/Note.rtf.
                Assert.Equal(new[] { "Exporting all to folder" }, Boxes.Closed(() => Boxes.Run(new ExportAll(0, "Notes", target))));
                Assert.Equal("{\\rtf1 x}", File.ReadAllText(Path.Combine(target, "Notes", "Folder", "Note.rtf")).Trim());
            }
        }

        /// <summary>
        /// Invokes a private instance method by name. The name must not be overloaded, and an
        /// exception thrown inside arrives wrapped in TargetInvocationException; for an async
        /// method the Task it returns is not awaited here.
        /// </summary>
        static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        /// <summary>
        /// Reads a private instance field, such as a control, and casts it to T.
        /// </summary>
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        [Fact]
        public void ANoteIsExportedToAndImportedFromAnotherDatabase()
        {
            using (var db = new TestDb())
            {
                long note = db.Add("Note", 0);
                TestDb.Scalar("update note set txt = 'text' where id = @p0", note);
                string other = db.Data.PathOf("Other.nkdb");
                // Other.nkdb is an empty database with the same layout, so ids there start at 1.
                createdb_uc.CreateDatabase(other);

                using (var export = new ExportToDB(note, "Note"))
                {
                    // HasNoteTable accepts a database made by createdb_uc.
                    Assert.True(export.HasNoteTable(other));
                    Field<TextBox>(export, "OtherDBPath_txt").Text = other;
                    // Creates Folder at the root of the other database, where it takes id 1.
                    Assert.Empty(Boxes.Closed(() => Call(export, "InsertFolderAsync", "Folder", 0L)));
                    var tree = Field<TreeView>(export, "treeView1");
                    // LoadBranchAsync fills a node with the children of the given id; nodes are
                    // keyed by id as text, hence Nodes["1"].
                    Call(export, "LoadBranchAsync", tree.Nodes[0], 0L);
                    tree.SelectedNode = tree.Nodes[0].Nodes["1"];
                    // Exporting the note into the selected folder shows one box, captioned
                    // "Exporting a note".
                    Assert.Equal(new[] { "Exporting a note" }, Boxes.Closed(() => Call(export, "ExportB_ClickAsync", null, EventArgs.Empty)));
                }

                using (var import = new ImportFromDB(0))
                {
                    int finished = 0;
                    import.ImportFinished += () => finished++;
                    Field<TextBox>(import, "OtherDBPath_txt").Text = other;
                    var tree = Field<TreeView>(import, "treeView1");
                    Call(import, "LoadBranchAsync", tree.Nodes[0], 0L);
                    // The exported note took id 2 in the other database, under folder 1.
                    Call(import, "LoadBranchAsync", tree.Nodes[0].Nodes["1"], 1L);
                    tree.SelectedNode = tree.Nodes[0].Nodes["1"].Nodes["2"];
                    // Importing into the root (id 0) shows one box and raises ImportFinished once.
                    Assert.Equal(new[] { "Importing a note" }, Boxes.Closed(() => Call(import, "ImportB_ClickAsync", null, EventArgs.Empty)));
                    Assert.Equal(1, finished);
                }
                // Note 1 already exists here, so the import takes id 2, at the root and with its
                // text.
                Assert.Equal("text", TestDb.Scalar("select txt from note where id = 2 and fid = '0'"));
            }
        }

        [Fact]
        public void ExportWritesEveryNoteSelectedInAList()
        {
            using (var db = new TestDb())
            using (var grid = new DataGridView { ColumnCount = 2, SelectionMode = DataGridViewSelectionMode.FullRowSelect })
            {
                foreach (string title in new[] { "First", "Second" })
                {
                    long id = db.Add(title, 0);
                    TestDb.Scalar("update note set txt = @p0 where id = @p1", title + " text", id);
                    // Each row carries its TagNode; the export works from the selected rows and
                    // names each file after its title.
                    DataGridViewRow row = grid.Rows[grid.Rows.Add(id, title)];
                    row.Tag = new TagNode(id, "file", null, 0);
                    row.Selected = true;
                }
                using (var export = new Export(grid))
                {
                    Field<TextBox>(export, "desfolder_txt").Text = db.Data.Folder;
                    Field<RadioButton>(export, "txt_rb").Checked = true;
                    // Run only for the files it writes; any boxes it shows are closed and not
                    // checked.
                    Boxes.Closed(() => Call(export, "exportB_Click", null, EventArgs.Empty));
                }
                Assert.Equal("First text", File.ReadAllText(db.Data.PathOf("First.txt")).Trim());
                Assert.Equal("Second text", File.ReadAllText(db.Data.PathOf("Second.txt")).Trim());
            }
        }

        [Fact]
        public void ANewFolderInTheOtherDatabaseShowsOnceInTheLoadedBranch()
        {
            using (var db = new TestDb())
            {
                string other = db.Data.PathOf("Other.nkdb");
                createdb_uc.CreateDatabase(other);
                using (var c = new SQLiteConnection("Data Source=" + other, true))
                {
                    c.Open();
                    // The other database already holds the folder Old, with id 1.
                    new SQLiteCommand("insert into note (id, title, filetype, created, modified, position) values (1, 'Old', 'folder', date('now'), date('now'), 0)", c).ExecuteNonQuery();
                }
                using (var export = new ExportToDB(1, "Note"))
                {
                    Field<TextBox>(export, "OtherDBPath_txt").Text = other;
                    var tree = Field<TreeView>(export, "treeView1");
                    Call(export, "LoadBranchAsync", tree.Nodes[0], 0L);
                    tree.SelectedNode = tree.Nodes[0];
                    // Types New into the dialog titled New Folder that the handler opens.
                    Boxes.Answered("New Folder", "New", () => Call(export, "AddFolderB_Click", null, EventArgs.Empty));
                    // Exactly New and Old: the new folder shows once, and Old is not loaded a
                    // second time.
                    Assert.Equal(new[] { "New", "Old" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
                }
            }
        }
    }
}
