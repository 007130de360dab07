/*
 * Partial Form1 logic for the note editor, covering notes, window behaviour and text formatting.
 * It stores notes in SQLite: SaveNewNote inserts rows, RetrieveNote loads them into note_txt and
 * title_txt, and UpdateNote saves edits through a SaveNote background worker. A '*' at the start
 * of the window title marks unsaved changes: PreUpdate saves only while it is there, and
 * Savenote_RunWorkerCompleted removes it. Changing the tree selection calls CloseNote in
 * BeforeSelect and ShowItem in AfterSelect, and OpenNote sets up lock, encryption, password and
 * multi-user state before RetrieveNote fills the editor. The fields noteNode, edit, closing,
 * lockMode, bReadOnly and parents are shared by these paths. The rest handles window snapping, the
 * global hotkey, closing to the tray and case and alignment commands.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Media;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Ookii.Dialogs;
using RtfPipe;
using ThemeColorPicker;


namespace Notes_Keeper
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Inserts an empty note into folder fid, gives it a title taken from its id, and then adds
        /// it to the tree. The same noteBody is stored as both the RTF and the plain text, the
        /// password starts empty, and the back colour is the default from settings written as a
        /// ColorConverter string.
        /// </summary>
        private async void SaveNewNote(long fid, string noteBody)
        {
            string rtfBody = noteBody;
            string textBody = noteBody;
            string password = string.Empty;
            string customColor = new ColorConverter().ConvertToString(Properties.Settings.Default.defBackColor);

            // The folder's current item count is used as the new note's position, so a folder
            // holding 4 items gives the note position 4.
            int pos = Helper.GetTotalItemsInFolder(fid);

            try
            {
                long newId = -1;
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(connectionString, true))
                {
                    m_dbConnection.Open();

                    // The insert, the cleanup of the deleted table and the title update all share
                    // one transaction. If any of them throws, the transaction is disposed without
                    // Commit, so none of the three changes is kept.
                    using (SQLiteTransaction transaction = m_dbConnection.BeginTransaction())
                    {
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            command.CommandType = CommandType.Text;
                            // The id comes from the smallest id in the deleted table if that table
                            // has any rows, and otherwise from max(id)+1. For example, if deleted
                            // holds 3 and 7, the new note gets id 3; if deleted is empty and the
                            // highest id is 12, it gets 13; an empty note table gives 1. Both
                            // timestamps use local time, and tfid starts equal to fid.
                            command.CommandText = "INSERT INTO note (id, rtf, txt, title, encrypted, filetype, passwordProtected, password, backcolor, tags, created, modified, fid, tfid, position) values ((ifnull((select min(id) from deleted), (select (ifnull(max(id),0) + 1) from note))), @rtf, @txt, '',0,'file',0, @pw, @cs, '',(SELECT datetime('now','localtime')),(SELECT datetime('now','localtime')), @fid, @fid, @pos)";
                            command.Parameters.Add("@rtf", DbType.String).Value = rtfBody;
                            command.Parameters.Add("@txt", DbType.String).Value = textBody;
                            command.Parameters.Add("@pw", DbType.String).Value = password;
                            command.Parameters.Add("@cs", DbType.String).Value = customColor;
                            command.Parameters.Add("@fid", DbType.Int64).Value = fid;
                            command.Parameters.Add("@pos", DbType.Int32).Value = pos;
                            await command.ExecuteNonQueryAsync();
                        }

                        // This is the rowid that SQLite reports for the insert, and it is used as
                        // the note's id in the two statements that follow.
                        newId = m_dbConnection.LastInsertRowId;

                        using (var command = new SQLiteCommand(m_dbConnection))
                        {
                            command.CommandType = CommandType.Text;
                            // The reused id must be removed from deleted inside the same
                            // transaction; otherwise the next insert would pick the same id again.
                            command.CommandText = "delete from deleted where id = @id"; // this method for reusing deleted notes ids
                            command.Parameters.Add("@id", DbType.Int64).Value = newId;
                            await command.ExecuteNonQueryAsync();
                        }

                        // The title can only be built once the id is known, which is why it is
                        // written by a second UPDATE rather than in the INSERT. An id of 13 gives
                        // the title "Note 13".
                        string title = $"Note {newId}";

                        using (var command = new SQLiteCommand(m_dbConnection))
                        {
                            command.CommandType = CommandType.Text;
                            command.CommandText = "update note set title = @title where id = @id";
                            command.Parameters.Add("@title", DbType.String).Value = title;
                            command.Parameters.Add("@id", DbType.Int64).Value = newId;
                            await command.ExecuteNonQueryAsync();
                        }

                        transaction.Commit();
                    }
                }

                Text = title_txt.Text + " - " + finalVersion;
                edit = true;
                var node = treeView1.SelectedNode;
                // When a note is selected rather than a folder, the new entry goes under that
                // note's parent folder.
                node = ((TagNode)node.Tag).FileType == "folder" ? node : node.Parent;

                ShowNewNoteOnTree(node, newId);
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Failed to save a new note");
            }

            // This runs whether or not the save succeeded, so a hidden window is shown in both
            // cases.
            if (!Visible)
                ShowMe();
        }
        /// <summary>
        /// Collects the editor's RTF, its plain text, the title and the back colour, then hands
        /// them to a SaveNote worker. The worker is given the noteNode field, not the node
        /// argument; the argument is used only to read the id.
        /// </summary>
        private void UpdateNote(TreeNode node)
        {
            long id = ((TagNode)node.Tag).Id;
            string rtf = note_txt.Rtf;
            string txt = note_txt.Text;

            // A blank title is replaced in the text box itself before saving. For id 13 the result
            // is "Note13", with no space.
            title_txt.Text = !string.IsNullOrWhiteSpace(title_txt.Text) ? title_txt.Text : "Note" + id;
            string title = title_txt.Text;

            string customColor = new ColorConverter().ConvertToString(note_txt.BackColor);

            // The completed handler is attached before RunWorkerAsync, so it is in place for any
            // outcome of the run.
            using (var save = new SaveNote(noteNode, title, rtf, txt, customColor, id))
            {
                save.RunWorkerCompleted += Savenote_RunWorkerCompleted;
                save.RunWorkerAsync();
            }
        }
        private void Savenote_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // TrimStart removes every leading '*', not just one. A failed save (its result is the
            // exception) keeps the marker.
            if (!(e.Result is Exception) && Text.StartsWith("*"))
                Text = Text.TrimStart('*');

            // While the form is closing, edit is left unchanged after a save finishes.
            if (!closing)
                edit = true;
        }
        /// <summary>
        /// Decides whether the note at node should be saved now, and calls UpdateNote only if all
        /// of these hold: not in lock mode, the node sits under the database root but is not the
        /// root itself, it has no child nodes, note_txt is the control in front, and the state is
        /// right.
        /// </summary>
        private void PreUpdate(TreeNode node)
        {
            if (lockMode)
                return;

            if (node == null)
                return;

            if (!node.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase))
                return;

            if (node.Level == 0)
                return;

            if (node.Nodes.Count > 0)
                return;

            if (!IsControlAtFront(note_txt))
                return;

            var info = (TagNode)node.Tag;
            // Saving needs all three conditions: the title carries the '*' unsaved marker, the
            // item is not a folder, and edit is true.
            if (Text.StartsWith("*") && info.FileType != "folder" && edit)
                UpdateNote(node);
        }
        private void PreFindItem(long idToSelect)
        {
            // Every SelectedNode assignment in FindItem raises BeforeSelect and AfterSelect, so
            // CloseNote and ShowItem run for each folder on the path. BeginUpdate only suppresses
            // repainting.
            treeView1.BeginUpdate();
            FindItem(treeView1.Nodes[0], idToSelect);
            treeView1.EndUpdate();
        }
        /// <summary>
        /// Selects the tree node for idToSelect by walking down from a top-level node along the
        /// chain of parent ids. It rebuilds the shared parents list on every call, so the list
        /// looks like [id, parent, grandparent, …, 0 or -1].
        /// </summary>
        private void FindItem(TreeNode tree, long idToSelect)
        {
            parents.Clear();
            parents.Add(idToSelect);

            GetParents(idToSelect);

            // For example, note 9 in folder 4 directly under the root gives parents = [9, 4, 0].
            // The loop starts at index 1 and selects the child keyed "4", then the child keyed
            // "9". Child nodes are looked up by their id written as a string.
            if (parents.Last() == 0)
            {
                treeView1.SelectedNode = treeView1.Nodes[0];
                treeView1.SelectedNode.Expand();

                for (int i = parents.Count - 2; i >= 0; i--)
                {
                    long p = parents[i];
                    // If any key on the path is missing, the walk stops at the deepest node it did
                    // find, and that node stays selected.
                    if (!treeView1.SelectedNode.Nodes.ContainsKey(p.ToString()))
                        break;

                    treeView1.SelectedNode = treeView1.SelectedNode.Nodes[p.ToString()];
                    if (((TagNode)treeView1.SelectedNode.Tag).FileType == "folder")
                        treeView1.SelectedNode?.Expand();
                }
            }
            else if (parents.Last() == -1) // for recycle bin
            {
                // The third top-level node is used here as the recycle bin root.
                treeView1.SelectedNode = treeView1.Nodes[2];
                treeView1.SelectedNode.Expand();

                for (int i = parents.Count - 2; i >= 0; i--)
                {
                    long p = parents[i];
                    if (!treeView1.SelectedNode.Nodes.ContainsKey(p.ToString()))
                        break;
                    treeView1.SelectedNode = treeView1.SelectedNode.Nodes[p.ToString()];
                    if (((TagNode)treeView1.SelectedNode.Tag).FileType == "folder")
                        treeView1.SelectedNode?.Expand();
                }
            }
            // When the chain ends in neither 0 nor -1, neither branch runs, and the selection that
            // was already there is the one scrolled into view.
            treeView1.SelectedNode.EnsureVisible();
        }
        /// <summary>
        /// This walks fid links upward and appends each parent to the list. Recursion stops when
        /// the last entry is 0 (database root) or -1 (recycle bin), or when no new parent was
        /// added (no row, a loop, or a failed query). The Contains check keeps an id from being
        /// added twice.
        /// </summary>
        private void GetParents(long id)
        {
            int count = parents.Count;
            try
            {
                using (var m_dbConnection = new SQLiteConnection(connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand query = new SQLiteCommand("SELECT fid from note WHERE id = @id", m_dbConnection))
                    {
                        query.Parameters.Add("@id", DbType.Int64).Value = id;
                        using (var readr = query.ExecuteReader())
                        {
                            while (readr.Read())
                            {
                                long fid = Convert.ToInt64(readr["fid"]);
                                if (!parents.Contains(fid))
                                    parents.Add(fid);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Error.Log(ex);
            }
            if (parents.Count > count && parents.Last() != 0 && parents.Last() != -1)
                GetParents(parents.Last());
        }
        /// <summary>
        /// Sets up editor state for node and then loads its content. It picks read-only or lock
        /// mode from the node's location, the note's encrypted and locked flags, and whether
        /// another user already has the note open, then calls RetrieveNote and updates the title
        /// bar, colours and ruler.
        /// </summary>
        private void OpenNote(TreeNode node)
        {
            try
            {
                bool del = false;
                if (node == null)
                    return;

                noteNode = node; // set it here so it won't be null in AskToSave method

                // New formatting and print helpers are created for each note that is opened, and
                // they are bound to note_txt.
                r = new RichText(note_txt);
                rtpc = new richTextBoxPrintClass();

                upB.Text = $"Up to {node.Parent.Text}";

                long id = ((TagNode)node.Tag).Id;
                bool isPasswordProtected = Helper.IsPasswordProtected(id);
                openedNodeId = id;

                // Notes in the recycle bin always open read-only and in lock mode.
                if (node.FullPath.StartsWith("Recycle Bin", StringComparison.OrdinalIgnoreCase))
                {
                    lockMode = true;
                    del = true;
                    title_txt.ReadOnly = note_txt.ReadOnly = bReadOnly = true;
                }
                else if (node.FullPath.StartsWith(DBNameWithoutExt, StringComparison.OrdinalIgnoreCase))
                {
                    // Toolstrips and the lock are reset first, so encryption or lock state left
                    // over from the previous note does not carry into this one.
                    EnableToolStrips(false);
                    LockNoteNow(false);

                    bool isEncrypted = Helper.IsEncrypted(id);

                    // An encrypted note is locked, its encrypt and lock commands are turned off,
                    // and only decrypt is offered.
                    if (isEncrypted)
                        LockNoteNow(isEncrypted);

                    encryptnoteB.Enabled = !isEncrypted;
                    decryptnoteB.Enabled = isEncrypted;

                    lockB.Enabled = lockNoteToolStripMenuItem.Enabled = !isEncrypted;

                    bool isLocked = Helper.isNoteLocked(id);

                    // LockNoteNow is not called again if the lock button is already checked.
                    if (isLocked && !lockB.Checked)
                        LockNoteNow(isLocked);
                }

                if (isPasswordProtected)
                {
                    #region start timer

                    passwordTimer.Enabled = true;
                    passwordTimer.Start();

                    #endregion

                    // Inside this branch isPasswordProtected is always true, so the pane always
                    // switches to PaneState.Password while the password timer runs.
                    Switch_Controls(isPasswordProtected ? PaneState.Password : PaneState.Enable);
                }
                else
                {
                    Switch_Controls(PaneState.Enable);
                }

                // RetrieveNote runs after the lock and pane setup, and it fills both title_txt and
                // note_txt.
                RetrieveNote(id);

                printToolStripMenuItem.Enabled = printPreviewToolStripMenuItem.Enabled = printPageSetupToolStripMenuItem.Enabled = true;

                #region set main title

                // Setting Text here writes the title without a '*', so a note that has just been
                // opened counts as saved.
                Text = node.Text + " - " + finalVersion;

                #endregion

                if (Properties.Settings.Default.syncbgColorWithNote)
                    BackColor = note_txt.BackColor;

                if (Properties.Settings.Default.ShowRuler && !showRulerB.Checked)
                    showRulerB.PerformClick();

                if (Properties.Settings.Default.MultiUser)
                {
                    // When another user already has the note open, this instance shows it
                    // read-only, disables the toolstrips and shows the unlock button.
                    if (Helper.IsOpened(id))
                    {
                        openInReadOnlyMode = true;
                        title_txt.ReadOnly = note_txt.ReadOnly = bReadOnly = true;
                        lockMode = true;
                        DisableToolStrips(false);
                        unlockB.Visible = true;
                    }
                    else
                    {
                        unlockB.Visible = false;
                        openInReadOnlyMode = false;

                        // I disabled del because it can't be edited anyway
                        // nor by change notestate to unsaved
                        if (!del)
                            Helper.MarkAsOpenAsync(id);
                    }
                }
            }
            catch (Exception ex)
            {
                // The id is read again here because the variable in the try block is out of scope
                // in the catch.
                long id = ((TagNode)node.Tag).Id;
                Error.Log(ex, $"Failed to open note. Id = {id}");
            }
        }
        /// <summary>
        /// Loads the RTF, back colour, URL-detection flag and title for id into the editor. A NULL
        /// rtf column comes back as an empty string. If no row matches, the editor keeps its
        /// current contents.
        /// </summary>
        private void RetrieveNote(long id)
        {
            try
            {
                using (SQLiteConnection dbConnection = new SQLiteConnection(connectionString, true))
                {
                    dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(dbConnection))
                    {
                        command.CommandText = "SELECT ifnull(rtf,'') as r,backcolor,dtkUrls,title from note WHERE id = @id";
                        command.Parameters.Add("@id", DbType.Int64).Value = id;
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string customColorString = reader["backcolor"].ToString();
                                // The stored colour string is parsed with the same ColorConverter
                                // that wrote it in SaveNewNote and UpdateNote.
                                Color customColor = (Color)new ColorConverter().ConvertFromString(customColorString);

                                note_txt.BackColor = customColor;
                                note_txt.Multiline = true;

                                title_txt.Text = reader["title"].ToString();
                                string rtf = reader["r"].ToString();

                                try
                                {
                                    // RichTextBox throws on text that is not valid RTF; in that
                                    // case the raw string is shown as plain text.
                                    note_txt.Rtf = rtf;
                                }
                                catch (Exception)
                                {
                                    note_txt.Text = rtf;
                                }

                                // An empty note gets the default font and text colour from
                                // settings, so new typing starts with those defaults.
                                if (string.IsNullOrWhiteSpace(note_txt.Text))
                                {
                                    note_txt.Font = Properties.Settings.Default.Font;
                                    note_txt.ForeColor = Properties.Settings.Default.defColor;
                                }

                                bool detectUrls = Convert.ToBoolean(reader["dtkUrls"]);

                                // DetectUrls is not set directly but posted through BeginInvoke,
                                // so it is applied after the current message has been handled.
                                note_txt.BeginInvoke((Action)(() =>
                                {
                                    note_txt.DetectUrls = detectUrls;
                                }));

                                this.detectUrlsToolStripMenuItem.Checked = detectUrls;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Error.Log(ex, $"Failed to retrieve a note with id = {id}");
            }
        }
        /// <summary>
        /// Returns true only when pos is past edge by between 1 and SnapDist pixels. For example,
        /// pos 105 and edge 100 give d = 5, which snaps if SnapDist is at least 5; d = 0 (already
        /// flush) or a negative d never snaps.
        /// </summary>
        private bool DoSnap(int pos, int edge)
        {
            int d = pos - edge;
            return d > 0 && d <= SnapDist;
        }
        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);

            if (Properties.Settings.Default.snapMainWindow)
            {
                var current = Screen.FromPoint(this.Location);
                if (DoSnap(Left, current.WorkingArea.Left))
                    Left = current.WorkingArea.Left;

                if (DoSnap(Top, current.WorkingArea.Top))
                    Top = current.WorkingArea.Top;

                // For the right and bottom edges the arguments are swapped, so d is the gap left
                // inside the working area. Working-area right 1920 and form Right 1915 give d = 5,
                // and the form is moved so its right edge sits at 1920.
                if (DoSnap(current.WorkingArea.Right, Right))
                    Left = current.WorkingArea.Right - this.Width;

                if (DoSnap(current.WorkingArea.Bottom, Bottom))
                    Top = current.WorkingArea.Bottom - this.Height;
            }
        }
        protected override void WndProc(ref Message m)
        {
            // WM_SHOWME only brings the window forward; the message then carries on through the
            // rest of this method.
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                ShowMe();
            }

            #region hide caret when readonly mode

            // While read-only, the caret of both editors is hidden again on every message the form
            // receives, so it does not reappear.
            if (bReadOnly)
            {
                HideCaret(note_txt.Handle);
                HideCaret(title_txt.Handle);
            }

            #endregion

            #region skip input messages

            // These focus, key and mouse messages are not passed to base.WndProc, and the hotkey
            // check below never sees them.
            if (m.Msg == 0x0007 || // WM_SETFOCUS
                m.Msg == WM_KEYDOWN ||
                m.Msg == WM_KEYUP ||
                m.Msg == WM_LBUTTONDOWN ||
                m.Msg == WM_LBUTTONUP ||
                m.Msg == WM_LBUTTONDBLCLK ||
                m.Msg == WM_RBUTTONDOWN ||
                m.Msg == WM_RBUTTONUP ||
                m.Msg == WM_RBUTTONDBLCLK)
            {
                return;
            }

            #endregion

            #region hotkey

            // 0x0312 is WM_HOTKEY; LParam holds the modifier flags in its low word and the virtual
            // key in its high word.
            if (m.Msg == 0x0312)
            {
                /* Note that the three lines below are not needed if you only want to register one hotkey.
                 * The below lines are useful in case you want to register multiple keys, which you can use a switch with the id as argument, or if you want to know which key/modifier was pressed for some particular reason. */

                int key = (int)((uint)m.LParam >> 16) & 0xFFFF;                  // The key of the hotkey that was pressed.
                KeyModifier modifier = (KeyModifier)((uint)m.LParam & 0xFFFF);   // The modifier of the hotkey that was pressed.
                int id = m.WParam.ToInt32();                                     // The id of the hotkey that was pressed.

                // The hotkey counts only if both the key and the modifier combination match the
                // settings. The result toggles the window: a visible, active window is hidden; a
                // visible but inactive one is brought to the front and restored if minimized; a
                // hidden one is shown.
                if (key == (int)Properties.Settings.Default.hotKeyKey && (int)modifier == Modifiers())
                {
                    if (Visible)
                    {
                        if (IsActivated())
                        {
                            allowVisible = false;
                            Hide();
                        }
                        else
                        {
                            // TopMost is set on for a moment so Activate can bring the window
                            // above others, and then it is put back to its earlier value.
                            bool top = this.TopMost;
                            TopMost = true;
                            Activate();

                            if (WindowState == FormWindowState.Minimized)
                            {
                                WindowState = FormWindowState.Normal;
                            }
                            this.TopMost = top;
                        }
                    }
                    else
                    {
                        ShowMe();
                    }
                }
            }
            #endregion

            base.WndProc(ref m);
        }
        /// <summary>
        /// Shows the form, restores it from minimized, and activates it. allowVisible is set to
        /// true here and to false wherever the form is hidden, namely the hotkey hide and the
        /// close-to-tray path.
        /// </summary>
        private void ShowMe()
        {
            allowVisible = true;
            Show();

            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            bool top = this.TopMost;
            // Make our form jump to the top of everything
            this.TopMost = true;
            // Set it back to whatever it was
            this.TopMost = top;
            Activate();
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            // An autosave setting of 0 turns autosave off; any other value becomes the timer
            // interval in milliseconds.
            int interval = Properties.Settings.Default.autosave;
            if (interval == 0)
                autosave_timer.Stop();
            else
                autosave_timer.Interval = interval;

            int majorVersion = Assembly.GetExecutingAssembly().GetName().Version.Major;
            int minorVersion = Assembly.GetExecutingAssembly().GetName().Version.Minor;

            // The title bar shows only the major and minor version, while fullpath gets the full
            // four-part assembly version.
            finalVersion = $"Notes Keeper {majorVersion}.{minorVersion}";

            Text = finalVersion;
            fullpath.Text = "Notes Keeper " + Assembly.GetExecutingAssembly().GetName().Version;

            note_txt.WordWrap = Properties.Settings.Default.wordWrap;

            Time_label(Properties.Settings.Default.timeMain);

            color_cmb.Color = Properties.Settings.Default.defColor;

            treeView1.Font = Properties.Settings.Default.TreeFont;

            wrapTextB.Checked = Properties.Settings.Default.wordWrap;
            note_txt.WordWrap = wrapTextB.Checked;

            SetTheme.setTheme(treeView1.Handle);
            SetTheme.setTheme(splitContainer1.Handle);

            Option_ShowLines();

            UpdateFormatHotkeys();

            #region controls double buffers

            // DoubleBuffered is a protected property on these controls, so it is set through
            // reflection.
            typeof(System.Windows.Forms.TreeView).GetProperty("DoubleBuffered",
                       BindingFlags.NonPublic | BindingFlags.Instance).SetValue(
                           this.treeView1, true, null);

            typeof(System.Windows.Forms.RichTextBox).GetProperty("DoubleBuffered",
                       BindingFlags.NonPublic | BindingFlags.Instance).SetValue(
                           this.note_txt, true, null);

            typeof(System.Windows.Forms.SplitContainer).GetProperty("DoubleBuffered",
                       BindingFlags.NonPublic | BindingFlags.Instance).SetValue(
                           this.splitContainer1, true, null);
            #endregion

            if (Properties.Settings.Default.checkForUpdate)
            {
                // The update check starts asynchronously; disposing the worker when the using
                // block ends does not wait for that check to finish.
                using (var worker = new CheckForUpdate(true, this.notifyIcon1, fullpath))
                {
                    worker.RunWorkerAsync();
                }
            }

            #region Multi-User mode

            // The button label and colour show the multi-user setting, and the open-notes button
            // exists only in multi-user mode.
            MultiUserModeB.Text = Properties.Settings.Default.MultiUser ? "M-U Mode=on" : "M-U Mode=off";
            MultiUserModeB.BackColor = Properties.Settings.Default.MultiUser ? Color.LightGreen : Color.Red;

            openNotesB.Visible = openNotesB.Enabled = Properties.Settings.Default.MultiUser;

            #endregion
        }
        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The dragged TreeNode is the drag data, and every drop effect is allowed; the drop
            // targets decide what happens to it.
            DoDragDrop(e.Item, DragDropEffects.All);
        }
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
                return;

            TreeNode node = e.Node;

            // Top-level nodes and anything under Tags cannot be deleted. Favorites, tags, moving
            // and the up button need a node under the database root that is not the root itself.
            // New notes and folders need a node somewhere under the database root.
            deleteB.Enabled = deleteToolStripMenuItem.Enabled = node.Level != 0 && !node.FullPath.StartsWith("Tags", StringComparison.CurrentCultureIgnoreCase);
            addtofavB.Enabled = editTagsB.Enabled = addToFavoritesToolStripMenuItem.Enabled = node.Text != DBNameWithoutExt && node.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase);
            cutToolStripMenuItem.Enabled = node.Level != 0;
            newNoteToolStripMenuItem.Enabled = newnB.Enabled = addfolderB.Enabled = node.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase);
            moveDownB.Visible = node.Text != DBNameWithoutExt && node.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase);
            moveUpB.Visible = node.Text != DBNameWithoutExt && node.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase);
            toolStripSeparator31.Visible = node.Text != DBNameWithoutExt && node.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase);
            upB.Visible = node.Text != DBNameWithoutExt && node.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase);
            toolStripSeparator38.Visible = node.Text != DBNameWithoutExt && node.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase);

            decryptNotesWithOldMethodToolStripMenuItem.Visible = toolStripMenuItem5.Visible = false;

            // Only nodes whose id is -1 or greater are opened through ShowItem.
            if (node.Tag != null && ((TagNode)node.Tag).Id >= -1)
            {
                ShowItem(node);
            }

            // Under Tags the tree switches to the tag context menu and the editing toolstrips are
            // turned off.
            if (e.Node.FullPath.StartsWith("Tags", StringComparison.CurrentCultureIgnoreCase))
            {
                treeView1.ContextMenuStrip = tag_cm;
                DisableToolStrips(false);
            }
        }
        /// <summary>
        /// When the selected item is a folder, note_txt holds folder statistics: the selection is
        /// cleared and the statistics are refreshed. For a note, the formatting buttons are
        /// updated. AskToSave runs in both cases, even if that first step throws.
        /// </summary>
        private void note_txt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (GlobalNode != null)
                {
                    if (((TagNode)GlobalNode.Tag).FileType == "folder")
                    {
                        note_txt.SelectionLength = 0;
                        NoteStatForFolders();
                    }
                    else
                    {
                        ShowFormat();
                    }
                }
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Error at selection changed method");
            }

            AskToSave();
        }
        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Mono raises this again for the node already selected; as on Windows, that changes
            // nothing.
            if (e.Node == treeView1.SelectedNode)
            {
                e.Cancel = true;
                return;
            }

            // CloseNote runs before the selection moves, while SelectedNode still points to the
            // outgoing item.
            CloseNote();
        }
        private void undoB_Click(object sender, EventArgs e)
        {
            if (note_txt.CanUndo)
                note_txt.Undo();
        }
        private void redoB_Click(object sender, EventArgs e)
        {
            if (note_txt.CanRedo)
                note_txt.Redo();
        }
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // On a Windows shutdown or a Task Manager close, the tray and confirmation options are
            // skipped: the note is closed at once and, in multi-user mode, every note is marked
            // closed.
            if (e.CloseReason == CloseReason.WindowsShutDown ||
                e.CloseReason == CloseReason.TaskManagerClosing)
            {
                if (_FullScreen.isFullScreen())
                    _FullScreen.ExitFullScreen();

                closing = true;
                CloseNote();
                if (Properties.Settings.Default.MultiUser)
                {
                    Helper.MarkAllAsClosedAsync();
                    Helper.RemoveSNFromXMLFile();
                }
                return;
            }
            // With close-to-tray on, a normal close only hides the window; finalExit is what
            // allows a real exit.
            if (Properties.Settings.Default.closeToTray && !finalExit)
            {
                e.Cancel = true;
                allowVisible = false;
                Hide();
                return;
            }
            if (Properties.Settings.Default.EnableExitConfirmation)
            {
                var result = MessageBox.Show("Are you sure you want to close Notes Keeper?", "Exiting Notes Keeper", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                // The box offers only Yes and No, with No as the default button; No cancels the
                // close.
                if (result == DialogResult.Yes)
                {
                    if (_FullScreen.isFullScreen())
                        _FullScreen.ExitFullScreen();

                    closing = true;
                    CloseNote();
                    if (Properties.Settings.Default.MultiUser)
                    {
                        Helper.MarkAllAsClosedAsync();
                        Helper.RemoveSNFromXMLFile();
                    }
                }
                else if (result == DialogResult.No)
                {
                    e.Cancel = true; // canceling the closing process
                    return;
                }
            }
            else
            {
                #region Update note but without setting edit variable to true to over write nor changing form title

                if (_FullScreen.isFullScreen())
                    _FullScreen.ExitFullScreen();

                closing = true;
                CloseNote();
                if (Properties.Settings.Default.MultiUser)
                {
                    Helper.MarkAllAsClosedAsync();
                    Helper.RemoveSNFromXMLFile();
                }

                #endregion
            }
        }
        private void title_txt_TextChanged(object sender, EventArgs e)
        {
            // The '*' marker is kept when the title changes. If Text was "*Old - " + finalVersion
            // and the user types "Shopping", Text becomes "*Shopping - " + finalVersion.
            Text = Text.StartsWith("*") ? "*" + ((TextBox)sender).Text + " - " + finalVersion : ((TextBox)sender).Text + " - " + finalVersion;
            AskToSave();
        }
        private void newNoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no selection, or a selection outside the database root, the new note goes under
            // the root node.
            treeView1.SelectedNode = treeView1.SelectedNode ?? treeView1.Nodes[0];

            if (!treeView1.SelectedNode.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase))
            {
                treeView1.SelectedNode = treeView1.Nodes[0];
            }

            AddEmptyNote();
        }
        private void boldB_Click(object sender, EventArgs e)
        {
            // XOR flips only the bold flag and leaves italic, underline and strikethrough as they
            // were. The button then shows the state read back after the change.
            r.SetBIUS(r.GetBIUS() ^ RichText.BIUS.Bold);
            boldB.Checked = r.IsBold();
        }
        private void italicB_Click(object sender, EventArgs e)
        {
            r.SetBIUS(r.GetBIUS() ^ RichText.BIUS.Italic);
            italicB.Checked = r.IsItalic();
        }
        private void underlineB_Click(object sender, EventArgs e)
        {
            r.SetBIUS(r.GetBIUS() ^ RichText.BIUS.Underline);
            underlineB.Checked = r.IsUnderline();
        }
        private void strikethroughB_Click(object sender, EventArgs e)
        {
            r.SetBIUS(r.GetBIUS() ^ RichText.BIUS.Strikethrough);
            strikethroughB.Checked = r.IsStrikethrough();
        }
        private void toUpperToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only runs when the selection holds more than whitespace. The selection is restored
            // afterwards, using the same start and length.
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText))
            {
                int selectionStart = note_txt.SelectionStart;
                int selectionLength = note_txt.SelectionLength;

                note_txt.SelectedText = note_txt.SelectedText.ToUpper();
                note_txt.Select(selectionStart, selectionLength);
            }
        }
        private void toLowerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText))
            {
                int selectionStart = note_txt.SelectionStart;
                int selectionLength = note_txt.SelectionLength;

                // Letter by letter, so each keeps its formatting and no RTF escape or font name is
                // touched.
                for (int i = selectionStart; i < selectionStart + selectionLength; i++)
                {
                    note_txt.Select(i, 1);
                    // Letters that are already lowercase are skipped, so they are left untouched.
                    if (note_txt.SelectedText != note_txt.SelectedText.ToLower())
                        note_txt.SelectedText = note_txt.SelectedText.ToLower();
                }
                note_txt.Select(selectionStart, selectionLength);
            }
        }
        private void toSentenceCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int selectionStart = note_txt.SelectionStart;
            int selectionLength = note_txt.SelectionLength;

            // The selection is lowercased first. The regex then uppercases the first character
            // when it is a-z, and the first character after each period followed by whitespace.
            // "hello. WORLD" becomes "Hello. World". Without the Multiline option, ^ matches only
            // at the start of the selection, and '!' or '?' do not start a new sentence.
            string input = note_txt.SelectedText.ToLower();
            Regex re = new Regex(@"(^[a-z])|\.\s+(.)", RegexOptions.ExplicitCapture);
            string output = re.Replace(input, m => m.Value.ToUpper());

            note_txt.SelectedText = output;
            note_txt.Select(selectionStart, selectionLength);
        }
        private void toTitleCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int selectionStart = note_txt.SelectionStart;
            int selectionLength = note_txt.SelectionLength;

            var textInfo = Thread.CurrentThread.CurrentCulture.TextInfo;
            // ToTitleCase uses the current culture and leaves words in all capitals as they are,
            // so "hello WORLD" becomes "Hello WORLD".
            note_txt.SelectedText = textInfo.ToTitleCase(note_txt.SelectedText);
            note_txt.Select(selectionStart, selectionLength);
        }
        private void toINVERTCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                int selectionStart = note_txt.SelectionStart;
                int selectionLength = note_txt.SelectionLength;

                string strInput = note_txt.SelectedText;

                // strOutput is null at this point, so appending it adds nothing to the builder.
                string strOutput = null;
                char ch = '\0';

                var sbOutput = new StringBuilder();
                sbOutput.Append(strOutput);

                for (int i = 0; i < strInput.Length; i++)
                {
                    ch = strInput[i];
                    // Lowercase becomes uppercase and uppercase becomes lowercase, using invariant
                    // casing. Letters with no case, and anything that is not a letter, are copied
                    // unchanged; "aBc1" becomes "AbC1".
                    if (char.IsLetter(ch))
                    {
                        if (char.IsLower(ch))
                        {
                            sbOutput.Append(char.ToUpperInvariant(ch));
                        }
                        else if (char.IsUpper(ch))
                        {
                            sbOutput.Append(char.ToLowerInvariant(ch));
                        }
                        else
                        {
                            sbOutput.Append(ch);
                        }
                    }
                    else
                    {
                        sbOutput.Append(ch);
                    }
                }
                strOutput = sbOutput.ToString();

                note_txt.SelectedText = strOutput;
                note_txt.Select(selectionStart, selectionLength);
            }
            catch (Exception ex)
            {
                Error.Log(ex, "to invert case tool");
            }
        }
        private void numberbulletsB_Click(object sender, EventArgs e)
        {
            SelectionOrderList = !SelectionOrderList; // don't remove it
        }
        private void alignLeft_Click(object sender, EventArgs e)
        {
            // Each alignment handler unchecks the buttons and menu items of the other three
            // alignments.
            note_txt.SelectionAlignment = HorizontalAlignment.Left;
            aligncenterB.Checked = toCenterToolStripMenuItem.Checked = false;
            alignrightB.Checked = toRightToolStripMenuItem.Checked = false;
            justifyB.Checked = justifyToolStripMenuItem.Checked = false;
        }
        private void alignCenter_Click(object sender, EventArgs e)
        {
            note_txt.SelectionAlignment = HorizontalAlignment.Center;
            alignleftB.Checked = toLeftToolStripMenuItem.Checked = false;
            alignrightB.Checked = toRightToolStripMenuItem.Checked = false;
            justifyB.Checked = justifyToolStripMenuItem.Checked = false;
        }
        private void alignRight_Click(object sender, EventArgs e)
        {
            note_txt.SelectionAlignment = HorizontalAlignment.Right;
            aligncenterB.Checked = toCenterToolStripMenuItem.Checked = false;
            alignleftB.Checked = toLeftToolStripMenuItem.Checked = false;
            justifyB.Checked = justifyToolStripMenuItem.Checked = false;
        }
        private void justifyB_Click(object sender, EventArgs e)
        {
            // HorizontalAlignment has no justify value, so justification goes through the RichText
            // helper instead.
            r.SelectionAlignment = RichText.TextAlign.JustifyCenter;

            aligncenterB.Checked = toCenterToolStripMenuItem.Checked = false;
            alignrightB.Checked = toRightToolStripMenuItem.Checked = false;
            alignleftB.Checked = toLeftToolStripMenuItem.Checked = false;
        }
        private void insertTable_Click(object sender, EventArgs e)
        {
            using (CreateTableForm c = new CreateTableForm())
            {
                // Insert_Table is attached before the modal dialog opens, so the dialog can insert
                // a table while it is still showing; the dialog is disposed when it closes.
                c.InsertTable += Insert_Table;
                c.ShowDialog();
            }
        }
        private void insertImage_Click(object sender, EventArgs e)
        {
            Show_Insert_Image_Dlg();
        }
    }
}
