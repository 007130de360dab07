/*
 * Main notes window: it restores its size and placement from settings, registers a hotkey, makes
 * sure three XML data files exist, then runs Init. Its tree has three fixed roots (database, tags,
 * trash), and the database and trash branches are filled from the SQLite table "note" one level at
 * a time, keyed by each row's parent id (fid). A leading "*" in the window title marks unsaved
 * edits and starts the autosave timer. The lock, password, tag-rename and format-hotkey helpers
 * read and write settings, the tree's TagNode tags and the editor controls shared across the form.
 */
using Hotkeys;
using Ookii.Dialogs;
using RtfPipe;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Resources;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Linq;
using Color = System.Drawing.Color;
using FontFamily = System.Drawing.FontFamily;
using Image = System.Drawing.Image;

namespace Notes_Keeper
{
	public partial class Form1 : Form
	{
		#region variables

		bool edit = true;

		bool ChangeFolder = true;

		/// <summary>
		/// Search_Find sets this back to true before it calls PreFindItem.
		/// </summary>
		bool ContinueToSearch = true;

		int point = -2;

		List<long> parents = new List<long>();

		public SearchForm SearchForm { get; set; }

		#endregion variables

		#region bullets and numbering properties

		/// <summary>
		/// Each of these numbering properties builds a fresh richTextBoxBulletClass bound to
		/// note_txt on every get and set, so no list state is stored in this form; the value always
		/// comes from, or goes to, note_txt itself.
		/// </summary>
		public bool SelectionOrderList
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderList = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderList; }
		}

		public bool SelectionOrderListucRoman
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucRoman = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderListucRoman; }
		}

		public bool SelectionOrderListlcRoman
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcRoman = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderListlcRoman; }
		}

		public bool SelectionOrderListlcLetter
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcLetter = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderListlcLetter; }
		}

		public bool SelectionOrderListucLetter
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucLetter = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderListucLetter; }
		}

		public bool SelectionOrderListNormal
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListNormal = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderListNormal; }
		}

		public bool SelectionOrderListZero
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListZero = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderListZero; }
		}

		public bool SelectionOrderListucLetterdot
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucLetterdot = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderListucLetterdot; }
		}

		public bool SelectionOrderListlcLetterdot
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcLetterdot = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderListlcLetterdot; }
		}

		public bool SelectionOrderListucRomandot
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucRomandot = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderListucRomandot; }
		}

		public bool SelectionOrderListlcRomandot
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcRomandot = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderListlcRomandot; }
		}

		public bool SelectionOrderListlcLetterDP
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcLetterDP = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderListlcLetterDP; }
		}

		public bool SelectionOrderListucLetterDP
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucLetterDP = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderListucLetterDP; }
		}

		public bool SelectionOrderListucRomanDP
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucRomanDP = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderListucRomanDP; }
		}

		public bool SelectionOrderListlcRomanDP
		{
			set { new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcRomanDP = value; }
			get { return new richTextBoxBulletClass { richTextBox = note_txt }.SelectionOrderListlcRomanDP; }
		}


		#endregion bullets and numbering properties

		#region Constructor

		/// <summary>
		/// The form's visibility, size and placement are all taken from saved settings here, before
		/// the tree and data files are prepared.
		/// </summary>
		public Form1()
		{
			InitializeComponent();

			// StartMinimized 2 maximizes the window and skips the saved size and location
			// entirely; any other value restores them when recallSize or savelocation is on, and
			// centers the window when savelocation is off.
			if (Properties.Settings.Default.StartMinimized == 2)
			{
				WindowState = FormWindowState.Maximized;
			}
			else
			{
				if (Properties.Settings.Default.recallSize)
				{
					Size = Properties.Settings.Default.size; // last use size
				}

				if (Properties.Settings.Default.savelocation)
				{
					Location = Properties.Settings.Default.location;
				}
				else
				{
					CenterToScreen();
				}
			}

			// Every settings change is saved at once through Default_PropertyChanged, including
			// the ones the form makes itself later.
			Properties.Settings.Default.PropertyChanged += Default_PropertyChanged;

			// The three root nodes get fixed ids: 0 for the database root, -6 for the tags root
			// and -1 for the trash root. GetTrashNodes uses the -1 as the fid it queries, and
			// AskToSave recognizes the database branch by its path.
			treeView1.Nodes[0].Tag = new TagNode(0, "folder", null, 0);
			treeView1.Nodes[1].Tag = new TagNode(-6, "", null, 0);
			treeView1.Nodes[2].Tag = new TagNode(-1, "folder", null, 0);
			// With StartMinimized set to 1, allowVisible is false, and SetVisibleCore then keeps
			// the window hidden.
			allowVisible = Properties.Settings.Default.StartMinimized != 1;

			// The modifier bits are ORed together, so Ctrl and Shift both enabled give Control |
			// Shift. When no modifier is enabled, no hotkey is registered at all.
			int modifier = 0;
			if (Properties.Settings.Default.Altmodifier)
			{
				modifier |= (int) KeyModifier.Alt;
			}

			if (Properties.Settings.Default.Ctrlmodifier)
			{
				modifier |= (int) KeyModifier.Control;
			}

			if (Properties.Settings.Default.Shiftmodifier)
			{
				modifier |= (int) KeyModifier.Shift;
			}

			if (modifier != 0)
			{
				RegisterHotKey(
							   Handle, // Main forms handle
							   20, // the id of this command
							   modifier, // the modifiers
							   Properties.Settings.Default.hotKeyKey.GetHashCode() // the hotkey key
							  );
			}

			// Each XML file is created with only an empty root element when it is missing, and an
			// existing file is left untouched. UpdateFormatHotkeys loads Hotkeys.xml directly, so
			// that file has to exist first.
			string logPath = Path.Combine(Data_Folder, "Log.xml");

			if (!File.Exists(logPath))
			{
				var document = new XDocument();
				var root = new XElement("Errors");
				document.Add(root);
				document.Save(logPath);
			}

			string hotKeysPath = Path.Combine(Data_Folder, "Hotkeys.xml");
			if (!File.Exists(hotKeysPath))
			{
				var document = new XDocument();
				var root = new XElement("Hotkeys");
				document.Add(root);
				document.Save(hotKeysPath);
			}

			string customFormatsPath = Path.Combine(Data_Folder, "DateFormats.xml");
			if (!File.Exists(customFormatsPath))
			{
				var document = new XDocument();
				var root = new XElement("Formats");
				document.Add(root);
				document.Save(customFormatsPath);
			}

			Init();
		}

		/// <summary>
		/// Saving the whole settings object on each property change means no separate save step is
		/// needed when the app exits.
		/// </summary>
		private void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			Properties.Settings.Default.Save();
		}

		/// <summary>
		/// While allowVisible is false, every request to show the form is turned into a hide, but a
		/// window handle is still created so the form keeps a handle while it stays hidden.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			if (!allowVisible)
			{
				value = false;
				if (!IsHandleCreated)
				{
					CreateHandle(); // force handle creation
				}
			}

			base.SetVisibleCore(value);
		}

		#endregion Constructor

		#region Private methods

		/// <summary>
		/// The SQL first makes each row's tags string start and end with ';', then replaces ";old;"
		/// with ";new;", then trims the ';' from both ends. For example, "work;home" renamed from
		/// home to house becomes ";work;home;", then ";work;house;", then "work;house". The
		/// delimiters ensure only whole tags match, so "homework" is left alone. The update has no
		/// WHERE clause, so it runs on every row.
		/// </summary>
		private async void RenameATag(NodeLabelEditEventArgs e)
		{
			string newtext = e.Label;
			string oldtext = e.Node.Text;
			using (SQLiteConnection m_dbConnection = new SQLiteConnection(connectionString, true))
			{
				m_dbConnection.Open();

				using (var command = new SQLiteCommand(m_dbConnection)
				{
					CommandText = "update note set tags = trim(replace(((case when substr((case when substr(tags,-1,1) <> ';' then tags || ';' else tags end),1,1) <> ';' then ';' || (case when substr(tags,-1,1) <> ';' then tags || ';' else tags end) else (case when substr(tags,-1,1) <> ';' then tags || ';' else tags end) end)) ,@ct,@nt),';');"
				})
				{
					command.Parameters.Add("@ct", DbType.String).Value = ";" + oldtext + ";";
					command.Parameters.Add("@nt", DbType.String).Value = ";" + newtext + ";";
					await command.ExecuteNonQueryAsync();
					// Label editing is switched off only after the update has finished.
					treeView1.LabelEdit = false;
				}
			}
		}

		#region Ask to save

		/// <summary>
		/// Marks the current note as changed by putting "*" in front of the window title. For a
		/// database note, the early returns skip the marking when nothing is selected, in lock
		/// mode, when the node is outside the database branch, at root level, when the node has
		/// children, or when the editor is hidden.
		/// </summary>
		private void AskToSave()
		{
			try
			{
				if (!isFileOpened)
				{
					if (treeView1.SelectedNode == null)
					{
						return;
					}

					if (lockMode)
					{
						return;
					}

					if (!treeView1.SelectedNode.FullPath.StartsWith(DBNameWithoutExt, StringComparison.CurrentCultureIgnoreCase))
					{
						return;
					}

					if (treeView1.SelectedNode.Level == 0)
					{
						return;
					}

					if (treeView1.SelectedNode.Nodes.Count > 0)
					{
						return;
					}

					if (!IsControlAtFront(note_txt))
					{
						return;
					}

					// The timer is restarted only on the first change, while the title has no "*"
					// yet, so later keystrokes do not push the autosave back. An autosave setting
					// of 0 leaves the timer stopped.
					if (!Text.StartsWith("*") && ((TagNode) treeView1.SelectedNode.Tag).FileType != "folder")
					{
						Text = "*" + Text;
						autosave_timer.Stop();
						if (Properties.Settings.Default.autosave != 0)
						{
							autosave_timer.Start();
						}
					}
				}
				else
				{
					// A file opened from disk only gets the "*" marker; the autosave timer is not
					// touched.
					if (!Text.StartsWith("*"))
					{
						Text = "*" + Text;
					}
				}
			}
			catch (Exception er)
			{
				Error.Log(er, "Failed to ask to save");
			}
		}

		#endregion Ask to save

		#region Timer FocusText tick

		/// <summary>
		/// No focus is set here; this only starts FocusTimer.
		/// </summary>
		private void FocusText()
		{
			FocusTimer.Enabled = true;
			FocusTimer.Start();
		}

		#endregion Timer FocusText tick

		#region UpdateFormatHotkeys

		/// <summary>
		/// Each child element of Hotkeys.xml is named after a menu action. Its Control, Shift and
		/// Alt children turn modifiers on with the value "1", and its Key child is parsed by
		/// KeysConverter. For example, Bold with Control=1, Shift=1 and Key "B" sets Ctrl+Shift+B.
		/// A blank Key clears that shortcut, and element names that are not listed are ignored.
		/// </summary>
		private void UpdateFormatHotkeys()
		{
			string hotkeysFilePath = Path.Combine(Data_Folder, "Hotkeys.xml");
			foreach (var xElement in XDocument.Load(hotkeysFilePath).Root.Elements().ToList())
			{
				if (xElement != null)
				{
					string option = xElement.Name.ToString();
					string control = xElement.Element("Control").Value;
					string shift = xElement.Element("Shift").Value;
					string alt = xElement.Element("Alt").Value;
					string key = xElement.Element("Key").Value;

					Keys mask = Keys.None;
					if (alt == "1")
					{
						mask |= Keys.Alt;
					}

					if (control == "1")
					{
						mask |= Keys.Control;
					}

					if (shift == "1")
					{
						mask |= Keys.Shift;
					}

					if (!string.IsNullOrWhiteSpace(key))
					{
						KeysConverter kc = new KeysConverter();
						//combining the mask and the key, converting the key-string to an instance of Key
						Keys mask1 = (Keys) kc.ConvertFrom(key);

						switch (option)
						{
							case "Bold":
							{
								boldToolStripMenuItem1.ShortcutKeys = mask | mask1;
								break;
							}
							case "Underline":
							{
								underlineToolStripMenuItem1.ShortcutKeys = mask | mask1;

								break;
							}
							case "Italic":
							{
								italicToolStripMenuItem1.ShortcutKeys = mask | mask1;
								break;
							}
							case "Strikeout":
							{
								strikeoutToolStripMenuItem.ShortcutKeys = mask | mask1;
								break;
							}
							case "UpperCase":
							{
								uPPERCaseToolStripMenuItem.ShortcutKeys = mask | mask1;
								break;
							}
							case "LowerCase":
							{
								lowerCaseToolStripMenuItem.ShortcutKeys = mask | mask1;
								break;
							}
							case "DateTime":
							{
								addDateTimeToolStripMenuItem.ShortcutKeys = mask | mask1;
								break;
							}
						}
					}
					else
					{
						switch (option)
						{
							case "Bold":
							{
								boldToolStripMenuItem1.ShortcutKeys = Keys.None;
								break;
							}
							case "Underline":
							{
								underlineToolStripMenuItem1.ShortcutKeys = Keys.None;
								break;
							}
							case "Italic":
							{
								italicToolStripMenuItem1.ShortcutKeys = Keys.None;
								break;
							}
							case "Strikeout":
							{
								strikeoutToolStripMenuItem.ShortcutKeys = Keys.None;
								break;
							}
							case "UpperCase":
							{
								uPPERCaseToolStripMenuItem.ShortcutKeys = Keys.None;
								break;
							}
							case "LowerCase":
							{
								lowerCaseToolStripMenuItem.ShortcutKeys = Keys.None;
								break;
							}
							case "DateTime":
							{
								addDateTimeToolStripMenuItem.ShortcutKeys = Keys.None;
								break;
							}
						}
					}
				}
			}
		}
		#endregion UpdateFormatHotkeys

		#region InfoNote

		/// <summary>
		/// Folders have no text, so every status-bar statistic is shown as "-".
		/// </summary>
		private void NoteStatForFolders()
		{
			textLength.Text = "Text length : -";
			textLines.Text = "Total lines : -";
			textWordsL.Text = "Total words : -";
			positionL.Text = "Position : -";
			textLine.Text = "Current line : -";
			textColumn.Text = "Current column : -";
			textSelection.Text = "Selection : - | -";
		}


		#endregion InfoNote

		#region Find and search

		/// <summary>
		/// oldKey and oldFinds are reset so the new dialog does not carry on from an earlier
		/// search. Every call opens a new Replace dialog wired to this form's find and replace
		/// handlers. When key is blank or whitespace, the dialog opens without searching.
		/// </summary>
		private void Find(string key)
		{
			oldKey = string.Empty;
			oldFinds = RichTextBoxFinds.None;
			Replace find = new Replace(note_txt);
			find.FindNext += new Replace.CallBack(FindNext);
			find.replace += new Replace.ReplaceCallBack(Replace);
			find.FindPrevious += new Replace.CallBack(FindPrevious);
			find.Show();
			if (!string.IsNullOrWhiteSpace(key))
			{
				find.FireUp(key);
			}
		}

		private void UpdateColors()
		{
			dbNameL.ForeColor = Properties.Settings.Default.DatabaseNameColor;
			timeL.ForeColor = Properties.Settings.Default.DateColor;
		}

		#endregion Find and search

		#region Lock note

		/// <summary>
		/// LockNoteNow only changes the UI and lockMode, which AskToSave checks. It stores nothing.
		/// </summary>
		private void LockNoteNow(bool lok)
		{
			lockB.Checked = lockNoteToolStripMenuItem.Checked = lok;
			title_txt.ReadOnly = note_txt.ReadOnly = bReadOnly = lockMode = lok;
		}

		/// <summary>
		/// LockNote stores the lock state for noteNode through Helper, but it leaves lockMode and
		/// the lock buttons' checked state unchanged.
		/// </summary>
		private async void LockNote(bool isLocked)
		{
			title_txt.ReadOnly = note_txt.ReadOnly = bReadOnly = isLocked;
			await Helper.MarkAsLockedAsync(((TagNode) noteNode.Tag).Id, isLocked);
		}

		#endregion Lock note

		#region Bullets and numbering

		/// <summary>
		/// Specify where to continue numbers from
		/// </summary>
		private void ContinueNumbering(richTextBoxBulletClass.Paraformat2NumberingStyle style, richTextBoxBulletClass.Paraformat2Numbering numbering)
		{
			// Cancel, text that is not a number, or a number outside the short range (-32768 to
			// 32767) leaves the numbering as it is.
			using (inputDialog inputDialog = new inputDialog())
			{
				inputDialog.WindowTitle = "Bullets";
				inputDialog.MainInstruction.Text = "Continue from:";
				inputDialog.numbersOnly = true;
				inputDialog.SetSize(250, 155);
				if (inputDialog.ShowDialog() == DialogResult.OK && short.TryParse(inputDialog.Input, out short start))
				{
					new richTextBoxBulletClass() { richTextBox = note_txt }.ContinueNumbering(style, numbering, start);
				}
			}
		}


		#endregion Bullets and numbering

		#region Else

		/// <summary>
		/// RenameItem is called only when the label actually changed, but label editing is switched
		/// off in both cases.
		/// </summary>
		private void RenameAnItem(NodeLabelEditEventArgs e)
		{
			try
			{
				if (e.Label != e.Node.Text)
				{
					long id = ((TagNode) e.Node.Tag).Id;
					string oldName = e.Node.Text;
					string newname = e.Label;
					RenameItem(oldName, newname, id);
				}

				treeView1.LabelEdit = false;
			}
			catch (Exception ex)
			{
				Error.Log(ex, null);
			}
		}

		/// <summary>
		/// The form's SearchForm is reused: it is brought to the front when it is already open and
		/// shown otherwise. A null key only shows it, while any other key is passed in as the
		/// search word.
		/// </summary>
		private void Search(string key)
		{
			if (searchFormOpened)
			{
				SearchForm.BringToFront();
			}
			else
			{
				SearchForm.Show();
			}

			if (key != null)
			{
				SearchForm.SetSearchWord(key);
				SearchForm.Activate();
			}
		}

		/// <summary>
		/// Keeps searchFormOpened in step with SearchForm's visibility, which Search relies on to
		/// choose between BringToFront and Show.
		/// </summary>
		private void SearchForm_IsVisible(bool v)
		{
			searchFormOpened = v;
		}

		/// <summary>
		/// The main window is activated before the found item is located, so the selection appears
		/// in front of the search window.
		/// </summary>
		private void Search_Find(long id)
		{
			Activate();
			ContinueToSearch = true;
			PreFindItem(id);
		}

		/// <summary>
		/// The node-moving buttons are hidden because tag nodes cannot be reordered. Clicking the
		/// tag "work" searches for "tag:work".
		/// </summary>
		private void HandleTags(TreeNode node)
		{
			moveDownB.Visible = false;
			moveUpB.Visible = false;
			toolStripSeparator31.Visible = false;
			upB.Visible = false;
			toolStripSeparator38.Visible = false;
			Search("tag:" + node.Text);
		}

		/// <summary>
		/// Does nothing when no note is open. closingNote stays true while the note is being torn
		/// down and is cleared at the end.
		/// </summary>
		private void CloseNote()
		{
			try
			{
				if (noteNode == null)
				{
					return;
				}

				closingNote = true;
				unlockB.Visible = false;
				var lastNode = treeView1.SelectedNode;
				if (!openInReadOnlyMode && lastNode != null)
				{
					// In read-only mode the note is not marked closed.
					Helper.MarkAsClosedAsync(((TagNode) lastNode.Tag).Id);
				}

				// PreUpdate runs on the selected node before the selection and editor contents are
				// cleared.
				PreUpdate(treeView1.SelectedNode);
				treeView1.SelectedNode = null;
				title_txt.Clear();
				note_txt.Clear();
				note_txt.BackColor = Color.LightGray;
				title_txt.ReadOnly = note_txt.ReadOnly = bReadOnly = true;
				Switch_Controls(PaneState.Disable);
				addtofavB.Checked = false;
				addtofavB.Enabled = editTagsB.Enabled = false;
				// Setting the title back to finalVersion also removes any unsaved "*" marker.
				Text = finalVersion;
				SelectionOrderListZero = true;
				noteNode = null;
				closingNote = false;
			}
			catch (Exception exception)
			{
				Error.Log(exception, "Error while closing the opened note");
			}
		}

		/// <summary>
		/// Only Visible is checked, not the z-order.
		/// </summary>
		private bool IsControlAtFront(Control control)
		{
			return control.Visible;
		}

		#endregion Else

		#region Init database tree

		/// <summary>
		/// Before the branch is rebuilt, the previously selected item is marked closed unless
		/// read-only mode is on. Reloading happens between BeginUpdate and EndUpdate so the tree is
		/// not redrawn for each added node.
		/// </summary>
		void PopulateRootTree(TreeNode node, bool passwordProtected = false)
		{
			UseWaitCursor = true;
			unlockB.Visible = false;
			var lastNode = treeView1.SelectedNode;
			if (!openInReadOnlyMode && lastNode != null)
			{
				Helper.MarkAsClosedAsync(((TagNode) lastNode.Tag).Id);
			}

			node.Nodes.Clear();
			treeView1.BeginUpdate();
			GetNodesAtStartup(node, passwordProtected);
			treeView1.EndUpdate();
			UseWaitCursor = false;
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Loads a single level of children for the parent id fid. sortType chooses the order: -1
		/// by id, 0 by position, 1 by title ignoring case, 2 newest created first, 3 newest
		/// modified first. Any other value adds no ORDER BY clause.
		/// </summary>
		private void AddChildNodes(TreeNode branch, long fid)
		{
			using (SQLiteConnection m_dbConnection = new SQLiteConnection(connectionString, true))
			{
				m_dbConnection.Open();
				string order = string.Empty;
				switch (sortType)
				{
					case -1:
					{
						order = "order by id";
						break;
					}
					case 0:
					{
						order = " order by position";
						break;
					}
					case 1:
					{
						order = " order by UPPER(title)";
						break;
					}
					case 2:
					{
						order = " order by created desc";
						break;
					}
					case 3:
					{
						order = " order by modified desc";
						break;
					}
				}

				using (var command = new SQLiteCommand(m_dbConnection))
				{
					command.CommandText = "SELECT * from note WHERE fid = @fid " + order;
					command.Parameters.Add("@fid", DbType.String).Value = fid.ToString();
					using (SQLiteDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							int id = Convert.ToInt32(reader["id"]);
							var title = reader["title"].ToString();
							var ft = reader["filetype"].ToString();
							var iconPath = reader["icon"].ToString();
							// A NULL or non-numeric passwordProtected counts as 0, which means not
							// protected.
							object passwordProtected1 = reader["passwordProtected"];
							int passwordProtected = 0;
							if (!Convert.IsDBNull(passwordProtected1))
							{
								var protect = reader["passwordProtected"].ToString();
								int.TryParse(protect, out passwordProtected);
							}

							TreeNode newChild = new TreeNode(title)
							{
								Name = id.ToString(),
								Tag = new TagNode(id, ft, iconPath, passwordProtected)
							};

							if (ft == "folder")
							{
								newChild.ImageIndex = 0;
								newChild.SelectedImageIndex = 0;
								if (passwordProtected == 1)
								{
									newChild.ForeColor = Color.Red;
								}
							}
							else
							{
								// Notes without an icon use image 1. A custom icon is loaded from
								// Icons_Folder and stored under its full path as the image key,
								// and any failure while loading it is ignored, so no key is set.
								if (string.IsNullOrWhiteSpace(iconPath))
								{
									newChild.ImageIndex = 1;
									newChild.SelectedImageIndex = 1;
								}
								else
								{
									try
									{
										var IconPath = Path.Combine(Icons_Folder, iconPath);
										using (var ms = new Bitmap(IconPath))
										{
											Helper.AddImageToImageList(imageList1, ms, IconPath, imageList1.ImageSize.Width, imageList1.ImageSize.Height);
										}

										newChild.ImageKey = IconPath;
										newChild.SelectedImageKey = IconPath;
									}

									catch (Exception) { }
								}

								if (passwordProtected == 1)
								{
									newChild.ForeColor = Color.Red;
								}
							}

							branch.Nodes.Add(newChild);
							// The tooltip is set after Add because TreeNode.FullPath throws while
							// a node is not yet in a TreeView.
							newChild.ToolTipText = newChild.FullPath;
							// Each folder gets a placeholder "Leaf" child so it shows an expand
							// glyph before its real children are loaded.
							if (ft == "folder")
							{
								TreeNode child = new TreeNode("Leaf") {Name = "Leaf"};
								newChild.Nodes.Add(child);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The parent id comes from the branch's TagNode. An unprotected branch loads straight
		/// away. A protected one loads only when the typed password matches the stored one exactly
		/// (ordinal comparison), and Cancel loads nothing.
		/// </summary>
		private async void GetNodesAtStartup(TreeNode branch, bool passwordProtected)
		{
			try
			{
				long fid = ((TagNode) branch.Tag).Id;
				if (!passwordProtected)
				{
					AddChildNodes(branch, fid);
				}
				else
				{
					using (InputDialog input = new InputDialog())
					{
						input.MainInstruction = branch.Text + "'s password:";
						input.WindowTitle = branch.Text;
						input.UsePasswordMasking = true;
						if (input.ShowDialog() == DialogResult.OK)
						{
							string password = input.Input;
							string passwordExists = await Helper.GetPasswordAsync(fid);
							if (password.Equals(passwordExists, StringComparison.Ordinal))
							{
								AddChildNodes(branch, fid);
							}
							else
							{
								MessageBox.Show("Wrong password", branch.Text);
							}
						}
					}
				}
			}
			catch (Exception ep)
			{
				Error.Log(ep, null);
			}
		}

		#endregion Init database tree

		#region Trash

		/// <summary>
		/// Root node 2 is the trash, and its tag id -1 is the fid that GetTrashNodes queries.
		/// </summary>
		void PrePopulatingTrash()
		{
			UseWaitCursor = true;
			treeView1.BeginUpdate();
			treeView1.Nodes[2].Nodes.Clear();
			GetTrashNodes(treeView1.Nodes[2]);
			treeView1.EndUpdate();
			UseWaitCursor = false;
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// This mirrors AddChildNodes but sorts by title without case and uses trash styling: a
		/// light gray background, a red background for protected items, and image 6 for notes
		/// without an icon.
		/// </summary>
		void GetTrashNodes(TreeNode rootNode)
		{
			try
			{
				using (SQLiteConnection m_dbConnection = new SQLiteConnection(connectionString, true))
				{
					m_dbConnection.Open();
					long id = ((TagNode) rootNode.Tag).Id;
					using (var command = new SQLiteCommand(m_dbConnection))
					{
						command.CommandText = "SELECT * from note WHERE fid = @fid order by title COLLATE NOCASE";
						command.Parameters.Add("@fid", DbType.String).Value = id.ToString();
						using (SQLiteDataReader reader = command.ExecuteReader())
						{
							while (reader.Read())
							{
								long oid = Convert.ToInt64(reader["id"]);
								var oname = reader["title"].ToString();
								var ft = reader["filetype"].ToString();
								// As in AddChildNodes, a NULL or non-numeric passwordProtected counts as 0.
								int.TryParse(reader["passwordProtected"].ToString(), out int passwordProtected);
								var iconPath = reader["icon"].ToString();

								TreeNode kiddy = new TreeNode(oname)
								{
									Name = oid.ToString(),
									BackColor = Color.FromArgb(248, 248, 248),
									Tag = new TagNode(oid, ft, iconPath, passwordProtected)
								};

								if (ft == "folder")
								{
									kiddy.ImageIndex = 0;
									kiddy.SelectedImageIndex = 0;
									if (passwordProtected == 1)
									{
										kiddy.BackColor = Color.Red;
									}
								}
								else
								{
									if (string.IsNullOrWhiteSpace(iconPath))
									{
										kiddy.ImageIndex = 6;
										kiddy.SelectedImageIndex = 6;
									}
									else
									{
										try
										{
											var IconPath = Path.Combine(Icons_Folder, iconPath);
											using (var ms = new Bitmap(IconPath))
											{
												Helper.AddImageToImageList(imageList1, ms, IconPath, imageList1.ImageSize.Width, imageList1.ImageSize.Height);
											}

											kiddy.ImageKey = IconPath;
											kiddy.SelectedImageKey = IconPath;
										}
										catch (Exception) { }
									}

									if (passwordProtected == 1)
									{
										kiddy.BackColor = Color.Red;
									}
								}

								rootNode.Nodes.Add(kiddy);
								// Trashed folders also get a "Leaf" placeholder so they show as
								// expandable.
								if (ft == "folder")
								{
									TreeNode kid = new TreeNode("Leaf") {Name = "Leaf"};
									kiddy.Nodes.Add(kid);
								}
							}
						}
					}
				}
			}
			catch (Exception ep)
			{
				Error.Log(ep, "Failed to populate the trash");
			}
		}

		#endregion Trash

		#region Tags

		/// <summary>
		/// The tags root is cleared first because PopulatingTags indexes its letter groups as
		/// Nodes[0], Nodes[1] and so on, which only works when those groups are the root's only
		/// children.
		/// </summary>
		void PrePopulatingTags()
		{
			Cursor = Cursors.WaitCursor;
			treeView1.BeginUpdate();
			treeView1.Nodes[1].Nodes.Clear();
			PopulatingTags();
			treeView1.EndUpdate();
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Sorted tags are grouped under one node per first letter. level is the index of the last
		/// group added. For example, "apple", "Avocado" and "banana" give group "A" at index 0
		/// holding apple and Avocado, then group "B" at index 1 holding banana. The grouping
		/// assumes tags sharing a first letter are next to each other after sorting; if a letter
		/// shows up again later, it gets a second group node.
		/// </summary>
		void PopulatingTags()
		{
			string[] arr = Tags.GetTags().ToArray();
			if (arr.Length == 0)
			{
				return;
			}

			Array.Sort(arr);

			int level = 0;
			string current = arr[0].Substring(0, 1);
			treeView1.Nodes[1].Nodes.Add(current.ToUpper(), current.ToUpper(), 2, 2);
			foreach (string s in arr)
			{
				if (current.ToLower() != s.ToLower().Substring(0, 1))
				{
					current = s.Substring(0, 1).ToUpper();
					treeView1.Nodes[1].Nodes.Add(current, current, 2, 2);
					treeView1.Nodes[1].Nodes[level + 1].Nodes.Add(s, s, 2, 2);
					level++;
				}
				else if (current.ToLower() == s.ToLower().Substring(0, 1))
				{
					treeView1.Nodes[1].Nodes[level].Nodes.Add(s, s, 2, 2);
				}
			}
		}

		#endregion Tags

		#endregion Private methods
	}
}
