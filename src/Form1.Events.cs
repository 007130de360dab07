/*
 * Event handlers of the main notes window connect the toolbar, menus, tree view, tray icon and
 * window events to the editor (note_txt), the folder tree (treeView1) and the class's helper and
 * database calls. Each tree node carries a TagNode with id, file type, icon and password flag.
 * Folders get a "Leaf" placeholder child that BeforeExpand swaps for real children, so code that
 * adds folder nodes must keep that convention. caretPos and allowFocus are shared by Deactivate,
 * Activated, VisibleChanged and the focus timer to put the caret back when the window returns.
 * Form1_Shown creates SearchForm and wires its callbacks, so handlers that use SearchForm depend
 * on Shown having run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Encryption;
using Notes_Keeper.Properties;
using Ookii.Dialogs;

namespace Notes_Keeper
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// The menu item's Checked state picks the value passed to r's SetSpaceAfterParagraph: 160
		/// when checked, 0 otherwise. The label swaps "Add" and "Remove" so it names the next
		/// action; for example, a checked item reading "Add space" becomes "Remove space".
		/// Exceptions are logged, not thrown.
		/// </summary>
		private void add10ptSpaceAfterParagraphsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.addSpaceAfterParagraphsToolStripMenuItem.Checked)
				{
					this.r.SetSpaceAfterParagraph(160);
				}
				else
				{
					this.r.SetSpaceAfterParagraph(0);
				}
				this.addSpaceAfterParagraphsToolStripMenuItem.Text = (this.addSpaceAfterParagraphsToolStripMenuItem.Checked ? this.addSpaceAfterParagraphsToolStripMenuItem.Text.Replace("Add", "Remove") : this.addSpaceAfterParagraphsToolStripMenuItem.Text.Replace("Remove", "Add"));
			}
			catch (Exception ex)
			{
				Error.Log(ex, "Failed to apply adding space after a paragraph");
			}
		}

		/// <summary>
		/// Same pattern as the space-after handler, passing 240 when checked and 0 when unchecked.
		/// </summary>
		private void addSpaceBeforeParagraphToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.addSpaceBeforeParagraphToolStripMenuItem.Checked)
				{
					this.r.SetSpaceBeforeParagraph(240);
				}
				else
				{
					this.r.SetSpaceBeforeParagraph(0);
				}
				this.addSpaceBeforeParagraphToolStripMenuItem.Text = (this.addSpaceBeforeParagraphToolStripMenuItem.Checked ? this.addSpaceBeforeParagraphToolStripMenuItem.Text.Replace("Add", "Remove") : this.addSpaceBeforeParagraphToolStripMenuItem.Text.Replace("Remove", "Add"));
			}
			catch (Exception ex)
			{
				Error.Log(ex, "Failed to apply adding space before a paragraph");
			}
		}

		/// <summary>
		/// The dialog raises fillFormat with the chosen string, and Dt_fillFormat writes it into
		/// the editor; the using block disposes the dialog, and with it the subscription, once
		/// ShowDialog returns.
		/// </summary>
		private void insertDateTime_Click(object sender, EventArgs e)
		{
			using (dateTime dateTime = new dateTime())
			{
				dateTime.fillFormat += new dateTime.callback(this.Dt_fillFormat);
				dateTime.ShowDialog();
			}
		}

		/// <summary>
		/// Assigning SelectedText replaces the current selection, or inserts at the caret when
		/// nothing is selected.
		/// </summary>
		private void Dt_fillFormat(string format)
		{
			this.note_txt.SelectedText = format;
		}

		/// <summary>
		/// These two r calls, SetBIUS with zero and RemoveScript, form the clear-format action;
		/// plainTextToolStripMenuItem_Click repeats them before pasting.
		/// </summary>
		private void clearFormatB_Click(object sender, EventArgs e)
		{
			this.r.SetBIUS(0U);
			this.r.RemoveScript();
		}

		private void backupB_Click(object sender, EventArgs e)
		{
			this.Backup(false);
		}

		private void plainTextToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.r.SetBIUS(0U);
			this.r.RemoveScript();
			// Pasting with the "Text" format takes only the clipboard's plain text, so rich
			// formatting on the clipboard is dropped.
			this.note_txt.Paste(DataFormats.GetFormat("Text"));
		}

		/// <summary>
		/// Runs only when the selected node's type is "file" or empty. The note is unwrapped in two
		/// stages: EncryptText.Decrypt turns the editor text into an inner payload, which is
		/// written back to Text. AESThenHMAC.SimpleDecryptWithPassword then decrypts that payload
		/// with the typed password, and its result becomes the editor's RTF. Afterwards the note is
		/// unlocked in the UI, flagged unlocked and unencrypted in storage, and saved through
		/// PreUpdate. Failures are logged.
		/// </summary>
		private async void decryptNotesWithOldMethodToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				string fileType = ((TagNode)this.treeView1.SelectedNode.Tag).FileType;
				if (fileType == "file" || fileType == "")
				{
					// The id comes from noteNode, the note currently open, not from the selected
					// tree node.
					long id = ((TagNode)this.noteNode.Tag).Id;
					using (InputDialog inputDialog = new InputDialog())
					{
						inputDialog.MainInstruction = "Note's password";
						inputDialog.WindowTitle = "Notes Keeper";
						inputDialog.UsePasswordMasking = true;
						if (inputDialog.ShowDialog() == DialogResult.OK)
						{
							this.note_txt.Text = EncryptText.Decrypt(this.note_txt.Text);
							this.note_txt.Rtf = AESThenHMAC.SimpleDecryptWithPassword(this.note_txt.Text, inputDialog.Input, 0);
							this.lockB.Checked = false;
							this.lockB.Text = "Lock the note";
							this.lockB.Image = global::Notes_Keeper.Properties.Resources.Lock_Lock_icon;
							this.note_txt.ReadOnly = (this.title_txt.ReadOnly = (this.bReadOnly = false));
							this.note_txt.Focus();
							// The storage flags are written only after the decrypted RTF is in
							// place, so an exception in either decryption step leaves the flags
							// and lock controls unchanged.
							await Helper.MarkAsLockedAsync(id, false);
							await Helper.ToggleEncryptedStatusAsync(id, "0");
							this.lockB.Enabled = true;
							this.PreUpdate(this.noteNode);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Error.Log(ex, "Failed to decrypt the note");
			}
		}

		/// <summary>
		/// Moves a Recycle Bin item back into the tree. The node is removed from the bin and
		/// rebuilt with a fresh TagNode that copies its id, file type, icon and password flag.
		/// Folders get image 0 and a "Leaf" placeholder so BeforeExpand loads their children on
		/// demand; other items get image 1.
		/// </summary>
		private async void restoreToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode treeNode = this.treeView1.SelectedNode;
			long id = ((TagNode)treeNode.Tag).Id;
			// tfid decides the destination. When it is 0, or RestoreItemAsync returns false, the
			// node goes directly under the first root node. Otherwise PreFindItem(tfid) runs, and
			// the node is inserted under whatever node is selected after that call.
			long tfid = await Helper.GetTfidAsync(id);
			string type = ((TagNode)treeNode.Tag).FileType;
			bool restored = await DatabaseActions.RestoreItemAsync(id, tfid);
			this.treeView1.BeginUpdate();
			// A removed node keeps its Text and Tag, which the rebuilt node below reads.
			treeNode?.Remove();
			this.treeView1.EndUpdate();
			if (tfid == 0L || !restored)
			{
				TreeNode treeNode2 = new TreeNode
				{
					Text = treeNode.Text,
					Tag = new TagNode(id, ((TagNode)treeNode.Tag).FileType, ((TagNode)treeNode.Tag).Icon, ((TagNode)treeNode.Tag).PasswordProtected)
				};
				if (type.Equals("folder", StringComparison.OrdinalIgnoreCase))
				{
					treeNode2.ImageIndex = 0;
					treeNode2.SelectedImageIndex = 0;
					TreeNode treeNode3 = new TreeNode("Leaf")
					{
						Name = "Leaf"
					};
					treeNode2.Nodes.Add(treeNode3);
				}
				else
				{
					treeNode2.ImageIndex = 1;
					treeNode2.SelectedImageIndex = 1;
				}
				this.treeView1.BeginUpdate();
				// Helper.GetIndex(id) supplies the insertion position among the first root's
				// children.
				this.treeView1.Nodes[0].Nodes.Insert(Helper.GetIndex(id), treeNode2);
				this.treeView1.SelectedNode = treeNode2;
				this.treeView1.EndUpdate();
			}
			else
			{
				// ContinueToSearch is raised before PreFindItem(tfid) is called; the insert below
				// targets treeView1.SelectedNode as it stands after that call.
				this.ContinueToSearch = true;
				this.PreFindItem(tfid);
				TreeNode treeNode4 = new TreeNode
				{
					Text = treeNode.Text,
					Tag = new TagNode(id, ((TagNode)treeNode.Tag).FileType, ((TagNode)treeNode.Tag).Icon, ((TagNode)treeNode.Tag).PasswordProtected)
				};
				if (type.Equals("folder", StringComparison.OrdinalIgnoreCase))
				{
					treeNode4.ImageIndex = 0;
					treeNode4.SelectedImageIndex = 0;
					TreeNode treeNode5 = new TreeNode("Leaf")
					{
						Name = "Leaf"
					};
					treeNode4.Nodes.Add(treeNode5);
				}
				else
				{
					treeNode4.ImageIndex = 1;
					treeNode4.SelectedImageIndex = 1;
				}
				this.treeView1.BeginUpdate();
				this.treeView1.SelectedNode.Nodes.Insert(Helper.GetIndex(id), treeNode4);
				this.treeView1.SelectedNode = treeNode4;
				this.treeView1.EndUpdate();
			}
		}

		/// <summary>
		/// Starts the update check on a background worker, passing false, the tray icon and
		/// fullpath.
		/// </summary>
		private void checkForUpdatesToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			using (CheckForUpdate checkForUpdate = new CheckForUpdate(false, this.notifyIcon1, this.fullpath))
			{
				checkForUpdate.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Keeps the toolbar button and the menu item in step: both get the same text, the same
		/// tooltip with the F8 hint and the same lock or unlock icon. The status label reads
		/// "Freeze mode" or "Edit mode", and lockMode mirrors the checked state. Labels name the
		/// next action, so a checked button reads "Unlock the note".
		/// </summary>
		private void lockB_CheckedChanged(object sender, EventArgs e)
		{
			this.lockB.Text = (this.lockNoteToolStripMenuItem.Text = (((ToolStripButton)sender).Checked ? "Unlock the note" : "Lock the note"));
			this.lockB.ToolTipText = (this.lockNoteToolStripMenuItem.ToolTipText = (((ToolStripButton)sender).Checked ? "Unlock the note\nF8" : "Lock the note\nF8"));
			this.lockNoteToolStripMenuItem.Image = (this.lockB.Image = (((ToolStripButton)sender).Checked ? global::Notes_Keeper.Properties.Resources.Lock_Unlock_icon : global::Notes_Keeper.Properties.Resources.Lock_Lock_icon));
			this.modeL.Text = (this.lockB.Checked ? "Freeze mode" : "Edit mode");
			this.lockMode = this.lockB.Checked;
		}

		/// <summary>
		/// The tray menu shows its open items only while the main window is hidden.
		/// </summary>
		private void nicontextmenu_Opening(object sender, CancelEventArgs e)
		{
			this.openToolStripMenuItem1.Visible = !this.Visible;
			this.toolStripMenuItem15.Visible = !this.Visible;
		}

		/// <summary>
		/// Zoom grows in 0.1 steps while below 3.03, and the button turns off once the factor
		/// passes 3.03. From 1.0 the steps run 1.1, 1.2 and so on to 3.0; the next click reaches
		/// about 3.1 and disables zoominB. zoomoutB is enabled first so the other direction is
		/// available after any step in.
		/// </summary>
		private void zoominB_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.note_txt.ZoomFactor < 3.03f)
				{
					this.zoomoutB.Enabled = true;
					this.note_txt.ZoomFactor += 0.1f;
					this.zoominB.Enabled = (this.note_txt.ZoomFactor <= 3.03f);
				}
			}
			catch (Exception ex)
			{
				Error.Log(ex, "zoom in");
			}
		}

		private void homeB_Click(object sender, EventArgs e)
		{
			this.GoHome();
		}

		/// <summary>
		/// BeginInvoke queues the search to run after this click handler returns; "fav:%" is passed
		/// to Search as it stands.
		/// </summary>
		private void favB_Click(object sender, EventArgs e)
		{
			base.BeginInvoke(new Action(delegate()
			{
				this.Search("fav:%");
			}));
		}

		/// <summary>
		/// Selects the second root node and expands it, which raises BeforeExpand, then scrolls it
		/// to the top of the tree.
		/// </summary>
		private void tagsB_Click(object sender, EventArgs e)
		{
			this.treeView1.SelectedNode = this.treeView1.Nodes[1];
			this.treeView1.SelectedNode.Expand();
			this.treeView1.TopNode = this.treeView1.SelectedNode;
		}

		/// <summary>
		/// Same steps for the third root node.
		/// </summary>
		private void trashB_Click(object sender, EventArgs e)
		{
			this.treeView1.SelectedNode = this.treeView1.Nodes[2];
			this.treeView1.SelectedNode.Expand();
			this.treeView1.TopNode = this.treeView1.SelectedNode;
		}

		/// <summary>
		/// Acts only on a selected node inside the first root's path (DBNameWithoutExt), never on
		/// that root itself. After MoveDown, the selection shifts to the node that now follows the
		/// selected one.
		/// </summary>
		private void mDownB_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.treeView1.SelectedNode != null && this.treeView1.SelectedNode.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase) && this.treeView1.SelectedNode.Text != DBNameWithoutExt)
				{
					this.MoveDown(this.treeView1.SelectedNode);
					this.treeView1.SelectedNode = this.treeView1.SelectedNode.NextNode;
				}
			}
			catch (Exception ex)
			{
				Error.Log(ex, "Error after moving down");
			}
		}

		/// <summary>
		/// Mirror of mDownB_Click, using MoveUp and PrevNode.
		/// </summary>
		private void mUpB_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.treeView1.SelectedNode != null && this.treeView1.SelectedNode.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase) && this.treeView1.SelectedNode.Text != DBNameWithoutExt)
				{
					this.MoveUp(this.treeView1.SelectedNode);
					this.treeView1.SelectedNode = this.treeView1.SelectedNode.PrevNode;
				}
			}
			catch (Exception ex)
			{
				Error.Log(ex, "Error after moving up");
			}
		}

		/// <summary>
		/// A root node has a null Parent, so the selection stays where it is; with nothing
		/// selected, the null access throws and is logged.
		/// </summary>
		private void parentB_Click(object sender, EventArgs e)
		{
			try
			{
				this.treeView1.SelectedNode = (this.treeView1.SelectedNode.Parent ?? this.treeView1.SelectedNode);
			}
			catch (Exception ex)
			{
				Error.Log(ex, null);
			}
		}

		/// <summary>
		/// Closes the open note and rebuilds the whole tree. It then collapses the second and third
		/// roots if they are open and scrolls the first root into view.
		/// </summary>
		private void refreshB_Click(object sender, EventArgs e)
		{
			this.CloseNote();
			this.Refresh_Whole_Tree();
			if (this.treeView1.Nodes[1].IsExpanded)
			{
				this.treeView1.Nodes[1].Collapse();
			}
			if (this.treeView1.Nodes[2].IsExpanded)
			{
				this.treeView1.Nodes[2].Collapse();
			}
			this.treeView1.Nodes[0].EnsureVisible();
		}

		/// <summary>
		/// Counterpart of zoominB_Click, stepping down by 0.1 against a 0.15 floor. From 1.0 the
		/// factor runs 0.9, 0.8 and so on to 0.2, then 0.1, where zoomoutB is disabled.
		/// </summary>
		private void zoomoutB_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.note_txt.ZoomFactor > 0.15f)
				{
					this.zoominB.Enabled = true;
					this.note_txt.ZoomFactor -= 0.1f;
					this.zoomoutB.Enabled = (this.note_txt.ZoomFactor >= 0.15f);
				}
			}
			catch (Exception ex)
			{
				Error.Log(ex, "zoom out");
			}
		}

		/// <summary>
		/// Both zoom buttons are re-enabled because either may have been turned off at a limit.
		/// </summary>
		private void defaultzoomB_Click(object sender, EventArgs e)
		{
			this.note_txt.ZoomFactor = 1f;
			this.zoominB.Enabled = true;
			this.zoomoutB.Enabled = true;
		}

		private void searchNotesB_Click(object sender, EventArgs e)
		{
			this.Search(null);
		}

		/// <summary>
		/// Wired to SearchForm.Close in Form1_Shown; brings the main window back to the front when
		/// the search window closes.
		/// </summary>
		private void SearchForm_Close()
		{
			base.Activate();
		}

		/// <summary>
		/// Handles on-demand loading and folder passwords, only for nodes under the first root or
		/// under "Recycle Bin". A node whose PasswordProtected is 1 needs its password before it
		/// expands. A cancelled dialog sets e.Cancel; a wrong password sets e.Cancel and shows
		/// "Wrong password". Once expansion is allowed, a "Leaf" placeholder is cleared and
		/// Refresh_Tree_Branch fills in the real children. Nodes not named "0", "-1" or "-6" then
		/// get image 7 when the folder holds items and 8 when it is empty.
		/// </summary>
		private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			if (e.Node.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase) || e.Node.FullPath.StartsWith("Recycle Bin", StringComparison.CurrentCultureIgnoreCase))
			{
				long id = ((TagNode)e.Node.Tag).Id;
				if (((TagNode)e.Node.Tag).PasswordProtected == 1)
				{
					using (InputDialog input = new InputDialog())
					{
						input.MainInstruction = e.Node.Text + "'s password:";
						input.WindowTitle = "Password protected folder";
						input.UsePasswordMasking = true;
						if (input.ShowDialog() == DialogResult.OK)
						{
							// Read before returning, as Cancel set after an await comes too late. The
							// query runs synchronously, so waiting here blocks on nothing.
							string text = Helper.GetPasswordAsync(id).Result;
							// The ordinal comparison is case-sensitive, so "Secret" and "secret"
							// do not match.
							if (input.Input.Equals(text, StringComparison.Ordinal))
							{
								if (e.Node.Nodes.ContainsKey("Leaf"))
								{
									e.Node.Nodes.Clear();
									this.Refresh_Tree_Branch(e.Node, false);
									using (Region region = new Region(e.Node.Bounds))
									{
										this.treeView1.Invalidate(region);
									}
								}
								if (!new string[]
								{
									"0",
									"-1",
									"-6"
								}.Contains(e.Node.Name))
								{
									int itemCount = Helper.GetTotalItemsInFolder(id);
									e.Node.ImageIndex = ((itemCount > 0) ? 7 : 8);
									e.Node.SelectedImageIndex = ((itemCount > 0) ? 7 : 8);
								}
							}
							else
							{
								e.Cancel = true;
								MessageBox.Show("Wrong password", "Password protected folder");
							}
						}
						else
						{
							e.Cancel = true;
						}
					}
				}
				else
				{
					// Unprotected folders go through the same loading and icon steps without a
					// prompt.
					if (e.Node.Nodes.ContainsKey("Leaf"))
					{
						e.Node.Nodes.Clear();
						this.Refresh_Tree_Branch(e.Node, false);
					}
					if (!new string[]
					{
						"0",
						"-1",
						"-6"
					}.Contains(e.Node.Name))
					{
						int itemCount = Helper.GetTotalItemsInFolder(id);
						e.Node.ImageIndex = ((itemCount > 0) ? 7 : 8);
						e.Node.SelectedImageIndex = ((itemCount > 0) ? 7 : 8);
					}
				}
			}
		}

		private void protectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.note_txt.SelectionProtected = true;
		}

		private void removeProtectionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.note_txt.SelectionProtected = false;
		}

		/// <summary>
		/// Typed characters are swallowed while the selection is protected; this pairs with the
		/// Protect and Remove protection menu items above.
		/// </summary>
		private void note_txt_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!this.note_txt.SelectionProtected)
			{
				return;
			}
			e.Handled = true;
		}

		/// <summary>
		/// The editor's context menu is cancelled when newToolStripMenuItem is disabled, when
		/// nothing is selected, or when the selected node is a folder. Otherwise its lock item is
		/// synced to lockB before it shows.
		/// </summary>
		private void note_cm_Opening(object sender, CancelEventArgs e)
		{
			if (this.newToolStripMenuItem.Enabled)
			{
				if (this.treeView1.SelectedNode == null || ((TagNode)this.treeView1.SelectedNode.Tag).FileType == "folder")
				{
					e.Cancel = true;
					return;
				}
				this.lockNoteToolStripMenuItem.Checked = this.lockB.Checked;
				return;
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Any change in the main window's visibility hides the search window. allowFocus follows
		/// visibility, so the next Activated restores the caret only after the window has been
		/// shown.
		/// </summary>
		private void Form1_VisibleChanged(object sender, EventArgs e)
		{
			if (this.SearchForm != null && this.SearchForm.Visible)
			{
				this.SearchForm.Hide();
			}
			this.allowFocus = this.Visible;
		}

		/// <summary>
		/// This handler and the three after it insert the current date or time at the caret, in the
		/// current culture's long or short format.
		/// </summary>
		private void insertDateLongToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.note_txt.SelectedText = System.DateTime.Now.ToLongDateString();
		}

		private void insertDateShortToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.note_txt.SelectedText = System.DateTime.Now.ToShortDateString();
		}

		private void insertTimeLongToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.note_txt.SelectedText = System.DateTime.Now.ToLongTimeString();
		}

		private void insertTimeShortToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.note_txt.SelectedText = System.DateTime.Now.ToShortTimeString();
		}

		/// <summary>
		/// The form takes the editor's background colour only when syncbgColorWithNote is set.
		/// </summary>
		private void note_txt_BackColorChanged(object sender, EventArgs e)
		{
			if (Settings.Default.syncbgColorWithNote)
			{
				this.BackColor = this.note_txt.BackColor;
			}
		}

		/// <summary>
		/// Relabels the four insert items with the current date and time each time the menu opens,
		/// so each label previews what a click inserts.
		/// </summary>
		private void insertDateTime_DropDownOpened(object sender, EventArgs e)
		{
			this.insertDateLongToolStripMenuItem.Text = "Insert " + System.DateTime.Now.ToLongDateString();
			this.insertDateShortToolStripMenuItem.Text = "Insert " + System.DateTime.Now.ToShortDateString();
			this.insertTimeLongToolStripMenuItem.Text = "Insert " + System.DateTime.Now.ToLongTimeString();
			this.insertTimeShortToolStripMenuItem.Text = "Insert " + System.DateTime.Now.ToShortTimeString();
		}

		/// <summary>
		/// Size is saved only in the normal state, so maximized or minimized dimensions are never
		/// stored. minimized tracks the window state: minimizing also hides the search window, and
		/// any other state returns focus to the text through FocusText.
		/// </summary>
		private void Form1_SizeChanged(object sender, EventArgs e)
		{
			if (this.WindowState == FormWindowState.Normal && Settings.Default.recallSize)
			{
				Settings.Default.size = base.Size;
			}
			if (base.WindowState == FormWindowState.Minimized)
			{
				this.minimized = true;
				if (this.SearchForm.Visible)
				{
					this.SearchForm.Hide();
				}
			}
			else
			{
				this.minimized = false;
			}
			if (!this.minimized)
			{
				this.FocusText();
			}
		}

		/// <summary>
		/// Same rule for position: only a normal-state location is stored.
		/// </summary>
		private void Form1_LocationChanged(object sender, EventArgs e)
		{
			if (Settings.Default.savelocation && this.WindowState == FormWindowState.Normal)
			{
				Settings.Default.location = base.Location;
			}
		}

		/// <summary>
		/// In read-only mode every key is suppressed; SuppressKeyPress also stops the matching
		/// KeyPress, so no character reaches the editor.
		/// </summary>
		private void note_txt_KeyDown(object sender, KeyEventArgs e)
		{
			if (this.bReadOnly)
			{
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Each numbering item passes one style and numbering pair to ContinueNumbering. For
		/// example, this one gives Arabic numbers with a period, and aBCToolStripMenuItem2 gives
		/// lower-case letters with a right parenthesis.
		/// </summary>
		private void orderListToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			this.ContinueNumbering(richTextBoxBulletClass.Paraformat2NumberingStyle.Period, richTextBoxBulletClass.Paraformat2Numbering.ArabicNumbers);
		}

		private void aBCToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			this.ContinueNumbering(richTextBoxBulletClass.Paraformat2NumberingStyle.RightParenthesis, richTextBoxBulletClass.Paraformat2Numbering.LowerCaseLetter);
		}

		private void aBCToolStripMenuItem3_Click(object sender, EventArgs e)
		{
			this.ContinueNumbering(richTextBoxBulletClass.Paraformat2NumberingStyle.RightParenthesis, richTextBoxBulletClass.Paraformat2Numbering.UpperCaseLetter);
		}

		private void aBCToolStripMenuItem4_Click(object sender, EventArgs e)
		{
			this.ContinueNumbering(richTextBoxBulletClass.Paraformat2NumberingStyle.Period, richTextBoxBulletClass.Paraformat2Numbering.LowerCaseLetter);
		}

		private void aBCToolStripMenuItem5_Click(object sender, EventArgs e)
		{
			this.ContinueNumbering(richTextBoxBulletClass.Paraformat2NumberingStyle.Period, richTextBoxBulletClass.Paraformat2Numbering.UpperCaseLetter);
		}

		private void iIiIiiToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			this.ContinueNumbering(richTextBoxBulletClass.Paraformat2NumberingStyle.RightParenthesis, richTextBoxBulletClass.Paraformat2Numbering.LowerCaseRoman);
		}

		private void iIiIiiToolStripMenuItem3_Click(object sender, EventArgs e)
		{
			this.ContinueNumbering(richTextBoxBulletClass.Paraformat2NumberingStyle.Period, richTextBoxBulletClass.Paraformat2Numbering.LowerCaseRoman);
		}

		private void iIIIIIToolStripMenuItem4_Click(object sender, EventArgs e)
		{
			this.ContinueNumbering(richTextBoxBulletClass.Paraformat2NumberingStyle.RightParenthesis, richTextBoxBulletClass.Paraformat2Numbering.UpperCaseRoman);
		}

		private void iIIIIIToolStripMenuItem5_Click(object sender, EventArgs e)
		{
			this.ContinueNumbering(richTextBoxBulletClass.Paraformat2NumberingStyle.Period, richTextBoxBulletClass.Paraformat2Numbering.UpperCaseRoman);
		}

		private void abcToolStripMenuItem8_Click(object sender, EventArgs e)
		{
			this.ContinueNumbering(richTextBoxBulletClass.Paraformat2NumberingStyle.DoubleParenthesis, richTextBoxBulletClass.Paraformat2Numbering.LowerCaseLetter);
		}

		private void aBCToolStripMenuItem9_Click(object sender, EventArgs e)
		{
			this.ContinueNumbering(richTextBoxBulletClass.Paraformat2NumberingStyle.DoubleParenthesis, richTextBoxBulletClass.Paraformat2Numbering.UpperCaseLetter);
		}

		private void iiiiiiToolStripMenuItem8_Click(object sender, EventArgs e)
		{
			this.ContinueNumbering(richTextBoxBulletClass.Paraformat2NumberingStyle.DoubleParenthesis, richTextBoxBulletClass.Paraformat2Numbering.LowerCaseRoman);
		}

		private void iIIIIIToolStripMenuItem9_Click(object sender, EventArgs e)
		{
			this.ContinueNumbering(richTextBoxBulletClass.Paraformat2NumberingStyle.DoubleParenthesis, richTextBoxBulletClass.Paraformat2Numbering.UpperCaseRoman);
		}

		/// <summary>
		/// Opens the feedback address with the system's default mail handler.
		/// </summary>
		private void sendFeedbackToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start("mailto:feedback@notesapp.example");
		}

		/// <summary>
		/// Enter is suppressed so it does not reach the password box as input.
		/// </summary>
		private void password_txt_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Saves a new note with 0 and an empty string, then moves focus to the editor.
		/// </summary>
		private void newToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			this.SaveNewNote(0L, string.Empty);
			this.note_txt.Focus();
		}

		private void tagsPanel_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.tagsPanel.Visible)
			{
				this.note_txt.Focus();
			}
		}

		private void SaveB_Click(object sender, EventArgs e)
		{
			if (!this.isFileOpened)
			{
				this.PreUpdate(this.noteNode);
				return;
			}
			using (StreamWriter streamWriter = new StreamWriter(this.openedFilePath))
			{
				streamWriter.Write(this.note_txt.Text);
			}
			if (this.Text.StartsWith("*"))
			{
				this.Text = this.Text.TrimStart(new char[]
				{
					'*'
				});
			}
		}

		/// <summary>
		/// Checking the button collapses the tree panel. As with lockB, the text and switch icon
		/// describe what the next click does.
		/// </summary>
		private void hideTreeB_Click(object sender, EventArgs e)
		{
			try
			{
				this.splitContainer1.Panel1Collapsed = ((ToolStripButton)sender).Checked;
				this.hideTreeB.Text = (this.hideTreeB.Checked ? "Show folder panel (Tree panel) [F9]" : "Hide folder panel (Tree panel) [F9]");
				this.hideTreeB.Image = (this.hideTreeB.Checked ? global::Notes_Keeper.Properties.Resources.Switch_off_16 : global::Notes_Keeper.Properties.Resources.Switch_on_16);
			}
			catch (Exception ex)
			{
				Error.Log(ex, null);
			}
		}

		/// <summary>
		/// Opens the homepage in the default browser.
		/// </summary>
		private void homepageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start("http://notesapp.example/notes-keeper.html");
		}

		/// <summary>
		/// Steps through size_cmb's list one entry at a time and stops at either end. With no
		/// selection (index -1), the first increase selects index 0, while a decrease does nothing.
		/// </summary>
		private void increaseFontB_Click(object sender, EventArgs e)
		{
			if (this.size_cmb.SelectedIndex + 1 <= this.size_cmb.Items.Count - 1)
			{
				this.size_cmb.SelectedIndex++;
			}
		}

		private void decreaseFontB_Click(object sender, EventArgs e)
		{
			if (this.size_cmb.SelectedIndex - 1 >= 0)
			{
				this.size_cmb.SelectedIndex--;
			}
		}

		/// <summary>
		/// Focus moves to the password box as soon as panel1 appears.
		/// </summary>
		private void panel1_VisibleChanged(object sender, EventArgs e)
		{
			if (this.panel1.Visible)
			{
				this.password_txt.Focus();
			}
		}

		/// <summary>
		/// With TrayOneClick on, a left click toggles the window. A visible window is hidden after
		/// allowVisible is cleared; a hidden one is brought back through ShowMe.
		/// </summary>
		private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && Settings.Default.TrayOneClick)
			{
				if (this.Visible)
				{
					this.allowVisible = false;
					this.Hide();
					return;
				}
				this.ShowMe();
			}
		}

		/// <summary>
		/// Word wrap follows the button and is also stored in settings.
		/// </summary>
		private void wrapTextB_Click(object sender, EventArgs e)
		{
			this.note_txt.WordWrap = ((ToolStripButton)sender).Checked;
			Settings.Default.wordWrap = ((ToolStripButton)sender).Checked;
		}

		/// <summary>
		/// Restores the caret saved by Form1_Deactivate and focuses the editor once. Clearing
		/// allowFocus makes later activations leave the caret alone until Deactivate or
		/// VisibleChanged set the flag again.
		/// </summary>
		private void Form1_Activated(object sender, EventArgs e)
		{
			if (this.allowFocus)
			{
				this.note_txt.SelectionStart = this.caretPos;
				this.note_txt.Focus();
				this.allowFocus = false;
			}
		}

		/// <summary>
		/// One-shot timer: restores the saved caret and focus, then stops itself.
		/// </summary>
		private void FocusTimer_Tick(object sender, EventArgs e)
		{
			this.note_txt.SelectionStart = this.caretPos;
			this.note_txt.Focus();
			this.FocusTimer.Stop();
			this.FocusTimer.Enabled = false;
		}

		/// <summary>
		/// One-shot timer that focuses the password box and then stops.
		/// </summary>
		private void passwordTimer_Tick(object sender, EventArgs e)
		{
			((Timer)sender).Stop();
			((Timer)sender).Enabled = false;
			this.password_txt.Focus();
		}

		/// <summary>
		/// Reads the selection's line spacing from Item2 of r's GetSelectionLineSpacing and checks
		/// the button whose value matches (0, 23, 30, 40, 50 or 60). Any other value leaves all six
		/// buttons unchecked.
		/// </summary>
		private void LineSpacing_cmb_DropDownOpening(object sender, EventArgs e)
		{
			int lineSpacing = this.r.GetSelectionLineSpacing().Item2;
			this.oneptB.Checked = (lineSpacing == 0);
			this.one50ptB.Checked = (lineSpacing == 30);
			this.twoptB.Checked = (lineSpacing == 40);
			this.one15ptB.Checked = (lineSpacing == 23);
			this.two50ptB.Checked = (lineSpacing == 50);
			this.threeptB.Checked = (lineSpacing == 60);
		}

		/// <summary>
		/// Saves the caret position for Activated and FocusTimer_Tick; allowFocus is set when
		/// IsActivated returns false.
		/// </summary>
		private void Form1_Deactivate(object sender, EventArgs e)
		{
			this.allowFocus = !this.IsActivated();
			this.caretPos = this.note_txt.SelectionStart;
		}

		/// <summary>
		/// Collapsing a folder puts image 0 back on it. Nodes named "0", "-1" or "-6" and anything
		/// under "Tags" keep their own images.
		/// </summary>
		private void treeView1_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			if (!new string[]
			{
				"0",
				"-1",
				"-6"
			}.Contains(e.Node.Name) && !e.Node.FullPath.StartsWith("Tags", StringComparison.CurrentCultureIgnoreCase))
			{
				e.Node.ImageIndex = 0;
				e.Node.SelectedImageIndex = 0;
			}
		}

		/// <summary>
		/// Disposing the tray icon removes it from the notification area as the form closes,
		/// instead of leaving it until the pointer passes over it.
		/// </summary>
		private void Form1_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.notifyIcon1.Dispose();
		}

		/// <summary>
		/// MergeIndex splits this context menu into two groups. Items with MergeIndex 1 or less
		/// apply to the bin node itself (FullPath exactly "Recycle Bin"); the rest apply to items
		/// inside it. Each item is shown and enabled only for its own group.
		/// </summary>
		private void recycleBin_cm_Opening(object sender, CancelEventArgs e)
		{
			if (((TreeView)((ContextMenuStrip)sender).SourceControl).SelectedNode.FullPath == "Recycle Bin")
			{
				(from ToolStripItem i in this.file_RecycleBin_cm.Items.OfType<ToolStripItem>()
				select i).ToList<ToolStripItem>().ForEach(delegate(ToolStripItem t)
				{
					t.Enabled = (t.Visible = t.MergeIndex <= 1);
				});
				return;
			}
			(from ToolStripItem i in this.file_RecycleBin_cm.Items.OfType<ToolStripItem>()
			select i).ToList<ToolStripItem>().ForEach(delegate(ToolStripItem t)
			{
				t.Enabled = (t.Visible = t.MergeIndex > 1);
			});
		}

		/// <summary>
		/// Rename is enabled only from level 2 down; the root at level 0 and its direct children at
		/// level 1 cannot be renamed.
		/// </summary>
		private void tag_cm_Opening(object sender, CancelEventArgs e)
		{
			TreeView treeView = (TreeView)((ContextMenuStrip)sender).SourceControl;
			this.renameTagtoolStripMenuItem.Enabled = (treeView.SelectedNode.Level >= 2);
		}

		/// <summary>
		/// Runs when the form first appears. The window is shrunk to fit the screen from GetScreen
		/// and moved to (0,0) when its top-left corner lies off that screen; for example, a
		/// 2000×1200 window on a 1920×1080 screen becomes 1920×1080.
		/// </summary>
		private void Form1_Shown(object sender, EventArgs e)
		{
			base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			Rectangle screen = this.GetScreen();
			this.Width = ((base.Width > screen.Width) ? screen.Width : base.Width);
			this.Height = ((base.Height > screen.Height) ? screen.Height : base.Height);
			if (!this.GetScreen().Contains(base.Location))
			{
				base.Location = new Point(0, 0);
			}
			this.toolStrip1.Renderer = new BorderlessToolStripRenderer();
			this.toolStrip2.Renderer = new BorderlessToolStripRenderer();
			this.toolStrip3.Renderer = new BorderlessToolStripRenderer();
			this.statusStrip1.Renderer = new BorderlessToolStripRenderer();
			this.tree_toolStrip.Renderer = new BorderlessToolStripRenderer();
			this._FullScreen = new FullScreen(this);
			this.Switch_Controls(PaneState.Enable);
			// SearchForm exists only from this point on. Its callbacks send finds, closing,
			// visibility checks, favourites and password lookups back to this form and to Helper.
			this.SearchForm = new SearchForm();
			this.SearchForm.Find += new SearchForm.Callback(this.Search_Find);
			this.SearchForm.Close += new SearchForm.Exit(this.SearchForm_Close);
			this.SearchForm.IsVisible += new SearchForm.VisibleCallback(this.SearchForm_IsVisible);
			this.SearchForm.IsInFavorites += new SearchForm.CallbackBool(Helper.IsInFavorites);
			this.SearchForm.SetAsFavorite += new SearchForm.CallbackBool(this.AddToFavorite);
			this.SearchForm.RemoveFromFavorite += new SearchForm.CallbackBool(this.RemoveFromFavorite);
			this.SearchForm.GetPasswordAsync += new SearchForm.CallbackString(Helper.GetPasswordAsync);
			this.time_timer.Enabled = Settings.Default.timeMain;
			// The colours are set inside a try block, so a failure is logged and the colour
			// assignments after the failing one are skipped.
			try
			{
				this.BackColor = Settings.Default.BackgroundColor;
				this.ForeColor = Settings.Default.ForegroundColor;
				this.treeView1.BackColor = Settings.Default.TreeBGColor;
				this.treeView1.ForeColor = Settings.Default.TreeFGColor;
				this.menuStrip1.BackColor = Settings.Default.MenuBGColor;
				this.menuStrip1.ForeColor = Settings.Default.MenuFGColor;
			}
			catch (Exception ex)
			{
				Error.Log(ex, null);
			}
			// A nonzero StartupNote id is opened through Search_Find at startup.
			if (Settings.Default.StartupNote != 0L)
			{
				this.Search_Find(Settings.Default.StartupNote);
			}
		}
	}
}
