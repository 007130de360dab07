/*
 * Backs the main window with the shared state and the working code behind the note tree, the
 * window and the editor. Tree operations read each node's TagNode (id and file type) and write
 * through SQLite on connectionString or through Helper. A "Leaf" child marks a folder whose
 * children are not loaded yet: code that adds an item either adds a node to a loaded folder or
 * expands an unloaded one so it loads from the database. Cut, copy and paste share copiedNode and
 * movingOperation. Find next and find previous share oldKey, oldFinds and point, so each search
 * starts where the last one stopped.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ThemeColorPicker;

namespace Notes_Keeper
{
	/// <summary>
	/// The members Form1's other files call: its state, the tree operations, and the editor's
	/// helpers it shares with FileEditor.
	/// </summary>
	public partial class Form1 : Form
	{
		#region state

		/// <summary>
		/// Reads formatting from the editor's selection for ShowFormat: font name, bold, script
		/// offsets, paragraph spacing, alignment and line spacing.
		/// </summary>
		RichText r;
		richTextBoxPrintClass rtpc;
		FullScreen _FullScreen;
		bool fullscreen, bReadOnly, allowVisible, allowFocus, rulerLock, minimized, isFileOpened;
		bool lockMode, closingNote, openInReadOnlyMode, closing, finalExit, searchFormOpened;
		bool cutCopyOperationEnabled, movingOperation;
		/// <summary>
		/// oldKey and oldFinds hold the last search term and options, so FindNext and FindPrevious
		/// can tell when a search is new.
		/// </summary>
		string finalVersion, openedFilePath, oldKey;
		RichTextBoxFinds oldFinds;
		int caretPos;
		/// <summary>-1 id, 0 position, 1 title, 2 newest created, 3 newest modified (see AddChildNodes).</summary>
		int sortType;
		long openedNodeId;
		/// <summary>The note open in the editor; GlobalNode is the item shown, a folder or a note.</summary>
		TreeNode noteNode, GlobalNode, copiedNode;

		/// <summary>What the right pane shows: the password box, the editor, or no note.</summary>
		enum PaneState { Password, Enable, Disable }

		/// <summary>
		/// Windows message ids for mouse buttons and keys.
		/// </summary>
		const int WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202, WM_LBUTTONDBLCLK = 0x0203;
		const int WM_RBUTTONDOWN = 0x0204, WM_RBUTTONUP = 0x0205, WM_RBUTTONDBLCLK = 0x0206;
		const int WM_KEYDOWN = 0x0100, WM_KEYUP = 0x0101;
		const int SnapDist = 80;

		/// <summary>
		/// Native calls: IsActivated uses GetForegroundWindow and GetWindowThreadProcessId, and Reg
		/// and UnReg use RegisterHotKey and UnregisterHotKey.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
		static extern IntPtr GetForegroundWindow();
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);
		[DllImport("User32.dll")]
		static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);
		[DllImport("User32.dll")]
		static extern bool UnregisterHotKey(IntPtr hWnd, int id);
		[DllImport("user32.dll")]
		static extern bool HideCaret(IntPtr hWnd);

		#endregion state

		#region the tree

		/// <summary>
		/// Shows the selected item: a folder's item counts, or the note itself. The tree's context
		/// menu follows the kind of item.
		/// </summary>
		private void ShowItem(TreeNode node)
		{
			GlobalNode = node;
			var info = (TagNode) node.Tag;
			// The tree's full path begins with the text of the root node, so every item under the
			// recycle bin gets the bin's menu, whether it is a folder or a note.
			bool inTrash = node.FullPath.StartsWith("Recycle Bin", StringComparison.CurrentCultureIgnoreCase);
			treeView1.ContextMenuStrip = inTrash ? file_RecycleBin_cm : info.FileType == "folder" ? folder_cm : tNote_cm;
			if (info.FileType == "folder")
			{
				title_txt.Text = node.Text;
				// Both counts are queried by the folder's id each time the folder is shown, so
				// they always match the database.
				note_txt.Text = $"{Helper.GetFoldersCount(info.Id)} folders, {Helper.GetNotesCount(info.Id)} notes";
				NoteStatForFolders();
			}
			else
			{
				OpenNote(node);
				addtofavB.Checked = Helper.IsInFavorites(info.Id);
			}
		}

		/// <summary>
		/// Password shows panel1 over a hidden editor. Enable and Disable both show the editor, and
		/// only Disable also turns the tool strips off. Enable leaves the strips as they are.
		/// </summary>
		private void Switch_Controls(PaneState state)
		{
			panel1.Visible = state == PaneState.Password;
			note_txt.Visible = state != PaneState.Password;
			if (state == PaneState.Password)
			{
				panel1.BringToFront();
			}
			else if (state == PaneState.Disable)
			{
				DisableToolStrips();
			}
		}

		/// <summary>
		/// Opens the database named in the settings and loads the tree: the notes, the tags and the
		/// recycle bin.
		/// </summary>
		private void Init()
		{
			try
			{
				// The open note is closed before the connection changes, so the editor never keeps
				// showing a note from the previous database.
				CloseNote();
				ConnectDatabase();
				// Sort, MoveItem and Paste_NoteAsync tell database items from the other roots by
				// checking whether the full path starts with this name.
				treeView1.Nodes[0].Text = dbNameL.Text = DBNameWithoutExt;
				Refresh_Whole_Tree();
				// Fonts are listed only the first time, so running Init again does not add
				// duplicates to the combo box.
				if (font_cmb.Items.Count == 0)
				{
					foreach (FontFamily oneFontFamily in FontFamily.Families)
					{
						font_cmb.Items.Add(oneFontFamily.Name);
						font_cmb.AutoCompleteCustomSource.Add(oneFontFamily.Name);
					}
				}
				UpdateColors();
				Switch_Controls(PaneState.Disable);
			}
			catch (ArgumentException ex)
			{
				Switch_Controls(PaneState.Disable);
				// The two known failures are told apart only by comparing exception messages with
				// the database name. Any other ArgumentException just leaves the pane disabled.
				if (ex.Message == Properties.Settings.Default.DatabaseName + " database doesn't exists")
				{
					MessageBox.Show(Properties.Settings.Default.DatabaseName + " database doesn't exists" +
						"\nCreate a new database or connect to a database.", "Notes Keeper",
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
					Error.WriteXML(ex, "Database isn't available");
				}
				else if (ex.Message == Properties.Settings.Default.DatabaseName + " database is corrupted")
				{
					MessageBox.Show("The database isn't valid, its size is 0Kb.\nCreate a new database or connect to a valid database.",
						"Notes Keeper", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					Error.WriteXML(ex, "Database is corrupted");
				}
			}
			catch (Exception ex)
			{
				Error.Log(ex, "Problem when initializing Notes Keeper");
			}
		}

		void Refresh_Tree_Branch(TreeNode branch, bool passwordProtected)
		{
			PopulateRootTree(branch, passwordProtected);
		}

		void Refresh_Whole_Tree()
		{
			// Reloads the database root, then the tags and the recycle bin. Elsewhere the recycle
			// bin is reached as Nodes[2].
			Refresh_Tree_Branch(treeView1.Nodes[0], Helper.IsPasswordProtected(0));
			PrePopulatingTags();
			PrePopulatingTrash();
			treeView1.Nodes[0].Expand();
		}

		private void GoHome()
		{
			treeView1.SelectedNode = treeView1.Nodes[0];
			treeView1.SelectedNode.Expand();
			treeView1.TopNode = treeView1.SelectedNode;
		}

		/// <summary>Reloads the folder of node in the order sortType gives.</summary>
		private void Sort(TreeNode node)
		{
			// A null node, or one under the tags or the recycle bin, sorts the whole database root
			// instead.
			if (node == null || !node.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase))
			{
				node = treeView1.Nodes[0];
			}

			// Selecting a note sorts the folder that holds it.
			if (((TagNode) node.Tag).FileType != "folder")
			{
				node = node.Parent;
			}

			Refresh_Tree_Branch(node, false);
			node.Expand();
		}

		private void MoveUp(TreeNode node)
		{
			MoveItem(node, node?.PrevNode);
		}

		private void MoveDown(TreeNode node)
		{
			MoveItem(node, node?.NextNode);
		}

		/// <summary>
		/// Swaps node with its neighbour, in the tree and in the positions of the folder. The
		/// neighbour, now at node's old place, is selected, as the callers then step to node.
		/// </summary>
		private void MoveItem(TreeNode node, TreeNode neighbour)
		{
			// Nothing happens at either end of a folder (the neighbour is null), at a root, or
			// outside the database.
			if (neighbour == null || node.Parent == null || !node.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase))
			{
				return;
			}

			// The index is read before the neighbour is removed. For MoveUp with node at 3 and its
			// neighbour at 2, removing the neighbour shifts node to 2, and inserting at 3 puts the
			// neighbour after it. For MoveDown with node at 2 and its neighbour at 3, node stays
			// at 2, and inserting at 2 puts the neighbour before it.
			int index = node.Index;
			treeView1.BeginUpdate();
			neighbour.Remove();
			node.Parent.Nodes.Insert(index, neighbour);
			treeView1.EndUpdate();
			// Every sibling's stored position is rewritten from its tree index, so the positions
			// stay 0 to n-1 in tree order.
			foreach (TreeNode item in node.Parent.Nodes)
			{
				Helper.UpdateTheIndexes(item, item.Index.ToString());
			}

			treeView1.SelectedNode = neighbour;
		}

		private void ShowNewNoteOnTree(TreeNode folder, long newId)
		{
			// A loaded folder gets the node at once. A folder still holding the "Leaf" placeholder
			// is left alone, because adding the node there as well would show the note twice.
			if (!folder.Nodes.ContainsKey("Leaf"))
			{
				folder.Nodes.Add(new TreeNode($"Note {newId}", 1, 1) { Name = newId.ToString(), Tag = new TagNode(newId, "file", "", 0) });
			}

			// A folder not loaded yet loads the new note with the others.
			folder.Expand();
			// Tree nodes are keyed by their id as a string, so the new note is found by Name.
			treeView1.SelectedNode = folder.Nodes[newId.ToString()];
			title_txt.Focus();
		}

		private void AddEmptyNote()
		{
			TreeNode node = treeView1.SelectedNode;
			// The new note goes into the selected folder, or into the folder that holds the
			// selected note.
			SaveNewNote(((TagNode) (((TagNode) node.Tag).FileType == "folder" ? node : node.Parent).Tag).Id, string.Empty);
		}

		private void AddNoteFromClipboard()
		{
			TreeNode node = treeView1.SelectedNode;
			// Rich text on the clipboard is kept as RTF, and anything else is taken as plain text.
			string body = Clipboard.ContainsText(TextDataFormat.Rtf) ? Clipboard.GetText(TextDataFormat.Rtf) : Clipboard.GetText();
			SaveNewNote(((TagNode) (((TagNode) node.Tag).FileType == "folder" ? node : node.Parent).Tag).Id, body);
		}

		/// <summary>A .txt or .rtf file becomes a new note in folder.</summary>
		private void Import_A_File(TreeNode folder)
		{
			using (OpenFileDialog openFile = new OpenFileDialog { Filter = "Text Files (*.txt)|*.txt|RTF (*.rtf)|*.rtf|All Files (*.*)|*.*" })
			{
				if (openFile.ShowDialog() == DialogResult.OK)
				{
					treeView1.SelectedNode = folder;
					// The file is read as text, so an .rtf file passes on its RTF markup
					// unchanged.
					SaveNewNote(((TagNode) folder.Tag).Id, File.ReadAllText(openFile.FileName));
				}
			}
		}

		private async void AddAFolder(TreeNode parentFolder)
		{
			try
			{
				long fid = ((TagNode) parentFolder.Tag).Id;
				// The folder's current item count becomes the new folder's position, which places
				// it last.
				int pos = Helper.GetTotalItemsInFolder(fid);
				long newId;
				using (SQLiteConnection m_dbConnection = new SQLiteConnection(connectionString, true))
				{
					m_dbConnection.Open();
					// The insert and the removal of the reused id from deleted commit together, or
					// neither does.
					using (SQLiteTransaction transaction = m_dbConnection.BeginTransaction())
					{
						using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
						{
							// The id is reused from the deleted table as SaveNewNote does.
							command.CommandText = "INSERT INTO note (id, title, encrypted, filetype, passwordProtected, tags, created, modified, fid, tfid, position) values ((ifnull((select min(id) from deleted), (select (ifnull(max(id),0) + 1) from note))), 'New folder', 0, 'folder', 0, '', (SELECT datetime('now','localtime')), (SELECT datetime('now','localtime')), @fid, @fid, @pos)";
							command.Parameters.Add("@fid", DbType.Int64).Value = fid;
							command.Parameters.Add("@pos", DbType.Int32).Value = pos;
							await command.ExecuteNonQueryAsync();
						}

						// LastInsertRowId is taken as the id just inserted. Removing it from
						// deleted keeps it from being handed out a second time.
						newId = m_dbConnection.LastInsertRowId;
						using (SQLiteCommand command = new SQLiteCommand("delete from deleted where id = @id", m_dbConnection))
						{
							command.Parameters.Add("@id", DbType.Int64).Value = newId;
							await command.ExecuteNonQueryAsync();
						}

						transaction.Commit();
					}
				}

				// An unloaded folder loads the new folder from the database when it expands. A
				// loaded folder gets the node added by hand.
				if (parentFolder.Nodes.ContainsKey("Leaf"))
				{
					parentFolder.Expand();
				}
				else
				{
					TreeNode folder = new TreeNode("New folder", 0, 0) { Name = newId.ToString(), Tag = new TagNode(newId, "folder", "", 0) };
					parentFolder.Nodes.Add(folder);
				}

				parentFolder.Expand();
				treeView1.SelectedNode = parentFolder.Nodes[newId.ToString()];
				// Starts renaming at once, on the node just selected.
				renameToolStripMenuItem_Click(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				Error.Log(ex, "Failed to add a folder");
			}
		}

		private async void RenameItem(string oldName, string newName, long id)
		{
			using (SQLiteConnection m_dbConnection = new SQLiteConnection(connectionString, true))
			{
				m_dbConnection.Open();
				using (SQLiteCommand command = new SQLiteCommand("update note set title = @title where id = @id", m_dbConnection))
				{
					command.Parameters.Add("@title", DbType.String).Value = newName;
					command.Parameters.Add("@id", DbType.Int64).Value = id;
					await command.ExecuteNonQueryAsync();
				}
			}

			// The title box changes only when the renamed item is the note open in the editor.
			if (noteNode != null && ((TagNode) noteNode.Tag).Id == id)
			{
				title_txt.Text = newName;
			}
		}

		/// <summary>Moves an item of the database into the recycle bin.</summary>
		private void Send_Item_To_Trash(TreeNode node)
		{
			// Level 0 nodes are the roots, which cannot be moved to the trash.
			if (node.Level == 0)
			{
				return;
			}

			// The node just above is selected before this one is removed, so a visible item stays
			// selected.
			treeView1.SelectedNode = node.PrevVisibleNode;
			Helper.SendToTrashAsync(node);
			Helper.RemoveFromFavoritesAsync(node);
			node.Remove();
			// The recycle bin is reloaded from the database so the trashed item shows there.
			PrePopulatingTrash();
		}

		/// <summary>Deletes an item of the recycle bin, with all it holds, for good.</summary>
		private async void Permanent_Delete(TreeNode node)
		{
			if (node.Level == 0)
			{
				return;
			}

			treeView1.SelectedNode = node.Parent;
			// Loads every descendant first, so the delete receives the whole subtree as nodes.
			LoadBranch(node);
			await Helper.PermanentDeleteItemsAsync(node);
			node.Remove();
		}

		private async void EmptyTrashAsync()
		{
			CloseNote();
			// Iterates over a copied list of the bin's top items and deletes them one at a time.
			// The bin's nodes are cleared only once all the deletes are done.
			foreach (TreeNode node in treeView1.Nodes[2].Nodes.Cast<TreeNode>().ToList())
			{
				LoadBranch(node);
				await Helper.PermanentDeleteItemsAsync(node);
			}

			treeView1.Nodes[2].Nodes.Clear();
		}

		/// <summary>Loads every folder below node that is not loaded yet, so all of it can be deleted.</summary>
		private void LoadBranch(TreeNode node)
		{
			// The "Leaf" placeholder is swapped for the folder's real children before descending
			// into them.
			if (node.Nodes.ContainsKey("Leaf"))
			{
				node.Nodes.Clear();
				AddChildNodes(node, ((TagNode) node.Tag).Id);
			}

			foreach (TreeNode child in node.Nodes)
			{
				LoadBranch(child);
			}
		}

		/// <summary>Moves or copies the cut or copied item into a folder of the database.</summary>
		private async void Paste_NoteAsync(TreeNode destination)
		{
			TreeNode node = copiedNode;
			// Pastes only into a folder of the database. With nothing cut or copied, nothing
			// happens.
			if (node == null || ((TagNode) destination.Tag).FileType != "folder" || !destination.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase))
			{
				return;
			}

			if (movingOperation)
			{
				await MoveToFolderAsync(node, destination);
			}
			else
			{
				// A null copy leaves the tree unchanged. A loaded folder gets a node built from
				// the copy's TagNode, and an unloaded one loads it when it expands.
				TagNode copy = await Helper.CopyANoteAsync(destination, node);
				if (copy != null && !destination.Nodes.ContainsKey("Leaf"))
				{
					int image = copy.FileType == "folder" ? 0 : 1;
					destination.Nodes.Add(new TreeNode(node.Text, image, image) { Name = copy.Id.ToString(), Tag = copy });
				}

				destination.Expand();
			}
		}

		/// <summary>Applies a drop of the selected (dragged) item on destination.</summary>
		private async void Update_After_DragDrop(TreeNode destination)
		{
			TreeNode node = treeView1.SelectedNode;
			// Dropping an item on itself does nothing.
			if (node == null || node == destination)
			{
				return;
			}

			// Nodes[2] is the recycle bin, so dropping on it trashes the item. Dropping on a note
			// does nothing.
			if (destination == treeView1.Nodes[2])
			{
				Send_Item_To_Trash(node);
			}
			else if (((TagNode) destination.Tag).FileType == "folder")
			{
				await MoveToFolderAsync(node, destination);
			}
		}

		private async System.Threading.Tasks.Task MoveToFolderAsync(TreeNode node, TreeNode folder)
		{
			// Walks from the target folder up to the root. If the moved item is the folder itself
			// or one of its ancestors, the move would put the item inside itself, so it stops.
			for (TreeNode parent = folder; parent != null; parent = parent.Parent)
			{
				if (parent == node)
				{
					return;
				}
			}

			// Moving into the current parent does nothing. If the database move fails, the tree is
			// not touched.
			if (node.Parent == folder || !await Helper.Move_Note_In_DBAsync(folder, node))
			{
				return;
			}

			if (!folder.Nodes.ContainsKey("Leaf"))
			{
				folder.Nodes.Add(node);
			}

			folder.Expand();
		}

		private bool AddToFavorite(long id)
		{
			// "insert or ignore" makes adding an item that is already a favourite a no-op.
			return ChangeFavorite("insert or ignore into fav (id) values (@id)", id, true);
		}

		private bool RemoveFromFavorite(long id)
		{
			return ChangeFavorite("delete from fav where id = @id", id, false);
		}

		private bool ChangeFavorite(string sql, long id, bool inFavorites)
		{
			try
			{
				using (SQLiteConnection m_dbConnection = new SQLiteConnection(connectionString, true))
				{
					m_dbConnection.Open();
					using (SQLiteCommand command = new SQLiteCommand(sql, m_dbConnection))
					{
						command.Parameters.Add("@id", DbType.Int64).Value = id;
						command.ExecuteNonQuery();
					}
				}

				// The favourite button reflects only the item currently shown, so it changes only
				// when that item is the one updated.
				if (GlobalNode != null && ((TagNode) GlobalNode.Tag).Id == id)
				{
					addtofavB.Checked = inFavorites;
				}

				// Returns false only when the database call throws, after logging the error.
				return true;
			}
			catch (Exception ex)
			{
				Error.Log(ex, "Failed to change the favorites");
				return false;
			}
		}

		/// <summary>Lists every tag, checking those of the item id (stored as ";tag;").</summary>
		private void PopulateTagsInList(long id)
		{
			string tags;
			using (SQLiteConnection m_dbConnection = new SQLiteConnection(connectionString, true))
			{
				m_dbConnection.Open();
				using (SQLiteCommand command = new SQLiteCommand("select ifnull(tags, '') from note where id = @id", m_dbConnection))
				{
					command.Parameters.Add("@id", DbType.Int64).Value = id;
					tags = command.ExecuteScalar()?.ToString() ?? string.Empty;
				}
			}

			tagsCheckedListBox.Items.Clear();
			foreach (string tag in Tags.GetTags())
			{
				// Both sides are wrapped in semicolons so that only a whole tag matches. For
				// example, with tags "a;bc", the tag "b" is not checked, because ";a;bc;" does not
				// contain ";b;".
				tagsCheckedListBox.Items.Add(tag, (";" + tags + ";").Contains(";" + tag + ";"));
			}
		}

		#endregion the tree

		#region window

		private int Modifiers()
		{
			// Combines the modifier flags chosen in the settings with bitwise OR. Ctrl plus Shift
			// gives Control | Shift, and none gives 0.
			int MODS = 0;
			if (Properties.Settings.Default.Altmodifier)
			{
				MODS = MODS | (int)KeyModifier.Alt;
			}
			if (Properties.Settings.Default.Ctrlmodifier)
			{
				MODS = MODS | (int)KeyModifier.Control;
			}
			if (Properties.Settings.Default.Shiftmodifier)
			{
				MODS = MODS | (int)KeyModifier.Shift;
			}
			return MODS;
		}

		/// <summary>True when the foreground window belongs to this process.</summary>
		private bool IsActivated()
		{
			IntPtr hwnd = GetForegroundWindow();
			if (hwnd == IntPtr.Zero)
				return false;
			// Compares the id of the process that owns the foreground window with this process's
			// id. A zero handle counts as not active.
			int pid = Process.GetCurrentProcess().Id;
			int id;
			GetWindowThreadProcessId(hwnd, out id);
			return id == pid;
		}

		private void Reg()
		{
			// Id 20 identifies this hotkey, as in the constructor and UnReg.
			if (!RegisterHotKey(this.Handle, 20, Modifiers(), Properties.Settings.Default.hotKeyKey.GetHashCode()))
			{
				MessageBox.Show(this, "Couldn't register this hotkey", "Notes Keeper");
			}
		}

		private void UnReg()
		{
			UnregisterHotKey(this.Handle, 20);
		}

		/// <summary>Hands WM_SHOWME to WndProc, as a second start of the program does.</summary>
		internal void ShowInstance()
		{
			Message m = Message.Create(Handle, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
			WndProc(ref m);
		}

		public Rectangle GetScreen()
		{
			return Screen.PrimaryScreen.WorkingArea;
		}

		public void Time_label(bool show)
		{
			timeL.Visible = show;
			// The text is filled in at once, so the label is not empty until the timer's first
			// tick. The timer follows the setting, not show.
			timeL.Text = System.DateTime.Now.ToString(Properties.Settings.Default.timeformat);
			time_timer.Enabled = Properties.Settings.Default.timeMain;
			if (time_timer.Enabled)
			{
				time_timer.Start();
			}
		}

		/// <summary>With editing set, each button is enabled rather than the strip as a whole.</summary>
		private void EnableToolStrips(bool editing = false)
		{
			if (editing)
			{
				foreach (var item in toolStrip2.Items.OfType<ToolStripButton>())
				{
					item.Enabled = true;
				}
			}
			else
			{
				toolStrip2.Enabled = true;
			}
			toolStrip3.Enabled = true;
		}

		/// <summary>With editing set, only buttons whose text is "Edit" or "Save" stay enabled.</summary>
		private void DisableToolStrips(bool editing = false, bool enableTagsBar = false)
		{
			toolStrip3.Enabled = false;
			if (editing)
			{
				foreach (var item in toolStrip2.Items.OfType<ToolStripButton>())
				{
					item.Enabled = item.Text == "Edit" || item.Text == "Save";
				}
			}
			else
			{
				toolStrip2.Enabled = false;
			}
		}

		#endregion window

		#region the editor

		private void ShowFormat()
		{
			try
			{
				undoB.Enabled = note_txt.CanUndo;
				redoB.Enabled = note_txt.CanRedo;
				// The buttons follow where the size list stands. With 10 sizes, index 9 disables
				// increase and index 0 disables decrease.
				increaseFontB.Enabled = !(size_cmb.SelectedIndex + 1 > size_cmb.Items.Count - 1);
				decreaseFontB.Enabled = !(size_cmb.SelectedIndex - 1 < 0);
				zoominB.Enabled = note_txt.ZoomFactor < 3.03f;
				zoomoutB.Enabled = note_txt.ZoomFactor > 0.15f;
				decreaseIndentB.Enabled = note_txt.SelectionIndent > 0;

				font_cmb.SelectedItem = r.GetFontName();
				size_cmb.Text = note_txt.SelectionFont.Size.ToString();

				boldB.Checked = boldToolStripMenuItem1.Checked = r.IsBold();
				italicB.Checked = italicToolStripMenuItem1.Checked = r.IsItalic();
				underlineB.Checked = underlineToolStripMenuItem1.Checked = r.IsUnderline();
				strikethroughB.Checked = strikeoutToolStripMenuItem.Checked = r.IsStrikethrough();

				// The ruler is left alone while nearly all the text is selected or while it is
				// itself pushing indents into the note.
				if (note_txt.SelectionLength < note_txt.TextLength - 1 && !rulerLock)
				{
					// The selection's indents are converted to millimetres for the ruler. The
					// ruler takes the hanging indent as an absolute position, so the left indent
					// is added to it.
					Ruler.LeftIndent = (int)(note_txt.SelectionIndent / Ruler.DotsPerMillimeter);
					Ruler.LeftHangingIndent = (int)(note_txt.SelectionHangingIndent / Ruler.DotsPerMillimeter) + Ruler.LeftIndent;
					Ruler.RightIndent = (int)(note_txt.SelectionRightIndent / Ruler.DotsPerMillimeter);
				}

				Ruler.SetTabPositionsInPixels(note_txt.SelectionTabs);

				// Each button is checked only when r returns exactly 4 or exactly -4.
				superscriptB.Checked = r.GetSuperScript() == 4;
				subscriptB.Checked = r.GetSubScript() == -4;

				// The menu text switches between "Add" and "Remove" to match the checked state, so
				// it always offers the opposite action.
				addSpaceAfterParagraphsToolStripMenuItem.Checked = r.GetSpaceAfterParagraph() >= 160;
				addSpaceAfterParagraphsToolStripMenuItem.Text = addSpaceAfterParagraphsToolStripMenuItem.Checked ?
					addSpaceAfterParagraphsToolStripMenuItem.Text.Replace("Add", "Remove") :
					addSpaceAfterParagraphsToolStripMenuItem.Text.Replace("Remove", "Add");
				addSpaceBeforeParagraphToolStripMenuItem.Checked = r.GetSpaceBeforeParagraph() == 240;
				addSpaceBeforeParagraphToolStripMenuItem.Text = addSpaceBeforeParagraphToolStripMenuItem.Checked ?
					addSpaceBeforeParagraphToolStripMenuItem.Text.Replace("Add", "Remove") :
					addSpaceBeforeParagraphToolStripMenuItem.Text.Replace("Remove", "Add");

				var tt = r.SelectionAlignment;
				aligncenterB.Checked = toCenterToolStripMenuItem.Checked = tt == RichText.TextAlign.Center;
				alignleftB.Checked = toLeftToolStripMenuItem.Checked = tt == RichText.TextAlign.Left;
				justifyB.Checked = justifyToolStripMenuItem.Checked = tt == RichText.TextAlign.JustifyCenter || tt == RichText.TextAlign.Justify;
				alignrightB.Checked = toRightToolStripMenuItem.Checked = tt == RichText.TextAlign.Right;

				// Each spacing button is checked only on an exact match of Item2. Any other value
				// leaves all six unchecked.
				int linespacing = r.GetSelectionLineSpacing().Item2;
				oneptB.Checked = linespacing == 0;
				one50ptB.Checked = linespacing == 30;
				twoptB.Checked = linespacing == 40;
				one15ptB.Checked = linespacing == 23;
				two50ptB.Checked = linespacing == 50;
				threeptB.Checked = linespacing == 60;
				normalToolStripMenuItem1.Checked = SelectionOrderListNormal;
				orderListToolStripMenuItem.Checked = SelectionOrderList;

				// Layout is suspended so the status labels update without redrawing after each
				// one.
				statusStrip1.SuspendLayout();
				textLength.Text = "Text length : " + note_txt.TextLength;
				textLines.Text = "Total lines : " + note_txt.Lines.Length;
				textWordsL.Text = "Total words : " + CountWords(note_txt.Text);
				int x = note_txt.SelectionStart;
				// The position is padded to three digits, so 7 shows as "007".
				positionL.Text = "Position : " + x.ToString().PadLeft(3, '0');
				int y = note_txt.GetLineFromCharIndex(x);
				textLine.Text = "Current line : " + (y + 1).ToString();
				// The column is 1-based. Caret 15 on a line starting at index 10 shows column 6.
				textColumn.Text = "Current column : " + (x - note_txt.GetFirstCharIndexFromLine(y) + 1).ToString();
				// Counts the lines of the selection by "\n". An empty selection still counts as 1
				// line.
				string[] lines = note_txt.SelectedText.Split(new string[] { "\n" }, StringSplitOptions.None);
				textSelection.Text = "Selection : " + note_txt.SelectionLength + " | " + lines.Length;
				statusStrip1.ResumeLayout();
			}
			catch (Exception ex) { Error.WriteXML(ex, "Error while showing format"); }
		}

		/// <summary>Counts runs of non-whitespace: "  a  bc d " gives 3.</summary>
		static int CountWords(string text)
		{
			// A null separator array splits on any whitespace character.
			return text.Split((char[]) null, StringSplitOptions.RemoveEmptyEntries).Length;
		}

		private void ShowStat()
		{
			// With no note open, there is nothing to report.
			if (noteNode == null)
			{
				return;
			}

			long id = ((TagNode) noteNode.Tag).Id;
			using (StatisticsForm statisticsForm = new StatisticsForm(note_txt.Lines.Length.ToString(), note_txt.TextLength.ToString(),
				CountWords(note_txt.Text).ToString(), title_txt.Text, Helper.GetDateCreated(id), Helper.Get_Modified(id)))
			{
				statisticsForm.ShowDialog();
			}
		}

		private void f_ColorSelected(object sender, ColorSelectedArg e)
		{
			note_txt.SelectionColor = e.Color;
		}

		private void f_ColorSelected_backcolor(object sender, ColorSelectedArg e)
		{
			note_txt.SelectionBackColor = e.Color;
		}

		/// <summary>The whole note's background; UpdateNote saves it with the note.</summary>
		private void f_ColorSelected_backgroundcolor(object sender, ColorSelectedArg e)
		{
			// Colours the whole editor, not the selection, and marks the note as changed.
			note_txt.BackColor = e.Color;
			AskToSave();
		}

		/// <summary>
		/// Returns the first free desktop path, numbered from 000: with text "shot" and 000 to 003
		/// taken, shot004 plus imageFormatString.
		/// </summary>
		private string Get_Numbering_Name(bool withText, string text = "")
		{
			// The loop has no upper bound: it stops at the first number whose file is missing.
			// Without withText, text is ignored and the names are 000, 001 and so on.
			for (int number = 0; ; number++)
			{
				string name = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
					(withText ? text : string.Empty) + number.ToString("000") + Properties.Settings.Default.imageFormatString);
				if (!new FileInfo(name).Exists)
				{
					return name;
				}
			}
		}

		/// <summary>Copies what is on screen at the editor's place. The caller owns the bitmap.</summary>
		public Bitmap Rtb_To_Bitmap(RichTextBox rtb)
		{
			// Update forces a repaint so the capture shows the current text. CopyFromScreen copies
			// screen pixels, so any window lying over the editor is captured too.
			rtb.Update();
			Bitmap bmp = new Bitmap(rtb.Width, rtb.Height);
			using (Graphics gr = Graphics.FromImage(bmp))
			{
				gr.CopyFromScreen(rtb.PointToScreen(Point.Empty), Point.Empty, rtb.Size);
			}
			return bmp;
		}

		public void Replace(string old_word, string new_word, bool matchCase, bool wholeWord)
		{
			ReplaceAll(note_txt, old_word, new_word, matchCase, wholeWord);
		}

		/// <summary>
		/// Matches are taken from the text before any replacement, so each later index is shifted
		/// by the length change of all earlier ones.
		/// </summary>
		public void ReplaceAll(RichTextBox myRtb, string word, string replacement, bool matchCase, bool wholeWord)
		{
			int offset = 0;
			int replaced = 0;
			// For example, replacing "ab" with "xyz" gives a difference of 1. With matches at 0
			// and 5, the second match is selected at 6.
			int difference = replacement.Length - word.Length;
			string escaped = Regex.Escape(word);
			// The word is escaped so it matches literally, and \b limits the match to whole words.
			string s = wholeWord ? @"\b" + escaped + @"\b" : escaped;
			foreach (Match match in Regex.Matches(myRtb.Text, s, matchCase ? RegexOptions.None : RegexOptions.IgnoreCase))
			{
				myRtb.Select(match.Index + offset, word.Length);
				offset += difference;
				myRtb.SelectedText = replacement;
				replaced++;
			}
			// Reports the count even when it is 0.
			MessageBox.Show("Replaced " + replaced + " matches!");
		}

		public void FindNext(Replace form, int start, string key, bool matchCase, bool wholeWord, bool wrapped = false)
		{
			try
			{
				bool keyChanged = false;
				// The same key continues from start. A different key is remembered and searched
				// from the top.
				if (oldKey != key)
				{
					// A new search term starts from the beginning.
					start = 0;
					oldKey = key;
					keyChanged = true;
				}

				RichTextBoxFinds finds = RichTextBoxFinds.None;
				if (matchCase)
				{
					// finds starts at None, so each XOR just turns the flag on.
					finds = finds ^ RichTextBoxFinds.MatchCase;
				}
				if (wholeWord)
				{
					finds = finds ^ RichTextBoxFinds.WholeWord;
				}
				bool changedFinds = false;
				// A change of options also restarts the search at the top.
				if (oldFinds != finds && (finds & RichTextBoxFinds.Reverse) != RichTextBoxFinds.Reverse)
				{
					start = 0;
					oldFinds = finds;
					changedFinds = true;
				}

				int result = note_txt.Find(key, start, finds);

				// point holds the previous hit: landing on it again skips past it.
				if (result == point)
				{
					// Hitting the previous match again means no match lies past it. That match at
					// the very end of the text leaves the selection as it is. Otherwise the search
					// continues just past it.
					if (result == -1)
					{
						form.status = key + " can't be found";
						return;
					}
					if ((result + key.Length) == note_txt.TextLength)
					{
						return;
					}
					start = point + key.Length;
					FindNext(form, start, key, matchCase, wholeWord, true);
					return;
				}
				point = result;
				if (result == -1)
				{
					// Reports a missing key only after a wrapped search that restarted at 0 for a
					// new key or new options. It then forgets them, so the next call counts as new
					// again instead of wrapping forever.
					if (start == 0 && (keyChanged || changedFinds) && wrapped)
					{
						form.status = key + " can't be found";
						oldKey = keyChanged ? String.Empty : oldKey;
						oldFinds = changedFinds ? RichTextBoxFinds.None : oldFinds;
						return;
					}
					// Otherwise the search wraps to the top and tries again.
					start = 0;
					form.status = "The end of the document has been reached";
					FindNext(form, start, key, matchCase, wholeWord, true);
				}
				else
				{
					note_txt.Select(result, key.Length);   // Mono's Find does not select the match
					// The next search starts right after this match.
					form.point = result + key.Length;
				}
			}
			catch (Exception ex) { Error.Log(ex, "Failed to search next"); }
		}

		public void FindPrevious(Replace form, int end, string key, bool matchCase, bool wholeWord, bool wrapped = false)
		{
			try
			{
				// An empty note has no bottom to wrap to.
				if (end <= 0 && note_txt.TextLength > 0)
				{
					end = note_txt.TextLength;
					form.status = "The top of the document has been reached";
					FindPrevious(form, end, key, matchCase, wholeWord);
					return;
				}

				bool keyChanged = false;
				// Unlike FindNext, a new key does not reset end: the search goes on back from the
				// given place.
				if (oldKey != key)
				{
					oldKey = key;
					keyChanged = true;
				}

				RichTextBoxFinds finds = RichTextBoxFinds.Reverse;
				if (matchCase)
				{
					finds = finds ^ RichTextBoxFinds.MatchCase;
				}
				if (wholeWord)
				{
					finds = finds ^ RichTextBoxFinds.WholeWord;
				}

				bool changedFinds = false;
				if (oldFinds != finds && (finds & RichTextBoxFinds.Reverse) != RichTextBoxFinds.Reverse)
				{
					oldFinds = finds;
					changedFinds = true;
				}

				// Searches backward within 0 to end, which gives the last match before end.
				int result = note_txt.Find(key, 0, end, finds);
				if (result == point)
				{
					if (result == -1)
					{
						form.status = key + " can't be found";
						return;
					}
					// A repeated hit at index 0 is the first match in the text, so it is selected
					// again.
					if (result == 0)
					{
						note_txt.Select(result, key.Length);   // the only match, at the start
						return;
					}
					// Otherwise the search continues from just before the repeated hit.
					end = point;
					FindPrevious(form, end, key, matchCase, wholeWord);
					return;
				}
				point = result;
				if (result == -1)
				{
					// Reports a missing key only after the whole text was searched for a new key
					// or new options, and forgets the key.
					if (end == note_txt.TextLength && (keyChanged || changedFinds))
					{
						form.status = key + " can't be found";
						oldKey = keyChanged ? String.Empty : oldKey;
						oldFinds = changedFinds ? RichTextBoxFinds.None : oldFinds;
						return;
					}
					end = note_txt.TextLength;
					form.status = "The top of the document has been reached";
					FindPrevious(form, end, key, matchCase, wholeWord);
				}
				else
				{
					note_txt.Select(result, key.Length);
					// The next backward search ends at this match's start.
					form.point = result;
				}
			}
			catch (Exception ex) { Error.Log(ex, "Failed to search back-words"); }
		}

		/// <summary>Pastes a chosen file into the note as an object, restoring the clipboard after.</summary>
		private void AddFiles()
		{
			try
			{
				using (OpenFileDialog o = new OpenFileDialog { Title = "Select File", Filter = "All File|*.*" })
				{
					if (o.ShowDialog() == DialogResult.OK)
					{
						StringCollection files = new StringCollection { o.FileName };
						// The current clipboard content is saved and then put back, so pasting the
						// file does not replace what the user had copied.
						IDataObject dataObj = Clipboard.GetDataObject();
						Clipboard.SetFileDropList(files);
						note_txt.Paste();
						Clipboard.SetDataObject(dataObj);
					}
				}
			}
			catch (Exception ex) { Error.Log(ex, "Failed to add files to the note"); }
		}

		public void Show_Insert_Image_Dlg()
		{
			try
			{
				using (OpenFileDialog oInsertImageDlg = new OpenFileDialog())
				{
					oInsertImageDlg.Title = "Select Image";
					oInsertImageDlg.Filter = "BMP File|*.BMP|JPEG File|*.JPG|GIF File|*.GIF|PNG File|*.PNG|ICO File|*.ICO" +
					 "|Image File|*.BMP;*.DIB;*.RLE;*.JPG;*.JPEG;*.JPE;*.JFIF;*.GIF;*.EMF;*.WMF;*.TIF;*.PNG;*.ICO|All File|*.*";
					// The filter index is 1-based, so 6 selects the combined "Image File" entry.
					oInsertImageDlg.FilterIndex = 6;
					if (oInsertImageDlg.ShowDialog() == DialogResult.OK)
					{
						Image pPicture = Image.FromFile(oInsertImageDlg.FileName);
						IDataObject dataObj = Clipboard.GetDataObject();
						Clipboard.SetDataObject(pPicture);
						DataFormats.Format myFormat = DataFormats.GetFormat(DataFormats.Bitmap);
						// Pastes only if the editor accepts the bitmap format. The clipboard is
						// restored and the image released either way.
						if (note_txt.CanPaste(myFormat))
						{
							note_txt.Paste(myFormat);
						}
						Clipboard.SetDataObject(dataObj);
						pPicture.Dispose();
					}
				}
			}
			catch (Exception ex) { Error.Log(ex, "Failed to add an image to the note"); }
		}

		/// <summary>rows table rows of columns cells each, 1000 twips wide or filling the editor.</summary>
		public void Insert_Table(int rows, int columns, bool autoSize)
		{
			int pos = note_txt.SelectionStart;
			try
			{
				// The autoSize width is (client width − 3) / columns pixels, times 15 twips per
				// pixel. A width of 603 with 3 columns gives 3000 twips, so the right edges are
				// 3000, 6000 and 9000. With autoSize, 0 columns throws DivideByZeroException,
				// which is logged.
				int iCellSize = autoSize ? (note_txt.ClientSize.Width - 3) / columns * 15 : 1000;
				StringBuilder strTable = new StringBuilder(@"{\rtf1");
				for (int i = 0; i < rows; i++)
				{
					strTable.Append(@"\trowd\trgaph144");
					for (int ii = 1; ii <= columns; ii++)
					{
						// Each cell gets a single border 15 twips wide on all four sides. \cellx
						// sets the cell's right edge, counted from the row's left.
						strTable.Append(@"\clbrdrt\brdrw15\brdrs\clbrdrl\brdrw15\brdrs\clbrdrb\brdrw15\brdrs\clbrdrr\brdrw15\brdrs");
						strTable.Append(@"\cellx" + (ii * iCellSize).ToString());
					}
					strTable.Append(@"\intbl \cell \row");
				}
				strTable.Append(@"\pard}");
				note_txt.SelectedRtf = strTable.ToString();
			}
			catch (Exception ex) { Error.Log(ex, "Error while generating a table"); }
			finally
			{
				// In finally, the caret moves one past where the insertion began, even if building
				// the table failed.
				note_txt.SelectionStart = pos + 1;
			}
		}

		#endregion the editor
	}
}
