using System.Windows.Forms;

namespace Notes_Keeper
{
    partial class FileEditor
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls that the code reads or writes and the menus and toolbars that carry
        /// the handlers. Controls the code sets but that have no handler here (zoom, indent, line
        /// spacing, super/subscript, word wrap, font size buttons) are created but not shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.time_timer = new Timer(this.components) { Interval = 1000 };
            this.FocusTimer = new Timer(this.components);
            this.note_cm = new ContextMenuStrip(this.components);
            this.note_txt = new FullRichtextBox { Dock = DockStyle.Fill, ContextMenuStrip = this.note_cm, HideSelection = false };
            this.Ruler = new TextRuler { Dock = DockStyle.Top };
            this.title_txt = new TextBox { Dock = DockStyle.Top };
            this.menuStrip1 = new MenuStrip();
            this.toolStrip1 = new ToolStrip();
            this.toolStrip2 = new ToolStrip();
            this.toolStrip3 = new ToolStrip();
            this.statusStrip1 = new StatusStrip();

            // File, Tools and Help menus
            this.noteToolStripMenuItem = new ToolStripMenuItem { Text = "&File" };
            this.saveToolStripMenuItem = new ToolStripMenuItem { Text = "&Save", ShortcutKeys = Keys.Control | Keys.S };
            this.toolStripMenuItem11 = new ToolStripSeparator();
            this.printPreviewToolStripMenuItem = new ToolStripMenuItem { Text = "Print preview" };
            this.printPageSetupToolStripMenuItem = new ToolStripMenuItem { Text = "Page setup" };
            this.printToolStripMenuItem = new ToolStripMenuItem { Text = "&Print" };
            this.toolStripMenuItem7 = new ToolStripSeparator();
            this.sendNoteToolStripMenuItem = new ToolStripMenuItem { Text = "Send" };
            this.asemailToolStripMenuItem = new ToolStripMenuItem { Text = "As e-mail" };
            this.asattachmentToolStripMenuItem = new ToolStripMenuItem { Text = "As attachment" };
            this.takeAScreenshotOfTheEditorToolStripMenuItem = new ToolStripMenuItem { Text = "Take a screenshot of the editor" };
            this.toolStripMenuItem13 = new ToolStripSeparator();
            this.openMainFolderToolStripMenuItem = new ToolStripMenuItem { Text = "Open program folder" };
            this.restartToolStripMenuItem = new ToolStripMenuItem { Text = "Restart" };
            this.minimizeToTrayToolStripMenuItem = new ToolStripMenuItem { Text = "Minimize to tray" };
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem { Text = "E&xit" };
            this.toolsToolStripMenuItem = new ToolStripMenuItem { Text = "&Tools" };
            this.fullscreenToolStripMenuItem = new ToolStripMenuItem { Text = "Full screen" };
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.optionsToolStripMenuItem = new ToolStripMenuItem { Text = "Options" };
            this.helpToolStripMenuItem = new ToolStripMenuItem { Text = "&Help" };
            this.readMeToolStripMenuItem = new ToolStripMenuItem { Text = "Read me" };
            this.donateToolStripMenuItem = new ToolStripMenuItem { Text = "Donate" };
            this.toolStripMenuItem6 = new ToolStripSeparator();
            this.aboutToolStripMenuItem = new ToolStripMenuItem { Text = "About" };
            this.sendNoteToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.asemailToolStripMenuItem, this.asattachmentToolStripMenuItem });
            this.noteToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.saveToolStripMenuItem, this.toolStripMenuItem11, this.printPreviewToolStripMenuItem,
                this.printPageSetupToolStripMenuItem, this.printToolStripMenuItem, this.toolStripMenuItem7,
                this.sendNoteToolStripMenuItem, this.takeAScreenshotOfTheEditorToolStripMenuItem, this.toolStripMenuItem13,
                this.openMainFolderToolStripMenuItem, this.restartToolStripMenuItem, this.minimizeToTrayToolStripMenuItem,
                this.toolStripMenuItem1, this.exitToolStripMenuItem });
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.fullscreenToolStripMenuItem, this.toolStripMenuItem3, this.optionsToolStripMenuItem });
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.readMeToolStripMenuItem, this.donateToolStripMenuItem, this.toolStripMenuItem6, this.aboutToolStripMenuItem });
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.noteToolStripMenuItem, this.toolsToolStripMenuItem, this.helpToolStripMenuItem });

            // The editor's context menu
            this.undoToolStripMenuItem = new ToolStripMenuItem { Text = "Undo" };
            this.redoToolStripMenuItem1 = new ToolStripMenuItem { Text = "Redo" };
            this.toolStripSeparator18 = new ToolStripSeparator();
            this.cuttoolstripmi = new ToolStripMenuItem { Text = "Cut" };
            this.copytoolstripmi = new ToolStripMenuItem { Text = "Copy" };
            this.pasteplaintextToolStripMenuItem = new ToolStripMenuItem { Text = "Paste" };
            this.toolStripSeparator19 = new ToolStripSeparator();
            this.selectAllToolStripMenuItem = new ToolStripMenuItem { Text = "Select all" };
            this.clearAllToolStripMenuItem = new ToolStripMenuItem { Text = "Clear all" };
            this.toolStripSeparator20 = new ToolStripSeparator();
            this.formattingToolStripMenuItem1 = new ToolStripMenuItem { Text = "Formatting" };
            this.boldToolStripMenuItem1 = new ToolStripMenuItem { Text = "Bold" };
            this.italicToolStripMenuItem1 = new ToolStripMenuItem { Text = "Italic" };
            this.underlineToolStripMenuItem1 = new ToolStripMenuItem { Text = "Underline" };
            this.strikeoutToolStripMenuItem = new ToolStripMenuItem { Text = "Strikeout" };
            this.changeCaseToolStripMenuItem = new ToolStripMenuItem { Text = "Change case" };
            this.uPPERCaseToolStripMenuItem = new ToolStripMenuItem { Text = "UPPER CASE" };
            this.lowerCaseToolStripMenuItem = new ToolStripMenuItem { Text = "lower case" };
            this.sentenceCaseToolStripMenuItem = new ToolStripMenuItem { Text = "Sentence case" };
            this.capitalizedCaseToolStripMenuItem = new ToolStripMenuItem { Text = "Capitalized Case" };
            this.iNVERTEDCASEToolStripMenuItem = new ToolStripMenuItem { Text = "iNVERTED cASE" };
            this.alignTextToolStripMenuItem = new ToolStripMenuItem { Text = "Align text" };
            this.toLeftToolStripMenuItem = new ToolStripMenuItem { Text = "Left" };
            this.toCenterToolStripMenuItem = new ToolStripMenuItem { Text = "Center" };
            this.toRightToolStripMenuItem = new ToolStripMenuItem { Text = "Right" };
            this.justifyToolStripMenuItem = new ToolStripMenuItem { Text = "Justify" };
            this.fontToolStripMenuItem = new ToolStripMenuItem { Text = "Font" };
            this.changeSelectedTextFontToolStripMenuItem = new ToolStripMenuItem { Text = "Change selected text font" };
            this.dateTimeToolStripMenuItem = new ToolStripMenuItem { Text = "Date / time" };
            this.addDateToolStripMenuItem = new ToolStripMenuItem { Text = "Add date" };
            this.addTimeToolStripMenuItem = new ToolStripMenuItem { Text = "Add time" };
            this.addDateTimeToolStripMenuItem = new ToolStripMenuItem { Text = "Add date and time" };
            this.toolStripSeparator24 = new ToolStripSeparator();
            this.addItemsToolStripMenuItem = new ToolStripMenuItem { Text = "Insert" };
            this.tableToolStripMenuItem = new ToolStripMenuItem { Text = "Table" };
            this.imageToolStripMenuItem = new ToolStripMenuItem { Text = "Image" };
            this.textToolStripMenuItem = new ToolStripMenuItem { Text = "Text from a file" };
            this.fileToolStripMenuItem = new ToolStripMenuItem { Text = "File" };
            this.addCharactersToolStripMenuItem = new ToolStripMenuItem { Text = "Add characters" };
            this.bracketsToolStripMenuItem = new ToolStripMenuItem { Text = "Brackets" };
            this.toolStripMenuItem21 = new ToolStripMenuItem { Text = "(" };
            this.toolStripMenuItem22 = new ToolStripMenuItem { Text = ")" };
            this.toolStripMenuItem23 = new ToolStripMenuItem { Text = "[" };
            this.toolStripMenuItem24 = new ToolStripMenuItem { Text = "]" };
            this.toolStripMenuItem25 = new ToolStripMenuItem { Text = "{" };
            this.toolStripMenuItem26 = new ToolStripMenuItem { Text = "}" };
            this.toolStripMenuItem27 = new ToolStripMenuItem { Text = "<" };
            this.toolStripMenuItem28 = new ToolStripMenuItem { Text = ">" };
            this.toolStripSeparator25 = new ToolStripSeparator();
            this.searchToolStripMenuItem = new ToolStripMenuItem { Text = "Search" };
            this.noteSearchToolStripMenuItem = new ToolStripMenuItem { Text = "In this file" };
            this.searchThisNoteForToolStripMenuItem = new ToolStripMenuItem { Text = "Find" };
            this.replaceToolStripMenuItem = new ToolStripMenuItem { Text = "Find and replace" };
            this.webSearchToolStripMenuItem = new ToolStripMenuItem { Text = "On the web" };
            this.searchGoogleForToolStripMenuItem1 = new ToolStripMenuItem { Text = "Google" };
            this.searchBingForToolStripMenuItem1 = new ToolStripMenuItem { Text = "Bing" };
            this.searchYahooForToolStripMenuItem = new ToolStripMenuItem { Text = "Yahoo" };
            this.searchDuckDuckGoToolStripMenuItem = new ToolStripMenuItem { Text = "DuckDuckGo" };
            this.searchWikipediaForToolStripMenuItem = new ToolStripMenuItem { Text = "Wikipedia" };
            this.searchIMDBForToolStripMenuItem = new ToolStripMenuItem { Text = "IMDB" };
            this.searchYoutubeForToolStripMenuItem = new ToolStripMenuItem { Text = "YouTube" };
            this.searchOnelookForToolStripMenuItem = new ToolStripMenuItem { Text = "OneLook" };
            this.formattingToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { this.boldToolStripMenuItem1, this.italicToolStripMenuItem1, this.underlineToolStripMenuItem1, this.strikeoutToolStripMenuItem });
            this.changeCaseToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.uPPERCaseToolStripMenuItem, this.lowerCaseToolStripMenuItem, this.sentenceCaseToolStripMenuItem, this.capitalizedCaseToolStripMenuItem, this.iNVERTEDCASEToolStripMenuItem });
            this.alignTextToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.toLeftToolStripMenuItem, this.toCenterToolStripMenuItem, this.toRightToolStripMenuItem, this.justifyToolStripMenuItem });
            this.fontToolStripMenuItem.DropDownItems.Add(this.changeSelectedTextFontToolStripMenuItem);
            this.dateTimeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.addDateToolStripMenuItem, this.addTimeToolStripMenuItem, this.addDateTimeToolStripMenuItem });
            this.addItemsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.tableToolStripMenuItem, this.imageToolStripMenuItem, this.textToolStripMenuItem, this.fileToolStripMenuItem });
            this.bracketsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolStripMenuItem21, this.toolStripMenuItem22, this.toolStripMenuItem23, this.toolStripMenuItem24,
                this.toolStripMenuItem25, this.toolStripMenuItem26, this.toolStripMenuItem27, this.toolStripMenuItem28 });
            this.addCharactersToolStripMenuItem.DropDownItems.Add(this.bracketsToolStripMenuItem);
            this.noteSearchToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.searchThisNoteForToolStripMenuItem, this.replaceToolStripMenuItem });
            this.webSearchToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.searchGoogleForToolStripMenuItem1, this.searchBingForToolStripMenuItem1, this.searchYahooForToolStripMenuItem,
                this.searchDuckDuckGoToolStripMenuItem, this.searchWikipediaForToolStripMenuItem, this.searchIMDBForToolStripMenuItem,
                this.searchYoutubeForToolStripMenuItem, this.searchOnelookForToolStripMenuItem });
            this.searchToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.noteSearchToolStripMenuItem, this.webSearchToolStripMenuItem });
            this.note_cm.Items.AddRange(new ToolStripItem[] {
                this.undoToolStripMenuItem, this.redoToolStripMenuItem1, this.toolStripSeparator18,
                this.cuttoolstripmi, this.copytoolstripmi, this.pasteplaintextToolStripMenuItem, this.toolStripSeparator19,
                this.selectAllToolStripMenuItem, this.clearAllToolStripMenuItem, this.toolStripSeparator20,
                this.formattingToolStripMenuItem1, this.changeCaseToolStripMenuItem, this.alignTextToolStripMenuItem,
                this.fontToolStripMenuItem, this.dateTimeToolStripMenuItem, this.toolStripSeparator24,
                this.addItemsToolStripMenuItem, this.addCharactersToolStripMenuItem, this.toolStripSeparator25, this.searchToolStripMenuItem });
            // Set by the code (hidden for text files) but with no handler of their own here
            this.protectTextToolStripMenuItem = new ToolStripMenuItem();
            this.colorToolStripMenuItem = new ToolStripMenuItem();

            // File toolbar
            this.saveB = new ToolStripButton { Text = "Save" };
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.printpreviewB = new ToolStripButton { Text = "Preview" };
            this.printsetupB = new ToolStripButton { Text = "Page setup" };
            this.printB = new ToolStripButton { Text = "Print" };
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.sendasemailB = new ToolStripButton { Text = "E-mail" };
            this.sendasattB = new ToolStripButton { Text = "Attachment" };
            this.screenshotB = new ToolStripButton { Text = "Screenshot" };
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
                this.saveB, this.toolStripSeparator5, this.printpreviewB, this.printsetupB, this.printB,
                this.toolStripSeparator10, this.sendasemailB, this.sendasattB, this.screenshotB });

            // Window toolbar
            this.topmostB = new ToolStripButton { Text = "Always on top" };
            this.transparentB = new ToolStripButton { Text = "Transparent" };
            this.fullscreenB = new ToolStripButton { Text = "Full screen" };
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.topmostB, this.transparentB, this.fullscreenB });

            // Formatting toolbar
            this.undoB = new ToolStripButton { Text = "Undo" };
            this.redoB = new ToolStripButton { Text = "Redo" };
            this.toolStripSeparator28 = new ToolStripSeparator();
            this.cutToolStripButton = new ToolStripButton { Text = "Cut" };
            this.copyToolStripButton = new ToolStripButton { Text = "Copy" };
            this.pasteTextToolStripButton = new ToolStripSplitButton { Text = "Paste" };
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.font_cmb = new ToolStripComboBox { AutoCompleteMode = AutoCompleteMode.SuggestAppend, AutoCompleteSource = AutoCompleteSource.CustomSource };
            this.size_cmb = new ToolStripComboBox { AutoSize = false, Width = 50 };
            this.size_cmb.Items.AddRange(new object[] { "8", "9", "10", "11", "12", "14", "16", "18", "20", "22", "24", "26", "28", "36", "48", "72" });
            this.color_cmb = new ExHtmlEditor.ColorPicker.ThemeColorPickerToolStripSplitButton { Text = "Color" };
            this.toolStripSeparator30 = new ToolStripSeparator();
            this.boldB = new ToolStripButton { Text = "B" };
            this.italicB = new ToolStripButton { Text = "I" };
            this.underlineB = new ToolStripButton { Text = "U" };
            this.strikethroughB = new ToolStripButton { Text = "S" };
            this.toolStripSeparator33 = new ToolStripSeparator();
            this.morebullets = new ToolStripSplitButton { Text = "Bullets" };
            this.normalToolStripMenuItem1 = new ToolStripMenuItem { Text = "•" };
            this.orderListToolStripMenuItem = new ToolStripMenuItem { Text = "1." };
            this.zeroToolStripMenuItem = new ToolStripMenuItem { Text = "01." };
            this.letterBulletsToolStripMenuItem = new ToolStripMenuItem { Text = "Letters" };
            this.lowercaseLetterToolStripMenuItem = new ToolStripMenuItem { Text = "a)" };
            this.uppercaseLetterToolStripMenuItem = new ToolStripMenuItem { Text = "A)" };
            this.aBCToolStripMenuItem2 = new ToolStripMenuItem { Text = "a." };
            this.aBCToolStripMenuItem1 = new ToolStripMenuItem { Text = "A." };
            this.aBCToolStripMenuItem6 = new ToolStripMenuItem { Text = "(a)" };
            this.romanBulletsToolStripMenuItem = new ToolStripMenuItem { Text = "Roman" };
            this.lowercaseRomanToolStripMenuItem = new ToolStripMenuItem { Text = "i)" };
            this.uppercaseRomanToolStripMenuItem = new ToolStripMenuItem { Text = "I)" };
            this.iiiiiiToolStripMenuItem1 = new ToolStripMenuItem { Text = "i." };
            this.iIIIIIToolStripMenuItem2 = new ToolStripMenuItem { Text = "I." };
            this.letterBulletsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.lowercaseLetterToolStripMenuItem, this.uppercaseLetterToolStripMenuItem, this.aBCToolStripMenuItem2, this.aBCToolStripMenuItem1, this.aBCToolStripMenuItem6 });
            this.romanBulletsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.lowercaseRomanToolStripMenuItem, this.uppercaseRomanToolStripMenuItem, this.iiiiiiToolStripMenuItem1, this.iIIIIIToolStripMenuItem2 });
            this.morebullets.DropDownItems.AddRange(new ToolStripItem[] { this.normalToolStripMenuItem1, this.orderListToolStripMenuItem, this.zeroToolStripMenuItem, this.letterBulletsToolStripMenuItem, this.romanBulletsToolStripMenuItem });
            this.toolStripSeparator34 = new ToolStripSeparator();
            this.alignleftB = new ToolStripButton { Text = "Left" };
            this.aligncenterB = new ToolStripButton { Text = "Center" };
            this.alignrightB = new ToolStripButton { Text = "Right" };
            this.justifyB = new ToolStripButton { Text = "Justify" };
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.case_dropB = new ToolStripDropDownButton { Text = "Case" };
            this.toUpperToolStripMenuItem = new ToolStripMenuItem { Text = "UPPER CASE" };
            this.toLowerToolStripMenuItem = new ToolStripMenuItem { Text = "lower case" };
            this.toSentenceCaseToolStripMenuItem = new ToolStripMenuItem { Text = "Sentence case" };
            this.toTitleCaseToolStripMenuItem = new ToolStripMenuItem { Text = "Title Case" };
            this.toINVERTCaseToolStripMenuItem = new ToolStripMenuItem { Text = "iNVERT cASE" };
            this.case_dropB.DropDownItems.AddRange(new ToolStripItem[] { this.toUpperToolStripMenuItem, this.toLowerToolStripMenuItem, this.toSentenceCaseToolStripMenuItem, this.toTitleCaseToolStripMenuItem, this.toINVERTCaseToolStripMenuItem });
            this.insertB = new ToolStripDropDownButton { Text = "Insert" };
            this.insertTableToolStripMenuItem = new ToolStripMenuItem { Text = "Table" };
            this.insertImageToolStripMenuItem = new ToolStripMenuItem { Text = "Image" };
            this.insertTextToolStripMenuItem = new ToolStripMenuItem { Text = "Text from a file" };
            this.insertFileToolStripMenuItem = new ToolStripMenuItem { Text = "File" };
            this.insertB.DropDownItems.AddRange(new ToolStripItem[] { this.insertTableToolStripMenuItem, this.insertImageToolStripMenuItem, this.insertTextToolStripMenuItem, this.insertFileToolStripMenuItem });
            this.toolStripSeparator14 = new ToolStripSeparator();
            this.statB = new ToolStripButton { Text = "Statistics" };
            this.toolStrip3.Items.AddRange(new ToolStripItem[] {
                this.undoB, this.redoB, this.toolStripSeparator28, this.cutToolStripButton, this.copyToolStripButton,
                this.pasteTextToolStripButton, this.toolStripSeparator6, this.font_cmb, this.size_cmb, this.color_cmb,
                this.toolStripSeparator30, this.boldB, this.italicB, this.underlineB, this.strikethroughB,
                this.toolStripSeparator33, this.morebullets, this.toolStripSeparator34, this.alignleftB, this.aligncenterB,
                this.alignrightB, this.justifyB, this.toolStripSeparator11, this.case_dropB, this.insertB,
                this.toolStripSeparator14, this.statB });
            // Set by the code but with no handler of their own here
            this.zoominB = new ToolStripButton();
            this.zoomoutB = new ToolStripButton();
            this.defaultzoomB = new ToolStripButton();
            this.increaseFontB = new ToolStripButton();
            this.decreaseFontB = new ToolStripButton();
            this.superscriptB = new ToolStripButton();
            this.subscriptB = new ToolStripButton();
            this.decreaseIndentB = new ToolStripButton();
            this.wrapTextB = new ToolStripButton();
            this.oneptB = new ToolStripMenuItem();
            this.one15ptB = new ToolStripMenuItem();
            this.one50ptB = new ToolStripMenuItem();
            this.twoptB = new ToolStripMenuItem();
            this.two50ptB = new ToolStripMenuItem();
            this.threeptB = new ToolStripMenuItem();
            this.addSpaceBeforeParagraphToolStripMenuItem = new ToolStripMenuItem { Text = "Add space before paragraph" };
            this.addSpaceAfterParagraphsToolStripMenuItem = new ToolStripMenuItem { Text = "Add space after paragraphs" };

            // Status bar
            this.fullpath = new ToolStripStatusLabel();
            this.textLength = new ToolStripStatusLabel();
            this.textLines = new ToolStripStatusLabel();
            this.textWordsL = new ToolStripStatusLabel();
            this.textLine = new ToolStripStatusLabel();
            this.textColumn = new ToolStripStatusLabel();
            this.positionL = new ToolStripStatusLabel();
            this.textSelection = new ToolStripStatusLabel();
            this.timeL = new ToolStripStatusLabel();
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.fullpath, this.textLength, this.textLines, this.textWordsL, this.textLine, this.textColumn,
                this.positionL, this.textSelection, this.timeL });

            // Handlers
            this.saveB.Click += new System.EventHandler(this.SaveB_Click);
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.SaveB_Click);
            this.printpreviewB.Click += new System.EventHandler(this.PagePreview_Click);
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.PagePreview_Click);
            this.printsetupB.Click += new System.EventHandler(this.PageSetup_Click);
            this.printPageSetupToolStripMenuItem.Click += new System.EventHandler(this.PageSetup_Click);
            this.printB.Click += new System.EventHandler(this.Print_Click);
            this.printToolStripMenuItem.Click += new System.EventHandler(this.Print_Click);
            this.sendasemailB.Click += new System.EventHandler(this.asemailToolStripMenuItem_Click);
            this.asemailToolStripMenuItem.Click += new System.EventHandler(this.asemailToolStripMenuItem_Click);
            this.sendasattB.Click += new System.EventHandler(this.asattachmentToolStripMenuItem_Click);
            this.asattachmentToolStripMenuItem.Click += new System.EventHandler(this.asattachmentToolStripMenuItem_Click);
            this.screenshotB.Click += new System.EventHandler(this.saveAsImageToolStripMenuItem_Click);
            this.takeAScreenshotOfTheEditorToolStripMenuItem.Click += new System.EventHandler(this.saveAsImageToolStripMenuItem_Click);
            this.openMainFolderToolStripMenuItem.Click += new System.EventHandler(this.openMainFolderToolStripMenuItem_Click);
            this.restartToolStripMenuItem.Click += new System.EventHandler(this.restartToolStripMenuItem_Click);
            this.minimizeToTrayToolStripMenuItem.Click += new System.EventHandler(this.minimizeToTrayToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.fullscreenB.Click += new System.EventHandler(this.fullscreenB_Click);
            this.fullscreenToolStripMenuItem.Click += new System.EventHandler(this.fullscreenB_Click);
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            this.readMeToolStripMenuItem.Click += new System.EventHandler(this.readMeToolStripMenuItem_Click);
            this.donateToolStripMenuItem.Click += new System.EventHandler(this.donateToolStripMenuItem_Click);
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            this.topmostB.Click += new System.EventHandler(this.topmostB_Click);
            this.transparentB.Click += new System.EventHandler(this.transB_Click);
            this.undoB.Click += new System.EventHandler(this.undoB_Click);
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoB_Click);
            this.redoB.Click += new System.EventHandler(this.redoB_Click);
            this.redoToolStripMenuItem1.Click += new System.EventHandler(this.redoB_Click);
            this.cutToolStripButton.Click += new System.EventHandler(this.cutToolStripButton_Click);
            this.cuttoolstripmi.Click += new System.EventHandler(this.cutToolStripButton_Click);
            this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
            this.copytoolstripmi.Click += new System.EventHandler(this.copyToolStripButton_Click);
            this.pasteTextToolStripButton.ButtonClick += new System.EventHandler(this.pasteplaintextToolStripMenuItem_Click);
            this.pasteplaintextToolStripMenuItem.Click += new System.EventHandler(this.pasteplaintextToolStripMenuItem_Click);
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            this.font_cmb.SelectedIndexChanged += new System.EventHandler(this.font_cmb_SelectedIndexChanged);
            this.size_cmb.SelectedIndexChanged += new System.EventHandler(this.size_cmb_SelectedIndexChanged);
            this.color_cmb.ColorSelected += this.themeColorPickerToolStripSplitButton1_ColorSelected;
            this.boldB.Click += new System.EventHandler(this.boldB_Click);
            this.boldToolStripMenuItem1.Click += new System.EventHandler(this.boldB_Click);
            this.italicB.Click += new System.EventHandler(this.italicB_Click);
            this.italicToolStripMenuItem1.Click += new System.EventHandler(this.italicB_Click);
            this.underlineB.Click += new System.EventHandler(this.underlineB_Click);
            this.underlineToolStripMenuItem1.Click += new System.EventHandler(this.underlineB_Click);
            this.strikethroughB.Click += new System.EventHandler(this.strikethroughB_Click);
            this.strikeoutToolStripMenuItem.Click += new System.EventHandler(this.strikethroughB_Click);
            this.morebullets.ButtonClick += new System.EventHandler(this.numberbulletsB_Click);
            this.orderListToolStripMenuItem.Click += new System.EventHandler(this.numberbulletsB_Click);
            this.normalToolStripMenuItem1.Click += new System.EventHandler(this.normalToolStripMenuItem1_Click);
            this.zeroToolStripMenuItem.Click += new System.EventHandler(this.zeroToolStripMenuItem_Click);
            this.lowercaseLetterToolStripMenuItem.Click += new System.EventHandler(this.lowercaseLetterToolStripMenuItem_Click);
            this.uppercaseLetterToolStripMenuItem.Click += new System.EventHandler(this.uppercaseLetterToolStripMenuItem_Click);
            this.aBCToolStripMenuItem2.Click += new System.EventHandler(this.aBCToolStripMenuItem_Click);
            this.aBCToolStripMenuItem1.Click += new System.EventHandler(this.aBCToolStripMenuItem1_Click);
            this.aBCToolStripMenuItem6.Click += new System.EventHandler(this.aBCToolStripMenuItem6_Click);
            this.lowercaseRomanToolStripMenuItem.Click += new System.EventHandler(this.lowercaseRomanToolStripMenuItem_Click);
            this.uppercaseRomanToolStripMenuItem.Click += new System.EventHandler(this.uppercaseRomanToolStripMenuItem_Click);
            this.iiiiiiToolStripMenuItem1.Click += new System.EventHandler(this.iIiIiiToolStripMenuItem_Click);
            this.iIIIIIToolStripMenuItem2.Click += new System.EventHandler(this.iIIIIIToolStripMenuItem1_Click);
            this.alignleftB.Click += new System.EventHandler(this.alignLeft_Click);
            this.toLeftToolStripMenuItem.Click += new System.EventHandler(this.alignLeft_Click);
            this.aligncenterB.Click += new System.EventHandler(this.alignCenter_Click);
            this.toCenterToolStripMenuItem.Click += new System.EventHandler(this.alignCenter_Click);
            this.alignrightB.Click += new System.EventHandler(this.alignRight_Click);
            this.toRightToolStripMenuItem.Click += new System.EventHandler(this.alignRight_Click);
            this.justifyB.Click += new System.EventHandler(this.justifyB_Click);
            this.justifyToolStripMenuItem.Click += new System.EventHandler(this.justifyB_Click);
            this.toUpperToolStripMenuItem.Click += new System.EventHandler(this.toUpperToolStripMenuItem_Click);
            this.uPPERCaseToolStripMenuItem.Click += new System.EventHandler(this.toUpperToolStripMenuItem_Click);
            this.toLowerToolStripMenuItem.Click += new System.EventHandler(this.toLowerToolStripMenuItem_Click);
            this.lowerCaseToolStripMenuItem.Click += new System.EventHandler(this.toLowerToolStripMenuItem_Click);
            this.toSentenceCaseToolStripMenuItem.Click += new System.EventHandler(this.toSentenceCaseToolStripMenuItem_Click);
            this.sentenceCaseToolStripMenuItem.Click += new System.EventHandler(this.toSentenceCaseToolStripMenuItem_Click);
            this.toTitleCaseToolStripMenuItem.Click += new System.EventHandler(this.toTitleCaseToolStripMenuItem_Click);
            this.capitalizedCaseToolStripMenuItem.Click += new System.EventHandler(this.toTitleCaseToolStripMenuItem_Click);
            this.toINVERTCaseToolStripMenuItem.Click += new System.EventHandler(this.toINVERTCaseToolStripMenuItem_Click);
            this.iNVERTEDCASEToolStripMenuItem.Click += new System.EventHandler(this.toINVERTCaseToolStripMenuItem_Click);
            this.insertTableToolStripMenuItem.Click += new System.EventHandler(this.insertTable_Click);
            this.tableToolStripMenuItem.Click += new System.EventHandler(this.insertTable_Click);
            this.insertImageToolStripMenuItem.Click += new System.EventHandler(this.insertImage_Click);
            this.imageToolStripMenuItem.Click += new System.EventHandler(this.insertImage_Click);
            this.insertTextToolStripMenuItem.Click += new System.EventHandler(this.InsertText_Click);
            this.textToolStripMenuItem.Click += new System.EventHandler(this.InsertText_Click);
            this.insertFileToolStripMenuItem.Click += new System.EventHandler(this.insertFile_Click);
            this.fileToolStripMenuItem.Click += new System.EventHandler(this.insertFile_Click);
            this.statB.Click += new System.EventHandler(this.statB_Click);
            this.changeSelectedTextFontToolStripMenuItem.Click += new System.EventHandler(this.changeSelectedTextFontToolStripMenuItem_Click);
            this.addDateToolStripMenuItem.Click += new System.EventHandler(this.addDateToolStripMenuItem_Click);
            this.addTimeToolStripMenuItem.Click += new System.EventHandler(this.addTimeToolStripMenuItem_Click);
            this.addDateTimeToolStripMenuItem.Click += new System.EventHandler(this.addDateTimeToolStripMenuItem_Click);
            this.bracketsToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.bracketsToolStripMenuItem_DropDownItemClicked);
            this.searchThisNoteForToolStripMenuItem.Click += new System.EventHandler(this.searchThisNoteForToolStripMenuItem_Click);
            this.replaceToolStripMenuItem.Click += new System.EventHandler(this.replaceToolStripMenuItem_Click);
            this.searchGoogleForToolStripMenuItem1.Click += new System.EventHandler(this.searchGoogleForToolStripMenuItem1_Click);
            this.searchBingForToolStripMenuItem1.Click += new System.EventHandler(this.searchBingForToolStripMenuItem1_Click);
            this.searchYahooForToolStripMenuItem.Click += new System.EventHandler(this.searchYahooForToolStripMenuItem_Click);
            this.searchDuckDuckGoToolStripMenuItem.Click += new System.EventHandler(this.searchDuckDuckGoToolStripMenuItem_Click);
            this.searchWikipediaForToolStripMenuItem.Click += new System.EventHandler(this.searchWikipediaForToolStripMenuItem_Click);
            this.searchIMDBForToolStripMenuItem.Click += new System.EventHandler(this.searchIMDBForToolStripMenuItem_Click);
            this.searchYoutubeForToolStripMenuItem.Click += new System.EventHandler(this.searchYoutubeForToolStripMenuItem_Click);
            this.searchOnelookForToolStripMenuItem.Click += new System.EventHandler(this.searchOnelookForToolStripMenuItem_Click);
            this.note_txt.TextChanged += new System.EventHandler(this.note_txt_TextChanged);
            this.note_txt.SelectionChanged += new System.EventHandler(this.note_txt_SelectionChanged);
            this.note_txt.LinkClicked += new LinkClickedEventHandler(this.note_txt_LinkClicked);
            this.title_txt.TextChanged += new System.EventHandler(this.title_txt_TextChanged);
            this.time_timer.Tick += new System.EventHandler(this.time_timer_Tick);

            // The form: the editor fills what the bars and the title box leave
            this.ClientSize = new System.Drawing.Size(1100, 640);
            this.Controls.Add(this.note_txt);
            this.Controls.Add(this.Ruler);
            this.Controls.Add(this.title_txt);
            this.Controls.Add(this.toolStrip3);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.KeyPreview = true;
            this.Name = "FileEditor";
            this.Text = "Notes Keeper";
            this.Load += new System.EventHandler(this.FileEditor_Load);
            this.FormClosing += new FormClosingEventHandler(this.FileEditor_FormClosing);
            this.KeyUp += new KeyEventHandler(this.FileEditor_KeyUp);
            this.Resize += new System.EventHandler(this.FileEditor_Resize);
        }
    }
}
