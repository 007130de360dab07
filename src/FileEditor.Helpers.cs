/*
 * Runs one editor window for a single rich-text file. The constructor takes the file path from
 * args, creates empty Log.xml and Hotkeys.xml under Data_Folder if they are missing, sets the
 * title and calls Init to fill the font list. ShowFormat copies the state of note_txt's selection
 * into the toolbar buttons, menu checks, ruler and status labels. FindNext and FindPrevious keep
 * oldKey, oldFinds and point between calls to spot repeated hits and changed options, and they
 * recurse to wrap at the ends of the text. A global hotkey, registered by Reg and matched in
 * WndProc with the same Modifiers mask, toggles the window through allowVisible, SetVisibleCore
 * and ShowMe.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;
using System.Diagnostics;
using Ookii.Dialogs;
using System.Drawing;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.IO.Compression;
using ThemeColorPicker;

namespace Notes_Keeper
{
    public partial class FileEditor : Form
    {
        /// <summary>
        /// Each get and set builds a new richTextBoxBulletClass bound to note_txt and forwards to
        /// its member of the same name. This form keeps no state of its own for the value.
        /// </summary>
        public bool SelectionOrderListlcRomanDP
        {
            get
            {
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcRomanDP;
            }
            set
            {
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcRomanDP = value;
            }
        }
        /// <summary>
        /// Index of the last hit returned by FindNext or FindPrevious. It starts at -2, which
        /// equals neither a real index nor the -1 that Find returns on a miss, so the first search
        /// is never taken as a repeat.
        /// </summary>
        private int point = -2;
        public SearchForm SearchForm { get; set; }
        /// <summary>
        /// Needs at least one element in args. An empty array throws at args[0]. The catch then
        /// logs it, and the XML files, the title and Init are all skipped, while
        /// InitializeComponent has already run.
        /// </summary>
        public FileEditor(string[] args)
        {
            InitializeComponent();
            try
            {
                isFileOpened = true;
                openedFilePath = args[0];
                // From here on, every settings change is written to disk at once by
                // Default_PropertyChanged.
                Properties.Settings.Default.PropertyChanged += Default_PropertyChanged;
                allowVisible = true;
                r = new RichText(note_txt);
                rtpc = new richTextBoxPrintClass();
                _FullScreen = new FullScreen(this);
                // Each file is created with only an empty root element. UpdateFormatHotkeys loads
                // Hotkeys.xml by the same path, so this step must come before it.
                string LogFile = Path.Combine(Data_Folder, "Log.xml");
                if (!File.Exists(LogFile))
                {
                    XDocument InputData = new XDocument();
                    XElement ro = new XElement("Errors");
                    InputData.Add(ro);
                    InputData.Save(LogFile);
                }
                string hotKeysFile = Path.Combine(Data_Folder, "Hotkeys.xml");
                if (!File.Exists(hotKeysFile))
                {
                    XDocument InputData = new XDocument();
                    XElement ro = new XElement("Hotkeys");
                    InputData.Add(ro);
                    InputData.Save(hotKeysFile);
                }

                // Only the file name is shown. For example, "C:\notes\a.rtf" gives "a.rtf".
                title_txt.Text = Path.GetFileName(args[0]);
                Init();
            }
            catch (Exception ex)
            {
                Error.Log(ex);
            }
        }
        private void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// While allowVisible is false, any request to show is turned into a hide. The window
        /// handle is still created, so this.Handle exists for RegisterHotKey and WndProc still
        /// receives messages.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (!allowVisible)
            {
                value = false;
                if (!this.IsHandleCreated) this.CreateHandle();
            }
            base.SetVisibleCore(value);
        }
        /// <summary>
        /// Marks unsaved changes by putting "*" in front of the window title. The StartsWith check
        /// keeps repeated calls from adding a second "*".
        /// </summary>
        private void AskToSave()
        {
            try
            {
                if (!this.Text.StartsWith("*"))
                    this.Text = "*" + this.Text;
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Failed to ask to save");
            }
        }
        /// <summary>
        /// Only enables and starts FocusTimer. This method moves no focus itself.
        /// </summary>
        private void FocusText()
        {
            FocusTimer.Enabled = true; FocusTimer.Start();
        }
        /// <summary>
        /// Each child of the Hotkeys root names a command. Its Control, Shift and Alt children hold
        /// "1" to add that modifier, and Key holds a key name for KeysConverter. For example,
        /// element Bold with Control "1", Shift "0", Alt "0" and Key "B" sets Ctrl+B on the Bold
        /// menu item. Each element is expected to have all four children. Names outside the seven
        /// cases are ignored.
        /// </summary>
        private void UpdateFormatHotkeys()
        {
            var root = XDocument.Load(Path.Combine(Data_Folder, "Hotkeys.xml")).Root;
            foreach (var it in root.Elements())
            {
                if (it != null)
                {
                    string name = it.Name.ToString();
                    string con = it.Element("Control").Value;
                    string sh = it.Element("Shift").Value;
                    string al = it.Element("Alt").Value;
                    string KeyS = it.Element("Key").Value;
                    Keys m = Keys.None;
                    if (al == "1")
                    {
                        m = m | Keys.Alt;
                    }
                    if (con == "1")
                    {
                        m = m | Keys.Control;
                    }
                    if (sh == "1")
                    {
                        m = m | Keys.Shift;
                    }
                    // When a key is given, the combined shortcut is assigned and continue skips
                    // the clearing switch below.
                    if (!string.IsNullOrWhiteSpace(KeyS))
                    {
                        KeysConverter kc = new KeysConverter();
                        var key = (Keys)kc.ConvertFrom(KeyS);
                        switch (name)
                        {
                            case "Bold":
                                boldToolStripMenuItem1.ShortcutKeys = m | key;
                                break;
                            case "Underline":
                                underlineToolStripMenuItem1.ShortcutKeys = m | key;
                                break;
                            case "Italic":
                                italicToolStripMenuItem1.ShortcutKeys = m | key;
                                break;
                            case "Strikeout":
                                strikeoutToolStripMenuItem.ShortcutKeys = m | key;
                                break;
                            case "UpperCase":
                                uPPERCaseToolStripMenuItem.ShortcutKeys = m | key;
                                break;
                            case "LowerCase":
                                lowerCaseToolStripMenuItem.ShortcutKeys = m | key;
                                break;
                            case "DateTime":
                                addDateTimeToolStripMenuItem.ShortcutKeys = m | key;
                                break;
                            default:
                                break;
                        }
                        continue;
                    }
                    // Reached only when Key is empty or whitespace. The named command then loses
                    // its shortcut.
                    switch (name)
                    {
                        case "Bold":
                            boldToolStripMenuItem1.ShortcutKeys = Keys.None;
                            break;
                        case "Underline":
                            underlineToolStripMenuItem1.ShortcutKeys = Keys.None;
                            break;
                        case "Italic":
                            italicToolStripMenuItem1.ShortcutKeys = Keys.None;
                            break;
                        case "Strikeout":
                            strikeoutToolStripMenuItem.ShortcutKeys = Keys.None;
                            break;
                        case "UpperCase":
                            uPPERCaseToolStripMenuItem.ShortcutKeys = Keys.None;
                            break;
                        case "LowerCase":
                            lowerCaseToolStripMenuItem.ShortcutKeys = Keys.None;
                            break;
                        case "DateTime":
                            addDateTimeToolStripMenuItem.ShortcutKeys = Keys.None;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Clearing oldKey and oldFinds makes the first search from the new dialog count its term
        /// and options as changed, so FindNext starts from index 0. The Replace dialog is shown
        /// non-modal, and FireUp runs only for a key that is not blank.
        /// </summary>
        private void Find(string key)
        {
            oldKey = String.Empty;
            oldFinds = RichTextBoxFinds.None;
            Replace replace = new Replace(note_txt);
            replace.FindNext += new Replace.CallBack(FindNext);
            replace.replace += Replace;
            replace.FindPrevious += new Replace.CallBack(FindPrevious);
            replace.Show();
            if (!string.IsNullOrWhiteSpace(key))
            {
                replace.FireUp(key);
            }
        }
        private void UpdateColors()
        {
            // Only the time label follows the DateColor setting here.
            timeL.ForeColor = Properties.Settings.Default.DateColor;
        }
        /// <summary>
        /// Asks for a start number and applies it with the given style and numbering. Cancel, or
        /// input that does not parse as a short (such as "70000", above 32767), leaves the text
        /// unchanged.
        /// </summary>
        private void ContinueNumbering(
        richTextBoxBulletClass.Paraformat2NumberingStyle style,
        richTextBoxBulletClass.Paraformat2Numbering numbering)
        {
            using (inputDialog number = new inputDialog())
            {
                number.WindowTitle = "Bullets";
                number.MainInstruction.Text = ("Continue from:");
                number.numbersOnly = true;
                number.SetSize(250, 155);
                if (number.ShowDialog() == DialogResult.OK)
                {
                    short start;
                    if (short.TryParse(number.Input, out start))
                    {
                        new richTextBoxBulletClass()
                        {
                            richTextBox = note_txt
                        }.ContinueNumbering(style, numbering, start);
                    }
                }
            }
        }
        /// <summary>
        /// Sets the window title to finalVersion and adds every installed font family name to
        /// font_cmb and to its autocomplete list.
        /// </summary>
        private void Init()
        {
            try
            {
                this.Text = finalVersion;

                foreach (FontFamily oneFontFamily in FontFamily.Families)
                {
                    font_cmb.Items.Add(oneFontFamily.Name);
                    font_cmb.AutoCompleteCustomSource.Add(oneFontFamily.Name);
                }
            }
            catch (ArgumentException ex)
            {
                DisableButtons();
                // The message is matched exactly against the DatabaseName setting plus a fixed
                // suffix. An ArgumentException with any other message only disables the buttons,
                // with no dialog and no log entry.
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
                DisableButtons();
                Error.Log(ex, "Problem when initializing Notes Keeper");
            }
        }
        /// <summary>
        /// Builds the modifier bit mask from three settings. For example, Ctrl and Shift on gives
        /// Control | Shift. Reg registers with this mask and WndProc compares incoming hotkeys to
        /// it, so both read the same settings.
        /// </summary>
        private int Modifiers()
        {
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
        /// <summary>
        /// Compares the process id that owns the foreground window with this process's id. It
        /// returns true when any window of this process is in front, not only this form, and false
        /// when there is no foreground window.
        /// </summary>
        public static bool IsActivated()
        {
            IntPtr hwnd = GetForegroundWindow();
            if (hwnd == IntPtr.Zero)
                return false;
            int pid = Process.GetCurrentProcess().Id;
            int id;
            GetWindowThreadProcessId(hwnd, out id);
            return id == pid;
        }
        private void ShowFormat()
        {
            try
            {
                undoB.Enabled = note_txt.CanUndo;
                redoB.Enabled = note_txt.CanRedo;
                // The font size buttons work only when the extension is ".rtf" (in any case). They
                // also need a larger or smaller entry to exist in size_cmb.
                increaseFontB.Enabled = string.Equals(Path.GetExtension(openedFilePath), ".rtf", StringComparison.OrdinalIgnoreCase) &&
                    !(size_cmb.SelectedIndex + 1 > size_cmb.Items.Count - 1);
                decreaseFontB.Enabled = string.Equals(Path.GetExtension(openedFilePath), ".rtf", StringComparison.OrdinalIgnoreCase) &&
                    !(size_cmb.SelectedIndex - 1 < 0);
                // Zoom in is allowed below a factor of 3.03 and zoom out above 0.15.
                zoominB.Enabled = note_txt.ZoomFactor < 3.03f;
                zoomoutB.Enabled = note_txt.ZoomFactor > 0.15f;
                decreaseIndentB.Enabled = note_txt.SelectionIndent > 0;
                size_cmb.Text = note_txt.SelectionFont.Size.ToString();

                font_cmb.SelectedItem = r.GetFontName();
                size_cmb.Text = note_txt.SelectionFont.Size.ToString();

                boldB.Checked = boldToolStripMenuItem1.Checked = r.IsBold();
                italicB.Checked = italicToolStripMenuItem1.Checked = r.IsItalic();
                underlineB.Checked = underlineToolStripMenuItem1.Checked = r.IsUnderline();
                strikethroughB.Checked = strikeoutToolStripMenuItem.Checked = r.IsStrikethrough();

                // The ruler is updated only when the selection is shorter than the text length
                // minus one and rulerLock is off. The pixel indents are divided by
                // DotsPerMillimeter, and the hanging indent is made absolute by adding the left
                // indent already set.
                if (note_txt.SelectionLength < note_txt.TextLength - 1 && !rulerLock)
                {
                    Ruler.LeftIndent = (int)(note_txt.SelectionIndent / Ruler.DotsPerMillimeter);
                    Ruler.LeftHangingIndent = (int)(note_txt.SelectionHangingIndent / Ruler.DotsPerMillimeter) + Ruler.LeftIndent;
                    Ruler.RightIndent = (int)(note_txt.SelectionRightIndent / Ruler.DotsPerMillimeter);
                }

                Ruler.SetTabPositionsInPixels(note_txt.SelectionTabs);

                superscriptB.Checked = r.GetSuperScript() == 4;
                subscriptB.Checked = r.GetSubScript() == -4;

                int space_after = r.GetSpaceAfterParagraph();
                // Space after counts as added at 160 or more, while space before must be exactly
                // 240. The menu text swaps "Add" and "Remove" to match the check.
                addSpaceAfterParagraphsToolStripMenuItem.Checked = space_after >= 160;
                addSpaceAfterParagraphsToolStripMenuItem.Text = addSpaceAfterParagraphsToolStripMenuItem.Checked ?
                    addSpaceAfterParagraphsToolStripMenuItem.Text.Replace("Add", "Remove") :
                    addSpaceAfterParagraphsToolStripMenuItem.Text.Replace("Remove", "Add");
                int space_before = r.GetSpaceBeforeParagraph();
                addSpaceBeforeParagraphToolStripMenuItem.Checked = space_before == 240;
                addSpaceBeforeParagraphToolStripMenuItem.Text = addSpaceBeforeParagraphToolStripMenuItem.Checked ?
                    addSpaceBeforeParagraphToolStripMenuItem.Text.Replace("Add", "Remove") :
                    addSpaceBeforeParagraphToolStripMenuItem.Text.Replace("Remove", "Add");

                var tt = r.SelectionAlignment;
                aligncenterB.Checked = toCenterToolStripMenuItem.Checked = tt == RichText.TextAlign.Center;
                alignleftB.Checked = toLeftToolStripMenuItem.Checked = tt == RichText.TextAlign.Left;
                // The justify button and menu item stay checked for both Justify and
                // JustifyCenter.
                justifyB.Checked = justifyToolStripMenuItem.Checked = tt == RichText.TextAlign.JustifyCenter || tt == RichText.TextAlign.Justify;
                alignrightB.Checked = toRightToolStripMenuItem.Checked = tt == RichText.TextAlign.Right;

                var spacing = r.GetSelectionLineSpacing();
                // Only Item2 of the spacing result is used. Each of the six buttons checks on
                // exactly one value, so any other value leaves all six unchecked.
                int linespacing = spacing.Item2;

                oneptB.Checked = linespacing == 0;
                one50ptB.Checked = linespacing == 30;
                twoptB.Checked = linespacing == 40;
                one15ptB.Checked = linespacing == 23;
                two50ptB.Checked = linespacing == 50;
                threeptB.Checked = linespacing == 60;
                normalToolStripMenuItem1.Checked = SelectionOrderListNormal;
                orderListToolStripMenuItem.Checked = SelectionOrderList;
                statusStrip1.SuspendLayout();
                textLength.Text = "Text length : " + note_txt.TextLength;
                textLines.Text = "Total lines : " + note_txt.Lines.Length;

                // Counts runs of non-whitespace in the trimmed text. For "a  b c" the result is 3,
                // and an empty or all-whitespace text gives 0. ShowStat counts the same way.
                int words = 0;
                int k = 0;
                string s = note_txt.Text.Trim();
                while (k < s.Length)
                {
                    while (k < s.Length && !char.IsWhiteSpace(s[k]))
                    {
                        k++;
                    }
                    words++;
                    while (k < s.Length && char.IsWhiteSpace(s[k]))
                    {
                        k++;
                    }
                }
                textWordsL.Text = "Total words : " + words;
                int x = note_txt.SelectionStart;
                // The position is padded to three digits: 7 shows "007", while 1234 stays as it
                // is.
                positionL.Text = "Position : " + x.ToString().PadLeft(3, '0');
                // Line and column are shown one-based. The column is the caret's offset from the
                // first character of its line, plus one.
                int y = note_txt.GetLineFromCharIndex(x);
                textLine.Text = "Current line : " + (y + 1).ToString();
                int b = note_txt.GetFirstCharIndexFromLine(y);
                int z = x - b;
                textColumn.Text = "Current column : " + (z + 1).ToString();
                int selLength = note_txt.SelectionLength;
                // Counts pieces split on "\n", so an empty selection still reports 1 line.
                string[] lines = note_txt.SelectedText.Split(new string[] { "\n" }, StringSplitOptions.None);
                textSelection.Text = "Selection : " + selLength + " | " + lines.Length;
                statusStrip1.ResumeLayout();
            }
            catch (Exception ex) { Error.WriteXML(ex, "Error while showing format"); }
        }
        /// <summary>
        /// Registers the global hotkey with id 20, which UnReg also uses. The key is sent as the
        /// GetHashCode of the hotKeyKey setting, and WndProc compares against that same value. If
        /// registration fails, a message box is shown and no hotkey is active.
        /// </summary>
        private void Reg()
        {
            int MODS = Modifiers();
            int KEYS = Properties.Settings.Default.hotKeyKey.GetHashCode();
            if (!RegisterHotKey(this.Handle, 20, MODS, KEYS))
            {
                MessageBox.Show(this, "Couldn't register this hotkey", "Notes Keeper");
            }
        }
        private void UnReg()
        {
            UnregisterHotKey(this.Handle, 20);
        }
        private void EnableButtons()
        {
            sendNoteToolStripMenuItem.Enabled = true;
            printPageSetupToolStripMenuItem.Enabled = true;
            printPreviewToolStripMenuItem.Enabled = true;
            printToolStripMenuItem.Enabled = true;

            // Enables toolStrip2 as a whole, not button by button.
            EnableToolStrips(editing: false);
        }
        /// <summary>
        /// With editing, only the ToolStripButton items of toolStrip2 are enabled one by one;
        /// otherwise toolStrip2 is enabled as a whole. toolStrip3 is enabled in both cases.
        /// </summary>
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
        /// <summary>
        /// With editing, toolStrip2 stays enabled but only its buttons with text "Edit" or "Save"
        /// stay usable. Without editing, the whole strip is disabled. toolStrip3 is disabled in
        /// both cases.
        /// </summary>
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
        /// <summary>
        /// Turns off saving, sending and printing, then disables both tool strips as a whole.
        /// </summary>
        private void DisableButtons()
        {
            saveB.Enabled = false;
            saveToolStripMenuItem.Enabled = false;
            sendNoteToolStripMenuItem.Enabled = false;
            printPageSetupToolStripMenuItem.Enabled = false;
            printPreviewToolStripMenuItem.Enabled = false;
            printToolStripMenuItem.Enabled = false;
            DisableToolStrips();
        }
        private void f_ColorSelected(object sender, ColorSelectedArg e)
        {
            note_txt.SelectionColor = e.Color;
        }
        private void f_ColorSelected_backcolor(object sender, ColorSelectedArg e)
        {
            note_txt.SelectionBackColor = e.Color;
        }
        /// <summary>
        /// Returns the first desktop path that does not exist yet, made of text, a three-digit
        /// number and the imageFormatString suffix. For example, with shot000 and shot001 present
        /// and text "shot", it returns shot002 plus the suffix. After 999 the number widens to four
        /// digits. The loop runs until it finds a free name.
        /// </summary>
        private string Get_Numbering_Name(bool withText, string text = "")
        {
            string fileName = String.Empty;
            if (withText)
            {
                for (int number = 0; ; number++)
                {
                    string name = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                        text + number.ToString("000") + Properties.Settings.Default.imageFormatString);
                    FileInfo FilePath = new FileInfo(name);
                    if (!FilePath.Exists)
                    {
                        fileName = name; break;
                    }
                }
            }
            else
            {
                for (int number = 0; ; number++)
                {
                    string name = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                        number.ToString("000") + Properties.Settings.Default.imageFormatString);
                    FileInfo FilePath = new FileInfo(name);
                    if (!FilePath.Exists)
                    {
                        fileName = name; break;
                    }
                }
            }
            return fileName;
        }
        public Rectangle GetScreen()
        {
            return Screen.PrimaryScreen.WorkingArea;
        }
        /// <summary>
        /// Copies the screen pixels where the control sits, so any window covering it is captured
        /// too. Update first paints pending changes. The caller owns and must dispose the returned
        /// bitmap.
        /// </summary>
        public Bitmap Rtb_To_Bitmap(RichTextBox rtb)
        {
            rtb.Update();
            Bitmap bmp = new Bitmap(rtb.Width, rtb.Height);
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                gr.CopyFromScreen(rtb.PointToScreen(Point.Empty),
                  Point.Empty, rtb.Size);
            }
            return bmp;
        }
        public void Replace(string old_word, string new_word, bool matchCase, bool wholeWord)
        {
            ReplaceAll(note_txt, old_word, new_word, matchCase, wholeWord);
        }
        /// <summary>
        /// The matches are collected once from the text before any change. Each replacement moves
        /// later text by difference, so offset adds that shift. For example, replacing "ab" with
        /// "xyz" where matches sit at 0 and 5 selects the second one at 6. Regex.Escape makes the
        /// word literal, and \b limits it to whole words. The count is shown even when it is zero.
        /// </summary>
        public void ReplaceAll(RichTextBox myRtb, string word, string replacement, bool matchCase, bool wholeWord)
        {
            int offset = 0;
            int replaced = 0;
            int difference = replacement.Length - word.Length;
            var options = matchCase ? RegexOptions.None : RegexOptions.IgnoreCase;
            string escaped = Regex.Escape(word);
            string s = wholeWord ? @"\b" + escaped + @"\b" : escaped;
            var matches = Regex.Matches(myRtb.Text, s, options).OfType<Match>();
            foreach (var match in matches)
            {
                myRtb.Select(match.Index + offset, word.Length);
                offset += difference;
                myRtb.SelectedText = replacement;
                replaced++;
            }
            MessageBox.Show("Replaced " + replaced + " matches!");
        }
        /// <summary>
        /// Searches forward from start. A new term restarts from 0. A hit that repeats the previous
        /// one is stepped past, and a miss wraps to 0 through a recursive call. A hit is selected,
        /// and its end is stored in form.point for the next call.
        /// </summary>
        public void FindNext(Replace form, int start, string key, bool matchCase, bool wholeWord, bool wrapped = false)
        {
            try
            {
                bool keyChanged = false;
                if (oldKey != key)
                {
                    start = 0;
                    oldKey = key;
                    keyChanged = true;
                }

                // XOR on None works as OR here, because each flag is added at most once.
                RichTextBoxFinds finds = RichTextBoxFinds.None;
                if (matchCase)
                {
                    finds = finds ^ RichTextBoxFinds.MatchCase;
                }
                if (wholeWord)
                {
                    finds = finds ^ RichTextBoxFinds.WholeWord;
                }
                bool changedFinds = false;

                // finds is built without Reverse, so only a change of match case or whole word
                // restarts from the top.
                if (oldFinds != finds && (finds & RichTextBoxFinds.Reverse) != RichTextBoxFinds.Reverse)
                {
                    start = 0;
                    oldFinds = finds;
                    changedFinds = true;
                }

                int result = note_txt.Find(key, start, finds);

                // The same index as the last hit: -1 twice means nothing is found, and a hit that
                // ends at the last character stops here. Otherwise the search resumes just after
                // the hit, with wrapped set.
                if (result == point)
                {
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
                // With nothing after start, the search wraps to 0 and retries with wrapped set.
                // "Can't be found" is reported only when that wrapped retry from 0 also fails
                // after a change of term or options. The change flags are then reset, so the next
                // call starts fresh.
                if (result == -1)
                {
                    if (start == 0 && (keyChanged || changedFinds) && wrapped)
                    {
                        form.status = key + " can't be found";
                        oldKey = keyChanged ? String.Empty : oldKey;
                        oldFinds = changedFinds ? RichTextBoxFinds.None : oldFinds;
                        return;
                    }
                    start = 0;
                    form.status = "The end of the document has been reached";
                    FindNext(form, start, key, matchCase, wholeWord, true);
                }
                else
                {
                    // The next Find next starts right after the match. A hit at 10 for "abc" gives
                    // 13. The match is selected here, since Mono's Find does not select it.
                    note_txt.Select(result, key.Length);
                    form.point = result + key.Length;
                }
            }
            catch (Exception ex) { Error.Log(ex, "Failed to search next"); }
        }
        /// <summary>
        /// Searches backward over 0..end. A hit that repeats the previous one moves end back to it,
        /// and a miss wraps to the end of the text. The start of the hit is stored in form.point.
        /// </summary>
        public void FindPrevious(Replace form, int end, string key, bool matchCase, bool wholeWord, bool wrapped = false)
        {
            try
            {
                // Reaching the top wraps to the end of the text and searches again; the last hit is
                // forgotten, so a lone match is found again. An empty text has nothing to wrap to.
                if (end <= 0 && note_txt.TextLength > 0)
                {
                    end = note_txt.TextLength;
                    point = -1;
                    form.status = "The top of the document has been reached";
                    FindPrevious(form, end, key, matchCase, wholeWord);
                    return;
                }

                bool keyChanged = false;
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

                // finds always contains Reverse here, so this condition is never true and
                // changedFinds stays false.
                if (oldFinds != finds && (finds & RichTextBoxFinds.Reverse) != RichTextBoxFinds.Reverse)
                {
                    oldFinds = finds;
                    changedFinds = true;
                }

                // Searches backwards within 0..end. A hit at 20 for "abc" makes the next end 20.
                int result = note_txt.Find(key, 0, end, finds);

                // Same hit as last time: end is moved back to it and the search repeats.
                if (result == point)
                {
                    if (result == -1)
                    {
                        form.status = key + " can't be found";
                        return;
                    }
                    if (result >= 0)
                    {
                        end = point;
                        FindPrevious(form, end, key, matchCase, wholeWord);
                    }
                    return;
                }
                point = result;
                if (result == -1)
                {
                    // "Can't be found" is reported only when the miss came from a search over the
                    // whole text right after a new term. Any other miss wraps to the end and
                    // searches again.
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
                    form.point = result;
                }
            }
            catch (Exception ex) { Error.Log(ex, "Failed to search back-words"); }
        }
        private void ShowStat()
        {
            // Counts words the same way ShowStat's caller ShowFormat does: runs of non-whitespace
            // in the trimmed text, 0 when it is empty.
            string s = note_txt.Text.Trim(); int words = 0;
            int k = 0;
            while (k < s.Length)
            {
                while (k < s.Length && !char.IsWhiteSpace(s[k]))
                {
                    k++;
                }
                words++;
                while (k < s.Length && char.IsWhiteSpace(s[k]))
                {
                    k++;
                }
            }
            string textLength = note_txt.TextLength.ToString();
            string linesCount = note_txt.Lines.Length.ToString();
            // Creation and last-write times come from openedFilePath on disk, formatted as short
            // date plus short time. The statistics form is modal and is disposed when it closes.
            FileInfo fileInfo = new FileInfo(openedFilePath);
            string c = fileInfo.CreationTime.ToShortDateString() + " " + fileInfo.CreationTime.ToShortTimeString();
            string m = fileInfo.LastWriteTime.ToShortDateString() + " " + fileInfo.LastWriteTime.ToShortTimeString();
            using (StatisticsForm statisticsForm = new StatisticsForm(linesCount, textLength, words.ToString(), title_txt.Text, c, m))
            {
                statisticsForm.ShowDialog();
            }
        }
        /// <summary>
        /// show sets only the label's visibility. The timer follows the timeMain setting whatever
        /// show is, and the label text is refreshed once here in the timeformat setting.
        /// </summary>
        public void Time_label(bool show)
        {
            timeL.Visible = show;
            timeL.Text = DateTime.Now.ToString(Properties.Settings.Default.timeformat);
            time_timer.Enabled = Properties.Settings.Default.timeMain;
            if (time_timer.Enabled)
            {
                time_timer.Start();
            }
        }
        /// <summary>
        /// The chosen file is placed on the clipboard as a file drop list and pasted into note_txt.
        /// After that, the clipboard's earlier data object is put back.
        /// </summary>
        private void AddFiles()
        {
            try
            {
                using (OpenFileDialog o = new OpenFileDialog())
                {
                    o.Title = "Select File";
                    o.Filter = "All File|*.*";
                    if (o.ShowDialog() == DialogResult.OK)
                    {
                        StringCollection files = new StringCollection();
                        files.Add(o.FileName);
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
                    // FilterIndex is one-based, so 6 selects the combined "Image File" filter.
                    oInsertImageDlg.FilterIndex = 6;
                    if (oInsertImageDlg.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // Paste and clipboard restore happen inside the using block, so the
                            // image is still alive while it is pasted. A format that note_txt
                            // cannot paste inserts nothing, but the clipboard is still restored.
                            using (Image pPicture = Image.FromFile(oInsertImageDlg.FileName))
                            {
                                IDataObject dataObj = Clipboard.GetDataObject();
                                Clipboard.SetDataObject(pPicture);
                                DataFormats.Format myFormat = DataFormats.GetFormat(DataFormats.Bitmap);
                                if (note_txt.CanPaste(myFormat))
                                {
                                    note_txt.Paste(myFormat);
                                }
                                Clipboard.SetDataObject(dataObj);
                            }

                        }
                        catch (Exception ex) { Error.Log(ex, "Failed to add an image to the note"); }
                    }
                }
            }
            catch (Exception ex) { Error.Log(ex); }
        }
        /// <summary>
        /// Each print dialog first binds rtpc to note_txt, so it always prints the current box.
        /// </summary>
        public void Show_Print_Dlg()
        {
            rtpc.richTextBox = note_txt;
            rtpc.ShowPrintDlg();
        }
        public void Show_Page_Setup_Dlg()
        {
            rtpc.richTextBox = note_txt;
            rtpc.ShowPageSetupDlg();
        }
        public void Show_Page_Preview_Dlg()
        {
            rtpc.richTextBox = note_txt;
            rtpc.ShowPagePreviewDlg();
        }
        /// <summary>
        /// Builds an RTF fragment and inserts it at the selection. Cell right edges are given in
        /// twips: fixed at 1000 each, or, with autoSize, the client width minus 3 divided by
        /// columns and times 15 (twips per pixel at 96 DPI). For example, width 603 and 3 columns
        /// gives 200 * 15 = 3000, so the edges are at 3000, 6000 and 9000. With autoSize, zero
        /// columns throws DivideByZeroException, which is logged.
        /// </summary>
        public void Insert_Table(int rows, int columns, bool autoSize)
        {
            int pos = note_txt.SelectionStart;

            try
            {
                int iCellSize = -1;
                StringBuilder strTable = new StringBuilder();
                strTable.Append(@"{\rtf1");

                iCellSize = 1000; //as a static twip measurement 

                if (autoSize)
                    iCellSize = (note_txt.ClientSize.Width - 3) / columns * 15;

                // Each pass over rows emits one table row, and columns sets the number of cells in it.
                for (int i = 0; i < rows; i++)
                {
                    // Starts a row with cell gap 144 twips. Each column then adds border words for
                    // all four sides and its \cellx edge.
                    strTable.Append(@"\trowd\trgaph144");
                    for (int ii = 1; ii <= columns; ii++)
                    {
                        strTable.Append(@"\clbrdrt\brdrw15\brdrs\clbrdrl\brdrw15\brdrs\clbrdrb\brdrw15\brdrs\clbrdrr\brdrw15\brdrs");

                        strTable.Append(@"\cellx" + (ii * iCellSize).ToString());
                    }

                    strTable.Append(@"\intbl \cell \row");
                }

                strTable.Append(@"\pard");
                strTable.Append(@"}");

                note_txt.SelectedRtf = strTable.ToString();
                note_txt.SelectionStart = note_txt.Rtf.IndexOf(@"{\rtf1");
            }
            catch (Exception ex) { Error.Log(ex, "Error while generating a table"); }
            finally
            {
                // Runs whether the insert succeeded or not. It overrides the caret placement above
                // and sets the caret one past where it started.
                note_txt.SelectionStart = pos + 1;
            }
        }
        /// <summary>
        /// True only when pos lies past edge by more than 0 and at most SnapDist. With SnapDist 20
        /// and edge 0, pos 15 snaps, while pos 0 or -5 does not.
        /// </summary>
        bool DoSnap(int pos, int edge)
        {
            int num = pos - edge;
            return num > 0 && num <= SnapDist;
        }
        /// <summary>
        /// When snapping is on, an edge within SnapDist of the working area jumps to it. For right
        /// and bottom the arguments are swapped, so the gap is measured from the form's edge to the
        /// screen's edge, and Left or Top is recomputed so that edge lines up.
        /// </summary>
        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            if (Notes_Keeper.Properties.Settings.Default.snapMainWindow)
            {
                var screen = Screen.FromPoint(this.Location);
                if (DoSnap(Left, screen.WorkingArea.Left))
                    Left = screen.WorkingArea.Left;
                if (DoSnap(Top, screen.WorkingArea.Top))
                    Top = screen.WorkingArea.Top;
                if (DoSnap(screen.WorkingArea.Right, Right))
                {
                    Left = (screen.WorkingArea.Right) - this.Width;
                }
                if (DoSnap(screen.WorkingArea.Bottom, Bottom))
                {
                    Top = ((screen.WorkingArea.Bottom)) - this.Height;
                }
            }
        }
        protected override void WndProc(ref Message m)
        {
            // WM_SHOWME brings the window up and the message still goes on through the checks
            // below.
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                ShowMe();
            }

            // While read-only, the carets of both text boxes are hidden on every message the form
            // receives.
            if (bReadOnly)
            {
                HideCaret(note_txt.Handle);
                HideCaret(title_txt.Handle);
            }

            // Focus, key and left/right mouse messages sent to the form window
            // itself return here. They never reach the hotkey check or base.WndProc.
            if (m.Msg == WM_SETFOCUS || m.Msg == WM_KEYDOWN || m.Msg == WM_KEYUP ||
                        m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONUP || m.Msg == WM_LBUTTONDBLCLK ||
                       m.Msg == WM_RBUTTONDOWN || m.Msg == WM_RBUTTONUP || m.Msg == WM_RBUTTONDBLCLK)
            {
                return;
            }

            // 0x0312 is WM_HOTKEY. Only the hotkey whose key and modifiers match Reg's settings
            // toggles the window.
            if (m.Msg == 0x0312)
            {
                int KEYS = (int)m.LParam >> 16 & 0xFFFF; // retrieve high word of lParam

                KeyModifier MODS = (KeyModifier)((int)m.LParam & 0xFFFF); // retrieve low word of lParam

                if (KEYS == Properties.Settings.Default.hotKeyKey.GetHashCode() && MODS == (KeyModifier)Modifiers())

                {
                    // Visible and in front: allowVisible is set false before Hide, so
                    // SetVisibleCore keeps the window hidden. Visible but behind another window:
                    // TopMost is briefly set so Activate brings it forward, a minimized window is
                    // restored, and the old TopMost value is put back.
                    if (this.Visible)
                    {
                        if (IsActivated())
                        {
                            allowVisible = false;
                            this.Hide();
                        }
                        else
                        {
                            bool top = this.TopMost;
                            TopMost = true;
                            this.Activate();
                            if (this.WindowState == FormWindowState.Minimized)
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
            base.WndProc(ref m);
        }
        /// <summary>
        /// allowVisible must be true before Show, or SetVisibleCore would turn the show into a
        /// hide. Setting TopMost on and then back to its old value raises the window before
        /// Activate.
        /// </summary>
        private void ShowMe()
        {
            allowVisible = true;
            Show();
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            bool top = this.TopMost;
            TopMost = true;
            TopMost = top;
            Activate();
        }
    }
}
