/*
 * Event handlers for a note editor window built around one rich text box: loading and saving the
 * opened file, character and paragraph formatting, case changes, inserting content, printing,
 * window modes, web searches, mailing the note and saving a picture of it. The file's extension
 * decides, both at load and at save, whether the box is read and written as RTF or as plain text.
 * Many handlers record the selection's start and length, replace SelectedText, and then select the
 * same range again so the user's selection survives the edit. Settings in
 * Properties.Settings.Default steer browser choice, link handling, tray behaviour and image
 * naming. Several handlers catch exceptions and pass them to Error.Log rather than letting them
 * reach the user.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Security.AccessControl;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Ookii.Dialogs;
using Notes_Keeper;
using RtfPipe.Tokens;
using ThemeColorPicker;
using System.CodeDom;
namespace Notes_Keeper
{
    public partial class FileEditor : Form
    {
        #region Main Functions
        private void FileEditor_Load(object sender, EventArgs e)
        {
            // A ".rtf" extension in any case loads as rich text. Every other file goes through the
            // plain-text branch, where the formatting tools are disabled. A file that can't be read
            // is reported, and saving and the toolbars are disabled.
            try
            {
                // The comparison ignores case, so "NOTE.RTF" and "note.rtf" both take the rich
                // text branch.
                if (string.Equals(Path.GetExtension(openedFilePath), ".rtf", StringComparison.OrdinalIgnoreCase))
                {
                    note_txt.LoadFile(openedFilePath, RichTextBoxStreamType.RichText);
                    note_txt.ScrollBars = RichTextBoxScrollBars.Both;
                }
                else
                {
                    // The reader is disposed as soon as the text is copied, so the file is not
                    // held open while it is being edited.
                    using (var sr = new StreamReader(openedFilePath, Encoding.UTF8))
                    {
                        note_txt.Text = sr.ReadToEnd();
                        note_txt.ScrollBars = RichTextBoxScrollBars.Both;
                    }
                    // Disable the formatting toolbar
                    foreach (var item in toolStrip3.Items.OfType<ToolStripItem>())
                        item.Enabled = false;
                    // Enable basic editing tools
                    statB.Enabled = redoB.Enabled = undoB.Enabled = zoominB.Enabled = zoomoutB.Enabled = defaultzoomB.Enabled = true;
                    // Hide the context menu's formatting items
                    protectTextToolStripMenuItem.Visible = formattingToolStripMenuItem1.Visible = fontToolStripMenuItem.Visible =
                    addItemsToolStripMenuItem.Visible = addCharactersToolStripMenuItem.Visible = colorToolStripMenuItem.Visible =
                    toolStripSeparator24.Visible = false;
                    // Disable the file toolbar
                    foreach (var item in toolStrip2.Items.OfType<ToolStripItem>())
                        item.Enabled = false;
                    // Enable Save button
                    saveB.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // DisableButtons runs only when reading the file fails; the version and settings
                // steps below still run in either case.
                Error.Log(ex, "Failed to open " + openedFilePath);
                DisableButtons();
            }
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            version = version.Substring(0, version.LastIndexOf("."));
            version = version.Substring(0, version.LastIndexOf("."));
            finalVersion = "Notes Keeper " + version;
            this.Text = finalVersion + " - " + openedFilePath;
            // The status label shows all four version parts, unlike the trimmed caption.
            fullpath.Text = "Notes Keeper " + Assembly.GetExecutingAssembly().GetName().Version;
            note_txt.WordWrap = Properties.Settings.Default.wordWrap;
            Time_label(Properties.Settings.Default.timeMain);
            color_cmb.Color = Properties.Settings.Default.defColor;
            wrapTextB.Checked = Properties.Settings.Default.wordWrap;
            note_txt.WordWrap = wrapTextB.Checked;
            UpdateFormatHotkeys();
            // DoubleBuffered is a protected Control property, so it is set through reflection with
            // NonPublic binding flags to reduce flicker while the box repaints.
            typeof(RichTextBox).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(note_txt, true, null);
            // Check For Update if it's enabled
            if (Properties.Settings.Default.checkForUpdate)
                using (CheckForUpdate update = new CheckForUpdate(true, null,fullpath))
                    update.RunWorkerAsync();
        }
        /// <summary>
        /// The StreamWriter here has no encoding argument, so it writes UTF-8, which matches the
        /// UTF-8 reader used at load.
        /// </summary>
        private void SaveB_Click(object sender, EventArgs e)
        {
            // The file is written back in the form it was opened in: rich text for ".rtf", plain
            // text otherwise.
            if (string.Equals(Path.GetExtension(openedFilePath), ".rtf", StringComparison.OrdinalIgnoreCase))
                note_txt.SaveFile(openedFilePath, RichTextBoxStreamType.RichText);
            else
                using (StreamWriter streamWriter = new StreamWriter(openedFilePath))
                {
                    streamWriter.Write(note_txt.Text);
                }
            // A leading "*" marks unsaved changes in the caption; once the file is written the
            // marker is trimmed.
            if (this.Text.StartsWith("*"))
                this.Text = this.Text.TrimStart('*');
        }
        private void strikethroughB_Click(object sender, EventArgs e)
        {
            // XOR flips only the strikethrough bit in the flags from GetBIUS, so a second click
            // removes it and leaves bold, italic and underline as they were.
            r.SetBIUS(r.GetBIUS() ^ RichText.BIUS.Strikethrough);
            // The button state is read back after the change instead of being flipped here, so it
            // shows what the text has after SetBIUS.
            strikethroughB.Checked = r.IsStrikethrough();
        }
        private void note_txt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A failure in ShowFormat is logged, and AskToSave still runs afterwards so the
                // change is still tracked.
                ShowFormat();
            }
            catch (Exception exp)
            {
                Error.Log(exp, "Error at selection changed method");
            }
            AskToSave();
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
        private void FileEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_FullScreen.isFullScreen())
                _FullScreen.ExitFullScreen();
        }
        private void title_txt_TextChanged(object sender, EventArgs e)
        {
            // The caption is rebuilt from the title box and the trimmed version, keeping the "*"
            // marker only if it was already there; once the title is edited the file path no
            // longer appears in the caption.
            this.Text = this.Text.StartsWith("*") ? "*" + ((TextBox)sender).Text + " - " + finalVersion : ((TextBox)sender).Text + " - " + finalVersion;
            AskToSave();
        }
        private void boldB_Click(object sender, EventArgs e)
        {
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
        private void toUpperToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A selection that is empty or only whitespace has nothing to convert, so it is left
            // alone.
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText))
            {
                int Sstart = note_txt.SelectionStart, SLength = note_txt.SelectionLength;
                // The selection is replaced and then selected again at the saved start and length
                // so the converted text stays highlighted.
                note_txt.SelectedText = note_txt.SelectedText.ToUpper();
                note_txt.Select(Sstart, SLength);
            }
        }
        private void toLowerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText))
            {
                int Sstart = note_txt.SelectionStart, SLength = note_txt.SelectionLength;
                // Each letter that changes is replaced on its own, so the selection keeps its
                // character formatting after the case change. (In the selection's RTF, letters
                // such as "É" are escapes that ToLower leaves as they are.)
                string text = note_txt.SelectedText;
                for (int i = 0; i < text.Length; i++)
                    if (char.ToLower(text[i]) != text[i])
                    {
                        // Replacing one character with one character never shifts the later
                        // offsets, so Sstart + i keeps pointing at the right character through the
                        // loop.
                        note_txt.Select(Sstart + i, 1);
                        note_txt.SelectedText = char.ToLower(text[i]).ToString();
                    }
                // The original range is reselected after the loop, since each replacement moved
                // the caret.
                note_txt.Select(Sstart, SLength);
            }
        }
        private void toSentenceCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int Sstart = note_txt.SelectionStart, SLength = note_txt.SelectionLength;
            // All text is lowered first, so only the characters the pattern picks become capitals.
            string s = note_txt.SelectedText.ToLower();
            // The pattern matches a lowercase a to z at the very start of the selection, or a full
            // stop, whitespace and the next character; without Multiline, ^ matches only the start
            // of the whole selection. ExplicitCapture keeps the unnamed groups from capturing.
            Regex r = new Regex(@"(^[a-z])|\.\s+(.)", RegexOptions.ExplicitCapture);
            // The evaluator upper-cases the whole match, where the full stop and whitespace don't
            // change, so "hello. world" becomes "Hello. World".
            string res = r.Replace(s, new MatchEvaluator(m => m.Value.ToUpper()));
            note_txt.SelectedText = res;
            note_txt.Select(Sstart, SLength);
        }
        private void toTitleCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int Sstart = note_txt.SelectionStart, SLength = note_txt.SelectionLength;
            // ToTitleCase with the current culture capitalizes the first letter of each word and
            // lowers the rest, but leaves words that are already all capitals unchanged, so "nASA"
            // becomes "Nasa" while "NASA" stays "NASA".
            note_txt.SelectedText = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(note_txt.SelectedText);

            note_txt.Select(Sstart, SLength);
        }
        private void toINVERTCaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the upper and lower case handlers, there is no empty-selection check; an
                // empty selection builds an empty string and inserts nothing.
                int Sstart = note_txt.SelectionStart, SLength = note_txt.SelectionLength;
                string original = note_txt.SelectedText;
                char letter = '\0';
                StringBuilder build = new StringBuilder();
                // Each letter's case is swapped using invariant mappings, and letters without case
                // and non-letters are copied unchanged. For example, "aB1" becomes "Ab1".
                for (int i = 0; i < original.Length; i++)
                {
                    letter = original[i];
                    // Letters with no case, and letters whose type is neither lower nor upper,
                    // take the inner else and are copied as they are.
                    if (char.IsLetter(letter))
                    {
                        if (char.IsLower(letter))
                            build.Append(char.ToUpperInvariant(letter));
                        else if (char.IsUpper(letter))
                            build.Append(char.ToLowerInvariant(letter));
                        else
                            build.Append(letter);
                    }
                    else
                        build.Append(letter);
                }
                // The whole selection is replaced at once with the swapped string, and the same
                // range is selected again.
                note_txt.SelectedText = build.ToString();
                note_txt.Select(Sstart, SLength);
            }
            catch (Exception exp)
            {
                Error.Log(exp, "to invert case tool");
            }
        }
        private void numberbulletsB_Click(object sender, EventArgs e)
        {
            // Flips the property to the opposite of what its getter reports; the same pattern is
            // used by each list style handler further down.
            SelectionOrderList = !SelectionOrderList;
        }
        private void alignLeft_Click(object sender, EventArgs e)
        {
            // Each alignment handler sets the new alignment and unchecks the other toolbar buttons
            // together with their context menu twins, so only one alignment can look active.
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
            // Justify goes through RichText.TextAlign because HorizontalAlignment has only Left,
            // Right and Center.
            r.SelectionAlignment = RichText.TextAlign.JustifyCenter;
            aligncenterB.Checked = toCenterToolStripMenuItem.Checked = false;
            alignrightB.Checked = toRightToolStripMenuItem.Checked = false;
            alignleftB.Checked = toLeftToolStripMenuItem.Checked = false;
        }
        private void insertTable_Click(object sender, EventArgs e)
        {
            using (var table = new CreateTableForm())
            {
                // Insert_Table is subscribed before the dialog opens, so a table the dialog hands
                // back reaches this form while it is modal; the dialog is disposed when the using
                // block ends.
                table.InsertTable += new CreateTableForm.Insert(this.Insert_Table);
                table.ShowDialog();
            }
        }
        private void insertImage_Click(object sender, EventArgs e)
        {
            Show_Insert_Image_Dlg();
        }
        private void InsertText_Click(object sender, EventArgs e)
        {
            // The selection is collapsed to its start so the inserted file goes in at the caret
            // instead of replacing selected text.
            int Sstart = note_txt.SelectionStart;
            note_txt.Select(Sstart, 0);
            OpenFileDialog openFileDialog1 = new OpenFileDialog()
            {
                Filter = "Text Files (*.txt)|*.txt|RTF (*.rtf)|*.rtf|All Files (*.*)|*.*",
                FilterIndex = 3,
            };
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string file = openFileDialog1.FileName;
                    // The file name is copied out before the dialog is disposed, since the dialog
                    // is no longer used after that.
                    openFileDialog1.Dispose();
                    using (var r = new StreamReader(file))
                    {
                        var text = r.ReadToEnd();
                        // The content is first tried as RTF; text that isn't valid RTF makes
                        // SelectedRtf throw, and the catch inserts it as plain text instead.
                        try
                        {
                            note_txt.SelectedRtf = text;
                        }
                        catch (Exception)
                        {
                            note_txt.SelectedText = text;
                        }
                        r.Close();
                    }
                }
                catch (Exception exp)
                {
                    Error.Log(exp, "Toolstrip button 44");
                }
            }
        }
        private void insertFile_Click(object sender, EventArgs e)
        {
            AddFiles();
        }
        private void openMainFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passing a folder path to Process.Start opens that folder in the shell's file
            // browser.
            Process.Start(Application.StartupPath);
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The search window is disposed first if it exists; Application.Exit then closes the
            // remaining forms, which raises their closing events.
            if (this.SearchForm != null)
                this.SearchForm.Dispose();
            Application.Exit();
        }
        private void PagePreview_Click(object sender, EventArgs e)
        {
            // The print helper is pointed at the editor box before each dialog, so preview, setup
            // and printing all act on the current text.
            rtpc.richTextBox = note_txt;
            rtpc.ShowPagePreviewDlg();
        }
        private void PageSetup_Click(object sender, EventArgs e)
        {
            rtpc.richTextBox = note_txt;
            rtpc.ShowPageSetupDlg();
        }
        private void Print_Click(object sender, EventArgs e)
        {
            rtpc.richTextBox = note_txt;
            rtpc.ShowPrintDlg();
        }
        private void copyToolStripButton_Click(object sender, EventArgs e)
        {
            note_txt.Copy();
        }
        private void cutToolStripButton_Click(object sender, EventArgs e)
        {
            note_txt.Cut();
        }
        private void transB_Click(object sender, EventArgs e)
        {
            // An opacity of 1 means fully opaque; the first click applies the transparency level
            // from settings, and any other opacity is treated as transparent and restored to 1.
            if (this.Opacity == 1) // 100%
            {
                this.Opacity = Properties.Settings.Default.transparent;
                transparentB.Checked = true;
            }
            else
            {
                this.Opacity = 1;
                transparentB.Checked = false;
            }
        }
        private void fullscreenB_Click(object sender, EventArgs e)
        {
            // The fullscreen field tracks the mode, and the button's check, text and image are
            // switched to offer the opposite action.
            if (fullscreen == false)
            {
                fullscreen = true;
                _FullScreen.ShowFullScreen();
                fullscreenB.Checked = true;
                fullscreenB.Text = "Exit full screen";
                fullscreenB.Image = Properties.Resources.Exit_Full_Screen;
            }
            else
            {
                fullscreen = false;
                _FullScreen.ShowFullScreen();
                fullscreenB.Checked = false;
                fullscreenB.Text = "Full screen";
                fullscreenB.Image = Properties.Resources.Full_Screen;
            }
        }
        private void db_namel_Click(object sender, EventArgs e)
        {
            string fileSize = "Unknown";
            string path = "";
            try
            {
                // If building the path or reading the size fails, the error is logged and the box
                // still opens, with the path blank and the size "Unknown".
                path = Path.Combine(Data_Folder, Properties.Settings.Default.DatabaseName);
                // Integer division by 1024 truncates, so a 1500 byte file shows as "1KB" and
                // anything under 1024 bytes shows as "0KB".
                fileSize = (new FileInfo(path).Length) / 1024 + "KB";
            }
            catch (Exception exp)
            {
                Error.Log(exp, "Size of the database file in KB");
            }
            MessageBox.Show("Database full path : " + path + "\n\nDatabase name : " + Path.GetFileName(path) + "\nSize : " + fileSize,
                 "Database Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private void themeColorPickerToolStripSplitButton1_ColorSelected(object sender, ColorSelectedArg e)
        {
            note_txt.SelectionColor = e.Color;
        }
        private void note_txt_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Same format refresh as in note_txt_TextChanged, but moving the selection doesn't
                // change the text, so AskToSave is not called.
                ShowFormat();
            }
            catch (Exception exp)
            {
                Error.Log(exp, "Error at selection changed method");
            }
        }
        private void font_cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            r.SetFontName(font_cmb.Text);
        }
        private void size_cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Convert.ToSingle parses with the current culture; text in the box that isn't a
            // number throws here and is not caught.
            float size = Convert.ToSingle(size_cmb.Text);
            r.SetFontSize(size);
        }
        private void FileEditor_KeyUp(object sender, KeyEventArgs e)
        {
            // The modifiers are read from the keyboard state at key-up, and F6 or F7 act only when
            // none of Ctrl, Shift and Alt is held.
            var previous = Control.ModifierKeys;
            if ((previous & Keys.Control) != Keys.Control && (previous & Keys.Shift) != Keys.Shift && (previous & Keys.Alt) != Keys.Alt)
            {
                switch (e.KeyCode)
                {
                    case Keys.F6:
                        // The key handler reuses the click handlers, passing the matching button
                        // as sender, so keyboard and toolbar take the same path.
                        transB_Click(transparentB, e);
                        break;
                    case Keys.F7:
                        topmostB_Click(topmostB, e);
                        break;
                    default:
                        break;
                }
            }
        }
        private void topmostB_Click(object sender, EventArgs e)
        {
            // TopMost and the image are computed from the check state before it is flipped on the
            // next line; from unchecked, the window becomes topmost, the image switches to
            // Send_To_Back_16px and the button becomes checked.
            this.TopMost = !topmostB.Checked;
            topmostB.Image = !topmostB.Checked ? Properties.Resources.Bring_To_Front_16px : Properties.Resources.Send_To_Back_16px;
            topmostB.Checked = !topmostB.Checked;
        }
        private void statB_Click(object sender, EventArgs e)
        {
            ShowStat();
        }
        private void minimizeToTrayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // allowVisible is cleared before Hide, the same order FileEditor_Resize uses when it
            // sends the window to the tray.
            allowVisible = false;
            this.Hide();
        }
        private void donateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=DONATE_BUTTON_ID");
        }
        private void readMeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(Application.StartupPath + @"\README.txt");
            }
            catch (Exception exp)
            {
                Error.Log(exp);
            }
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var about = new About(TopMost, null,fullpath))
            {
                about.ShowDialog();
            }
        }
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            note_txt.SelectAll();
        }
        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            note_txt.Clear();
        }
        private void addDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int Sstart = note_txt.SelectionStart;
            // Selecting from the same start with the selection's own length keeps the current
            // selection, so the stamp below replaces any selected text or goes in at the caret.
            note_txt.Select(Sstart, note_txt.SelectedText.Length);
            // In a custom format string "/" stands for the current culture's date separator, so
            // the separator shown can differ between cultures.
            note_txt.SelectedText = DateTime.Now.ToString("dd/MM/yyyy");
        }
        private void addTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int Sstart = note_txt.SelectionStart;
            note_txt.Select(Sstart, note_txt.SelectedText.Length);
            note_txt.SelectedText = DateTime.Now.ToString("HH:mm:ss");
        }
        private void addDateTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int Sstart = note_txt.SelectionStart;
            note_txt.Select(Sstart, note_txt.SelectedText.Length);
            // ToString() with no format uses the current culture's short date and long time
            // pattern.
            note_txt.SelectedText = DateTime.Now.ToString();
        }
        private void changeSelectedTextFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog starts from the selection's font and colour; both are applied only when
            // the dialog closes with OK.
            FontDialog fd = new FontDialog()
            {
                Font = note_txt.SelectionFont,
                Color = note_txt.SelectionColor,
                ShowColor = true,
                AllowScriptChange = true,
                AllowSimulations = true,
                ShowApply = true,
                ShowEffects = true,
            };
            if (fd.ShowDialog() == DialogResult.OK)
            {
                note_txt.SelectionFont = fd.Font;
                note_txt.SelectionColor = fd.Color;
            }
        }
        private void bracketsToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked item's own caption is the text inserted, so adding a new bracket item to
            // the menu needs no code change.
            note_txt.SelectedText = e.ClickedItem.Text;
        }
        private void searchThisNoteForToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Searching passes the selected text to Find, while the replace item below passes an
            // empty string.
            Find(note_txt.SelectedText);
        }
        private void searchGoogleForToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText))
            {
                // With a chosen browser the escaped query is wrapped in literal quotes and passed
                // to that browser as an argument; otherwise the shell opens the address in the
                // default browser without the quotes. The other search handlers follow the same
                // pattern.
                if (Properties.Settings.Default.useSelBrow)
                    Process.Start(Properties.Settings.Default.selBrow, "https://www.google.com/#q=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"");
                else
                Process.Start("https://www.google.com/#q=" + Uri.EscapeDataString(note_txt.SelectedText));
            }
        }
        private void searchBingForToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText))
            {
                if (Properties.Settings.Default.useSelBrow)
                    Process.Start(Properties.Settings.Default.selBrow, "https://www.bing.com/search?q=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"");
                else
                    Process.Start("https://www.bing.com/search?q=" + Uri.EscapeDataString(note_txt.SelectedText));
            }
        }
        private void searchYahooForToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText) && !string.IsNullOrWhiteSpace(note_txt.SelectedText))
            {
                if (Properties.Settings.Default.useSelBrow)
                    Process.Start(Properties.Settings.Default.selBrow, "http://search.yahoo.com/search?p=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"");
                else
                    Process.Start("http://search.yahoo.com/search?p=" + Uri.EscapeDataString(note_txt.SelectedText));
            }
        }
        private void searchDuckDuckGoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText))
            {
                if (Properties.Settings.Default.useSelBrow)
                    Process.Start(Properties.Settings.Default.selBrow, "https://duckduckgo.com/?q=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"");
                else
                    Process.Start("https://duckduckgo.com/?q=" + Uri.EscapeDataString(note_txt.SelectedText));
            }
        }
        private void searchWikipediaForToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText))
            {
                if (Properties.Settings.Default.useSelBrow)
                    Process.Start(Properties.Settings.Default.selBrow, "http://en.wikipedia.org/w/index.php?search=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"");
                else
                    Process.Start("http://en.wikipedia.org/w/index.php?search=" + Uri.EscapeDataString(note_txt.SelectedText));
            }
        }
        private void searchIMDBForToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText) && !string.IsNullOrWhiteSpace(note_txt.SelectedText))
            {
                if (Properties.Settings.Default.useSelBrow)
                    Process.Start(Properties.Settings.Default.selBrow, "http://www.imdb.com/find?q=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"&s=all");
                else
                    Process.Start("http://www.imdb.com/find?q=" + Uri.EscapeDataString(note_txt.SelectedText) + "&s=all");
            }
        }
        private void searchYoutubeForToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText))
            {
                if (Properties.Settings.Default.useSelBrow)
                    Process.Start(Properties.Settings.Default.selBrow, "https://www.youtube.com/results?search_query=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"");
                else
                    Process.Start("https://www.youtube.com/results?search_query=" + Uri.EscapeDataString(note_txt.SelectedText));
            }
        }
        private void searchOnelookForToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(note_txt.SelectedText))
            {
                if (Properties.Settings.Default.useSelBrow)
                    Process.Start(Properties.Settings.Default.selBrow, "http://www.onelook.com/?w=\"" + Uri.EscapeDataString(note_txt.SelectedText) + "\"");
                else
                    Process.Start("http://www.onelook.com/?w=" + Uri.EscapeDataString(note_txt.SelectedText));
            }
        }
        private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Find(string.Empty);
        }
        private void time_timer_Tick(object sender, EventArgs e)
        {
            // Each tick redraws the time label with the display setting that was also used at
            // load.
            Time_label(Properties.Settings.Default.timeMain);
        }
        private void asemailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SendByMAPI send = new SendByMAPI();
                // The mail uses the title as subject and the note's plain text as body, so any
                // formatting is lost.
                send.SendMailPopup(title_txt.Text, note_txt.Text);
            }
            // in case outlook is not your default mailer client; with no mail client at all the
            // failure is reported
            catch (Exception)
            {
                try
                {
                    // The mailto address has an empty recipient, so the mail client asks for one;
                    // subject and body are percent-encoded so spaces and symbols survive in the
                    // link.
                    Process.Start("mailto:" + string.Empty + "?Subject=" + Uri.EscapeDataString(title_txt.Text) + "&Body=" + Uri.EscapeDataString(note_txt.Text));
                }
                catch (Exception ex) { Error.Log(ex, "No mail client could take the note"); }
            }
        }
        private void asattachmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SendByMAPI send = new SendByMAPI();
            // The temp file is named after the note title, with characters a file name can't hold
            // replaced by "_". The finally block deletes it once MAPI has handed the mail over; the
            // mailto fallback leaves it for the mail client to attach.
            var pathToAttach = Path.GetTempPath() + string.Join("_", title_txt.Text.Split(Path.GetInvalidFileNameChars())) + ".rtf";
            // The note is written as RTF, keeping its formatting, and an existing file with the
            // same name in the temp folder is overwritten.
            File.WriteAllText(pathToAttach, note_txt.Rtf);
            bool sent = false;
            try
            {
                send.AddAttachment(pathToAttach);
                send.SendMailPopup(title_txt.Text, "Attachment is ready to be sent");
                // sent is set only after SendMailPopup returns, so a failure before that leaves
                // the file in place for the mailto fallback.
                sent = true;
            }
            // in case outlook is not your default mailer client; with no mail client at all the
            // failure is reported
            catch (Exception)
            {
                try
                {
                    Process.Start("mailto:" + string.Empty + "?Subject=" + Uri.EscapeDataString(title_txt.Text) + "&Body=Attachment is ready to be sent&Attach=" + Uri.EscapeDataString(pathToAttach));
                }
                catch (Exception ex) { Error.Log(ex, "No mail client could take the note"); }
            }
            finally
            {
                if (sent)
                    File.Delete(pathToAttach);
            }
        }
        private void note_txt_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                string linkToOpen = e.LinkText;
                // With linkopens set the link is opened in a browser, otherwise its text is only
                // copied to the clipboard.
                if (Properties.Settings.Default.linkopens)
                {
                    if (Properties.Settings.Default.useSelBrow)
                    {
                        try
                        {
                            // If the chosen browser can't be started, the link goes to the shell's
                            // default handler instead; a failure there is logged by the outer
                            // catch.
                            Process.Start(Properties.Settings.Default.selBrow, linkToOpen);
                        }
                        catch(Exception)
                        {
                            Process.Start(linkToOpen);
                        }
                    }
                    else
                        Process.Start(linkToOpen);
                }
                else
                    Clipboard.SetText(linkToOpen);
            }
            catch (Exception exp)
            {
                Error.Log(exp, "Failed to open the link");
            }
        }
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var opt = new Options(0))
            {
                // Each callback is subscribed before the modal dialog opens, so option changes
                // reach this form while the dialog is still showing; the dialog is disposed when
                // it closes.
                opt.reg += new Options.CallBack(this.Reg);
                opt.unreg += new Options.CallBack(this.UnReg);
                opt.textWrap += new Options.Toggle(this.Option_textWrap);
                opt.UpdateColors += new Options.CallBack(this.UpdateColors);
                opt.Fire += new Options.CallBack(this.Option_Fire);
                opt.ChangeBGColor += new Options.CallBack(this.Option_ChangeBGColor);
                opt.timeStarter += new Options.Toggle(this.Time_label);
                opt.ShowDialog();
            }
        }
        private void Option_ChangeBGColor()
        {
            // The colour is assigned only when it differs, which avoids a repaint when the setting
            // did not change.
            if (this.BackColor != Properties.Settings.Default.BackgroundColor)
                this.BackColor = Properties.Settings.Default.BackgroundColor;
        }
        private void Option_Fire()
        {
            // Hotkeys are read again from settings so edits made in the options dialog apply
            // without a restart.
            UpdateFormatHotkeys();
        }
        private void Option_textWrap(bool tR)
        {
            // The assignment is skipped when the mode already matches, so the box doesn't rewrap
            // its text for nothing.
            if (note_txt.WordWrap != tR)
                note_txt.WordWrap = tR;
        }
        private void restartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The new instance gets the same executable and the startup folder as its working
                // directory.
                ProcessStartInfo info = new ProcessStartInfo(Application.ExecutablePath)
                {
                    WindowStyle = ProcessWindowStyle.Normal,
                    UseShellExecute = true,
                    WorkingDirectory = Application.StartupPath,
                };
                Process.Start(info);
                // Environment.Exit ends the process at once without raising FormClosing, so the
                // full-screen handling in FileEditor_FormClosing does not run on restart. The new
                // instance is started first, before this process exits.
                Environment.Exit(0);
            }
            catch (Exception)
            {
                throw;
            }
        }
        private void FileEditor_Resize(object sender, EventArgs e)
        {
            // Minimizing hides the window only when the tray setting is on; otherwise it minimizes
            // normally.
            if (this.WindowState == FormWindowState.Minimized && Properties.Settings.Default.MinToTray)
            {
                allowVisible = false;
                this.Hide();
            }
        }
        private void pasteplaintextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calls the box's own Paste, which takes whatever format the clipboard offers.
            note_txt.Paste();
        }
        private void saveAsImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Bitmap finalBitmapImage = Rtb_To_Bitmap(note_txt);
            // The default path is the desktop with a timestamp name of day-month-year, underscore
            // and hours, minutes and seconds plus the extension from settings; it stays in use
            // when the naming index isn't 0 to 4.
            string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), (DateTime.Now.ToString("dd-MM-yyyy_HHmmss")) + Properties.Settings.Default.imageFormatString);
            switch (Properties.Settings.Default.screenshowIndexName)
            {
                case 0:
                    // Index 0 puts the text from settings and a "-" in front of the same
                    // timestamp.
                    filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), Properties.Settings.Default.imageText + "-" +
                    (DateTime.Now.ToString("dd-MM-yyyy_HHmmss")) + Properties.Settings.Default.imageFormatString);
                    break;
                case 1:
                    filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), (DateTime.Now.ToString("dd-MM-yyyy_HHmmss")) + Properties.Settings.Default.imageFormatString);
                    break;
                case 2:
                    // Indexes 2 and 3 leave the name to Get_Numbering_Name, differing only in the
                    // boolean passed.
                    filePath = Get_Numbering_Name(true, Properties.Settings.Default.imageText);
                    break;
                case 3:
                    filePath = Get_Numbering_Name(false, Properties.Settings.Default.imageText);
                    break;
                case 4:
                    // Index 4 asks for a name, starting from the note title.
                    InputDialog d = new InputDialog()
                    {
                        WindowTitle = "Save As",
                        MainInstruction = "File name:",
                        Input = title_txt.Text,
                    };
                    using (d)
                    {
                        if (d.ShowDialog() == DialogResult.OK)
                        {
                            string name = d.Input;
                            // A blank name breaks out of the switch, so the bitmap is still saved
                            // under the default timestamp name.
                            if (string.IsNullOrWhiteSpace(name))
                                break;
                            filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), name + Properties.Settings.Default.imageFormatString);
                        }
                        else
                        {
                            // Cancelling the dialog disposes the bitmap and returns without saving
                            // anything.
                            finalBitmapImage.Dispose();
                            return;
                        }
                    }
                    break;
                default:
                    break;
            }
            try
            {
                // A failed save is logged instead of shown, and the finally block disposes the
                // bitmap on success or failure.
                finalBitmapImage.Save(filePath, Properties.Settings.Default.imageFormat);
            }
            catch (Exception exp) { Error.Log(exp, "Failed to save screenshot of the editor"); }
            finally { finalBitmapImage.Dispose(); }
        }
        private void lowercaseRomanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each of the list style handlers below flips its own property, as
            // numberbulletsB_Click does for the plain numbered list.
            SelectionOrderListlcRoman = !SelectionOrderListlcRoman;
        }
        private void uppercaseRomanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectionOrderListucRoman = !SelectionOrderListucRoman;
        }
        private void lowercaseLetterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectionOrderListlcLetter = !SelectionOrderListlcLetter;
        }
        private void uppercaseLetterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectionOrderListucLetter = !SelectionOrderListucLetter;
        }
        private void normalToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SelectionOrderListNormal = !SelectionOrderListNormal;
        }
        private void zeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectionOrderListZero = !SelectionOrderListZero;
        }
        private void aBCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectionOrderListlcLetterdot = !SelectionOrderListlcLetterdot;
        }
        private void aBCToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SelectionOrderListucLetterdot = !SelectionOrderListucLetterdot;
        }
        private void iIiIiiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectionOrderListlcRomandot = !SelectionOrderListlcRomandot;
        }
        private void iIIIIIToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SelectionOrderListucRomandot = !SelectionOrderListucRomandot;
        }
        private void aBCToolStripMenuItem6_Click(object sender, EventArgs e)
        {
            SelectionOrderListlcLetterDP = !SelectionOrderListlcLetterDP;
        }
        #endregion
    }
}
