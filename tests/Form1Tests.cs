/*
 * Drives the real main window against a freshly seeded test database and checks both what it shows
 * and what it writes back. Window builds and shows the form on four known rows, then reaches its
 * private controls and handlers by reflection. Each test calls a handler directly and then pumps
 * the message loop so queued and background work can finish. Database effects are checked with
 * direct SQL through Field and TestDb.Scalar. Each test owns its Window in a using block, which
 * disposes the form before the database.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Notes_Keeper.Properties;
using Xunit;

namespace Notes_Keeper.Tests
{
    /// <summary>The main window as Program starts it, on a TestDb, driven through its handlers.</summary>
    public sealed class Window : IDisposable
    {
        /// <summary>
        /// Created with the instance, so the database exists before the constructor seeds it and
        /// before Form1 opens it.
        /// </summary>
        public readonly TestDb Db = new TestDb();
        public Form1 Form;

        /// <summary>The database is filled first: a folder "Work" (1) holding "Inside" (2), a note "First" (3) and "Old" (4) in the bin.</summary>
        public Window()
        {
            // Ids come out in call order, so these four rows are 1 to 4; "Inside" gets parent 1,
            // the "Work" folder.
            Db.Add("Work", 0, "folder");
            Db.Add("Inside", 1);
            Db.Add("First", 0, tags: ";todo;");
            Db.Add("Old", 0);
            // Gives every row the same one-line RTF body, a back colour and a position equal to
            // its id. Positions therefore start at 1, 2, 3, 4, and the root order is Work (1)
            // before First (3).
            TestDb.Scalar("update note set rtf = '{\\rtf1 Hello world}', backcolor = 'White', position = id");
            // A parent of '-1' puts a row in the recycle bin; fid is compared as text throughout
            // these tests.
            TestDb.Scalar("update note set fid = '-1' where id = 4");
            // The form reads the database only after it has been filled, so the tree reflects all
            // four rows.
            Form = new Form1();
            Form.Show();
            Pump();
        }

        public TreeView Tree => Get<TreeView>("treeView1");
        public RichTextBox Note => Get<RichTextBox>("note_txt");
        /// <summary>
        /// Reads a private instance field of Form1 by name; a wrong name surfaces as an exception
        /// rather than as a null result.
        /// </summary>
        public T Get<T>(string field) => (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        /// <summary>
        /// Picks the first method, public or not, with that name and that number of arguments.
        /// Overloads that share a parameter count resolve to whichever one reflection lists first.
        /// </summary>
        public object Call(string method, params object[] args) => typeof(Form1).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
            .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(Form, args);
        /// <summary>
        /// Handlers are invoked with the form as sender and empty arguments, then the loop is
        /// pumped so BeginInvoke work started by the handler runs before the test asserts.
        /// </summary>
        public void Click(string handler) { Call(handler, Form, EventArgs.Empty); Pump(); }
        public TreeNode Node(long id) => Find(Tree.Nodes, id);
        /// <summary>
        /// Depth-first search by the TagNode id held in each node's Tag; nodes without a TagNode
        /// never match. A branch not yet loaded is not searched, which is why some tests expand a
        /// folder first.
        /// </summary>
        static TreeNode Find(TreeNodeCollection nodes, long id) => nodes.Cast<TreeNode>().Select(n => (n.Tag as TagNode)?.Id == id ? n : Find(n.Nodes, id)).FirstOrDefault(n => n != null);
        /// <summary>
        /// Setting SelectedNode raises the tree's selection events, which load the item into the
        /// editor; an id with no node selects nothing.
        /// </summary>
        public void Select(long id) { Tree.SelectedNode = Node(id); Pump(); }
        /// <summary>
        /// The column name is pasted into the SQL, so only literal names from the tests go here;
        /// the id travels as a parameter.
        /// </summary>
        public static object Field(long id, string column) => TestDb.Scalar("select " + column + " from note where id = @p0", id);

        /// <summary>Types the password into the folder's password dialog and presses OK; gives the message boxes shown.</summary>
        public static System.Collections.Generic.List<string> Answer(string password, Action action)
        {
            // The dialog is modal, so the action blocks the test thread. This helper thread polls
            // every 50 ms for a plain Form with the dialog's title and a live handle. As a
            // background thread, it does not keep the process alive.
            new System.Threading.Thread(() =>
            {
                Form f = null;
                while (f == null)
                {
                    System.Threading.Thread.Sleep(50);
                    f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.GetType() == typeof(Form) && o.Text == "Password protected folder" && o.IsHandleCreated);
                }
                // The edit has to run on the dialog's own thread, hence BeginInvoke; setting
                // DialogResult ends the modal loop so the action returns.
                f.BeginInvoke((Action)(() => { f.Controls.OfType<TextBox>().Single().Text = password; f.DialogResult = DialogResult.OK; }));
            }) { IsBackground = true }.Start();
            // The action runs inside Boxes.Closed, whose result is what the assertions compare,
            // for instance the wrong-password box.
            return Boxes.Closed(action);
        }

        /// <summary>Runs the window's queued work: BeginInvoke calls and finished background saves.</summary>
        public static void Pump()
        {
            // Twenty rounds of DoEvents with a 10 ms sleep give queued and background work about
            // 200 ms to land.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            // The form goes first, so it is torn down while its database still exists.
            Form.Dispose();
            Db.Dispose();
        }
    }

    public class Form1Tests
    {
        [Fact]
        public void TheTreeShowsTheDatabaseItsTagsAndTheRecycleBin()
        {
            using (var w = new Window())
            {
                // Three root nodes, in this order: notes, tags and the bin.
                Assert.Equal(new[] { "Notes", "Tags", "Recycle Bin" }, w.Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "Work", "First" }, w.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Leaf", w.Node(1).Nodes[0].Text);   // loaded when opened
                // Expanding replaces the placeholder with the folder's real children, here note 2.
                w.Node(1).Expand();
                Assert.Equal("Inside", w.Node(1).Nodes[0].Text);
                Assert.Equal("todo", w.Tree.Nodes[1].Nodes["T"].Nodes[0].Text);
                Assert.Equal("Old", w.Tree.Nodes[2].Nodes[0].Text);
                // Items in the bin carry image index 6.
                Assert.Equal(6, w.Tree.Nodes[2].Nodes[0].ImageIndex);

                TestDb.Scalar("update note set passwordProtected = null where id = 4");   // as the tree reads it: not protected
                // Rebuilding the bin on demand with the null flag raises no message box and lists
                // "Old" once, not twice.
                Assert.Empty(Boxes.Closed(() => w.Call("PrePopulatingTrash")));
                Assert.Equal(new[] { "Old" }, w.Tree.Nodes[2].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void ANoteOpensIsEditedAndSavedAndAFolderShowsItsCounts()
        {
            using (var w = new Window())
            {
                // Selecting note 3 loads its RTF; "{\rtf1 Hello world}" renders as the plain text
                // "Hello world".
                w.Select(3);
                Assert.Equal("Hello world", w.Note.Text);
                Assert.Equal("First", w.Get<TextBox>("title_txt").Text);
                w.Note.AppendText(" again");
                // An edit marks the window title with a leading "*" until the note is saved.
                Assert.StartsWith("*", w.Form.Text);
                // Saving writes the plain text to the txt column and clears the mark.
                w.Click("SaveB_Click");
                Assert.Equal("Hello world again", Window.Field(3, "txt"));
                Assert.False(w.Form.Text.StartsWith("*"));

                w.Note.AppendText("!");
                // The autosave tick writes unsaved edits to the same column as the save button.
                w.Click("autosave_timer_Tick");
                Assert.Equal("Hello world again!", Window.Field(3, "txt"));

                w.Select(1);
                // Folder 1 reports 0 folders and 1 notes, since its only child is note 2.
                Assert.Equal("0 folders, 1 notes", w.Note.Text);
                // With a folder selected, the tree's context menu switches to the folder menu.
                Assert.Same(w.Get<ContextMenuStrip>("folder_cm"), w.Tree.ContextMenuStrip);
                Assert.Same(w.Get<ContextMenuStrip>("tNote_cm"), w.Get<ToolStripMenuItem>("exportToADBToolStripMenuItem").Owner);   // ExportToDB copies one note
            }
        }

        [Fact]
        public void NewNotesAndFoldersGoIntoTheSelectedFolder()
        {
            using (var w = new Window())
            {
                w.Select(3);
                // With a note selected, the new note goes beside it, into the note's own parent,
                // the root '0'.
                w.Click("newNoteToolStripMenuItem_Click");
                Assert.Equal("0", Window.Field(5, "fid"));
                // The new row gets the next id, 5, and a default title built from it, and it
                // becomes the selection.
                Assert.Equal("Note 5", w.Tree.SelectedNode.Text);
                Assert.Equal(5L, ((TagNode)w.Tree.SelectedNode.Tag).Id);

                w.Select(1);
                // With a folder selected, the new folder goes inside it as id 6.
                w.Click("addfolderB_Click");
                Assert.Equal("folder", Window.Field(6, "filetype"));
                Assert.Equal("1", Window.Field(6, "fid"));
                Assert.Same(w.Node(6), w.Tree.SelectedNode);
                Assert.Equal(2, w.Node(1).Nodes.Count);   // loaded with the new folder, not twice
            }
        }

        [Fact]
        public void ItemsAreRenamedMovedAndSorted()
        {
            using (var w = new Window())
            {
                // Label edits write the title straight to the database, and the apostrophe
                // round-trips unchanged.
                w.Call("treeView1_AfterLabelEdit", w.Tree, new NodeLabelEditEventArgs(w.Node(3), "It's new"));
                Assert.Equal("It's new", Window.Field(3, "title"));

                w.Select(3);
                // Moving note 3 up swaps it with Work and renumbers positions from the list order.
                // First becomes 0 and Work 1, replacing the seeded 3 and 1.
                w.Click("mUpB_Click");
                Assert.Equal(new[] { "First", "Work" }, w.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Same(w.Node(3), w.Tree.SelectedNode);
                Assert.Equal(0L, Window.Field(3, "position"));
                Assert.Equal(1L, Window.Field(1, "position"));
                // Moving it back down renumbers again: Work 0, First 1.
                w.Click("mDownB_Click");
                Assert.Equal(0L, Window.Field(1, "position"));

                // The title is changed outside the window, so the sort shows the title as read
                // from the database.
                TestDb.Scalar("update note set title = 'A' where id = 3");
                // Alphabetical order puts "A" before "Work".
                w.Click("alphabeticallyToolStripMenuItem_Click");
                Assert.Equal(new[] { "A", "Work" }, w.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Unsorting restores the stored position order: Work 0, then A 1.
                w.Click("unsortToolStripMenuItem_Click");
                Assert.Equal(new[] { "Work", "A" }, w.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void CutCopyPasteAndDragDropMoveOrCopyIntoAFolder()
        {
            using (var w = new Window())
            {
                w.Select(3);
                // Cut only marks note 3; nothing moves until the paste.
                w.Click("cutToolStripMenuItem_Click");
                w.Select(1);
                // Pasting into folder 1 updates fid and moves the existing node under that folder.
                w.Click("pasteNodeToolStripButton_Click");
                Assert.Equal("1", Window.Field(3, "fid"));
                Assert.Same(w.Node(1), w.Node(3).Parent);

                w.Select(2);
                w.Click("copyToolStripMenuItem_Click");
                // Id 0 is the Notes root, so the copy lands at the top level.
                w.Select(0);
                // A copy is a new row, id 5, with the same title and the target as its parent.
                w.Click("pasteNodeToolStripButton_Click");
                Assert.Equal("Inside", Window.Field(5, "title"));
                Assert.Equal("0", Window.Field(5, "fid"));

                w.Select(5);
                // Drag-and-drop acts on the selected node, with the target node as the argument; a
                // folder target sets fid to that folder's id.
                w.Call("Update_After_DragDrop", w.Node(1));
                Window.Pump();
                Assert.Equal("1", Window.Field(5, "fid"));
                w.Select(5);
                // Dropping on the bin's root node sets fid to '-1', as a delete does.
                w.Call("Update_After_DragDrop", w.Tree.Nodes[2]);
                Window.Pump();
                Assert.Equal("-1", Window.Field(5, "fid"));
            }
        }

        [Fact]
        public void TheRecycleBinTakesRestoresEmptiesAndDeletes()
        {
            using (var w = new Window())
            {
                w.Select(4);   // a bin note shows read-only; the next note is edited and saved again
                w.Select(3);
                w.Note.AppendText("!");
                Assert.StartsWith("*", w.Form.Text);
                w.Click("autosave_timer_Tick");
                Assert.Equal("Hello world!", Window.Field(3, "txt"));

                w.Select(3);
                // Deleting an item outside the bin moves it to the bin instead of removing the
                // row.
                w.Click("deleteToolStripMenuItem_Click");
                Assert.Equal("-1", Window.Field(3, "fid"));
                // The node becomes a direct child of the top-level bin node.
                Assert.Null(w.Node(3).Parent.Parent);
                Assert.Same(w.Tree.Nodes[2], w.Node(3).Parent);

                w.Select(3);
                // Restoring puts it back at the top level, with parent '0'.
                w.Click("restoreToolStripMenuItem_Click");
                Assert.Equal("0", Window.Field(3, "fid"));
                Assert.Same(w.Tree.Nodes[0], w.Node(3).Parent);

                var menu = w.Get<ContextMenuStrip>("file_RecycleBin_cm");
                typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { w.Tree });   // as a right click in the tree does
                w.Select(4);
                // The menu is shown first with a bin item selected, then again with the bin node
                // itself, so its visible items follow the current selection.
                menu.Show(w.Tree, Point.Empty);
                menu.Close();
                w.Tree.SelectedNode = w.Tree.Nodes[2];
                menu.Show(w.Tree, Point.Empty);   // the bin itself offers no Restore or Delete
                Assert.Equal(new[] { "&Empty the recycle bin", "&Send the cut item here", "R&efresh" }, menu.Items.Cast<ToolStripItem>().Where(i => i.Visible).Select(i => i.Text));
                menu.Close();

                w.Select(4);
                // Deleting an item that is already in the bin removes its row for good.
                w.Click("deleteToolStripMenuItem_Click");
                Assert.Equal(0L, TestDb.Scalar("select count(*) from note where id = 4"));

                w.Select(1);
                // The folder goes to the bin first; emptying the bin then removes both the folder
                // and its child note 2.
                w.Click("deleteToolStripMenuItem_Click");
                w.Click("emptyRecycleBinToolStripMenuItem_Click");
                Assert.Equal(0L, TestDb.Scalar("select count(*) from note where id in (1, 2)"));
                Assert.Empty(w.Tree.Nodes[2].Nodes);
            }
        }

        [Fact]
        public void ALockedNoteIsReadOnlyAndAProtectedOneAsksItsPassword()
        {
            using (var w = new Window())
            {
                w.Tree.SelectedNode = null;
                w.Call("Form1_KeyUp", w.Form, new KeyEventArgs(Keys.F8));   // F8 with nothing selected locks nothing
                var opening = new System.ComponentModel.CancelEventArgs();
                w.Call("note_cm_Opening", w.Note, opening);   // nor does the note's menu, with its Lock item, open
                Assert.True(opening.Cancel);
                w.Select(3);
                var lockB = w.Get<ToolStripButton>("lockB");
                // The lock button writes lock = 1 and makes the editor read-only.
                lockB.PerformClick();
                Window.Pump();
                Assert.Equal(1L, Window.Field(3, "lock"));
                Assert.True(w.Note.ReadOnly);
                // Selecting away and back shows that the lock state is reloaded for the note, not
                // kept from the click.
                w.Select(1);
                w.Select(3);
                Assert.True(lockB.Checked);

                // Set directly in the database; note 2 is only read once its folder is expanded.
                TestDb.Scalar("update note set passwordProtected = 1, password = 'pw' where id = 2");
                w.Node(1).Expand();
                w.Select(2);
                // A protected note shows the password panel and hides the editor until it is
                // unlocked.
                Assert.True(w.Get<Panel>("panel1").Visible);
                Assert.False(w.Note.Visible);
                w.Get<TextBox>("password_txt").Text = "wrong";
                w.Click("shownB_Click");
                // A wrong password turns the box red and leaves the note hidden.
                Assert.Equal(Color.Red, w.Get<TextBox>("password_txt").BackColor);
                w.Get<TextBox>("password_txt").Text = "pw";
                w.Click("shownB_Click");
                // The right password shows the note and clears the box.
                Assert.True(w.Note.Visible);
                Assert.Equal("", w.Get<TextBox>("password_txt").Text);

                // Collapsed first, so the next expand is the one that asks for the password.
                w.Node(1).Collapse();
                // Both the stored password and the protection flag on the node's TagNode are set
                // before the expand is tried.
                TestDb.Scalar("update note set password = 'pw' where id = 1");
                ((TagNode)w.Node(1).Tag).PasswordProtected = 1;
                // A wrong answer yields exactly one box, carrying that text, and the folder stays
                // collapsed.
                Assert.Equal(new[] { "Password protected folder" }, Window.Answer("wrong", () => w.Node(1).Expand()));
                Assert.False(w.Node(1).IsExpanded);
                // The right password raises no box, and the folder opens.
                Assert.Empty(Window.Answer("pw", () => w.Node(1).Expand()));
                Assert.True(w.Node(1).IsExpanded);
            }
        }

        [Fact]
        public void ANoteLinkSelectsItsItemAndALinkToNoItemLeavesTheSelection()
        {
            using (var w = new Window())
            {
                w.Select(3);
                // A "Note:" link carries an item id, and clicking it selects that item's node.
                w.Call("note_txt_LinkClicked", w.Note, new LinkClickedEventArgs("Note:2"));
                Assert.Same(w.Node(2), w.Tree.SelectedNode);
                // An id with no row leaves the selection where it was.
                w.Call("note_txt_LinkClicked", w.Note, new LinkClickedEventArgs("Note:99"));
                Assert.Same(w.Node(2), w.Tree.SelectedNode);
            }
        }

        [Fact]
        public void AnEmptyNoteIsSavedAsAnImage()
        {
            // The desktop is created if missing, and its files are listed first so the new image
            // can be told apart.
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            System.IO.Directory.CreateDirectory(desktop);
            var before = System.IO.Directory.GetFiles(desktop);
            using (var w = new Window())
            {
                w.Select(3);
                w.Note.Clear();
                // The note is saved as an image even with no text to render.
                w.Click("saveAsImageToolStripMenuItem_Click");
            }
            // Single requires exactly one new file to appear.
            string image = System.IO.Directory.GetFiles(desktop).Except(before).Single();
            System.IO.File.Delete(image);
        }

        [Fact]
        public void FavouritesTagsAndAttachmentsAreKeptForTheNote()
        {
            using (var w = new Window())
            {
                w.Select(3);
                // The favourites button toggles: the first press adds the note, the second removes
                // it.
                w.Get<ToolStripButton>("addtofavB").PerformClick();
                Window.Pump();
                Assert.True(Helper.IsInFavorites(3));
                w.Get<ToolStripButton>("addtofavB").PerformClick();
                Window.Pump();
                Assert.False(Helper.IsInFavorites(3));

                w.Click("editTagsB_Click");
                var tags = w.Get<CheckedListBox>("tagsCheckedListBox");
                // Hit-testing a point 5 px right of and 50 px below the panel's corner, skipping
                // hidden controls, must return the tags panel itself.
                Assert.Same(tags.Parent, tags.Parent.Parent.GetChildAtPoint(new Point(tags.Parent.Left + 5, tags.Parent.Top + 50), GetChildAtPointSkip.Invisible));   // over the editor
                // The editor starts with the note's stored tags checked.
                Assert.Equal(new object[] { "todo" }, tags.CheckedItems.Cast<object>());
                tags.Items.Add("home", true);
                w.Click("saveTagsB_Click");
                Assert.Equal(";todo;;home;", Window.Field(3, "tags"));
                // The new tag gets its own letter group, "H".
                Assert.Equal("home", w.Tree.Nodes[1].Nodes["H"].Nodes[0].Text);
                // Renaming a tag node in the tree rewrites the tags of the note that carries it.
                w.Call("treeView1_AfterLabelEdit", w.Tree, new NodeLabelEditEventArgs(w.Tree.Nodes[1].Nodes["H"].Nodes[0], "job"));
                Assert.Equal("todo;;job", Window.Field(3, "tags"));   // the rename's given SQL drops the outer ';'
                w.Click("cancelB_Click");
                w.Click("editTagsB_Click");
                // The editor still reads both tags from the rewritten string.
                Assert.Equal(new object[] { "todo", "job" }, tags.CheckedItems.Cast<object>());

                // The file is put in the test data folder, beside the database.
                string file = w.Db.Data.PathOf("a.txt");
                System.IO.File.WriteAllText(file, "attached");
                w.Get<ToolStripButton>("FilesB").PerformClick();
                var files = w.Get<Panel>("FilesPanel");
                Assert.Same(files, files.Parent.GetChildAtPoint(new Point(files.Left + 5, files.Top + 50), GetChildAtPointSkip.Invisible));
                // An item's Tag holds the full path of the file to attach, and its text is the
                // name that gets stored.
                w.Get<ListView>("FilesLV").Items.Add(new ListViewItem("a.txt") { Tag = file });
                // OK saves the list to the files table under note 3 and hides the panel.
                w.Click("OkFilesB_Click");
                Assert.Equal("a.txt", TestDb.Scalar("select name from files where nid = 3"));
                Assert.False(w.Get<Panel>("FilesPanel").Visible);
                string opened = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "a.txt");
                // Deleted first, so the read below proves the activation wrote the copy.
                System.IO.File.Delete(opened);
                w.Get<ToolStripButton>("FilesB").PerformClick();
                w.Get<ListView>("FilesLV").Items[0].Selected = true;
                Boxes.Closed(() => w.Click("FilesLV_ItemActivate"));   // the desktop's opener may be missing
                // Activating the item writes the attachment, under its own name, into the temp
                // folder.
                Assert.Equal("attached", System.IO.File.ReadAllText(opened));
            }
        }

        [Fact]
        public void TheEditorInsertsFindsReplacesAndFormats()
        {
            using (var w = new Window())
            {
                w.Select(3);
                // Selects "Hello", the first five characters.
                w.Note.Select(0, 5);
                w.Click("toUpperToolStripMenuItem_Click");
                Assert.StartsWith("HELLO world", w.Note.Text);
                // Bold applies to the range that is still selected.
                w.Click("boldB_Click");
                Assert.True(w.Note.SelectionFont.Bold);
                // Selects "world", characters 6 to 10.
                w.Note.Select(6, 5);
                w.Get<ToolStripComboBox>("size_cmb").Text = "20";   // the runs it selects show their size in the box meanwhile
                Assert.Equal(20f, w.Note.SelectionFont.Size);
                w.Note.Select(w.Note.TextLength, 0);
                w.Click("addDateToolStripMenuItem_Click");
                // The date is inserted at the caret in day/month/year form.
                Assert.EndsWith(System.DateTime.Now.ToString("dd/MM/yyyy"), w.Note.Text);
                int lines = w.Note.Lines.Length;
                w.Call("Insert_Table", 2, 3, false);
                Assert.True(w.Note.Lines.Length > lines);   // Mono keeps the rows as lines, not as cells

                w.Note.Select(w.Note.TextLength, 0);
                var find = new Replace(w.Note);
                // Searching backwards from the end for "world" finds it at 6.
                w.Call("FindPrevious", find, w.Note.TextLength, "world", false, false, false);
                Assert.Equal(6, w.Note.SelectionStart);   // the match is selected
                Assert.Equal(5, w.Note.SelectionLength);
                // The lower-case search finds "HELLO", so case is ignored with these flags.
                w.Call("FindPrevious", find, w.Note.TextLength, "hello", false, false, false);
                w.Call("FindPrevious", find, find.point, "hello", false, false, false);   // the only match, at the start, again
                Assert.Equal(0, w.Note.SelectionStart);
                find.Dispose();

                // Replacing "hello" matches the upper-cased "HELLO" and raises exactly one message
                // box.
                Assert.Equal(new[] { "" }, Boxes.Closed(() => w.Call("Replace", "hello", "Bye", false, true)));
                Assert.StartsWith("Bye world", w.Note.Text);

                w.Get<ToolStripDropDownButton>("LineSpacing_cmb").DropDownItems[3].PerformClick();   // 2.0
                Assert.Equal(40, w.Get<RichText>("r").GetSelectionLineSpacing().Item2);

                w.Click("zoominB_Click");
                // One zoom step from the default factor of 1 gives 1.1, compared to two decimals.
                Assert.Equal(1.1f, w.Note.ZoomFactor, 2);
                w.Get<ToolStripButton>("wrapTextB").Checked = true;
                // After the click, word wrap is off.
                w.Get<ToolStripButton>("wrapTextB").PerformClick();
                Assert.False(w.Note.WordWrap);
            }
        }

        [Fact]
        public void TheNoteIsMailedAsTextAndAsAnAttachment()
        {
            using (var w = new Window())
            {
                string outbox = w.Db.Data.PathOf("outbox.txt");
                // Points the mail output at a file in the test data folder; it is cleared in
                // finally so later tests do not inherit it.
                Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
                try
                {
                    w.Select(3);
                    // Mailing as text writes the note's plain text.
                    w.Click("asemailToolStripMenuItem_Click");
                    w.Click("asattachmentToolStripMenuItem_Click");
                }
                finally
                {
                    Environment.SetEnvironmentVariable("MAPI_OUTBOX", null);
                }
                string sent = System.IO.File.ReadAllText(outbox);
                Assert.Contains("Hello world", sent);
                // The attachment is the note saved as RTF in the temp folder, under its title
                // "First".
                Assert.Contains("Attachment: " + System.IO.Path.GetTempPath() + "First.rtf", sent);
            }
        }

        [Fact]
        public void TheWindowTogglesItsViewsAndHidesToTheTray()
        {
            using (var w = new Window())
            {
                w.Get<ToolStripButton>("hideTreeB").PerformClick();
                Assert.True(w.Get<SplitContainer>("splitContainer1").Panel1Collapsed);
                w.Click("topmostB_Click");
                Assert.True(w.Form.TopMost);
                // When transparency is switched on, the opacity comes from this setting.
                Settings.Default.transparent = 0.5;
                w.Click("transB_Click");
                Assert.Equal(0.5, w.Form.Opacity, 1);

                // Hides the window to the tray; the tray menu's open item shows it again.
                w.Click("minimizeToTrayToolStripMenuItem_Click");
                Assert.False(w.Form.Visible);
                w.Click("openToolStripMenuItem1_Click");
                Assert.True(w.Form.Visible);
                w.Click("minimizeToTrayToolStripMenuItem_Click");
                w.Form.ShowInstance();   // what a second start does
                Assert.True(w.Form.Visible);

                // With this setting, Close only hides the form, so it stays undisposed. The
                // setting is reset at once so it does not reach other tests.
                Settings.Default.closeToTray = true;
                w.Form.Close();
                Settings.Default.closeToTray = false;
                Assert.False(w.Form.Visible);
                Assert.False(w.Form.IsDisposed);

                // With saving switched on, a new window takes its location from the stored
                // setting.
                Settings.Default.savelocation = true;
                Settings.Default.location = new Point(40, 30);
                try
                {
                    using (var next = new Form1())
                    {
                        next.Show();
                        Assert.Equal(new Point(40, 30), next.Location);   // opens where it was closed
                    }
                }
                finally { Settings.Default.savelocation = false; }
            }
        }

        [Fact]
        public void LockedItemsStayPutAndAFolderDoesNotGoIntoItself()
        {
            using (var w = new Window())
            {
                TestDb.Scalar("update note set lock = 1 where id = 3");
                w.Select(3);
                // Deleting a locked note raises one box and leaves the note in place.
                Assert.Single(Boxes.Closed(() => w.Click("deleteToolStripMenuItem_Click")));
                Assert.Equal("0", Window.Field(3, "fid"));

                w.Node(1).Expand();
                w.Select(1);
                // Folder 1 is cut, then the paste runs with its own child selected; its parent
                // stays '0'.
                w.Click("cutToolStripMenuItem_Click");
                w.Select(2);
                w.Call("Paste_NoteAsync", w.Node(1));
                Window.Pump();
                Assert.Equal("0", Window.Field(1, "fid"));

                w.Select(1);
                // Work is already first and First is locked, so moving up leaves the order as it
                // was.
                w.Click("mUpB_Click");
                Assert.Equal(new[] { "Work", "First" }, w.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }
    }
}
