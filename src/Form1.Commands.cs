/*
 * Handles the main form's menu, toolbar and control events. Most handlers read the tree's selected
 * node or the current noteNode, then call shared form methods, Helper database calls or a dialog.
 * Selected text goes out as encoded web searches, and the current note can go out by mail, to the
 * export dialog or as a desktop image; links inside a note either jump to a tree item or open or
 * copy the address. Password, encryption and tag handlers write to the database through Helper and
 * also update the node's TagNode flags, so the two stay in step. Dialogs get their callbacks wired
 * before ShowDialog and are disposed when it returns.
 */
using Notes_Keeper.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Notes_Keeper {
    public partial class Form1 : Form {
        /// <summary>
        /// Searches IMDb for the selected text, and does nothing when the selection is empty or
        /// only whitespace. The text is passed through Uri.EscapeDataString, so spaces and '&amp;'
        /// cannot break the query string. With useSelBrow the chosen browser program gets the
        /// address as its argument, with the query wrapped in literal quotes. Otherwise the shell
        /// opens the unquoted address in the default browser.
        /// </summary>
        private void searchIMDBForToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText) && !string.IsNullOrWhiteSpace(note_txt.SelectedText)) {
                if (Settings.Default.useSelBrow) {
                    Process.Start(Settings.Default.selBrow, "http://www.imdb.com/find?q=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"&s=all");
                } else {
                    Process.Start("http://www.imdb.com/find?q=" + Uri.EscapeDataString(note_txt.SelectedText) + "&s=all");
                }
            }
        }
        /// <summary>
        /// Same pattern as the IMDb search: whitespace-only selections are ignored, and the quoted
        /// query is used only when a chosen browser is set.
        /// </summary>
        private void searchYoutubeForToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText)) {
                if (Settings.Default.useSelBrow) {
                    Process.Start(Settings.Default.selBrow, "https://www.youtube.com/results?search_query=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"");
                } else {
                    Process.Start("https://www.youtube.com/results?search_query=" + Uri.EscapeDataString(note_txt.SelectedText));
                }
            }
        }
        /// <summary>
        /// Same pattern again for OneLook: the text is escaped and quoted for the chosen browser,
        /// and left unquoted for the shell default.
        /// </summary>
        private void searchOnelookForToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText)) {
                if (Settings.Default.useSelBrow) {
                    Process.Start(Settings.Default.selBrow, "http://www.onelook.com/?w=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"");
                } else {
                    Process.Start("http://www.onelook.com/?w=" + Uri.EscapeDataString(note_txt.SelectedText));
                }
            }
        }
        /// <summary>
        /// An empty search string is passed, so Find starts with no preset text.
        /// </summary>
        private void replaceToolStripMenuItem_Click(object sender, EventArgs e) { Find(string.Empty); }
        /// <summary>
        /// The task is started without being awaited, so the click handler returns at once.
        /// </summary>
        private void emptyRecycleBinToolStripMenuItem_Click(object sender, EventArgs e) { EmptyTrashAsync(); }
        /// <summary>
        /// Opens the export dialog for the tree. When the selected node is flagged as password
        /// protected, the user must first type a password matching the one Helper loads for that
        /// node's Id.
        /// </summary>
        private async void exportToAFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (((TagNode)treeView1.SelectedNode.Tag).PasswordProtected == 1) {
                using (var input = new Ookii.Dialogs.InputDialog()) {
                    input.MainInstruction = "Enter " + treeView1.SelectedNode.Text + "'s password to continue exporting";
                    input.WindowTitle = "Password protected note";
                    input.UsePasswordMasking = true;
                    if (input.ShowDialog() == DialogResult.OK) {
                        // The stored password is loaded only after the user confirms the dialog,
                        // so a cancel never touches the database.
                        string passFromDB = await Helper.GetPasswordAsync(((TagNode)treeView1.SelectedNode.Tag).Id);
                        if (input.Input.Equals(passFromDB)) {
                            using (Export export = new Export(treeView1)) {
                                export.ShowDialog();
                            }
                        } else {
                            MessageBox.Show("Wrong password. Try again.");
                            // After a mismatch the handler runs again, so the prompt reappears
                            // until the user enters the right password or cancels.
                            exportToAFileToolStripMenuItem_Click(sender, e);
                        }
                    }
                }
            } else {
                using (Export export = new Export(treeView1)) {
                    export.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Each sort item stores its code in sortType before calling Sort, so the field already
        /// holds the new code when Sort runs on the selected node. The unsort item uses -1.
        /// </summary>
        private void alphabeticallyToolStripMenuItem_Click(object sender, EventArgs e) { sortType = 1; Sort(treeView1.SelectedNode); }
        private void timeOfCreationToolStripMenuItem_Click(object sender, EventArgs e) { sortType = 2; Sort(treeView1.SelectedNode); }
        private void timeOfModificationToolStripMenuItem_Click(object sender, EventArgs e) { sortType = 3; Sort(treeView1.SelectedNode); }
        private void unsortToolStripMenuItem_Click(object sender, EventArgs e) { sortType = -1; Sort(treeView1.SelectedNode); }
        /// <summary>
        /// Alt+Up and Alt+Down move the selected tree node. Every other key is left to the tree's
        /// default handling.
        /// </summary>
        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt && e.KeyCode == Keys.Up) {
                MoveUp(treeView1.SelectedNode);
            } else if (e.Alt && e.KeyCode == Keys.Down) {
                MoveDown(treeView1.SelectedNode);
            }
        }
        /// <summary>
        /// Each tick redraws the time label using the format held in the timeMain setting.
        /// </summary>
        private void time_timer_Tick(object sender, EventArgs e) { Time_label(Settings.Default.timeMain); }
        /// <summary>
        /// Mails the current note, title as subject and plain text as body, and returns early when
        /// no note is loaded. If the MAPI popup throws for any reason, a mailto address with the
        /// escaped title and body is tried instead. Only if that also fails is the error logged.
        /// </summary>
        private void asemailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (noteNode == null) return;
            try {
                SendByMAPI m = new SendByMAPI();
                m.SendMailPopup(title_txt.Text, note_txt.Text);
            } catch (Exception) {
                // opens in email client (if any); with none the failure is reported
                try {
                    Process.Start("mailto:" + string.Empty + "?Subject=" + Uri.EscapeDataString(title_txt.Text) + "&Body=" + Uri.EscapeDataString(note_txt.Text));
                } catch (Exception ex) { Error.Log(ex, "No mail client could take the note"); }
            }
        }
        /// <summary>
        /// Writes the note's RTF to a temporary .rtf file and sends it as a mail attachment.
        /// </summary>
        private void asattachmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (noteNode == null) return;
            SendByMAPI m = new SendByMAPI();
            // Splitting on the invalid file name characters and joining the pieces drops those
            // characters: a title of "a/b:c" gives "abc.rtf" in the temp folder.
            string filename = System.IO.Path.GetTempPath() + string.Concat(title_txt.Text.Split(System.IO.Path.GetInvalidFileNameChars())) + ".rtf";
            System.IO.File.WriteAllText(filename, note_txt.Rtf);
            try {
                m.AddAttachment(filename);
                m.SendMailPopup(title_txt.Text, "Attachment is ready to be sent");
                // The temp file is deleted only after a successful MAPI send. In the mailto
                // fallback the path is handed to the mail client, so the file is left in place.
                System.IO.File.Delete(filename);
            } catch (Exception) {
                // opens in email client (if any), which attaches the file later, so it stays; with
                // none the failure is reported
                try {
                    Process.Start("mailto:" + string.Empty + "?Subject=" + Uri.EscapeDataString(title_txt.Text) + "&Body=Attachment is ready to be sent&Attach=" + filename);
                } catch (Exception ex) { Error.Log(ex, "No mail client could take the note"); }
            }
        }
        /// <summary>
        /// Opens password management for the selected node. The root node, Nodes[0], opens Options
        /// with 4 instead. Any other node opens NotePassword with its text, Id, current flag as a
        /// string and the node itself.
        /// </summary>
        private void passwordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                if (treeView1.SelectedNode != null) {
                    // withdraw it from selected node, cuz it may not be the node behind that triggered the event
                    if (treeView1.SelectedNode == treeView1.Nodes[0]) {
                        using (Options o = new Options(4)) { o.ShowDialog(); }
                    } else {
                        long idBehind = ((TagNode) treeView1.SelectedNode.Tag).Id;
                        string selNodeText = treeView1.SelectedNode.Text;
                        int cur_state = ((TagNode) treeView1.SelectedNode.Tag).PasswordProtected;
                        using (NotePassword p = new NotePassword(selNodeText, idBehind, cur_state.ToString(), treeView1.SelectedNode)) {
                            // Both callbacks are attached before ShowDialog, so the dialog can
                            // load the stored password and report a new state while it is open.
                            p.GetPasswordAsync += Helper.GetPasswordAsync;
                            p.updatePasswordBox += Pass_updatePasswordBox;
                            p.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception exc) { Error.Log(exc); }
        }
        /// <summary>
        /// Callback from NotePassword. "1" marks the node as protected and shows the selected node
        /// in red. Any other value clears the flag, restores the normal text colour and enables the
        /// note pane again.
        /// </summary>
        private void Pass_updatePasswordBox(string passwordprotected, TreeNode node)
        {
            if (passwordprotected == "1") {
                ((TagNode) node.Tag).PasswordProtected = 1;
                treeView1.SelectedNode.ForeColor = Color.Red;
            } else {
                ((TagNode) node.Tag).PasswordProtected = 0;
                treeView1.SelectedNode.ForeColor = SystemColors.WindowText;
                Switch_Controls(PaneState.Enable);
            }
        }
        /// <summary>
        /// Handles a click on a link inside the note. Links beginning with Note or Folder, after
        /// any leading backslashes are removed, are internal jumps. Everything else is an external
        /// address.
        /// </summary>
        private void note_txt_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try {
                string link_text = e.LinkText;
                string linkTarget = link_text.TrimStart('\\');
                if (linkTarget.StartsWith("Note") || linkTarget.StartsWith("Folder")) {
                    // jump to the link
                    linkTarget = linkTarget.Substring(linkTarget.IndexOf(":") + 1);
                    if (long.TryParse(linkTarget, out long node_id)) {
                        PreFindItem(node_id);
                    }
                } else {
                    // With linkopens set, the address is opened. If starting the chosen browser
                    // throws, the shell default is tried next. With the setting off, the address
                    // is only copied to the clipboard.
                    if (Settings.Default.linkopens) {
                        if (Settings.Default.useSelBrow) {
                            try {
                                Process.Start(Settings.Default.selBrow, link_text);
                            } catch (Exception) {
                                Process.Start(link_text);
                            }
                        } else {
                            Process.Start(link_text);
                        }
                    } else {    // copy the url clipboard
                        Clipboard.SetText(link_text);
                    }
                }
            }
            catch (Exception exc) { Error.Log(exc, "Failed to open the link"); }
        }
        /// <summary>
        /// Opens the general Options page (0). Each callback is wired first, so changes made in the
        /// dialog are applied to this form at once.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Options o = new Options(0)) {
                o.reg += Reg;
                o.unreg += UnReg;
                o.ShowLines += Option_ShowLines;
                o.textWrap += Option_textWrap;
                o.UpdateColors += UpdateColors;
                o.ChangeFont += Option_ChangeFont;
                o.AutosaveTimer += Option_AutosaveTimer;
                o.Fire += Option_Fire;
                o.ShowTooltip += Option_ShowTooltip;
                o.ChangeBGColor += Option_ChangeBGColor;
                o.timeStarter += Time_label;
                o.ShowDialog();
            }
        }
        /// <summary>
        /// Repaints the form background only when the saved colour differs from the current one.
        /// </summary>
        private void Option_ChangeBGColor()
        {
            if (BackColor != Settings.Default.BackgroundColor) {
                BackColor = Settings.Default.BackgroundColor;
            }
        }
        private void Option_ShowTooltip() { treeView1.ShowNodeToolTips = Settings.Default.TooltipFullPath; }
        private void Option_Fire() { UpdateFormatHotkeys(); }
        /// <summary>
        /// An autosave value of 0 stops the timer. Any other value starts it and uses the value as
        /// the interval, which Timer reads in milliseconds.
        /// </summary>
        private void Option_AutosaveTimer()
        {
            int autoSaveTimer = Settings.Default.autosave;
            if (autoSaveTimer == 0) {
                autosave_timer.Stop();
            } else {
                autosave_timer.Start();
                autosave_timer.Interval = autoSaveTimer;
            }
        }
        private void Option_ChangeFont() { treeView1.Font = Settings.Default.TreeFont; }
        private void Option_ShowLines() { treeView1.ShowLines = Settings.Default.ShowTreeLines; }
        /// <summary>
        /// Word wrap is assigned only when it changes, so the editor is not reflowed for nothing.
        /// </summary>
        private void Option_textWrap(bool tR) { if (note_txt.WordWrap != tR) { note_txt.WordWrap = tR; } }
        /// <summary>
        /// finalExit is set before Application.Restart, so it is already true while the form closes
        /// for the restart.
        /// </summary>
        private void restartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                finalExit = true;
                Application.Restart();
            } catch (Exception) { throw;}
        }
        /// <summary>
        /// When minimizing to the tray is enabled, minimizing hides the form and sets allowVisible
        /// to false instead of leaving it on the taskbar.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized && Settings.Default.MinToTray) {
                allowVisible = false;
                Hide();
            }
        }
        private void pasteplaintextToolStripMenuItem_Click(object sender, EventArgs e) { if (!lockMode) { note_txt.Paste(); } }
        private void password_txt_KeyUp(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Return) { openProtectedLeafB.PerformClick(); } }
        /// <summary>
        /// Enter submits the password only while the box holds non-blank text; otherwise the form
        /// has no accept button.
        /// </summary>
        private void password_txt_TextChanged(object sender, EventArgs e) { AcceptButton = string.IsNullOrWhiteSpace(password_txt.Text) ? null : (IButtonControl)openProtectedLeafB; }
        /// <summary>
        /// Leaving the box clears the accept button, so Enter in other controls does not open the
        /// protected note.
        /// </summary>
        private void password_txt_Leave(object sender, EventArgs e) { AcceptButton = null; }
        private void password_txt_Enter(object sender, EventArgs e) { if (!string.IsNullOrWhiteSpace(password_txt.Text)) { AcceptButton = openProtectedLeafB; } }
        /// <summary>
        /// Saves a bitmap of the editor to the desktop in the configured image format. The file
        /// name is chosen by screenshowIndexName.
        /// </summary>
        private void saveAsImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = note_txt.GetCharIndexFromPosition(new Point(0, 0));
            int line = note_txt.GetLineFromCharIndex(index);
            string text = line < note_txt.Lines.Length ? note_txt.Lines[line] : string.Empty;
            Bitmap png = Rtb_To_Bitmap(note_txt);
            // A timestamp name (day-month-year, underscore, hours, minutes, seconds) is the
            // default. It is kept for index 1, for any index outside 0 to 4, and when the Save As
            // name is left blank.
            string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory), DateTime.Now.ToString("dd-MM-yyyy_HHmmss") + Settings.Default.imageFormatString);
            switch (Settings.Default.screenshowIndexName) {
                case 0:
                    path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory), Settings.Default.imageText + "-" + DateTime.Now.ToString("dd-MM-yyyy_HHmmss") + Settings.Default.imageFormatString);
                    break;
                case 1:
                    path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory), DateTime.Now.ToString("dd-MM-yyyy_HHmmss") + Settings.Default.imageFormatString);
                    break;
                case 2:
                    path = Get_Numbering_Name(true, Settings.Default.imageText);
                    break;
                case 3:
                    path = Get_Numbering_Name(false, Settings.Default.imageText);
                    break;
                case 4:
                    // save as
                    using (var input = new Ookii.Dialogs.InputDialog()) {
                        input.WindowTitle = "Save As";
                        input.MainInstruction = "File name:";
                        input.Input = title_txt.Text;
                        if (input.ShowDialog() == DialogResult.OK)  {
                            string inputpath = input.Input;
                            if (!string.IsNullOrWhiteSpace(inputpath)) {
                                path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory), inputpath + Settings.Default.imageFormatString);
                            }
                        } else { png.Dispose(); return; }
                    }
                    break;
            }
            try {
                png.Save(path, Settings.Default.imageFormat);
            } catch (Exception exc) { Error.Log(exc, "Failed to save screenshot of the editor"); } finally { png.Dispose(); }
        }
        /// <summary>
        /// Toggles the tags panel. When it opens, the panel is filled with the tags for the
        /// GlobalNode's Id.
        /// </summary>
        private void editTagsB_Click(object sender, EventArgs e)
        {
            try {
                // The files panel can sit on top of the tags panel, so the tags panel is raised
                // first.
                if (FilesPanel.Visible) { tagsPanel.BringToFront(); }
                if (tagsPanel.Visible) {
                    tagsPanel.Visible = false;
                } else {
                    long rootId = ((TagNode) GlobalNode.Tag).Id;
                    tagsPanel.Visible = true;
                    tagsPanel.Focus();
                    tagsCheckedListBox.Focus();
                    PopulateTagsInList(rootId);
                }
            } catch (Exception exc) { Error.Log(exc); }
        }
        private void cancelB_Click(object sender, EventArgs e) { tagsPanel.Visible = false; }
        /// <summary>
        /// Adds a tag typed by the user to the list and checks it, placing it just after the last
        /// checked entry. With checked indices {0, 2}, the new tag goes to index 3; with nothing
        /// checked, it goes to the top.
        /// </summary>
        private void addNewTagsB_Click(object sender, EventArgs e)
        {
            long rootId = ((TagNode) noteNode.Tag).Id;
            using (var input = new Ookii.Dialogs.InputDialog()) {
                input.Content = "Tag:";
                input.WindowTitle = "New Tag";
                if (input.ShowDialog() == DialogResult.OK) {
                    string newTag = input.Input;
                    if (!tagsCheckedListBox.Items.Contains(newTag)) {
                        if (tagsCheckedListBox.CheckedIndices.Count > 0) {
                            int index = tagsCheckedListBox.CheckedIndices[tagsCheckedListBox.CheckedIndices.Count - 1];
                            tagsCheckedListBox.Items.Insert(index + 1, newTag);
                            tagsCheckedListBox.SetItemChecked(index + 1, true);
                        } else {
                            tagsCheckedListBox.Items.Insert(0, newTag);
                            tagsCheckedListBox.SetItemChecked(0, true);
                        }
                    } else if (tagsCheckedListBox.CheckedItems.Contains(newTag)) {
                            MessageBox.Show(newTag + " is already exists and assigned to the note", newTag);
                    } else {
                            // An existing unchecked tag is removed and put back in the same place
                            // a new tag would go, then checked.
                            tagsCheckedListBox.Items.Remove(newTag);
                            if (tagsCheckedListBox.CheckedIndices.Count > 0) {
                                int index = tagsCheckedListBox.CheckedIndices[tagsCheckedListBox.CheckedIndices.Count - 1];
                                tagsCheckedListBox.Items.Insert(index + 1, newTag);
                                tagsCheckedListBox.SetItemChecked(index + 1, true);
                            } else {
                                tagsCheckedListBox.Items.Insert(0, newTag);
                                tagsCheckedListBox.SetItemChecked(0, true);
                            }
                        }
                }
            }
        }
        /// <summary>
        /// Saves the checked tags for the current note as one string, with each tag wrapped in
        /// semicolons. Checking "a" and "b" gives ";a;;b;", and checking none saves an empty
        /// string. The tag list is then reloaded and the panel hidden.
        /// </summary>
        private void saveTagsB_Click(object sender, EventArgs e)
        {
            try {
                long rootId = ((TagNode) noteNode.Tag).Id;
                System.Text.StringBuilder StringtagsToInsert = new System.Text.StringBuilder();
                foreach (string tag in tagsCheckedListBox.CheckedItems) {
                    StringtagsToInsert.Append(";" + tag + ";");
                }
                Helper.UpdateTag(rootId, StringtagsToInsert.ToString());
                PrePopulatingTags();
                tagsPanel.Visible = false;
            } catch (Exception exc) { Error.Log(exc, "Failed to set tags"); }
        }
        /// <summary>
        /// The new note goes under the selected node. If nothing is selected, or the selection is
        /// outside the database branch (for example under the Recycle Bin), it goes under the root
        /// node instead.
        /// </summary>
        private void notefromclipboardB_Click(object sender, EventArgs e)
        {
            try {
                treeView1.SelectedNode = treeView1.SelectedNode ?? treeView1.Nodes[0];
                if (!treeView1.SelectedNode.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase)) {
                    treeView1.SelectedNode = treeView1.Nodes[0];
                }
                AddNoteFromClipboard();
            }
            catch (Exception exc) { Error.Log(exc, "Failed to add note from clipboard"); }
        }
        /// <summary>
        /// Each numbering menu item flips one list-style property, so a second click switches the
        /// style back off.
        /// </summary>
        private void lowercaseRomanToolStripMenuItem_Click(object sender, EventArgs e) { SelectionOrderListlcRoman = !SelectionOrderListlcRoman; }
        private void uppercaseRomanToolStripMenuItem_Click(object sender, EventArgs e) { SelectionOrderListucRoman = !SelectionOrderListucRoman; }
        private void lowercaseLetterToolStripMenuItem_Click(object sender, EventArgs e) { SelectionOrderListlcLetter = !SelectionOrderListlcLetter; }
        private void uppercaseLetterToolStripMenuItem_Click(object sender, EventArgs e) { SelectionOrderListucLetter = !SelectionOrderListucLetter; }
        private void normalToolStripMenuItem1_Click(object sender, EventArgs e) { SelectionOrderListNormal = !SelectionOrderListNormal; }
        private void zeroToolStripMenuItem_Click(object sender, EventArgs e) { SelectionOrderListZero = !SelectionOrderListZero; }
        private void aBCToolStripMenuItem_Click(object sender, EventArgs e) { SelectionOrderListlcLetterdot = !SelectionOrderListlcLetterdot; }
        private void aBCToolStripMenuItem1_Click(object sender, EventArgs e) { SelectionOrderListucLetterdot = !SelectionOrderListucLetterdot; }
        private void iIiIiiToolStripMenuItem_Click(object sender, EventArgs e) { SelectionOrderListlcRomandot = !SelectionOrderListlcRomandot; }
        private void iIIIIIToolStripMenuItem1_Click(object sender, EventArgs e) { SelectionOrderListucRomandot = !SelectionOrderListucRomandot; }
        private void aBCToolStripMenuItem6_Click(object sender, EventArgs e) { SelectionOrderListlcLetterDP = !SelectionOrderListlcLetterDP; }
        private void aBCToolStripMenuItem7_Click(object sender, EventArgs e) { SelectionOrderListucLetterDP = !SelectionOrderListucLetterDP; }
        private void iiiiiiToolStripMenuItem6_Click(object sender, EventArgs e) { SelectionOrderListlcRomanDP = !SelectionOrderListlcRomanDP; }
        private void iIIIIIToolStripMenuItem7_Click(object sender, EventArgs e) { SelectionOrderListucRomanDP = !SelectionOrderListucRomanDP; }
        /// <summary>
        /// Chooses where an imported file goes. The start is the selection, or the root when the
        /// selection is missing or outside the database branch. A node whose FileType is "file" or
        /// blank is replaced by its parent.
        /// </summary>
        private void importAFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selNode = treeView1.SelectedNode ?? treeView1.Nodes[0];
            if (!selNode.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase)) {
                selNode = treeView1.Nodes[0];
            }
            var FileType = ((TagNode) selNode.Tag).FileType;
            if (FileType == "file" || string.IsNullOrWhiteSpace(FileType)) {
                selNode = selNode.Parent;
            }
            Import_A_File(selNode);
        }
        /// <summary>
        /// Asks for the note's password and undoes both encryption layers in reverse order: first
        /// the layer with no password, then the one using the typed password. The result is loaded
        /// as RTF. The Rtf assignment comes before any flag changes, so if decrypting fails the
        /// exception is logged and the lock and encryption state stay as they were.
        /// </summary>
        private async void decryptnoteB_ClickAsync(object sender, EventArgs e)
        {
            try {
                long node_id = ((TagNode) noteNode.Tag).Id;
                using (var enPassword = new Ookii.Dialogs.InputDialog()) {
                    enPassword.MainInstruction = "Note's password";
                    enPassword.WindowTitle = "Notes Keeper";
                    enPassword.UsePasswordMasking = true;
                    if (enPassword.ShowDialog() == DialogResult.OK) {
                        note_txt.Rtf = EncryptText.Decrypt(EncryptText.Decrypt(note_txt.Text), enPassword.Input);
                        lockB.Checked = lockNoteToolStripMenuItem.Checked = false;
                        lockB.Text = lockNoteToolStripMenuItem.Text = "Lock the note";
                        lockB.Enabled = lockNoteToolStripMenuItem.Enabled = true;
                        lockB.Image = Properties.Resources.Lock_Lock_icon;
                        // After the editor is made writable again, the database is marked unlocked
                        // and not encrypted ("0"), and UpdateNote stores the note.
                        note_txt.ReadOnly = title_txt.ReadOnly = bReadOnly = false;
                        await Helper.MarkAsLockedAsync(node_id, false);
                		await Helper.ToggleEncryptedStatusAsync(node_id, "0");
                		UpdateNote(noteNode);
                        encryptnoteB.Enabled = true;
                        decryptnoteB.Enabled = false;
                    }
                }
            }
            catch (Exception exc) { Error.Log(exc, "Failed to decrypt the note."); }
        }
        /// <summary>
        /// Encrypts the current note's RTF with the confirmed password, then applies a second pass
        /// with no password. The result is stored as plain text in the editor. The node is marked
        /// locked and encrypted ("1") and saved before the editor is locked. Lock and encrypt
        /// controls are then disabled until the note is decrypted.
        /// </summary>
        private async void encryptnoteB_Click(object sender, EventArgs e)
        {
            using (var passwordBox = new ConfirmPasswordBox()) {
                if (passwordBox.ShowDialog() == DialogResult.OK) {
                    try {
                        long node_id = ((TagNode) noteNode.Tag).Id;
                        note_txt.Text = EncryptText.Encrypt(note_txt.Rtf, passwordBox.Password);
                        note_txt.Text = EncryptText.Encrypt(note_txt.Text);
			            await Helper.MarkAsLockedAsync(node_id, true);
                		await Helper.ToggleEncryptedStatusAsync(node_id, "1");
                		UpdateNote(noteNode);
                        LockNoteNow(true);
                        encryptnoteB.Enabled = false;
                        decryptnoteB.Enabled = true;
                        lockB.Enabled = lockNoteToolStripMenuItem.Enabled = false;
                    }
                    catch (Exception exc) { Error.Log(exc, "Failed to encrypt the note."); }
                }
            }
        }
        /// <summary>
        /// Each tick saves the current note through PreUpdate.
        /// </summary>
        private void autosave_timer_Tick(object sender, EventArgs e) { PreUpdate(noteNode); }
        /// <summary>
        /// The favorite is added only when the button is checked and the item is not stored yet.
        /// Every other case, including checked but already stored, removes it.
        /// </summary>
        private void addtofavB_Click(object sender, EventArgs e)
        {
            long node_id = ((TagNode) GlobalNode.Tag).Id;
            bool isInFavorites = Helper.IsInFavorites(node_id);
            if (addtofavB.Checked && !isInFavorites) { AddToFavorite(node_id); } else { RemoveFromFavorite(node_id); }
        }
        private void addtofavB_CheckedChanged(object sender, EventArgs e) { addtofavB.Text = addtofavB.Checked ? "Item is in favorites" : "Add to favorites"; }
        private void newDatabaseB_Click(object sender, EventArgs e)
        {
            // Db_man gets true here and false in connectB_Click. Both wire Init to its connect
            // callback, so the form reinitialises when a database is connected.
            using (Db_man c = new Db_man(true)) {
                c.connect += Init;
                c.ShowDialog();
            }
        }
        private void connectB_Click(object sender, EventArgs e)
        {
            using (Db_man c = new Db_man(false)) {
                c.connect += Init;
                c.ShowDialog();
            }
        }
        /// <summary>
        /// Drops trailing spaces from a double-click selection while keeping its start: "word "
        /// becomes a 4-character selection.
        /// </summary>
        private void note_txt_DoubleClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText)) {
                if (note_txt.SelectedText.EndsWith(" ")) {
                    int index = note_txt.SelectedText.TrimEnd(' ').Length;
                    note_txt.Select(note_txt.SelectionStart, index);
                }
            }
        }
        /// <summary>
        /// Reloads the selected branch with its password flag. Selecting the Recycle Bin node
        /// itself rebuilds the whole trash. Nodes outside the database and Recycle Bin paths are
        /// left alone.
        /// </summary>
        private void refreshFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null) {
                bool IsPassprotected = ((TagNode)treeView1.SelectedNode.Tag).PasswordProtected == 1;
                if (treeView1.SelectedNode.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase)) {
                    Refresh_Tree_Branch(treeView1.SelectedNode, IsPassprotected);
                } else if (treeView1.SelectedNode.FullPath.StartsWith("Recycle Bin", StringComparison.CurrentCultureIgnoreCase)) {
                    if (treeView1.SelectedNode.Text == "Recycle Bin") {
                        PrePopulatingTrash();
                    } else {
                        Refresh_Tree_Branch(treeView1.SelectedNode, IsPassprotected);
                    }
                }
            }
        }
        /// <summary>
        /// Leaves full screen first, sets closing, disposes the form and ends the process with
        /// Environment.Exit(0), so nothing is saved on the way out.
        /// </summary>
        private void exitWithoutSavingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_FullScreen.isFullScreen()) { _FullScreen.ExitFullScreen(); }
            closing = true;
            Dispose();
            Environment.Exit(0);
        }
        /// <summary>
        /// Ruler positions are in millimetres and are converted to pixels by multiplying by
        /// DotsPerMillimeter, with each value truncated on its own. The editor's hanging indent is
        /// relative to the left indent. Example: left 10 mm and hanging 15 mm at 3.78 dots per mm
        /// give 37 and 56, so SelectionHangingIndent is 19. rulerLock stays true only while the
        /// editor is updated and is cleared in finally even if a setter throws.
        /// </summary>
        private void Ruler_BothLeftIndentsChanged(int LeftIndent, int HangIndent)
        {
            rulerLock = true;
            try {
                note_txt.SelectionIndent = (int)(Ruler.LeftIndent * Ruler.DotsPerMillimeter);
                note_txt.SelectionHangingIndent = (int)(Ruler.LeftHangingIndent * Ruler.DotsPerMillimeter) - (int)(Ruler.LeftIndent * Ruler.DotsPerMillimeter);
            }
            catch (Exception ex) { Error.WriteXML(ex, "Error at BothLeftIndentsChanged"); }
            finally { rulerLock = false; }
        }
        /// <summary>
        /// Recomputes both indents with the same conversion as the handler above, so the hanging
        /// indent stays relative to the new left indent.
        /// </summary>
        private void Ruler_LeftIndentChanging(int NewValue)
        {
            rulerLock = true;
            try {
                note_txt.SelectionIndent = (int)(Ruler.LeftIndent * Ruler.DotsPerMillimeter);
                note_txt.SelectionHangingIndent = (int)(Ruler.LeftHangingIndent * Ruler.DotsPerMillimeter) - (int)(Ruler.LeftIndent * Ruler.DotsPerMillimeter);
            }
            catch (Exception ex) { Error.WriteXML(ex, "LeftIndentChanging"); }
            finally { rulerLock = false; }
        }
        /// <summary>
        /// Only the hanging indent changes here; it is still measured from the current left indent.
        /// </summary>
        private void Ruler_LeftHangingIndentChanging(int NewValue)
        {
            rulerLock = true;
            try { note_txt.SelectionHangingIndent = (int)(Ruler.LeftHangingIndent * Ruler.DotsPerMillimeter) - (int)(Ruler.LeftIndent * Ruler.DotsPerMillimeter); }
            catch (Exception ex) { Error.WriteXML(ex, "LeftHangingIndentChanging"); }
            finally { rulerLock = false; }
        }
        private void Ruler_RightIndentChanging(int NewValue)
        {
            rulerLock = true;
            try { note_txt.SelectionRightIndent = (int)(Ruler.RightIndent * Ruler.DotsPerMillimeter); }
            catch (Exception ex) { Error.WriteXML(ex, "RightIndentChanging"); }
            finally { rulerLock = false; }
        }
        /// <summary>
        /// Adding, moving or removing a tab on the ruler copies the ruler's full tab list, in
        /// pixels, to the selection's tabs.
        /// </summary>
        private void Ruler_TabAdded(TextRuler.TabEventArgs args) { try { note_txt.SelectionTabs = Ruler.TabPositionsInPixels.ToArray(); } catch (Exception ex) { Error.WriteXML(ex, "TabAdded"); } }
        private void Ruler_TabChanged(TextRuler.TabEventArgs args) { try { note_txt.SelectionTabs = Ruler.TabPositionsInPixels.ToArray(); } catch (Exception ex) { Error.WriteXML(ex, "Something failed in tab changed in ruler"); } }
        private void Ruler_TabRemoved(TextRuler.TabEventArgs args) { try { note_txt.SelectionTabs = Ruler.TabPositionsInPixels.ToArray(); } catch (Exception ex) { Error.WriteXML(ex, "Something failed in tab changed in ruler"); } }
        /// <summary>
        /// Stores the choice, then moves the editor down by the ruler's height and shrinks it by
        /// the same amount, or the reverse when hiding, so its bottom edge stays put. Example: Y
        /// 30, height 400 and a 25 px ruler give Y 55 and height 375.
        /// </summary>
        private void showRulerB_Click(object sender, EventArgs e)
        {
            Settings.Default.ShowRuler = showRulerB.Checked;
            if (showRulerB.Checked) {
                note_txt.Location = new Point(0, note_txt.Location.Y + Ruler.Height);
                note_txt.Height = note_txt.Height - Ruler.Height;
            } else {
                note_txt.Location = new Point(0, note_txt.Location.Y - Ruler.Height);
                note_txt.Height = note_txt.Size.Height + Ruler.Height;
            }
        }
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the update check, passing false, the tray icon and fullpath.
            using (CheckForUpdate updates = new CheckForUpdate(false, notifyIcon1, fullpath)) {
                updates.RunWorkerAsync();
            }
        }
        private void subscriptB_Click(object sender, EventArgs e) {
            // if the text is not already a subscript, set it to subscript, otherwise reset the script status
            if (new int[]{0, 4}.Contains(r.GetSubScript())) {
                r.SetSubscript();
            } else if (r.GetSubScript() == -4) {
                r.RemoveScript();
            }
        }
        private void superscriptB_Click(object sender, EventArgs e) {
            // if the text is not alreay a superscript, set it to sSuperScript, otherwise reset the script status
            if (new int[]{0, -4}.Contains(r.GetSuperScript())) {
                r.SetSuperscript();
            } else if (r.GetSuperScript() == 4) {
                r.RemoveScript();
            }
        }
        /// <summary>
        /// Indent moves in steps of 15 and never goes below 0: 40 becomes 25, and 10 becomes 0.
        /// </summary>
        private void decreaseIndentB_Click(object sender, EventArgs e) { note_txt.SelectionIndent = (note_txt.SelectionIndent >= 15) ? note_txt.SelectionIndent - 15 : 0; }
        private void increaseIndentB_Click(object sender, EventArgs e) { note_txt.SelectionIndent += 15; }
        /// <summary>
        /// Each spacing button passes a fixed pair of values to SetSelectionLineSpacing; the first
        /// button passes zeros and the others pass 5 with a rising second value.
        /// </summary>
        private void oneptB_Click(object sender, EventArgs e) { r.SetSelectionLineSpacing(0, 0); }
        private void one15ptB_Click(object sender, EventArgs e) {  r.SetSelectionLineSpacing(5, 23); }
        private void one50ptB_Click(object sender, EventArgs e) {  r.SetSelectionLineSpacing(5, 30); }
        private void twoptB_Click(object sender, EventArgs e) { r.SetSelectionLineSpacing(5, 40); }
        private void two50ptB_Click(object sender, EventArgs e) { r.SetSelectionLineSpacing(5, 50); }
        private void threeptB_Click(object sender, EventArgs e) {  r.SetSelectionLineSpacing(5, 60); }
    }
}
