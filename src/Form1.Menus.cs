/*
 * Handles the menu, toolbar, tree-view, tray and keyboard events of the main note window, and
 * passes most of the real work to other members of Form1 and to the Helper and Error classes. Each
 * tree node carries a TagNode in its Tag with an Id, a FileType ("folder" or otherwise) and a
 * password flag, and handlers decide what is allowed from that and from which root the node's
 * FullPath starts with: the database name, "Recycle Bin", "Tags" or "Favorites". Cut and copy
 * record the node and the mode in shared fields, which the context menu and paste then read.
 * Editing and formatting commands act on the note_txt rich text box, and most failures are logged
 * through Error.Log rather than shown.
 */
using Ookii.Dialogs;
using RtfPipe;
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using ThemeColorPicker;
using System.Windows.Forms;

namespace Notes_Keeper {
    public partial class Form1 : Form {
        // To insert a text file into text area
        private void InsertText_Click(object sender, EventArgs e) {
            // Collapses any selection to the caret, so the file's contents are inserted at that
            // point and nothing selected is replaced.
            int index = note_txt.SelectionStart;
            note_txt.Select(index, 0);
            // FilterIndex is 1-based, so 3 makes "All Files" the filter selected when the dialog
            // opens.
            OpenFileDialog openFileDialog1 = new OpenFileDialog {
                Filter = "Text Files (*.txt)|*.txt|RTF (*.rtf)|*.rtf|All Files (*.*)|*.*",
                FilterIndex = 3
            };

            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                try {
                    string file = openFileDialog1.FileName;
                    // Only the chosen path is needed after this point, so the dialog is disposed
                    // before the file is read.
                    openFileDialog1.Dispose();
                    using (StreamReader sr = new StreamReader(file)) {
                        string line = sr.ReadToEnd();
                        try {
                            // Setting SelectedRtf with text that is not valid RTF makes the
                            // RichTextBox throw, and the catch then inserts the same string as
                            // plain text. This means a .rtf file keeps its formatting and a .txt
                            // file still goes in unchanged.
                            note_txt.SelectedRtf = line;
                        } catch (Exception) {
                            note_txt.SelectedText = line;
                        }

                        sr.Close();
                    }
                } catch (Exception ex) {
                    Error.Log(ex, "Toolstrip button 44");
                }
            }
        }

        #region file_menu_functions
        private void insertFile_Click(object sender, EventArgs e) {
            AddFiles();
        }

        // To open the application folder
        private void openMainFolderToolStripMenuItem_Click(object sender, EventArgs e) {
            // Passing a folder path to Process.Start opens it in the shell's file browser.
            Process.Start(System.Windows.Forms.Application.StartupPath);
        }

        // To exit from Notes keeper
        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            // The search window is disposed first, so it is not left open once the application
            // exits.
            if (this.SearchForm != null) {
                this.SearchForm.Dispose();
            }

            // The flag is set before Application.Exit so it already holds true when the form's
            // closing events run during shutdown.
            finalExit = true;
            System.Windows.Forms.Application.Exit();
        }
        #endregion file_menu_functions

        #region NoteName_Txt

        // When shown button clicked
        private async void shownB_Click(object sender, EventArgs e) {
            try {
                // Reads the stored password of the current note (GlobalNode) from the database and
                // compares it with the typed text. The comparison is ordinal, so case and every
                // character must match exactly.
                string ds_pass = await Helper.GetPasswordAsync(((TagNode) this.GlobalNode.Tag).Id);
                string pass = this.password_txt.Text;
                if (ds_pass.Equals(pass, StringComparison.Ordinal)) {
                    // To focus textbox
                    this.password_txt.Clear();
                    // On a match the note pane is re-enabled, the field's red error colour is
                    // reset and the caret moves into the note. On a mismatch only the field turns
                    // red and the note stays disabled.
                    this.Switch_Controls(PaneState.Enable);
                    this.password_txt.BackColor = SystemColors.Window;
                    this.note_txt.Focus();
                } else {
                    this.password_txt.BackColor = Color.Red;
                }
            } catch (Exception ex) {
                Error.Log(ex);
            }
        }
        #endregion NoteName_Txt

        #region pageSetup_print_preview
        private void PagePreview_Click(object sender, EventArgs e) {
            // Nothing is printed or previewed unless a note is loaded, and folder nodes are
            // skipped. The rich text box is handed to the print helper on each call before its
            // dialog opens.
            if (this.noteNode == null) {
                return;
            }

            if (((TagNode) this.treeView1.SelectedNode.Tag).FileType != "folder") {
                this.rtpc.richTextBox = note_txt;
                this.rtpc.ShowPagePreviewDlg();
            }
        }

        private void PageSetup_Click(object sender, EventArgs e) {
            if (this.noteNode == null) {
                return;
            }

            if (((TagNode) this.treeView1.SelectedNode.Tag).FileType != "folder") {
                this.rtpc.richTextBox = note_txt;
                this.rtpc.ShowPageSetupDlg();
            }
        }

        // To print
        private void Print_Click(object sender, EventArgs e) {
            if (this.noteNode == null) {
                return;
            }

            if (((TagNode) this.treeView1.SelectedNode.Tag).FileType != "folder") {
                this.rtpc.richTextBox = note_txt;
                this.rtpc.ShowPrintDlg();
            }
        }
        #endregion pageSetup_print_preview

        #region toolbar_copy_and_cut
        private void copyToolStripButton_Click(object sender, EventArgs e) {
            this.note_txt.Copy();
        }

        private void cutToolStripButton_Click(object sender, EventArgs e) {
            this.note_txt.Cut();
        }
        #endregion toolbar_copy_and_cut

        #region toolbar_TransparentB_FullscreenB
        private void transB_Click(object sender, EventArgs e) {
            // An Opacity of exactly 1 means the window is fully opaque. In that case the
            // configured transparency value is applied and the button is checked; any other
            // opacity switches the window back to opaque.
            if (this.Opacity == 1) {
                this.Opacity = Notes_Keeper.Properties.Settings.Default.transparent;
                this.transparentB.Checked = true;
            } else {
                this.Opacity = 1;
                this.transparentB.Checked = false;
            }
        }

        private void fullscreenB_Click(object sender, EventArgs e) {
            // The fullscreen flag is flipped first and ShowFullScreen is called in both branches.
            // The button's checked state, text and image are then set to match the new mode.
            if (!fullscreen) {
                fullscreen = true;
                _FullScreen.ShowFullScreen();
                fullscreenB.Checked = true;
                fullscreenB.Text = "Exit full screen";
                fullscreenB.Image = Notes_Keeper.Properties.Resources.Exit_Full_Screen;
            } else {
                fullscreen = false;
                _FullScreen.ShowFullScreen();
                fullscreenB.Checked = false;
                fullscreenB.Text = "Full screen";
                fullscreenB.Image = Notes_Keeper.Properties.Resources.Full_Screen;
            }
        }
        #endregion toolbar_TransparentB_FullscreenB

        #region db_file_view_info
        private void db_namel_Click(object sender, EventArgs e) {
            string displaysize = "Unknown";
            string db_name = "";
            try {
                db_name = System.IO.Path.Combine(Form1.Data_Folder, Notes_Keeper.Properties.Settings.Default.DatabaseName);
                // Integer division truncates to whole kilobytes, so a 5000-byte file shows as
                // "4KB". If the lookup fails, the message still appears with "Unknown" as the
                // size.
                displaysize = new FileInfo(db_name).Length / 1024 + "KB";
            } catch (Exception ex) {
                Error.Log(ex, "Size of the database file in KB");
            }
            System.Windows.Forms.MessageBox.Show("Database full path : " + db_name + "\n\nDatabase name : " + Path.GetFileName(db_name) + "\nSize : " + displaysize, "Database Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion db_file_view_info

        #region form_text_changes_on_titlebar

        // to enable saving only while the title shows * for unsaved changes
        private void Form1_TextChanged(object sender, EventArgs e) {
            // A title starting with "*" marks unsaved changes. The save button and menu item are
            // enabled only while it is there, and once the title is clean again the autosave timer
            // is stopped so no save is pending.
            this.saveB.Enabled = this.saveToolStripMenuItem.Enabled = this.Text.StartsWith("*");
            if (!this.Text.StartsWith("*")) {
                autosave_timer.Stop();
            }
        }
        #endregion form_text_changes_on_titlebar

        #region delete_entry      
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // Deleting during a label edit would act on the node being renamed, so the command
                // is ignored while LabelEdit is on.
                if (this.treeView1.LabelEdit) {
                    // To cancel delete option when editing a node
                    return;
                }

                TreeNode selectedNode = this.treeView1.SelectedNode;
                if (selectedNode != null) {
                    //check node is protected and encrypted
                    bool protect = ((TagNode) selectedNode.Tag).isPasswordProtected;
                    // The password flag comes from the node's tag, while the encrypted and locked
                    // states are looked up in the database by Id. Any one of the three blocks
                    // deletion.
                    bool isEncrypted = Helper.IsEncrypted(((TagNode) selectedNode.Tag).Id);
                    bool isLocked = Helper.isNoteLocked(((TagNode) selectedNode.Tag).Id);
                    if (!(protect || isEncrypted || isLocked)) {
                        // Where the node sits decides what delete does: under the database root it
                        // is moved to the recycle bin, and under "Recycle Bin" it is removed for
                        // good. Nodes under any other root, such as Tags, are left untouched.
                        if (treeView1.SelectedNode.FullPath.StartsWith(Form1.DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase)) {
                            // To Move the node into recycle bin
                            Send_Item_To_Trash(selectedNode);
                        }
                        else if (treeView1.SelectedNode.FullPath.StartsWith("Recycle Bin",
                            StringComparison.CurrentCultureIgnoreCase)) {
                            // To delete a node/folder Permanently
                            Permanent_Delete(selectedNode);
                        }
                    } else {
                        System.Windows.Forms.MessageBox.Show("You can't delete encrypted, password protected or locked notes.\n\nPlease\n\nUn-encrypt it or,\nRemove the password or,\nUnlock the note", "Deleting a note");
                    }
                }
            }
            catch (Exception ex) {
                Error.Log(ex);
            }
        }
        #endregion delete_entry

        #region context_menu
        private void folder_cm_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // With no node selected there is nothing for the context menu to act on, so it is
            // cancelled before it opens.
            if (this.treeView1.SelectedNode == null) {
                e.Cancel = true;
                return;
            }

            string fileType = ((TagNode) this.treeView1.SelectedNode.Tag).FileType;
            // Paste is shown only when a cut or copy is pending and the right-clicked node is a
            // folder, because folders are the only valid paste targets.
            this.pasteToolStripMenuItem.Enabled = this.pasteToolStripMenuItem.Visible = this.cutCopyOperationEnabled && fileType == "folder";

            // The favorites item is checked when the node is already a favorite, and its click
            // handler reads that checked state to choose between adding and removing.
            bool isInFav = Helper.IsInFavorites(((TagNode) this.treeView1.SelectedNode.Tag).Id);
            this.addToFavoritesToolStripMenuItem.Checked = isInFav;
            this.addToFavoritesToolStripMenuItem.Text = isInFav ? "Re&move from favorites" : "&Add to favorites";
        }
        #endregion context_menu

        #region InsertingColoredText
        // Change Text Color
        private void themeColorPickerToolStripSplitButton1_ColorSelected(object sender, ColorSelectedArg e) {
            note_txt.SelectionColor = e.Color;
        }
        #endregion InsertingColoredText

        #region notetxt_textChanged_and_selection
        //Detect selection changes in a note to display the current format of a text.
        private void note_txt_SelectionChanged(object sender, EventArgs e) {
            try {
                // A folder has no text to format, so the selection is collapsed and folder
                // statistics are shown instead of the format state of the text.
                if (this.GlobalNode != null) {
                    if (((TagNode) this.GlobalNode.Tag).FileType == "folder") {
                        this.note_txt.SelectionLength = 0;
                        this.NoteStatForFolders();
                    } else {
                        this.ShowFormat();
                    }
                }
            } catch (Exception ex) {
                Error.Log(ex, "Error at selection changed method");
            }
        }
        #endregion notetxt_textChanged_and_selection

        #region Formatting
        private void font_cmb_SelectedIndexChanged(object sender, EventArgs e) {
            r.SetFontName(font_cmb.Text);
        }

        private void size_cmb_SelectedIndexChanged(object sender, EventArgs e) {
            // Convert.ToSingle parses the combo text using the current culture's number format,
            // for example "12" becomes 12.0f.
            float size = Convert.ToSingle(size_cmb.Text);
            r.SetFontSize(size);
        }
        #endregion Formatting

        #region Add_Folder_&_Drop_and_drag_within_treeview_&_Open_Node_with
        private void addfolderB_Click(object sender, EventArgs e) {
            if (treeView1.SelectedNode == null) {
                // Falls back to the first root node when nothing is selected or the selection lies
                // outside the database tree, for example under the recycle bin or tags. A new
                // folder is therefore always created inside the database tree.
                treeView1.SelectedNode = treeView1.Nodes[0];
            }

            if (!treeView1.SelectedNode.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase)) {
                treeView1.SelectedNode = treeView1.Nodes[0];
            }

            // A new folder goes inside the selected folder. If a note is selected, it goes inside
            // that note's parent folder instead.
            TreeNode t = ((TagNode) treeView1.SelectedNode.Tag).FileType == "folder" ? treeView1.SelectedNode : treeView1.SelectedNode.Parent;
            AddAFolder(t);
        }
        #endregion Add_Folder_&_Drop_and_drag_within_treeview_&_Open_Node_with

        #region Drag_Drop

        private void treeView1_DragOver(object sender, DragEventArgs e) {
            Notes_Keeper.AutoScroll.Scroll(this.treeView1);
            // Dragged text or RTF is refused, so only tree nodes can be dropped here. The node
            // being dragged is the selected node, which MouseDown sets before the drag starts.
            if (e.Data.GetDataPresent(DataFormats.Text) || e.Data.GetDataPresent(DataFormats.Rtf)) {
                e.Effect = DragDropEffects.None;
            } else {
                if (treeView1.SelectedNode.FullPath.StartsWith(DBNameWithoutExt,
                        StringComparison.CurrentCultureIgnoreCase) || treeView1.SelectedNode.FullPath.StartsWith("Recycle Bin", StringComparison.CurrentCultureIgnoreCase)) {
                    // A root node itself, whether the database root or the recycle bin, cannot be
                    // dragged.
                    if (treeView1.SelectedNode.FullPath != "Recycle Bin" &&
                        treeView1.SelectedNode.FullPath != DBNameWithoutExt) {
                        Point position = this.treeView1.PointToClient(new Point(e.X, e.Y));
                        TreeNode destinationNode = this.treeView1.HitTest(position).Node;
                        if (destinationNode != null) {
                            // The checks run in order and a later one overrides an earlier one. A
                            // folder target allows Move, but moving into the node's own parent or
                            // onto itself is refused.
                            if (((TagNode) destinationNode.Tag).FileType == "folder") {
                                e.Effect = DragDropEffects.Move;
                            } else {
                                e.Effect = DragDropEffects.None;
                            }

                            long child = ((TagNode) treeView1.SelectedNode.Tag).Id;
                            long parent = ((TagNode) treeView1.SelectedNode.Parent.Tag).Id;
                            long destFolder = ((TagNode) destinationNode.Tag).Id;
                            if (destFolder == parent || child == destFolder) {
                                e.Effect = DragDropEffects.None;
                            }

                            // A target inside the recycle bin is refused unless it is the bin
                            // itself. A target named "Favorites" always gets Copy, because that
                            // check runs last. So a node dragged onto Favorites is linked there
                            // and not moved.
                            if (destinationNode.FullPath.StartsWith("Recycle Bin", StringComparison.CurrentCultureIgnoreCase) &&
                                destinationNode.Text != "Recycle Bin") {
                                e.Effect = DragDropEffects.None;
                            }

                            if (destinationNode.Text == "Favorites") {
                                e.Effect = DragDropEffects.Copy;
                            }
                        }
                    } else {
                        e.Effect = DragDropEffects.None;
                    }
                }else {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        private void treeView1_DragDrop(object sender, DragEventArgs e) {
            // Drops are acted on only while both edit and ChangeFolder are set.
            if (this.edit && this.ChangeFolder) {
                Point position = this.treeView1.PointToClient(new Point(e.X, e.Y));
                TreeNode destinationNode = this.treeView1.HitTest(position).Node;
                if (destinationNode != null) {
                    Update_After_DragDrop(destinationNode);
                }
            }
        }

        #endregion Drag_Drop

        #region Rename_Tree_Entry
        private void renameToolStripMenuItem_Click(object sender, EventArgs e) {
            TreeNode currentNode = this.treeView1.SelectedNode;
            if (currentNode != null) {
                // Renaming starts only when the note editor is the front control of its pane.
                // LabelEdit is switched on just for this edit.
                if (this.IsControlAtFront(note_txt)) {
                    this.treeView1.LabelEdit = true;
                    currentNode.BeginEdit();
                }
            }
        }

        private void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e) {
            // Refuses to rename root nodes (Level 0), anything inside the recycle bin, and the tag
            // entries directly under "Tags" (Level 1). LabelEdit is turned off again so a later
            // click does not start an edit.
            if (e.Node.Level == 0 ||
                e.Node.FullPath.StartsWith("Recycle Bin", StringComparison.CurrentCultureIgnoreCase) ||
                (e.Node.FullPath.StartsWith("Tags", StringComparison.CurrentCultureIgnoreCase) && e.Node.Level == 1)) {
                e.CancelEdit = true;
                this.treeView1.LabelEdit = false;
            }
        }

        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            if (e.Node == null) {
                return;
            }

            try {
                // Label is null when the user leaves the text unchanged, and a blank or
                // whitespace-only name is rejected too. Both cases cancel the edit and turn
                // LabelEdit off.
                if (!string.IsNullOrWhiteSpace(e.Label)) {
                    // Which rename applies depends on the root: notes and folders are renamed
                    // under the database root, and tags under "Tags". Edits elsewhere are not
                    // handled here.
                    if (e.Node.FullPath.StartsWith(DBNameWithoutExt,
                            StringComparison.CurrentCultureIgnoreCase)) {
                        // To check and rename a node
                        this.RenameAnItem(e);
                    } else if (e.Node.FullPath.StartsWith("Tags",
                            StringComparison.CurrentCultureIgnoreCase)) {
                        // To check and rename a tag
                        this.RenameATag(e);
                    }
                } else {
                    e.CancelEdit = true;
                    e.Node.EndEdit(true);
                    this.treeView1.LabelEdit = false;
                }
            }
            catch (Exception ex) {
                Error.Log(ex);
            }
        }
        #endregion Rename_Tree_Entry

        #region Moving_Copying_Nodes
        private void copyToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.treeView1.SelectedNode != null) {
                // Copy and cut both store the node and mark a paste as pending; movingOperation is
                // the only difference between them. Nothing changes in the tree until paste runs.
                this.movingOperation = false;
                this.cutCopyOperationEnabled = true;
                this.copiedNode = this.treeView1.SelectedNode;
            }
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.treeView1.SelectedNode != null) {
                this.movingOperation = true;
                this.cutCopyOperationEnabled = true;
                this.copiedNode = this.treeView1.SelectedNode;
            }
        }

        private void pasteNodeToolStripButton_Click(object sender, EventArgs e) {
            TreeNode destinationNode = this.treeView1.SelectedNode;
            if (destinationNode != null) {
                // The paste is started without awaiting it. The pending flags are then cleared, so
                // each cut or copy allows a single paste.
                this.Paste_NoteAsync(destinationNode);
                this.cutCopyOperationEnabled = false;
                this.movingOperation = false;
            }
        }
        #endregion Moving_Copying_Nodes

        #region Tags_Click
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                TreeNode node = treeView1.GetNodeAt(e.Location);
                // Only child nodes under "Tags" react, not the "Tags" root, and clicks on the
                // expand glyph are ignored. BeginInvoke runs HandleTags after the click event has
                // finished, once the tree has processed the click.
                if (node.FullPath.StartsWith("Tags", StringComparison.CurrentCultureIgnoreCase) &&
                    node.Text != "Tags") {
                    if (treeView1.HitTest(e.Location).Location !=
                        TreeViewHitTestLocations.PlusMinus) {
                        BeginInvoke(new Action(() => { HandleTags(node); }));
                    }
                }
            }
        }
        #endregion Tags_Click

        #region add_to_favorites_folder
        private void addToFavoritesToolStripMenuItem_Click(object sender, EventArgs e) {
            // A checked item means the note is already a favorite, so unchecked adds it and
            // checked removes it. The worker thread only uses Invoke to run the change back on the
            // UI thread, where GlobalNode is read.
            if (!((ToolStripMenuItem) sender).Checked) {
                new Thread(() => {
                    if (this.InvokeRequired) {
                        this.Invoke(new MethodInvoker(() => {
                                long id = ((TagNode) GlobalNode.Tag).Id;

                                AddToFavorite(id);
                            }
                        ));
                    }

                }){IsBackground = true}.Start();
            } else {
                new Thread(() => {
                    if (this.InvokeRequired) {
                        this.Invoke(new MethodInvoker(() => {
                                long id = ((TagNode) GlobalNode.Tag).Id;

                                RemoveFromFavorite(id);
                            }
                        ));
                    }
                }){ IsBackground = true }.Start();
            }
        }
        #endregion add_to_favorites_folder

        #region hidden_table_node_expansion_click
        private void treeView1_MouseDown(object sender, MouseEventArgs e) {
            // Any mouse button selects the node under the pointer, so right-click menus and drags
            // act on that node. Clicks on the expand glyph are skipped, so expanding a node does
            // not change the selection.
            if (this.treeView1.HitTest(e.Location).Location != TreeViewHitTestLocations.PlusMinus) {
                treeView1.SelectedNode = treeView1.GetNodeAt(new Point(e.X, e.Y));
            }
        }
        #endregion hidden_table_node_expansion_click

        #region Form1_KeyUP_key_events

        // Key up events
        private void Form1_KeyUp(object sender, KeyEventArgs e) {
            // Each branch needs an exact set of modifiers: Ctrl alone for F, Alt alone for Home,
            // Ctrl+Shift for N, and no modifier for the function keys. Ctrl+Shift+F therefore does
            // not open the search.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control && (Control.ModifierKeys & Keys.Shift) != Keys.Shift && (Control.ModifierKeys & Keys.Alt) != Keys.Alt) {
                // It's the Ctrl key
                switch (e.KeyCode) {
                    // Search F & Enables other keyboard functions for searching
                case Keys.F:  // Ctrl + F
                    searchNotesB.PerformClick();
                    break;
                }
            } else if ((Control.ModifierKeys & Keys.Control) != Keys.Control && (Control.ModifierKeys & Keys.Shift) != Keys.Shift && (Control.ModifierKeys & Keys.Alt) == Keys.Alt) {
                switch (e.KeyCode) {
                    // Go home
                case Keys.Home:
                    GoHome();
                    break;
                }
            } else if ((Control.ModifierKeys & Keys.Control) == Keys.Control && (Control.ModifierKeys & Keys.Shift) == Keys.Shift && (Control.ModifierKeys & Keys.Alt) != Keys.Alt) {
                switch (e.KeyCode) {
                    // Add a new folder
                case Keys.N:
                    // Picks the parent folder in the same way as the add-folder button: the first
                    // root when the selection is missing or outside the database tree, and a
                    // note's parent when a note is selected.
                    if (treeView1.SelectedNode == null) {
                        treeView1.SelectedNode = treeView1.Nodes[0];
                    }

                    if (!treeView1.SelectedNode.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase)) {
                        treeView1.SelectedNode = treeView1.Nodes[0];
                    }

                    TreeNode t = ((TagNode) treeView1.SelectedNode.Tag).FileType == "folder" ? treeView1.SelectedNode : treeView1.SelectedNode.Parent;

                    AddAFolder(t);
                    break;
                }
            } else if ((Control.ModifierKeys & Keys.Control) != Keys.Control && (Control.ModifierKeys & Keys.Shift) != Keys.Shift && (Control.ModifierKeys & Keys.Alt) != Keys.Alt) {
                switch (e.KeyCode) {
                    // Search F3 (For Search form)
                case Keys.F3:
                    searchNotesB.PerformClick();
                    break;
                    // Transparent F6
                case Keys.F6:
                    // The toolbar handlers are called directly, with their buttons as sender, so
                    // the shortcut has the same effect as a click.
                    this.transB_Click(transparentB, e);
                    break;
                    // Topmost F7
                case Keys.F7:
                    this.topmostB_Click(topmostB, e);
                    break;
                    // Password lock F8
                case Keys.F8:
                    // F8 locks only notes; for a folder or no selection it does nothing.
                    if (treeView1.SelectedNode != null && ((TagNode) treeView1.SelectedNode.Tag).FileType != "folder") {
                        lockB.PerformClick();
                    }
                    break;
                    // Hide tree F9
                case Keys.F9:
                    hideTreeB.PerformClick();
                    break;
                }
            }
        }
        #endregion Form1_KeyUP_key_events

        #region Checkbutton_click_event_topmost_and_password
        private void topmostB_Click(object sender, EventArgs e) {
            // Checked holds the previous state until the last line flips it. For example, starting
            // unchecked, TopMost becomes true, the image changes to "send to back" and the button
            // becomes checked.
            this.TopMost = !topmostB.Checked;
            this.topmostB.Image = (!topmostB.Checked) ? Notes_Keeper.Properties.Resources.Bring_To_Front_16px : Notes_Keeper.Properties.Resources.Send_To_Back_16px;
            this.topmostB.Checked = !topmostB.Checked;
        }

        /// <summary>
        ///  this method locks or unlocks the current note
        ///  depending on the button checkstate
        /// </summary>
        private void lockB_Click(object sender, EventArgs e) {
            // The new state is read from the toolbar button that raised the event, copied to the
            // matching menu item, and then applied by LockNote.
            bool check = ((ToolStripButton) sender).Checked;
            lockNoteToolStripMenuItem.Checked = check;
            this.LockNote(check);
        }
        #endregion Checkbutton_click_event_topmost_and_password

        #region status_label
        private void statB_Click(object sender, EventArgs e) {
            this.ShowStat();
        }
        #endregion status_label

        #region SystemTray
        private void openToolStripMenuItem1_Click(object sender, EventArgs e) {
            // allowVisible is set before Show so the form is permitted to become visible again.
            allowVisible = true;
            this.Show();
            if (this.WindowState == FormWindowState.Minimized) {
                this.WindowState = FormWindowState.Normal;
            }

            bool top = this.TopMost;
            // Setting TopMost to true and back raises the window above others without leaving it
            // permanently on top.
            this.TopMost = true;
            this.TopMost = top;
        }

        private void minimizeToTrayToolStripMenuItem_Click(object sender, EventArgs e) {
            this.allowVisible = false;
            this.Hide();
        }

        
        //When notify icon is double clicked
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e) {
            // Double-clicking the tray icon toggles the window only when the one-click tray
            // setting is off. With the setting on, this handler does nothing.
            if (!Notes_Keeper.Properties.Settings.Default.TrayOneClick) {
                if (this.Visible != true) {
                    this.ShowMe();
                } else {
                    allowVisible = false;
                    this.Hide();
                }
            }
        }
        #endregion SystemTray

        #region ForHelpMenu

        private void donateToolStripMenuItem_Click(object sender, EventArgs e) {
            Process.Start("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
        }

        private void readMeToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // Opens README.txt from the program folder in its associated application. A
                // missing file or missing association is logged, not shown.
                Process.Start(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "README.txt"));
            } catch (Exception ex) {
                Error.Log(ex);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
            // The dialog receives the current TopMost state, the tray icon and fullpath, and it is
            // disposed when it closes.
            using (About f = new Notes_Keeper.About(this.TopMost, notifyIcon1, this.fullpath)) {
                f.ShowDialog();
            }
        }
        #endregion ForHelpMenu

        #region Database Function
        // Vacuum
        private async void cleanDatabaseToolStripMenuItem_Click(object sender, EventArgs e) {
            string dbPath = (System.IO.Path.Combine(Data_Folder,
                Notes_Keeper.Properties.Settings.Default.DatabaseName));
            // The file size is read before and after VACUUM, which rebuilds the database file. The
            // difference is reported in bytes, for example 20480 before and 16384 after gives
            // "4096B freed".
            double size_before = new FileInfo(dbPath).Length;

            try {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(connectionString, true)) {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand()) {
                        command.CommandText = @"VACUUM";
                        command.Connection = m_dbConnection;
                        await command.ExecuteNonQueryAsync();
                        double size_after = new FileInfo(dbPath).Length;
                        System.Windows.Forms.MessageBox.Show((size_before - size_after) + "B freed from the database", "Notes Keeper", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            } catch (Exception ex) {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error while vacuuming the database");
            }
        }
        #endregion Database Function

        #region EditMenu_Clicks
       
        /*******
        * The following methods perform basic editing operations in the Edit menu dropdown items.
        */
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e) {
            note_txt.SelectAll();
        }

        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e) {
            note_txt.Clear();
        }

        private void addDateToolStripMenuItem_Click(object sender, EventArgs e) {
            int p = note_txt.SelectionStart;

            // Reselects the current selection unchanged, so the inserted text replaces any
            // selected text or goes in at the caret. The date uses a day/month/four-digit-year
            // pattern.
            note_txt.Select(p, note_txt.SelectedText.Length);

            note_txt.SelectedText = DateTime.Now.ToString("dd/MM/yyyy");
        }

        private void addTimeToolStripMenuItem_Click(object sender, EventArgs e) {
            int p = note_txt.SelectionStart;

            note_txt.Select(p, note_txt.SelectedText.Length);

            note_txt.SelectedText = DateTime.Now.ToString("HH:mm:ss");
        }

        private void addDateTimeToolStripMenuItem_Click(object sender, EventArgs e) {
            int p = note_txt.SelectionStart;

            note_txt.Select(p, note_txt.SelectedText.Length);

            // ToString with no format uses the current culture's general date and time pattern.
            note_txt.SelectedText = DateTime.Now.ToString();
        }

        private void addCreatedDateAndTimeToolStripMenuItem_Click(object sender, EventArgs e) {
            int p = note_txt.SelectionStart;

            note_txt.Select(p, note_txt.SelectedText.Length);
            // The Id comes from the selected tree node, and the creation time is read from the
            // database for that node.
            long id = ((TagNode) treeView1.SelectedNode.Tag).Id;
            note_txt.SelectedText = Helper.GetDateCreated(id);
        }

        private void addModifiedDateAndTimeToolStripMenuItem_Click(object sender, EventArgs e) {
            int p = note_txt.SelectionStart;
            note_txt.Select(p, note_txt.SelectedText.Length);
            long id = ((TagNode) treeView1.SelectedNode.Tag).Id;
            note_txt.SelectedText = Helper.Get_Modified(id);
        }
        #endregion EditMenu_Clicks

        #region Format Menu
        private void changeSelectedTextColorToolStripMenuItem_Click(object sender, EventArgs e) {
            // The picker opens at the form's top-left corner on screen and closes after a colour
            // is picked or when it loses focus. The three colour commands differ only in the
            // handler that receives the chosen colour.
            using (ThemeColorPickerWindow f = new ThemeColorPickerWindow(this.PointToScreen(new Point(0, 0)),
                FormBorderStyle.FixedToolWindow, ThemeColorPickerWindow.Action.CloseWindow, ThemeColorPickerWindow.Action.CloseWindow) {
                    ActionAfterColorSelected = ThemeColorPickerWindow.Action.CloseWindow,
                    ActionAfterLostFocus = ThemeColorPickerWindow.Action.CloseWindow
                }) {
                f.ColorSelected += f_ColorSelected; // Attach event
                f.ShowDialog();
            }
        }

        private void changeSelectedTextBackgroundColorToolStripMenuItem_Click(object sender, EventArgs e) {
            using (ThemeColorPickerWindow f = new ThemeColorPickerWindow(this.PointToScreen(new Point(0, 0)),
                FormBorderStyle.FixedToolWindow, ThemeColorPickerWindow.Action.CloseWindow, ThemeColorPickerWindow.Action.CloseWindow) {
                    ActionAfterColorSelected = ThemeColorPickerWindow.Action.CloseWindow,
                    ActionAfterLostFocus = ThemeColorPickerWindow.Action.CloseWindow
                }) {
                f.ColorSelected += f_ColorSelected_backcolor; // Attach event
                f.ShowDialog();
            }
        }

        private void BackgroundColorToolStripMenuItem_Click(object sender, EventArgs e) {
            using (ThemeColorPickerWindow f = new ThemeColorPickerWindow(this.PointToScreen(new Point(0, 0)),
                FormBorderStyle.FixedToolWindow, ThemeColorPickerWindow.Action.CloseWindow, ThemeColorPickerWindow.Action.CloseWindow) {
                    ActionAfterColorSelected = ThemeColorPickerWindow.Action.CloseWindow,
                    ActionAfterLostFocus = ThemeColorPickerWindow.Action.CloseWindow
                }) {
                f.ColorSelected += f_ColorSelected_backgroundcolor; // Attach event
                f.ShowDialog();
            }
        }

        private void changeSelectedTextFontToolStripMenuItem_Click(object sender, EventArgs e) {
            // The dialog starts from the selection's current font and colour, and both are applied
            // to the selection only when OK is pressed.
            FontDialog fontDialog1 = new FontDialog {
                Font = this.note_txt.SelectionFont,
                Color = this.note_txt.SelectionColor,
                ShowColor = true,
                AllowScriptChange = true,
                AllowSimulations = true,
                ShowApply = true,
                ShowEffects = true
            };
            try {
                if (fontDialog1.ShowDialog() == DialogResult.OK) {
                    this.note_txt.SelectionFont = fontDialog1.Font;
                    this.note_txt.SelectionColor = fontDialog1.Color;
                }
            } finally {
                if (fontDialog1 != null)
                    fontDialog1.Dispose();
            }
        }
        #endregion Format Menu

        #region Tools Menu
        private void bracketsToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            string s = e.ClickedItem.Text;
            // The clicked item's own text, such as a bracket pair, replaces the selection or is
            // inserted at the caret.
            note_txt.SelectedText = s;
        }
        #endregion Tools Menu

        #region Search Menu
        private void searchThisNoteForToolStripMenuItem_Click(object sender, EventArgs e) {
            // Searches for the selected text inside the open note, while the next handler searches
            // all notes.
            Find(note_txt.SelectedText);
        }

        private void searchAllNotesForToolStripMenuItem_Click(object sender, EventArgs e) {
            Search(note_txt.SelectedText);
        }

        private void searchGoogleForToolStripMenuItem1_Click(object sender, EventArgs e) {
            // A search runs only with a non-blank selection, its text URL-escaped. With a chosen
            // browser it is quoted as an exact phrase; otherwise the system's default handler
            // opens the address.
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText)) {
                if (Notes_Keeper.Properties.Settings.Default.useSelBrow) {
                    Process.Start(Notes_Keeper.Properties.Settings.Default.selBrow, "https://www.google.com/#q=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"");
                } else {
                    Process.Start("https://www.google.com/#q=" + Uri.EscapeDataString(note_txt.SelectedText));
                }
            }
        }

        /// <summary>
        /// Uses the same rules as the search handler above, with the escaped selection passed as
        /// the q query parameter.
        /// </summary>
        private void searchBingForToolStripMenuItem1_Click(object sender, EventArgs e) {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText)) {
                if (Notes_Keeper.Properties.Settings.Default.useSelBrow) {
                    Process.Start(Notes_Keeper.Properties.Settings.Default.selBrow, "https://www.bing.com/search?q=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"");
                } else {
                    Process.Start("https://www.bing.com/search?q=" + Uri.EscapeDataString(note_txt.SelectedText));
                }
            }
        }

        private void searchYahooForToolStripMenuItem_Click(object sender, EventArgs e) {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText)) {
                if (Notes_Keeper.Properties.Settings.Default.useSelBrow) {
                    Process.Start(Notes_Keeper.Properties.Settings.Default.selBrow, "http://search.yahoo.com/search?p=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"");
                } else {
                    Process.Start("http://search.yahoo.com/search?p=" + Uri.EscapeDataString(note_txt.SelectedText));
                }
            }
        }

        private void searchDuckDuckGoToolStripMenuItem_Click(object sender, EventArgs e) {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText)) {
                if (Notes_Keeper.Properties.Settings.Default.useSelBrow) {
                    Process.Start(Notes_Keeper.Properties.Settings.Default.selBrow, "https://duckduckgo.com/?q=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"");
                } else {
                    Process.Start("https://duckduckgo.com/?q=" + Uri.EscapeDataString(note_txt.SelectedText));
                }
            }
        }

        private void searchWikipediaForToolStripMenuItem_Click(object sender, EventArgs e) {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText)) {
                if (Notes_Keeper.Properties.Settings.Default.useSelBrow) {
                    Process.Start(Notes_Keeper.Properties.Settings.Default.selBrow, "http://en.wikipedia.org/w/index.php?search=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"");
                } else {
                    Process.Start("http://en.wikipedia.org/w/index.php?search=" + Uri.EscapeDataString(note_txt.SelectedText));
                }
            }
        }
        #endregion Search Menu
    }
}
