/*
 * Handles the main form's tree and note context menus, its toolbar toggles and the attached-files
 * panel. Most handlers read a `TagNode` Id from the selected tree node or from `noteNode`, open a
 * new SQLite connection from `Form1.connectionString`, run one parameterized statement, and then
 * apply the same change to the tree or list view. The recycle-bin move depends on the shared
 * fields `copiedNode`, `cutCopyOperationEnabled` and `movingOperation`. In `FilesLV`, an item
 * whose Tag is an integer file id is already stored in the database. An item whose Tag is a
 * filesystem path has not been saved yet. The panel reloads from the database each time it becomes
 * visible.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Clipboard = System.Windows.Forms.Clipboard;
using Color = System.Drawing.Color;

namespace Notes_Keeper
{
	public partial class Form1 : Form
	{
		#region Set_Icon

		/// <summary>
		/// Opens the icon picker for the selected node and wires three callbacks. SaveIcon copies
		/// the chosen image into the icons folder. Apply records the image on the note row and in
		/// the tree. ClearIcon removes it. The row that gets updated is found through `noteNode`'s
		/// Id, while the visible changes go to `treeView1.SelectedNode`.
		/// </summary>
		private void setIconToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (IconSelector iconSelector = new IconSelector(((TagNode)treeView1.SelectedNode.Tag).Id))
			{
				iconSelector.SaveIcon += new IconSelector.Callback(Icon_GetIcon);
				iconSelector.Apply += new IconSelector.Callback(async (string path) => {
					try
					{
						// Only the bare file name is written to the `icon` column. The image list
						// entry and the node's image keys use the full path instead.
						string fileName = Path.GetFileName(path);
						long nodeID = ((TagNode)noteNode.Tag).Id;
						using (var m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
						{
							m_dbConnection.Open();
							using (var command = new SQLiteCommand(m_dbConnection))
							{
								command.CommandText = "update note set icon = @name where id  = @id";
								command.Parameters.Add("@name", DbType.String).Value = fileName;
								command.Parameters.Add("@id", DbType.Int64).Value = nodeID;
								await command.ExecuteNonQueryAsync();
								using (var bmp = new Bitmap(path)) {
									Helper.AddImageToImageList(this.imageList1, bmp, path, imageList1.ImageSize.Width, imageList1.ImageSize.Height);
								}
								treeView1.SelectedNode.ImageKey = path;
								treeView1.SelectedNode.SelectedImageKey = path;
								((TagNode)treeView1.SelectedNode.Tag).Icon = Path.GetFileName(path);
							}
						}
					}
					catch (Exception ex)
					{
						Error.Log(ex, null);
					}
				});

				// Clearing writes NULL to the `icon` column. The node then falls back to image
				// index 1 in `imageList1`, and its cached Icon becomes an empty string.
				iconSelector.ClearIcon += new IconSelector.ClearCallback(async () => {
					try
					{
						long nodeID = ((TagNode)noteNode.Tag).Id;
						using (var m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
						{
							m_dbConnection.Open();
							using (var command = new SQLiteCommand(m_dbConnection))
							{
								command.CommandText = "update note set icon = @name where id  = @id";
								command.Parameters.Add("@name", DbType.String).Value = null;
								command.Parameters.Add("@id", DbType.Int64).Value = nodeID;
								await command.ExecuteNonQueryAsync();

								treeView1.SelectedNode.ImageIndex = 1;
								treeView1.SelectedNode.SelectedImageIndex = 1;
								((TagNode)treeView1.SelectedNode.Tag).Icon = string.Empty;
							}
						}
					}
					catch (Exception ex)
					{
						Error.Log(ex, null);
					}
				});
				iconSelector.ShowDialog();
			}
		}

		/// <summary>
		/// `File.Copy` without the overwrite flag throws `IOException` when `Icons_Folder` already
		/// holds a file of the same name. That exception is not caught here, so it reaches whoever
		/// raised SaveIcon.
		/// </summary>
		private void Icon_GetIcon(string path)
		{
			string name = Path.GetFileName(path);
			File.Copy(path, Path.Combine(Icons_Folder, name));
		}

		#endregion Set_Icon

		#region Expand_Click

		/// <summary>
		/// `BeginUpdate`/`EndUpdate` stop the tree from repainting after each node expands.
		/// `EnsureVisible` then scrolls the first root node back into view, because expanding can
		/// push it off screen.
		/// </summary>
		private void expandAllB_Click(object sender, EventArgs e)
		{
			this.treeView1.BeginUpdate();
			this.treeView1.Nodes[0].ExpandAll();
			this.treeView1.EndUpdate();
			this.treeView1.Nodes[0].EnsureVisible();
		}
		#endregion Expand_Click

		#region DETECT_URLS

		/// <summary>
		/// The `TextChanged` handler is detached while `DetectUrls` changes, so the toggle does not
		/// run `note_txt_TextChanged`. The value applied is whatever `ChangeDtkUrlsAsync` returns
		/// for the open note and the menu item's check state. The handler is reattached only after
		/// the await finishes.
		/// </summary>
		private async void detectUrlsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.note_txt.TextChanged -= new System.EventHandler(this.note_txt_TextChanged);
			this.note_txt.DetectUrls = await Helper.ChangeDtkUrlsAsync(((TagNode)noteNode.Tag).Id, ((ToolStripMenuItem)sender).Checked);
			this.note_txt.TextChanged += new System.EventHandler(this.note_txt_TextChanged);
		}
		#endregion DETECT_URLS

		#region CHANGE THEME

		/// <summary>
		/// The Colors dialog raises two callbacks. SetColors reapplies the whole theme from
		/// settings. updateBackColor refreshes only the form background.
		/// </summary>
		private void colorsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (Colors frmC = new Colors())
			    {
					frmC.SetColors += new Colors.setColors(C_SetColors);
					frmC.updateBackColor +=  new Colors.setColors(C_updateBackColor);
					frmC.ShowDialog();
				}
		}

		private void C_updateBackColor()
		{
			this.BackColor = Notes_Keeper.Properties.Settings.Default.BackgroundColor;
		}

		private void C_SetColors()
        {
				// Form background color
				this.BackColor = Notes_Keeper.Properties.Settings.Default.BackgroundColor;
				// All text in the form
				this.ForeColor = Notes_Keeper.Properties.Settings.Default.ForegroundColor;
				// The treeview
				treeView1.BackColor = Notes_Keeper.Properties.Settings.Default.TreeBGColor;
                treeView1.ForeColor = Notes_Keeper.Properties.Settings.Default.TreeFGColor;
			    //Menu Strip
				menuStrip1.BackColor = Notes_Keeper.Properties.Settings.Default.MenuBGColor;
                menuStrip1.ForeColor = Notes_Keeper.Properties.Settings.Default.MenuFGColor;
                // The dividing lines in the tree
				treeView1.LineColor  = Notes_Keeper.Properties.Settings.Default.TreeLineColor;
                // Status strip database name color
				dbNameL.ForeColor    = Notes_Keeper.Properties.Settings.Default.DatabaseNameColor;
				// Status strip date modified color
				timeL.ForeColor      = Notes_Keeper.Properties.Settings.Default.DateColor;
		}

        #endregion  CHANGE THEME

        #region SELECT_STARTUPNOTE
        
		/// <summary>
		/// The menu Tag, set in `tNote_cm_Opening`, picks the action. With no startup note, the Tag
		/// is "0" and the selected node's Id is stored, e.g. 42. Once a note is set, the Tag is "1"
		/// and the click stores 0, which clears it.
		/// </summary>
		private void setStartupNoteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Notes_Keeper.Properties.Settings.Default.StartupNote = ((ToolStripMenuItem)sender).Tag.ToString() == "0" ? ((TagNode)treeView1.SelectedNode.Tag).Id : 0;
		}
		private void tNote_cm_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			setStartupNoteToolStripMenuItem.Text = Notes_Keeper.Properties.Settings.Default.StartupNote != 0 ?
			                                       "Clear startup note" : "Set startup note";
			setStartupNoteToolStripMenuItem.Tag = Notes_Keeper.Properties.Settings.Default.StartupNote != 0 ? "1" : "0";

			// The favorites item is rebuilt on every opening, so its check mark and caption always
			// match the current note.
			bool isFavorited = Helper.IsInFavorites(((TagNode)treeView1.SelectedNode.Tag).Id);
			addToFavorites2toolStripMenuItem.Checked = isFavorited;
			addToFavorites2toolStripMenuItem.Text = isFavorited ? "Re&move from favorites" : "&Add to favorites";
		}

		#endregion SELECT_STARTUPNOTE

		#region Cut_and_Copy

		/// <summary>
		/// Moves the note held in `copiedNode` into the recycle bin, which is folder id -1. The
		/// non-short-circuit `|` means all three status checks run before the test. If the note is
		/// password protected, encrypted or locked, the move is refused with a message.
		/// </summary>
		private async void sendToRecycleBinToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			try
            {
					bool isProtected = ((TagNode)copiedNode.Tag).isPasswordProtected;
					bool isEncrypted = Helper.IsEncrypted(((TagNode)copiedNode.Tag).Id);
					bool isLocked = Helper.isNoteLocked(((TagNode)copiedNode.Tag).Id);

					if (isProtected | isEncrypted | isLocked)
					{
						MessageBox.Show("You can't delete encrypted, password protected or locked notes." +
									"\n\nPlease un-encrypt it or remove the password or unlock it"
									, "Deleting a note");
						return;
					}

					long id = ((TagNode)copiedNode.Tag).Id;
					using (var m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
			        {
                        m_dbConnection.Open();
                        // The number of items already in folder -1 becomes the moved note's
                        // position. For example, with 3 items there, the note gets position 3.
                        int pos = Helper.GetTotalItemsInFolder(-1);

						using (var command = new SQLiteCommand(m_dbConnection))
						{
                        command.CommandText = "update note set fid = '-1', tfid = '-1', position = @pos where id = @id";
                        command.Parameters.Add("@pos", DbType.Int32).Value = pos;
                        command.Parameters.Add("@id", DbType.Int64).Value = id;
                        await command.ExecuteNonQueryAsync();
				
							// The node is cloned before it is removed, and the previous visible
							// node is captured before removal as well. This keeps the reference
							// valid for reselecting afterwards. The clone is inserted at the top
							// of the third root node.
							var newNode = (TreeNode)copiedNode.Clone();
							var prevNode = copiedNode.PrevVisibleNode;
							copiedNode.Parent.Nodes.RemoveAt(copiedNode.Index);
							treeView1.Nodes[2].Nodes.Insert(0, newNode);
							// Select prev node
							treeView1.SelectedNode = prevNode;
							// Resets the pending cut/copy state, so the recycle-bin menu item
							// turns disabled the next time that menu opens.
							copiedNode = null;
							cutCopyOperationEnabled = false;
							movingOperation = false;
						}
					}
				}
				catch (Exception ex)
				{
					Error.Log(ex, "Failed to update the folder after a dragdrop");
				}
		}

		/// <summary>
		/// "Send to recycle bin" is enabled only while a cut/copy operation is pending.
		/// </summary>
		private void RecycleBin_cm_Opening_1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            sendToRecycleBinToolStripMenuItem2.Enabled = cutCopyOperationEnabled;
        }
		#endregion Cut_and_Copy

		#region IMPORT_EXPORT

		/// <summary>
		/// When the selected node's text equals the database name, it is the root, and the node id
		/// stays 0. Otherwise the selected node's own Id is used. Export runs through `ExportAll`'s
		/// background worker into the chosen folder.
		/// </summary>
		private void extractAllToFolderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			long nodeId = 0;
			string folderName = treeView1.SelectedNode.Text;
			if (folderName != DBNameWithoutExt)
			{
				nodeId = ((TagNode)treeView1.SelectedNode.Tag).Id;
			}
            using (new CenterWinDialog(this))
            {
				using (FolderBrowserDialog folderD = new FolderBrowserDialog()) {

					if (folderD.ShowDialog() == DialogResult.OK)
					{
						string path = folderD.SelectedPath;
						using (var ex = new ExportAll(nodeId, folderName, path))
						{
							ex.RunWorkerAsync();
						}
					}
				}
			}
		}

		private void exportToADBToolStripMenuItem_Click(object sender, EventArgs e)
		{
			long nodeId = ((TagNode)treeView1.SelectedNode.Tag).Id;
			string nodeText = treeView1.SelectedNode.Text;
			using (var form = new ExportToDB(nodeId, nodeText))
			{
				form.ShowDialog();
			}
		}

		private void importFromDBToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Falls back to the first root node when nothing is selected. It does the same when
			// the selected path does not begin with the database name, meaning the node sits under
			// another root.
			treeView1.SelectedNode = treeView1.SelectedNode ?? treeView1.Nodes[0];
			
			if (!treeView1.SelectedNode.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase))
			{
				treeView1.SelectedNode = treeView1.Nodes[0];
			}
				
			long id = 0;
			string type = ((TagNode)treeView1.SelectedNode.Tag).FileType;
			// A note imports into its parent folder, and a folder imports into itself.
			// `Import_ImportFinished` repeats the same choice so that the matching branch gets
			// refreshed.
			if (type != "folder")
			{
				id = ((TagNode)treeView1.SelectedNode.Parent.Tag).Id;

			}
			else if (type == "folder")
			{
				id = ((TagNode)treeView1.SelectedNode.Tag).Id;
			}

			using (var file = new ImportFromDB(id))
			{
				file.ImportFinished += new ImportFromDB.CallBack(Import_ImportFinished);
				file.ShowDialog();
			}
		}

		private void Import_ImportFinished()
		{
			TreeNode node = treeView1.SelectedNode;
			string type = ((TagNode)node.Tag).FileType;
			if (type != "folder")
			{
				Refresh_Tree_Branch(node.Parent, false);
			}
			else if (type == "folder")
			{
				Refresh_Tree_Branch(node, false);
			} 
		}

		#endregion IMPORT_EXPORT

		private void unlockB_Click(object sender, EventArgs e)
		{
			OpenNote(noteNode);
		}

		#region GLOBAL_SEARCH

		private void openNotesB_Click(object sender, EventArgs e)
		{
			using (OpenedNotesForm frmO = new OpenedNotesForm())
			{
				frmO.ShowDialog();
			}
		}

		#endregion GLOBAL_SEARCH

		#region WEB_SEARCH

		/// <summary>
		/// Rewrites each search entry to quote the current selection. The text up to and including
		/// the first "for" is kept.
		/// </summary>
		private void noteSearchToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
			if (!string.IsNullOrWhiteSpace(note_txt.SelectedText))
            {
                foreach (ToolStripMenuItem item in ((ToolStripMenuItem)sender).DropDownItems)
                {
					// Everything after "for" becomes the quoted selection. For example, with
					// "cat" selected, "Search Google for.." or 'Search Google for "dog"' becomes
					// 'Search Google for "cat"'.
					item.Text = item.Text.Substring(0, item.Text.IndexOf("for") + 3) + " \"" + note_txt.SelectedText + "\"";
                }
            }
            else
            {
                // With no selection, the captions go back to "...for..". If a caption has no
                // "for", `IndexOf` returns -1, so `startIndex` is 2 and only the first two
                // characters are kept before "..".
                foreach (ToolStripMenuItem item in ((ToolStripMenuItem)sender).DropDownItems)
                {
                    int startIndex = item.Text.IndexOf("for") + 3;
                    item.Text = item.Text.Substring(0, startIndex) + "..";
                }
            }
		}

		/// <summary>
		/// Applies the same caption rewriting as the note-search menu, this time to the web-search
		/// drop-down.
		/// </summary>
		private void webSearchToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(note_txt.SelectedText))
            {
                foreach (ToolStripMenuItem item in ((ToolStripMenuItem)sender).DropDownItems)
                {
					item.Text = item.Text.Substring(0, item.Text.IndexOf("for") + 3) + " \"" + note_txt.SelectedText + "\"";
                }
            }
            else
            {
                foreach (ToolStripMenuItem item in ((ToolStripMenuItem)sender).DropDownItems)
                {
                    int startIndex = item.Text.IndexOf("for") + 3;
                    item.Text = item.Text.Substring(0, startIndex) + "..";
                }
            }
		}

		#endregion WEB_SEARCH

		#region LOCK_UNLOCK_NOTE

		private void lockNoteToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// The menu's new check state is copied to the toolbar lock button before `LockNote` runs,
		/// so both controls show the same state.
		/// </summary>
		private void lockNoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
			bool isLocked = ((ToolStripMenuItem)sender).Checked;
			lockB.Checked = isLocked;
			LockNote(isLocked);
		}

		#endregion LOCK_UNLOCK_NOTE

		#region MENUSTRIP_STATUSPANEL

		/// <summary>
		/// Clear the selected text from any highlighted colours.
		/// </summary>
		private void clearBackColorToolStripMenuItem_Click(object sender, EventArgs e) {
				r.SetSelectionBackColor(Color.Empty);
			}
		#endregion  MENUSTRIP_STATUSPANEL

		#region FILESPANEL

		/// <summary>
		/// The files panel is shown exactly while `FilesB` is checked. Cancel and a successful save
		/// both click `FilesB` programmatically to toggle it.
		/// </summary>
		private void FilesB_CheckedChanged(object sender, EventArgs e)
		{
			FilesPanel.Visible = FilesB.Checked;
		}

		private void FilesB_Click(object sender, EventArgs e)
		{
			// When the tags panel is showing, the files panel is moved to the front of the z-order
			// so it is drawn over it.
			if (tagsPanel.Visible) { FilesPanel.BringToFront(); }
		}

		private void CancelFilesB_Click(object sender, EventArgs e)
		{
			FilesB.PerformClick();
		}

		/// <summary>
		/// Saves only the items whose Tag is not an integer, i.e. file paths added since the panel
		/// opened. Each file's bytes are read whole into the row. All inserts share one
		/// transaction, so an exception before `Commit` leaves none of them stored.
		/// </summary>
		private async void OkFilesB_Click(object sender, EventArgs e)
		{
			try
			{
				long id = ((TagNode)noteNode.Tag).Id;
				using (var m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
				{
					m_dbConnection.Open();
					using (var t = m_dbConnection.BeginTransaction())
					{
						foreach (ListViewItem item in FilesLV.Items)
						{
							string name = item.SubItems[0].Text,
							filePath = item.Tag?.ToString();

							if (!int.TryParse(filePath, out var _))
							{
								using (var command = new SQLiteCommand(m_dbConnection))
								{
									// The new id is computed inside the insert as max(id)+1. For
									// example, existing ids 3 and 7 give 8, and an empty table
									// gives 0+1 = 1.
									command.CommandText = "insert into files (id, name, file, nid) values ((select (ifnull(max(id),0) + 1) from files),@name, @file, @nid)";
									command.Parameters.Add("@name", DbType.String).Value = name;
									command.Parameters.Add("@file", DbType.Binary).Value = File.ReadAllBytes(filePath);
									command.Parameters.Add("@nid", DbType.Int64).Value = id;

									await command.ExecuteNonQueryAsync();
								}
							}
						}
						t.Commit();
					}
					// Closing the panel means that when it is reopened, the list reloads from the
					// database, and the saved items then carry integer ids.
					FilesB.PerformClick();
				}
			}
			catch (Exception ex)
			{
					Error.Log(ex, null);
				}
			}

		private void AddFilesB_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Multiselect = true;
				dialog.Title = "Select files";
				dialog.AutoUpgradeEnabled = true;

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					foreach (string file in dialog.FileNames)
					{
						string filename = Path.GetFileName(file);

						ListViewItem item = new ListViewItem(filename)
						{
							Tag = file
						};

						FilesLV.Items.Add(item);
					}
					// The Add button stays enabled only while the list holds fewer than 20 items.
					AddFilesB.Enabled = FilesLV.Items.Count < 20;
				}
			}
		}

		/// <summary>
		/// A stored file, identified by its integer Tag, is deleted from the `files` table only
		/// after the user confirms, and the dialog defaults to No. An unsaved path entry is simply
		/// dropped from the list.
		/// </summary>
		private async void RemoveFilesB_Click(object sender, EventArgs e)
		{
			if (FilesLV.SelectedItems.Count == 1)
			{
				string fdbid = FilesLV.SelectedItems[0]?.Tag?.ToString(),
					file = FilesLV.SelectedItems[0]?.Text,
					note = noteNode.Text;

				if (int.TryParse(fdbid, out var id))
				{
					if (MessageBox.Show("You are about to permanently delete a saved file [" + file + "] from \"" + note + "\" note.\n\r" +
					   "\n\rAre you sure you want to do this?",
					"Deleting a saved file", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						try
						{
							using (var m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                                {
								m_dbConnection.Open();
								using (var command = new SQLiteCommand(m_dbConnection))
								{
									command.CommandText = "delete from files where id = @id";
									command.Parameters.Add("@id", DbType.Int64).Value = id;

									await command.ExecuteNonQueryAsync();
									FilesLV.SelectedItems[0].Remove();
								}
							}
						}
						catch (Exception ex)
						{
							Error.Log(ex, "Failed to delete item: " + FilesLV.SelectedItems[0]);
						}
					}
				}
				else
				{
					FilesLV.SelectedItems[0].Remove();
				}
				AddFilesB.Enabled = FilesLV.Items.Count < 20;
			}
		}

		private void FilesLV_SelectedIndexChanged(object sender, EventArgs e)
		{
			RemoveFilesB.Enabled = FilesLV.SelectedItems.Count == 1;
		}

		/// <summary>
		/// Each time the panel is shown, it rebuilds the list from the open note's stored files.
		/// Each item is tagged with its integer row id, which marks it as already saved.
		/// </summary>
		private void FilesPanel_VisibleChanged(object sender, EventArgs e)
		{
			if (FilesPanel.Visible)
			{
				FilesLV.Items.Clear();
				long id = ((TagNode)noteNode.Tag).Id;
				try
				{
					using (var m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
					{
						m_dbConnection.Open();
						using (var command = new SQLiteCommand(m_dbConnection))
						{
							command.CommandText = "select * from files where nid = @id";
							command.Parameters.Add("@id", DbType.Int64).Value = id;

							using (var reader = command.ExecuteReader())
							{
								while (reader.Read())
								{
									string name = reader["name"].ToString();
									int fileId = Convert.ToInt32(reader["id"]);

									var newItem = new ListViewItem(name)
									{
										Tag = fileId
									};
									FilesLV.Items.Add(newItem);
								}
								AddFilesB.Enabled = FilesLV.Items.Count < 20;
							}
						}
					}
				}
				catch (Exception ex)
				{
					Error.Log(ex, "Failed to create opened table");
				}
			}
		}

		/// <summary>
		/// Looks up the attachment by name and note id. Every matching row is written to the system
		/// temp folder and passed to `Process.Start`.
		/// </summary>
		private void FilesLV_ItemActivate(object sender, EventArgs e)
		{
			string name = FilesLV.SelectedItems[0].Text;
			long id = ((TagNode)noteNode.Tag).Id;
			try {
				using (var con = new SQLiteConnection(Form1.connectionString, true)){
					con.Open();
					using (var command = new SQLiteCommand(con))
					{
						command.CommandText = "select * from files where name = @name and nid = @id";
						command.Parameters.Add("@name", DbType.String).Value = name;
						command.Parameters.Add("@id", DbType.Int32).Value = id;

						using (var reader = command.ExecuteReader())
						{
							while (reader.Read())
							{
								byte[] blob = (byte[])reader["file"];
								// The blob is written to the system temp folder with the
								// attachment's own name, replacing any file of that name already
								// there.
								string filepath = Path.Combine(Path.GetTempPath(), name);
								File.WriteAllBytes(filepath, blob);
								Process.Start(filepath);
							   }
						   }
					    }
				    }
				}
				catch (Exception ex)
				{
					Error.Log(ex, "Failed to open file:" + name);
				}
		}

		/// <summary>
		/// File drops are accepted only while the list holds fewer than 20 items.
		/// </summary>
		private void FilesLV_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop) && FilesLV.Items.Count < 20)
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Dropped files are added as unsaved path entries. They are written to the database only
		/// when OK is pressed.
		/// </summary>
		private void FilesLV_DragDrop(object sender, DragEventArgs e)
		{
			foreach (string file in (string[])e.Data.GetData(DataFormats.FileDrop))
			{
				string filename = Path.GetFileName(file);

				ListViewItem item = new ListViewItem(filename)
				{
					Tag = file
				};

				FilesLV.Items.Add(item);
			}
			AddFilesB.Enabled = FilesLV.Items.Count < 20;
		}

		/// <summary>
		/// The border is green while the button is enabled and red while it is disabled.
		/// </summary>
		private void AddFilesB_EnabledChanged(object sender, EventArgs e)
		{
			AddFilesB.FlatAppearance.BorderColor = AddFilesB.Enabled ? Color.Green : Color.Red;
		}

		private void RemoveFilesB_EnabledChanged(object sender, EventArgs e)
		{
			((Button)sender)
			   .FlatAppearance.BorderColor = ((Button)sender).Enabled ? Color.Green : Color.Red;
		}

		#endregion FILESPANEL

		#region CLIPBOARD

		/// <summary>
		/// Copies a note reference in the form \\Note[Name]:id, with spaces in the name replaced by
		/// underscores. For example, "My list" with id 12 gives \\Note[My_list]:12.
		/// </summary>
		private void copyReferenceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (treeView1.SelectedNode != null)
			{
					long id = ((TagNode)treeView1.SelectedNode?.Tag).Id;
					string text = treeView1.SelectedNode?.Text.Replace(" ", "_");

					Clipboard.SetText(@"\\" + @"Note" + "[" + text + "]:" + id);
			}
		}

		/// <summary>
		/// Uses the same format as the note reference but with the "Folder" prefix, e.g.
		/// \\Folder[Work_items]:5.
		/// </summary>
		private void copyReferenceToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			if (treeView1.SelectedNode != null)
			{
					long id = ((TagNode)treeView1.SelectedNode?.Tag).Id;
					string text = treeView1.SelectedNode?.Text.Replace(" ", "_");

					Clipboard.SetText(@"\\" + @"Folder" + "[" + text + "]:" + id);
			}
		}

		#endregion CLIPBOARD
	}
}
