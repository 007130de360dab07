using System.Drawing;
using System.Windows.Forms;
using Notes_Keeper.Properties;

namespace Notes_Keeper
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            Properties.Settings.Default.PropertyChanged -= Default_PropertyChanged;
            base.Dispose(disposing);
        }

        static ToolStripButton Button(string text, Image image, System.EventHandler click)
        {
            return new ToolStripButton(text, image, click) { DisplayStyle = ToolStripItemDisplayStyle.Image };
        }

        /// <summary>Mono's drop-down and split button constructors drop the items given to them: they are added here.</summary>
        static T Drop<T>(T button, params ToolStripItem[] items) where T : ToolStripDropDownItem
        {
            button.DropDownItems.AddRange(items);
            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            return button;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            // images indexed by the tree: 0 folder, 1 note, 2 tag, 6 note in the recycle bin,
            // 7 and 8 an open folder with and without items
            this.imageList1 = new ImageList(this.components) { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            this.imageList1.Images.AddRange(new Image[] { Resources.Folder_16px, Resources.Note_16, Resources.Tags_16px, Resources.Database_16px,
                Resources.Star_Filled_16px, Resources.Full_trash_16px, Resources.Delete_file_16, Resources.Open_box_30, Resources.Folder_16px });

            this.autosave_timer = new Timer(this.components);
            this.autosave_timer.Tick += this.autosave_timer_Tick;
            this.FocusTimer = new Timer(this.components) { Interval = 50 };
            this.FocusTimer.Tick += this.FocusTimer_Tick;
            this.passwordTimer = new Timer(this.components) { Interval = 100 };
            this.passwordTimer.Tick += this.passwordTimer_Tick;
            this.time_timer = new Timer(this.components) { Interval = 1000 };
            this.time_timer.Tick += this.time_timer_Tick;

            #region menuStrip1

            this.newNoteToolStripMenuItem = new ToolStripMenuItem("&Note", Resources.Note_16, this.newNoteToolStripMenuItem_Click) { ShortcutKeys = Keys.Control | Keys.N };
            this.newFolderToolStripMenuItem = new ToolStripMenuItem("&Folder", Resources.Add_folder_16, this.addfolderB_Click);
            this.newToolStripMenuItem = new ToolStripMenuItem("&New", null, this.newNoteToolStripMenuItem, this.newFolderToolStripMenuItem);
            this.saveToolStripMenuItem = new ToolStripMenuItem("&Save", Resources.Save_16px, this.SaveB_Click) { ShortcutKeys = Keys.Control | Keys.S, Enabled = false };
            this.printToolStripMenuItem = new ToolStripMenuItem("&Print", Resources.Print_16px, this.Print_Click) { ShortcutKeys = Keys.Control | Keys.P };
            this.printPreviewToolStripMenuItem = new ToolStripMenuItem("Print pre&view", Resources.Preview_pane_16, this.PagePreview_Click);
            this.printPageSetupToolStripMenuItem = new ToolStripMenuItem("Page set&up", Resources.Printer_settings_16px, this.PageSetup_Click);
            this.asemailToolStripMenuItem = new ToolStripMenuItem("As e-mail", Resources.email, this.asemailToolStripMenuItem_Click);
            this.asattachmentToolStripMenuItem = new ToolStripMenuItem("As attachment", Resources.email_attach, this.asattachmentToolStripMenuItem_Click);
            this.sendNoteToolStripMenuItem = new ToolStripMenuItem("S&end note", null, this.asemailToolStripMenuItem, this.asattachmentToolStripMenuItem);
            this.saveAsImageToolStripMenuItem = new ToolStripMenuItem("Save as &image", Resources.picture_save, this.saveAsImageToolStripMenuItem_Click);
            this.openMainFolderToolStripMenuItem = new ToolStripMenuItem("Open the program's &folder", null, this.openMainFolderToolStripMenuItem_Click);
            this.restartToolStripMenuItem = new ToolStripMenuItem("&Restart", null, this.restartToolStripMenuItem_Click);
            this.minimizeToTrayToolStripMenuItem = new ToolStripMenuItem("&Minimize to tray", null, this.minimizeToTrayToolStripMenuItem_Click);
            this.exitWithoutSavingToolStripMenuItem = new ToolStripMenuItem("Exit &without saving", null, this.exitWithoutSavingToolStripMenuItem_Click);
            this.exitToolStripMenuItem = new ToolStripMenuItem("E&xit", Resources.Exit_16px, this.exitToolStripMenuItem_Click);
            this.noteToolStripMenuItem = new ToolStripMenuItem("&File", null, this.newToolStripMenuItem, this.saveToolStripMenuItem, new ToolStripSeparator(),
                this.printToolStripMenuItem, this.printPreviewToolStripMenuItem, this.printPageSetupToolStripMenuItem, new ToolStripSeparator(),
                this.sendNoteToolStripMenuItem, this.saveAsImageToolStripMenuItem, new ToolStripSeparator(), this.openMainFolderToolStripMenuItem,
                this.restartToolStripMenuItem, this.minimizeToTrayToolStripMenuItem, this.exitWithoutSavingToolStripMenuItem, this.exitToolStripMenuItem);

            this.changeSelectedTextFontToolStripMenuItem = new ToolStripMenuItem("&Font...", Resources.Font_size_16, this.changeSelectedTextFontToolStripMenuItem_Click);
            this.changeSelectedTextColorToolStripMenuItem = new ToolStripMenuItem("&Text color...", Resources.Text_color_16, this.changeSelectedTextColorToolStripMenuItem_Click);
            this.changeSelectedTextBackgroundColorToolStripMenuItem = new ToolStripMenuItem("Text &highlight...", null, this.changeSelectedTextBackgroundColorToolStripMenuItem_Click);
            this.clearBackColorToolStripMenuItem = new ToolStripMenuItem("&Clear highlight", null, this.clearBackColorToolStripMenuItem_Click);
            this.backgroundColorToolStripMenuItem = new ToolStripMenuItem("Note &background...", null, this.BackgroundColorToolStripMenuItem_Click);
            this.toLeftToolStripMenuItem = new ToolStripMenuItem("&Left", Resources.Align_left_16, this.alignLeft_Click);
            this.toCenterToolStripMenuItem = new ToolStripMenuItem("&Center", Resources.Align_center_16, this.alignCenter_Click);
            this.toRightToolStripMenuItem = new ToolStripMenuItem("&Right", Resources.Align_right_16, this.alignRight_Click);
            this.justifyToolStripMenuItem = new ToolStripMenuItem("&Justify", Resources.Align_justify_16, this.justifyB_Click);
            this.alignTextToolStripMenuItem = new ToolStripMenuItem("&Align", null, this.toLeftToolStripMenuItem, this.toCenterToolStripMenuItem, this.toRightToolStripMenuItem, this.justifyToolStripMenuItem);
            this.formatToolStripMenuItem = new ToolStripMenuItem("F&ormat", null, this.changeSelectedTextFontToolStripMenuItem, this.changeSelectedTextColorToolStripMenuItem,
                this.changeSelectedTextBackgroundColorToolStripMenuItem, this.clearBackColorToolStripMenuItem, this.backgroundColorToolStripMenuItem, this.alignTextToolStripMenuItem);

            this.tableToolStripMenuItem = new ToolStripMenuItem("&Table...", Resources.Table_16, this.insertTable_Click);
            this.imageToolStripMenuItem = new ToolStripMenuItem("&Image...", Resources.Image_16, this.insertImage_Click);
            this.textToolStripMenuItem = new ToolStripMenuItem("Te&xt file...", Resources.Text_16, this.InsertText_Click);
            this.fileToolStripMenuItem = new ToolStripMenuItem("&File...", Resources.File_16, this.insertFile_Click);
            this.bracketsToolStripMenuItem = new ToolStripMenuItem("&Brackets", null, new ToolStripMenuItem("⟨ ⟩"), new ToolStripMenuItem("【 】"), new ToolStripMenuItem("« »"));
            this.quotesToolStripMenuItem = new ToolStripMenuItem("&Quotes", null, new ToolStripMenuItem("“ ”"), new ToolStripMenuItem("‘ ’"), new ToolStripMenuItem("„"));
            this.mathToolStripMenuItem = new ToolStripMenuItem("&Math", null, new ToolStripMenuItem("±"), new ToolStripMenuItem("×"), new ToolStripMenuItem("÷"), new ToolStripMenuItem("≠"), new ToolStripMenuItem("≤"), new ToolStripMenuItem("≥"), new ToolStripMenuItem("∞"), new ToolStripMenuItem("√"));
            this.arrowsToolStripMenuItem = new ToolStripMenuItem("&Arrows", null, new ToolStripMenuItem("←"), new ToolStripMenuItem("→"), new ToolStripMenuItem("↑"), new ToolStripMenuItem("↓"), new ToolStripMenuItem("⇒"));
            this.othersToolStripMenuItem = new ToolStripMenuItem("&Others", null, new ToolStripMenuItem("©"), new ToolStripMenuItem("®"), new ToolStripMenuItem("™"), new ToolStripMenuItem("§"), new ToolStripMenuItem("•"), new ToolStripMenuItem("°"));
            foreach (var characters in new[] { this.bracketsToolStripMenuItem, this.quotesToolStripMenuItem, this.mathToolStripMenuItem, this.arrowsToolStripMenuItem, this.othersToolStripMenuItem })
            {
                characters.DropDownItemClicked += this.bracketsToolStripMenuItem_DropDownItemClicked;
            }
            this.addCharactersToolStripMenuItem = new ToolStripMenuItem("&Characters", null, this.bracketsToolStripMenuItem, this.quotesToolStripMenuItem,
                this.mathToolStripMenuItem, this.arrowsToolStripMenuItem, this.othersToolStripMenuItem);
            this.addItemsToolStripMenuItem = new ToolStripMenuItem("&Insert", null, this.tableToolStripMenuItem, this.imageToolStripMenuItem, this.textToolStripMenuItem,
                this.fileToolStripMenuItem, this.addCharactersToolStripMenuItem);

            this.replaceToolStripMenuItem = new ToolStripMenuItem("&Find and replace...", Resources.search, this.replaceToolStripMenuItem_Click) { ShortcutKeys = Keys.Control | Keys.H };
            this.searchNotesToolStripMenuItem = new ToolStripMenuItem("&Search all notes...", Resources.Search_16px, this.searchNotesB_Click);
            this.searchToolStripMenuItem = new ToolStripMenuItem("&Search", null, this.replaceToolStripMenuItem, this.searchNotesToolStripMenuItem);

            this.fullscreenToolStripMenuItem = new ToolStripMenuItem("&Full screen", Resources.Full_Screen, this.fullscreenB_Click) { ShortcutKeys = Keys.F11 };
            this.colorsToolStripMenuItem = new ToolStripMenuItem("&Colors...", null, this.colorsToolStripMenuItem_Click);
            this.optionsToolStripMenuItem = new ToolStripMenuItem("&Options...", Resources.Settings_16px, this.optionsToolStripMenuItem_Click);
            this.viewToolStripMenuItem = new ToolStripMenuItem("&View", null, this.fullscreenToolStripMenuItem, this.colorsToolStripMenuItem, this.optionsToolStripMenuItem);

            this.newDatabaseToolStripMenuItem = new ToolStripMenuItem("&New database...", Resources.Add_Database_16px, this.newDatabaseB_Click);
            this.connectToolStripMenuItem = new ToolStripMenuItem("&Connect to a database...", Resources.Database_16px, this.connectB_Click);
            this.backupToolStripMenuItem = new ToolStripMenuItem("&Back up", Resources.Data_Backup_16px, this.backupB_Click);
            this.cleanDatabaseToolStripMenuItem = new ToolStripMenuItem("C&lean (vacuum)", null, this.cleanDatabaseToolStripMenuItem_Click);
            this.databaseToolStripMenuItem = new ToolStripMenuItem("&Database", null, this.newDatabaseToolStripMenuItem, this.connectToolStripMenuItem,
                this.backupToolStripMenuItem, this.cleanDatabaseToolStripMenuItem);

            this.readMeToolStripMenuItem = new ToolStripMenuItem("&Read me", Resources.Mimetype_readme_icon, this.readMeToolStripMenuItem_Click);
            this.homepageToolStripMenuItem = new ToolStripMenuItem("&Homepage", Resources.Website_16px, this.homepageToolStripMenuItem_Click);
            this.sendFeedbackToolStripMenuItem = new ToolStripMenuItem("Send &feedback", Resources.Feedback_16px, this.sendFeedbackToolStripMenuItem_Click);
            this.donateToolStripMenuItem = new ToolStripMenuItem("&Donate", Resources.donate, this.donateToolStripMenuItem_Click);
            this.checkForUpdatesToolStripMenuItem = new ToolStripMenuItem("&Check for updates", Resources.Downloading_Updates_16px, this.checkForUpdatesToolStripMenuItem_Click);
            this.aboutToolStripMenuItem = new ToolStripMenuItem("&About", Resources.About_16_s, this.aboutToolStripMenuItem_Click);
            this.helpToolStripMenuItem = new ToolStripMenuItem("&Help", null, this.readMeToolStripMenuItem, this.homepageToolStripMenuItem, this.sendFeedbackToolStripMenuItem,
                this.donateToolStripMenuItem, this.checkForUpdatesToolStripMenuItem, this.aboutToolStripMenuItem);

            this.menuStrip1 = new MenuStrip();
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.noteToolStripMenuItem, this.formatToolStripMenuItem, this.addItemsToolStripMenuItem,
                this.searchToolStripMenuItem, this.viewToolStripMenuItem, this.databaseToolStripMenuItem, this.helpToolStripMenuItem });

            #endregion

            #region toolStrip1: notes, printing, database, window

            this.newnB = Button("New note", Resources.Note_icon, this.newNoteToolStripMenuItem_Click);
            this.addfolderB = Button("New folder", Resources.Add_folder_16, this.addfolderB_Click);
            this.saveB = Button("Save", Resources.Save_16px, this.SaveB_Click);
            this.saveB.Enabled = false;
            this.deleteB = Button("Delete", Resources.Delete_file_16, this.deleteToolStripMenuItem_Click);
            this.printB = Button("Print", Resources.Print_16px, this.Print_Click);
            this.printpreviewB = Button("Print preview", Resources.Preview_pane_16, this.PagePreview_Click);
            this.printsetupB = Button("Page setup", Resources.Printer_settings_16px, this.PageSetup_Click);
            this.newDatabaseB = Button("New database", Resources.Add_Database_16px, this.newDatabaseB_Click);
            this.connectB = Button("Connect to a database", Resources.Database_16px, this.connectB_Click);
            this.backupB = Button("Back up the database", Resources.Data_Backup_16px, this.backupB_Click);
            this.searchNotesB = Button("Search notes (Ctrl+F, F3)", Resources.Search_16px, this.searchNotesB_Click);
            this.transparentB = Button("Transparent (F6)", Resources.layer_transparent, this.transB_Click);
            this.topmostB = Button("Always on top (F7)", Resources.Bring_To_Front_16px, this.topmostB_Click);
            this.fullscreenB = Button("Full screen", Resources.Full_Screen, this.fullscreenB_Click);
            this.hideTreeB = Button("Hide folder panel (Tree panel) [F9]", Resources.Switch_on_16, this.hideTreeB_Click);
            this.hideTreeB.CheckOnClick = true;
            this.unlockB = Button("Open for editing", Resources.Unlock_document_32, this.unlockB_Click);
            this.unlockB.Visible = false;
            this.openNotesB = Button("Notes opened by other users", Resources.View_16, this.openNotesB_Click);
            this.toolStrip1 = new ToolStrip();
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.newnB, this.addfolderB, this.saveB, this.deleteB, new ToolStripSeparator(),
                this.printB, this.printpreviewB, this.printsetupB, new ToolStripSeparator(), this.newDatabaseB, this.connectB, this.backupB, new ToolStripSeparator(),
                this.searchNotesB, new ToolStripSeparator(), this.transparentB, this.topmostB, this.fullscreenB, this.hideTreeB, this.unlockB, this.openNotesB });

            #endregion

            #region toolStrip2: the open note

            this.cutToolStripButton = Button("Cut", null, this.cutToolStripButton_Click);
            this.copyToolStripButton = Button("Copy", null, this.copyToolStripButton_Click);
            this.plainTextToolStripMenuItem = new ToolStripMenuItem("Paste as plain text", Resources.Paste_special_16, this.plainTextToolStripMenuItem_Click);
            this.pasteTextToolStripButton = Drop(new ToolStripSplitButton("Paste", Resources.Paste_special_16), this.plainTextToolStripMenuItem);
            this.pasteTextToolStripButton.ButtonClick += this.pasteplaintextToolStripMenuItem_Click;
            this.undoB = Button("Undo", Resources.Undo_16px, this.undoB_Click);
            this.redoB = Button("Redo", Resources.Redo_16px, this.redoB_Click);
            this.lockB = Button("Lock the note", Resources.Lock_Lock_icon, this.lockB_Click);
            this.lockB.CheckOnClick = true;
            this.lockB.CheckedChanged += this.lockB_CheckedChanged;
            this.addtofavB = Button("Add to favorites", Resources.Star_Filled_16px, this.addtofavB_Click);
            this.addtofavB.CheckOnClick = true;
            this.addtofavB.CheckedChanged += this.addtofavB_CheckedChanged;
            this.editTagsB = Button("Tags", Resources.Tags_16px, this.editTagsB_Click);
            this.FilesB = Button("Attached files", Resources.File_16, this.FilesB_Click);
            this.FilesB.CheckOnClick = true;
            this.FilesB.CheckedChanged += this.FilesB_CheckedChanged;
            this.encryptnoteB = Button("Encrypt the note", Resources.key, this.encryptnoteB_Click);
            this.decryptnoteB = Button("Decrypt the note", Resources.Unlock_document_32, this.decryptnoteB_ClickAsync);
            this.sendasemailB = Button("Send as e-mail", Resources.email, this.asemailToolStripMenuItem_Click);
            this.sendasattB = Button("Send as attachment", Resources.email_attach, this.asattachmentToolStripMenuItem_Click);
            this.screenshotB = Button("Save as image", Resources.picture_save, this.saveAsImageToolStripMenuItem_Click);
            this.statB = Button("Statistics", Resources.statistics, this.statB_Click);
            this.zoominB = Button("Zoom in", Resources.Zoom_in_16, this.zoominB_Click);
            this.zoomoutB = Button("Zoom out", Resources.Zoom_out_16, this.zoomoutB_Click);
            this.defaultzoomB = Button("Default zoom", Resources.Zoom_in_16, this.defaultzoomB_Click);
            this.showRulerB = Button("Ruler", Resources.ruler1, this.showRulerB_Click);
            this.showRulerB.CheckOnClick = true;
            this.wrapTextB = Button("Word wrap", Resources.Word_wrap_16, this.wrapTextB_Click);
            this.wrapTextB.CheckOnClick = true;
            this.toolStrip2 = new ToolStrip();
            this.toolStrip2.Items.AddRange(new ToolStripItem[] { this.cutToolStripButton, this.copyToolStripButton, this.pasteTextToolStripButton,
                this.undoB, this.redoB, new ToolStripSeparator(), this.lockB, this.addtofavB, this.editTagsB, this.FilesB, this.encryptnoteB, this.decryptnoteB,
                new ToolStripSeparator(), this.sendasemailB, this.sendasattB, this.screenshotB, this.statB, new ToolStripSeparator(),
                this.zoominB, this.zoomoutB, this.defaultzoomB, this.showRulerB, this.wrapTextB });

            #endregion

            #region toolStrip3: formatting

            this.font_cmb = new ToolStripComboBox { AutoCompleteMode = AutoCompleteMode.SuggestAppend, AutoCompleteSource = AutoCompleteSource.CustomSource, Size = new Size(150, 23) };
            this.font_cmb.SelectedIndexChanged += this.font_cmb_SelectedIndexChanged;
            this.size_cmb = new ToolStripComboBox { Size = new Size(50, 23) };
            this.size_cmb.Items.AddRange(new object[] { "8", "9", "10", "11", "12", "14", "16", "18", "20", "22", "24", "26", "28", "36", "48", "72" });
            this.size_cmb.SelectedIndexChanged += this.size_cmb_SelectedIndexChanged;
            this.increaseFontB = Button("Increase font size", Resources.Increase_font_16, this.increaseFontB_Click);
            this.decreaseFontB = Button("Decrease font size", Resources.Decrease_font_16, this.decreaseFontB_Click);
            this.color_cmb = new ExHtmlEditor.ColorPicker.ThemeColorPickerToolStripSplitButton { Text = "Text color", Image = Resources.Text_color_16, DisplayStyle = ToolStripItemDisplayStyle.Image };
            this.color_cmb.ColorSelected += this.themeColorPickerToolStripSplitButton1_ColorSelected;
            this.boldB = Button("Bold", Resources.Bold_16, this.boldB_Click);
            this.italicB = Button("Italic", Resources.Italic_16, this.italicB_Click);
            this.underlineB = Button("Underline", Resources.Underline_16, this.underlineB_Click);
            this.strikethroughB = Button("Strikethrough", Resources.Strikethrough_16, this.strikethroughB_Click);
            this.superscriptB = Button("Superscript", Resources.Superscript_16, this.superscriptB_Click);
            this.subscriptB = Button("Subscript", Resources.Subscript_16, this.subscriptB_Click);
            this.clearFormatB = Button("Clear formatting", Resources.Clear_formatting_16, this.clearFormatB_Click);

            this.orderListToolStripMenuItem = new ToolStripMenuItem("1. 2. 3.", null, this.numberbulletsB_Click);
            this.normalToolStripMenuItem1 = new ToolStripMenuItem("•", null, this.normalToolStripMenuItem1_Click);
            this.zeroToolStripMenuItem = new ToolStripMenuItem("None", null, this.zeroToolStripMenuItem_Click);
            this.lowercaseLetterToolStripMenuItem = new ToolStripMenuItem("a) b) c)", null, this.lowercaseLetterToolStripMenuItem_Click);
            this.uppercaseLetterToolStripMenuItem = new ToolStripMenuItem("A) B) C)", null, this.uppercaseLetterToolStripMenuItem_Click);
            this.aBCToolStripMenuItem = new ToolStripMenuItem("a. b. c.", null, this.aBCToolStripMenuItem_Click);
            this.aBCToolStripMenuItem1 = new ToolStripMenuItem("A. B. C.", null, this.aBCToolStripMenuItem1_Click);
            this.aBCToolStripMenuItem6 = new ToolStripMenuItem("(a) (b) (c)", null, this.aBCToolStripMenuItem6_Click);
            this.aBCToolStripMenuItem7 = new ToolStripMenuItem("(A) (B) (C)", null, this.aBCToolStripMenuItem7_Click);
            this.letterBulletsToolStripMenuItem = new ToolStripMenuItem("Letters", null, this.lowercaseLetterToolStripMenuItem, this.uppercaseLetterToolStripMenuItem,
                this.aBCToolStripMenuItem, this.aBCToolStripMenuItem1, this.aBCToolStripMenuItem6, this.aBCToolStripMenuItem7);
            this.lowercaseRomanToolStripMenuItem = new ToolStripMenuItem("i) ii) iii)", null, this.lowercaseRomanToolStripMenuItem_Click);
            this.uppercaseRomanToolStripMenuItem = new ToolStripMenuItem("I) II) III)", null, this.uppercaseRomanToolStripMenuItem_Click);
            this.iIiIiiToolStripMenuItem = new ToolStripMenuItem("i. ii. iii.", null, this.iIiIiiToolStripMenuItem_Click);
            this.iIIIIIToolStripMenuItem1 = new ToolStripMenuItem("I. II. III.", null, this.iIIIIIToolStripMenuItem1_Click);
            this.iiiiiiToolStripMenuItem6 = new ToolStripMenuItem("(i) (ii) (iii)", null, this.iiiiiiToolStripMenuItem6_Click);
            this.iIIIIIToolStripMenuItem7 = new ToolStripMenuItem("(I) (II) (III)", null, this.iIIIIIToolStripMenuItem7_Click);
            this.romanBulletsToolStripMenuItem = new ToolStripMenuItem("Roman numbers", null, this.lowercaseRomanToolStripMenuItem, this.uppercaseRomanToolStripMenuItem,
                this.iIiIiiToolStripMenuItem, this.iIIIIIToolStripMenuItem1, this.iiiiiiToolStripMenuItem6, this.iIIIIIToolStripMenuItem7);
            this.orderListToolStripMenuItem1 = new ToolStripMenuItem("1.", null, this.orderListToolStripMenuItem1_Click);
            this.aBCToolStripMenuItem2 = new ToolStripMenuItem("a)", null, this.aBCToolStripMenuItem2_Click);
            this.aBCToolStripMenuItem3 = new ToolStripMenuItem("A)", null, this.aBCToolStripMenuItem3_Click);
            this.aBCToolStripMenuItem4 = new ToolStripMenuItem("a.", null, this.aBCToolStripMenuItem4_Click);
            this.aBCToolStripMenuItem5 = new ToolStripMenuItem("A.", null, this.aBCToolStripMenuItem5_Click);
            this.iIiIiiToolStripMenuItem2 = new ToolStripMenuItem("i)", null, this.iIiIiiToolStripMenuItem2_Click);
            this.iIiIiiToolStripMenuItem3 = new ToolStripMenuItem("i.", null, this.iIiIiiToolStripMenuItem3_Click);
            this.iIIIIIToolStripMenuItem4 = new ToolStripMenuItem("I)", null, this.iIIIIIToolStripMenuItem4_Click);
            this.iIIIIIToolStripMenuItem5 = new ToolStripMenuItem("I.", null, this.iIIIIIToolStripMenuItem5_Click);
            this.abcToolStripMenuItem8 = new ToolStripMenuItem("(a)", null, this.abcToolStripMenuItem8_Click);
            this.aBCToolStripMenuItem9 = new ToolStripMenuItem("(A)", null, this.aBCToolStripMenuItem9_Click);
            this.iiiiiiToolStripMenuItem8 = new ToolStripMenuItem("(i)", null, this.iiiiiiToolStripMenuItem8_Click);
            this.iIIIIIToolStripMenuItem9 = new ToolStripMenuItem("(I)", null, this.iIIIIIToolStripMenuItem9_Click);
            this.continueNumberingToolStripMenuItem = new ToolStripMenuItem("Continue numbering from...", null, this.orderListToolStripMenuItem1,
                this.aBCToolStripMenuItem2, this.aBCToolStripMenuItem3, this.aBCToolStripMenuItem4, this.aBCToolStripMenuItem5, this.iIiIiiToolStripMenuItem2,
                this.iIiIiiToolStripMenuItem3, this.iIIIIIToolStripMenuItem4, this.iIIIIIToolStripMenuItem5, this.abcToolStripMenuItem8, this.aBCToolStripMenuItem9,
                this.iiiiiiToolStripMenuItem8, this.iIIIIIToolStripMenuItem9);
            this.numberbulletsB = Drop(new ToolStripSplitButton("Numbering", Resources.Numbered_list_16), this.orderListToolStripMenuItem, this.normalToolStripMenuItem1,
                this.zeroToolStripMenuItem, this.letterBulletsToolStripMenuItem, this.romanBulletsToolStripMenuItem, this.continueNumberingToolStripMenuItem);
            this.numberbulletsB.ButtonClick += this.numberbulletsB_Click;

            this.decreaseIndentB = Button("Decrease indent", Resources.Outdent_16, this.decreaseIndentB_Click);
            this.increaseIndentB = Button("Increase indent", Resources.Indent_16, this.increaseIndentB_Click);
            this.alignleftB = Button("Align left", Resources.Align_left_16, this.alignLeft_Click);
            this.aligncenterB = Button("Center", Resources.Align_center_16, this.alignCenter_Click);
            this.alignrightB = Button("Align right", Resources.Align_right_16, this.alignRight_Click);
            this.justifyB = Button("Justify", Resources.Align_justify_16, this.justifyB_Click);

            this.oneptB = new ToolStripMenuItem("1.0", null, this.oneptB_Click);
            this.one15ptB = new ToolStripMenuItem("1.15", null, this.one15ptB_Click);
            this.one50ptB = new ToolStripMenuItem("1.5", null, this.one50ptB_Click);
            this.twoptB = new ToolStripMenuItem("2.0", null, this.twoptB_Click);
            this.two50ptB = new ToolStripMenuItem("2.5", null, this.two50ptB_Click);
            this.threeptB = new ToolStripMenuItem("3.0", null, this.threeptB_Click);
            this.addSpaceBeforeParagraphToolStripMenuItem = new ToolStripMenuItem("Add space before paragraph", null, this.addSpaceBeforeParagraphToolStripMenuItem_Click) { CheckOnClick = true };
            this.addSpaceAfterParagraphsToolStripMenuItem = new ToolStripMenuItem("Add space after paragraph", null, this.add10ptSpaceAfterParagraphsToolStripMenuItem_Click) { CheckOnClick = true };
            this.LineSpacing_cmb = Drop(new ToolStripDropDownButton("Line spacing", Resources.text_linespacing), this.oneptB, this.one15ptB, this.one50ptB, this.twoptB,
                this.two50ptB, this.threeptB, new ToolStripSeparator(), this.addSpaceBeforeParagraphToolStripMenuItem, this.addSpaceAfterParagraphsToolStripMenuItem);
            this.LineSpacing_cmb.DropDownOpening += this.LineSpacing_cmb_DropDownOpening;

            this.toUpperToolStripMenuItem = new ToolStripMenuItem("UPPER CASE", Resources.Uppercase_16, this.toUpperToolStripMenuItem_Click);
            this.toLowerToolStripMenuItem = new ToolStripMenuItem("lower case", Resources.Lowercase_16, this.toLowerToolStripMenuItem_Click);
            this.toSentenceCaseToolStripMenuItem = new ToolStripMenuItem("Sentence case", null, this.toSentenceCaseToolStripMenuItem_Click);
            this.toTitleCaseToolStripMenuItem = new ToolStripMenuItem("Title Case", null, this.toTitleCaseToolStripMenuItem_Click);
            this.toINVERTCaseToolStripMenuItem = new ToolStripMenuItem("iNVERT cASE", null, this.toINVERTCaseToolStripMenuItem_Click);
            this.case_dropB = Drop(new ToolStripDropDownButton("Change case", Resources.Uppercase_16), this.toUpperToolStripMenuItem, this.toLowerToolStripMenuItem,
                this.toSentenceCaseToolStripMenuItem, this.toTitleCaseToolStripMenuItem, this.toINVERTCaseToolStripMenuItem);

            this.insertTableToolStripMenuItem = new ToolStripMenuItem("Table...", Resources.Table_16, this.insertTable_Click);
            this.insertImageToolStripMenuItem = new ToolStripMenuItem("Image...", Resources.Image_16, this.insertImage_Click);
            this.insertTextToolStripMenuItem = new ToolStripMenuItem("Text file...", Resources.Text_16, this.InsertText_Click);
            this.insertFileToolStripMenuItem = new ToolStripMenuItem("File...", Resources.File_16, this.insertFile_Click);
            this.insertB = Drop(new ToolStripDropDownButton("Insert", Resources.Table_16), this.insertTableToolStripMenuItem, this.insertImageToolStripMenuItem,
                this.insertTextToolStripMenuItem, this.insertFileToolStripMenuItem);

            this.insertDateLongToolStripMenuItem = new ToolStripMenuItem("Insert long date", null, this.insertDateLongToolStripMenuItem_Click);
            this.insertDateShortToolStripMenuItem = new ToolStripMenuItem("Insert short date", null, this.insertDateShortToolStripMenuItem_Click);
            this.insertTimeLongToolStripMenuItem = new ToolStripMenuItem("Insert long time", null, this.insertTimeLongToolStripMenuItem_Click);
            this.insertTimeShortToolStripMenuItem = new ToolStripMenuItem("Insert short time", null, this.insertTimeShortToolStripMenuItem_Click);
            this.insertDateTime = Drop(new ToolStripSplitButton("Insert date and time...", Resources.Planner_16), this.insertDateLongToolStripMenuItem, this.insertDateShortToolStripMenuItem,
                this.insertTimeLongToolStripMenuItem, this.insertTimeShortToolStripMenuItem);
            this.insertDateTime.ButtonClick += this.insertDateTime_Click;
            this.insertDateTime.DropDownOpened += this.insertDateTime_DropDownOpened;

            this.toolStrip3 = new ToolStrip();
            this.toolStrip3.Items.AddRange(new ToolStripItem[] { this.font_cmb, this.size_cmb, this.increaseFontB, this.decreaseFontB, this.color_cmb,
                new ToolStripSeparator(), this.boldB, this.italicB, this.underlineB, this.strikethroughB, this.superscriptB, this.subscriptB, this.clearFormatB,
                new ToolStripSeparator(), this.numberbulletsB, this.decreaseIndentB, this.increaseIndentB, this.alignleftB, this.aligncenterB, this.alignrightB,
                this.justifyB, this.LineSpacing_cmb, new ToolStripSeparator(), this.case_dropB, this.insertB, this.insertDateTime });

            #endregion

            #region tree_toolStrip

            this.homeB = Button("Home (Alt+Home)", Resources.home, this.homeB_Click);
            this.favB = Button("Favorites", Resources.Star_Filled_16px, this.favB_Click);
            this.tagsB = Button("Tags", Resources.Tags_16px, this.tagsB_Click);
            this.trashB = Button("Recycle Bin", Resources.Full_trash_16px, this.trashB_Click);
            this.expandAllB = Button("Expand all", Resources.Tree_structure_16, this.expandAllB_Click);
            this.refreshB = Button("Refresh", Resources.Refresh_16px, this.refreshB_Click);
            this.notefromclipboardB = Button("New note from the clipboard", Resources.Paste_special_16, this.notefromclipboardB_Click);
            this.toolStripSeparator31 = new ToolStripSeparator();
            this.moveUpB = Button("Move up (Alt+Up)", Resources.Arrow_Pointing_Up_16px, this.mUpB_Click);
            this.moveDownB = Button("Move down (Alt+Down)", Resources.Arrow_Pointing_Down_16px, this.mDownB_Click);
            this.toolStripSeparator38 = new ToolStripSeparator();
            this.upB = Button("Up", Resources.Up_16, this.parentB_Click);
            this.tree_toolStrip = new ToolStrip();
            this.tree_toolStrip.Items.AddRange(new ToolStripItem[] { this.homeB, this.favB, this.tagsB, this.trashB, new ToolStripSeparator(), this.expandAllB,
                this.refreshB, this.notefromclipboardB, this.toolStripSeparator31, this.moveUpB, this.moveDownB, this.toolStripSeparator38, this.upB });

            #endregion

            #region statusStrip1

            this.dbNameL = new ToolStripStatusLabel();
            this.dbNameL.Click += this.db_namel_Click;
            this.modeL = new ToolStripStatusLabel("Edit mode");
            this.MultiUserModeB = new ToolStripStatusLabel();
            this.textLength = new ToolStripStatusLabel();
            this.textLines = new ToolStripStatusLabel();
            this.textWordsL = new ToolStripStatusLabel();
            this.positionL = new ToolStripStatusLabel();
            this.textLine = new ToolStripStatusLabel();
            this.textColumn = new ToolStripStatusLabel();
            this.textSelection = new ToolStripStatusLabel();
            this.timeL = new ToolStripStatusLabel();
            this.fullpath = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleRight };
            this.statusStrip1 = new StatusStrip();
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.dbNameL, this.modeL, this.MultiUserModeB, this.textLength, this.textLines, this.textWordsL,
                this.positionL, this.textLine, this.textColumn, this.textSelection, this.fullpath, this.timeL });

            #endregion

            #region tree context menus

            this.renameToolStripMenuItem = new ToolStripMenuItem("&Rename", Resources.textfield_rename, this.renameToolStripMenuItem_Click);
            this.deleteToolStripMenuItem = new ToolStripMenuItem("&Delete", Resources.Delete_file_16, this.deleteToolStripMenuItem_Click);
            this.cutToolStripMenuItem = new ToolStripMenuItem("Cu&t", null, this.cutToolStripMenuItem_Click);
            this.copyToolStripMenuItem = new ToolStripMenuItem("&Copy", null, this.copyToolStripMenuItem_Click);
            this.pasteToolStripMenuItem = new ToolStripMenuItem("&Paste", null, this.pasteNodeToolStripButton_Click);
            this.addToFavoritesToolStripMenuItem = new ToolStripMenuItem("&Add to favorites", Resources.Star_Filled_16px, this.addToFavoritesToolStripMenuItem_Click);
            this.passwordToolStripMenuItem = new ToolStripMenuItem("Pass&word...", Resources.ui_text_field_password, this.passwordToolStripMenuItem_Click);
            this.refreshFolderToolStripMenuItem = new ToolStripMenuItem("R&efresh", Resources.Refresh_16px, this.refreshFolderToolStripMenuItem_Click);
            this.alphabeticallyToolStripMenuItem = new ToolStripMenuItem("Alphabetically", Resources.Alphabetical_Sorting_16px, this.alphabeticallyToolStripMenuItem_Click);
            this.timeOfCreationToolStripMenuItem = new ToolStripMenuItem("By time of creation", Resources.Sort_By_Creation_Date_16px, this.timeOfCreationToolStripMenuItem_Click);
            this.timeOfModificationToolStripMenuItem = new ToolStripMenuItem("By time of modification", Resources.Sort_By_Modified_Date_16px, this.timeOfModificationToolStripMenuItem_Click);
            this.unsortToolStripMenuItem = new ToolStripMenuItem("Unsorted", null, this.unsortToolStripMenuItem_Click);
            this.sortToolStripMenuItem = new ToolStripMenuItem("&Sort", null, this.alphabeticallyToolStripMenuItem, this.timeOfCreationToolStripMenuItem,
                this.timeOfModificationToolStripMenuItem, this.unsortToolStripMenuItem);
            this.exportToAFileToolStripMenuItem = new ToolStripMenuItem("E&xport to a file...", Resources.Export_16, this.exportToAFileToolStripMenuItem_Click);
            this.importAFileToolStripMenuItem = new ToolStripMenuItem("&Import a file...", null, this.importAFileToolStripMenuItem_Click);
            this.extractAllToFolderToolStripMenuItem = new ToolStripMenuItem("Extract all to a folder...", null, this.extractAllToFolderToolStripMenuItem_Click);
            this.exportToADBToolStripMenuItem = new ToolStripMenuItem("Export to a database...", null, this.exportToADBToolStripMenuItem_Click);
            this.importFromDBToolStripMenuItem = new ToolStripMenuItem("Import from a database...", null, this.importFromDBToolStripMenuItem_Click);
            this.copyReferenceToolStripMenuItem1 = new ToolStripMenuItem("Copy &reference", null, this.copyReferenceToolStripMenuItem1_Click);
            this.folder_cm = new ContextMenuStrip(this.components);
            this.folder_cm.Items.AddRange(new ToolStripItem[] { this.renameToolStripMenuItem, this.deleteToolStripMenuItem, this.cutToolStripMenuItem,
                this.copyToolStripMenuItem, this.pasteToolStripMenuItem, new ToolStripSeparator(), this.addToFavoritesToolStripMenuItem, this.passwordToolStripMenuItem,
                this.refreshFolderToolStripMenuItem, this.sortToolStripMenuItem, new ToolStripSeparator(), this.exportToAFileToolStripMenuItem, this.importAFileToolStripMenuItem,
                this.extractAllToFolderToolStripMenuItem, this.importFromDBToolStripMenuItem, this.copyReferenceToolStripMenuItem1 });
            this.folder_cm.Opening += this.folder_cm_Opening;

            this.addToFavorites2toolStripMenuItem = new ToolStripMenuItem("&Add to favorites", Resources.Star_Filled_16px, this.addToFavoritesToolStripMenuItem_Click);
            this.setIconToolStripMenuItem = new ToolStripMenuItem("Set &icon...", null, this.setIconToolStripMenuItem_Click);
            this.setStartupNoteToolStripMenuItem = new ToolStripMenuItem("Set startup note", null, this.setStartupNoteToolStripMenuItem_Click) { Tag = "0" };
            this.copyReferenceToolStripMenuItem = new ToolStripMenuItem("Copy &reference", null, this.copyReferenceToolStripMenuItem_Click);
            this.toolStripMenuItem5 = new ToolStripSeparator();
            this.decryptNotesWithOldMethodToolStripMenuItem = new ToolStripMenuItem("Decrypt with the old method...", null, this.decryptNotesWithOldMethodToolStripMenuItem_Click);
            this.tNote_cm = new ContextMenuStrip(this.components);
            this.tNote_cm.Items.AddRange(new ToolStripItem[] { new ToolStripMenuItem("&Rename", Resources.textfield_rename, this.renameToolStripMenuItem_Click),
                new ToolStripMenuItem("&Delete", Resources.Delete_file_16, this.deleteToolStripMenuItem_Click),
                new ToolStripMenuItem("Cu&t", null, this.cutToolStripMenuItem_Click), new ToolStripMenuItem("&Copy", null, this.copyToolStripMenuItem_Click),
                new ToolStripSeparator(), this.addToFavorites2toolStripMenuItem, new ToolStripMenuItem("Pass&word...", Resources.ui_text_field_password, this.passwordToolStripMenuItem_Click),
                this.setIconToolStripMenuItem, this.setStartupNoteToolStripMenuItem, this.copyReferenceToolStripMenuItem, new ToolStripSeparator(),
                new ToolStripMenuItem("E&xport to a file...", Resources.Export_16, this.exportToAFileToolStripMenuItem_Click),
                this.exportToADBToolStripMenuItem, this.toolStripMenuItem5, this.decryptNotesWithOldMethodToolStripMenuItem });
            this.tNote_cm.Opening += this.tNote_cm_Opening;

            // MergeIndex 0 and 1: the recycle bin itself; above 1: an item in it
            this.emptyRecycleBinToolStripMenuItem = new ToolStripMenuItem("&Empty the recycle bin", null, this.emptyRecycleBinToolStripMenuItem_Click) { MergeIndex = 0 };
            this.sendToRecycleBinToolStripMenuItem2 = new ToolStripMenuItem("&Send the cut item here", null, this.sendToRecycleBinToolStripMenuItem2_Click) { MergeIndex = 1 };
            this.restoreToolStripMenuItem = new ToolStripMenuItem("&Restore", null, this.restoreToolStripMenuItem_Click) { MergeIndex = 2 };
            this.file_RecycleBin_cm = new ContextMenuStrip(this.components);
            this.file_RecycleBin_cm.Items.AddRange(new ToolStripItem[] { this.emptyRecycleBinToolStripMenuItem, this.sendToRecycleBinToolStripMenuItem2,
                new ToolStripMenuItem("R&efresh", Resources.Refresh_16px, this.refreshFolderToolStripMenuItem_Click) { MergeIndex = 1 }, this.restoreToolStripMenuItem,
                new ToolStripMenuItem("&Delete permanently", Resources.Delete_file_16, this.deleteToolStripMenuItem_Click) { MergeIndex = 3 } });
            this.file_RecycleBin_cm.Opening += this.recycleBin_cm_Opening;
            this.file_RecycleBin_cm.Opening += this.RecycleBin_cm_Opening_1;

            this.renameTagtoolStripMenuItem = new ToolStripMenuItem("&Rename", Resources.textfield_rename, this.renameToolStripMenuItem_Click);
            this.tag_cm = new ContextMenuStrip(this.components);
            this.tag_cm.Items.Add(this.renameTagtoolStripMenuItem);
            this.tag_cm.Opening += this.tag_cm_Opening;

            #endregion

            #region note_cm: the editor's context menu

            this.cuttoolstripmi = new ToolStripMenuItem("Cu&t", null, this.cutToolStripButton_Click);
            this.copytoolstripmi = new ToolStripMenuItem("&Copy", null, this.copyToolStripButton_Click);
            this.pasteplaintextToolStripMenuItem = new ToolStripMenuItem("&Paste", null, this.pasteplaintextToolStripMenuItem_Click);
            this.selectAllToolStripMenuItem = new ToolStripMenuItem("Select &all", null, this.selectAllToolStripMenuItem_Click);
            this.clearAllToolStripMenuItem = new ToolStripMenuItem("C&lear all", Resources.Clear_Symbol_16px, this.clearAllToolStripMenuItem_Click);
            this.undoToolStripMenuItem = new ToolStripMenuItem("&Undo", Resources.Undo_16px, this.undoB_Click);
            this.redoToolStripMenuItem1 = new ToolStripMenuItem("&Redo", Resources.Redo_16px, this.redoB_Click);
            this.boldToolStripMenuItem1 = new ToolStripMenuItem("&Bold", Resources.Bold_16, this.boldB_Click) { ShortcutKeys = Keys.Control | Keys.B };
            this.italicToolStripMenuItem1 = new ToolStripMenuItem("&Italic", Resources.Italic_16, this.italicB_Click) { ShortcutKeys = Keys.Control | Keys.I };
            this.underlineToolStripMenuItem1 = new ToolStripMenuItem("&Underline", Resources.Underline_16, this.underlineB_Click) { ShortcutKeys = Keys.Control | Keys.U };
            this.strikeoutToolStripMenuItem = new ToolStripMenuItem("&Strikeout", Resources.Strikethrough_16, this.strikethroughB_Click);
            this.formattingToolStripMenuItem1 = new ToolStripMenuItem("&Formatting", null, this.boldToolStripMenuItem1, this.italicToolStripMenuItem1,
                this.underlineToolStripMenuItem1, this.strikeoutToolStripMenuItem);
            this.uPPERCaseToolStripMenuItem = new ToolStripMenuItem("UPPER CASE", Resources.Uppercase_16, this.toUpperToolStripMenuItem_Click);
            this.lowerCaseToolStripMenuItem = new ToolStripMenuItem("lower case", Resources.Lowercase_16, this.toLowerToolStripMenuItem_Click);
            this.sentenceCaseToolStripMenuItem = new ToolStripMenuItem("Sentence case", null, this.toSentenceCaseToolStripMenuItem_Click);
            this.capitalizedCaseToolStripMenuItem = new ToolStripMenuItem("Title Case", null, this.toTitleCaseToolStripMenuItem_Click);
            this.iNVERTEDCASEToolStripMenuItem = new ToolStripMenuItem("iNVERT cASE", null, this.toINVERTCaseToolStripMenuItem_Click);
            this.changeCaseToolStripMenuItem = new ToolStripMenuItem("C&hange case", null, this.uPPERCaseToolStripMenuItem, this.lowerCaseToolStripMenuItem,
                this.sentenceCaseToolStripMenuItem, this.capitalizedCaseToolStripMenuItem, this.iNVERTEDCASEToolStripMenuItem);
            this.addDateToolStripMenuItem = new ToolStripMenuItem("Date", null, this.addDateToolStripMenuItem_Click);
            this.addTimeToolStripMenuItem = new ToolStripMenuItem("Time", null, this.addTimeToolStripMenuItem_Click);
            this.addDateTimeToolStripMenuItem = new ToolStripMenuItem("Date and time", null, this.addDateTimeToolStripMenuItem_Click);
            this.addCreatedDateAndTimeToolStripMenuItem = new ToolStripMenuItem("Created date and time", null, this.addCreatedDateAndTimeToolStripMenuItem_Click);
            this.addModifiedDateAndTimeToolStripMenuItem = new ToolStripMenuItem("Modified date and time", null, this.addModifiedDateAndTimeToolStripMenuItem_Click);
            this.dateTimeToolStripMenuItem = new ToolStripMenuItem("&Date and time", Resources.Planner_16, this.addDateToolStripMenuItem, this.addTimeToolStripMenuItem,
                this.addDateTimeToolStripMenuItem, this.addCreatedDateAndTimeToolStripMenuItem, this.addModifiedDateAndTimeToolStripMenuItem);
            this.lockNoteToolStripMenuItem = new ToolStripMenuItem("Lock the note", Resources.Lock_Lock_icon, this.lockNoteToolStripMenuItem_Click) { CheckOnClick = true };
            this.lockNoteToolStripMenuItem.CheckedChanged += this.lockNoteToolStripMenuItem_CheckedChanged;
            this.detectUrlsToolStripMenuItem = new ToolStripMenuItem("Detect &links", null, this.detectUrlsToolStripMenuItem_Click) { CheckOnClick = true };
            this.protectToolStripMenuItem = new ToolStripMenuItem("Protect", null, this.protectToolStripMenuItem_Click);
            this.removeProtectionToolStripMenuItem = new ToolStripMenuItem("Remove protection", null, this.removeProtectionToolStripMenuItem_Click);
            this.protectTextToolStripMenuItem = new ToolStripMenuItem("Protect te&xt", null, this.protectToolStripMenuItem, this.removeProtectionToolStripMenuItem);
            // every item's text holds "for", which the DropDownOpened handlers rewrite
            this.searchThisNoteForToolStripMenuItem = new ToolStripMenuItem("Search this note for..", null, this.searchThisNoteForToolStripMenuItem_Click);
            this.searchAllNotesForToolStripMenuItem = new ToolStripMenuItem("Search all notes for..", null, this.searchAllNotesForToolStripMenuItem_Click);
            this.noteSearchToolStripMenuItem = new ToolStripMenuItem("Search &notes", Resources.Search_16px, this.searchThisNoteForToolStripMenuItem, this.searchAllNotesForToolStripMenuItem);
            this.noteSearchToolStripMenuItem.DropDownOpened += this.noteSearchToolStripMenuItem_DropDownOpened;
            this.searchGoogleForToolStripMenuItem1 = new ToolStripMenuItem("Search Google for..", Resources.googleg_lodp, this.searchGoogleForToolStripMenuItem1_Click);
            this.searchBingForToolStripMenuItem1 = new ToolStripMenuItem("Search Bing for..", Resources.bing_p, this.searchBingForToolStripMenuItem1_Click);
            this.searchYahooForToolStripMenuItem = new ToolStripMenuItem("Search Yahoo for..", Resources.yahoo_favicon, this.searchYahooForToolStripMenuItem_Click);
            this.searchDuckDuckGoToolStripMenuItem = new ToolStripMenuItem("Search DuckDuckGo for..", Resources.duckduckgo_favicon, this.searchDuckDuckGoToolStripMenuItem_Click);
            this.searchWikipediaForToolStripMenuItem = new ToolStripMenuItem("Search Wikipedia for..", Resources.wikipedia, this.searchWikipediaForToolStripMenuItem_Click);
            this.searchIMDBForToolStripMenuItem = new ToolStripMenuItem("Search IMDB for..", Resources.favicon_imdb, this.searchIMDBForToolStripMenuItem_Click);
            this.searchYoutubeForToolStripMenuItem = new ToolStripMenuItem("Search YouTube for..", Resources.youtube, this.searchYoutubeForToolStripMenuItem_Click);
            this.searchOnelookForToolStripMenuItem = new ToolStripMenuItem("Search OneLook for..", null, this.searchOnelookForToolStripMenuItem_Click);
            this.webSearchToolStripMenuItem = new ToolStripMenuItem("Search the &web", Resources.Website_16px, this.searchGoogleForToolStripMenuItem1, this.searchBingForToolStripMenuItem1,
                this.searchYahooForToolStripMenuItem, this.searchDuckDuckGoToolStripMenuItem, this.searchWikipediaForToolStripMenuItem, this.searchIMDBForToolStripMenuItem,
                this.searchYoutubeForToolStripMenuItem, this.searchOnelookForToolStripMenuItem);
            this.webSearchToolStripMenuItem.DropDownOpened += this.webSearchToolStripMenuItem_DropDownOpened;
            this.note_cm = new ContextMenuStrip(this.components);
            this.note_cm.Items.AddRange(new ToolStripItem[] { this.cuttoolstripmi, this.copytoolstripmi, this.pasteplaintextToolStripMenuItem, this.selectAllToolStripMenuItem,
                this.clearAllToolStripMenuItem, new ToolStripSeparator(), this.undoToolStripMenuItem, this.redoToolStripMenuItem1, new ToolStripSeparator(),
                this.formattingToolStripMenuItem1, this.changeCaseToolStripMenuItem, this.dateTimeToolStripMenuItem, this.protectTextToolStripMenuItem, new ToolStripSeparator(),
                this.lockNoteToolStripMenuItem, this.detectUrlsToolStripMenuItem, new ToolStripSeparator(), this.noteSearchToolStripMenuItem, this.webSearchToolStripMenuItem });
            this.note_cm.Opening += this.note_cm_Opening;

            #endregion

            #region tray

            this.openToolStripMenuItem1 = new ToolStripMenuItem("&Open", null, this.openToolStripMenuItem1_Click);
            this.toolStripMenuItem15 = new ToolStripSeparator();
            this.newToolStripMenuItem1 = new ToolStripMenuItem("&New note", Resources.Note_16, this.newToolStripMenuItem1_Click);
            this.checkForUpdatesToolStripMenuItem1 = new ToolStripMenuItem("&Check for updates", Resources.Downloading_Updates_16px, this.checkForUpdatesToolStripMenuItem1_Click);
            this.nicontextmenu = new ContextMenuStrip(this.components);
            this.nicontextmenu.Items.AddRange(new ToolStripItem[] { this.openToolStripMenuItem1, this.toolStripMenuItem15, this.newToolStripMenuItem1,
                this.checkForUpdatesToolStripMenuItem1, new ToolStripMenuItem("E&xit", Resources.Exit_16px, this.exitToolStripMenuItem_Click) });
            this.nicontextmenu.Opening += this.nicontextmenu_Opening;
            this.notifyIcon1 = new NotifyIcon(this.components) { ContextMenuStrip = this.nicontextmenu, Icon = this.Icon, Text = "Notes Keeper", Visible = true };
            this.notifyIcon1.MouseClick += this.notifyIcon1_MouseClick;
            this.notifyIcon1.MouseDoubleClick += this.notifyIcon1_MouseDoubleClick;

            #endregion

            #region the tree

            // the roots by index: 0 the database (its text is set by Init), 1 Tags, 2 Recycle Bin
            this.treeView1 = new TreeView { Dock = DockStyle.Fill, ImageList = this.imageList1, AllowDrop = true, HideSelection = false, ContextMenuStrip = this.folder_cm };
            this.treeView1.Nodes.AddRange(new[] { new TreeNode("", 3, 3) { Name = "0" }, new TreeNode("Tags", 2, 2) { Name = "-6" }, new TreeNode("Recycle Bin", 5, 5) { Name = "-1" } });
            this.treeView1.AfterSelect += this.treeView1_AfterSelect;
            this.treeView1.BeforeSelect += this.treeView1_BeforeSelect;
            this.treeView1.ItemDrag += this.treeView1_ItemDrag;
            this.treeView1.DragOver += this.treeView1_DragOver;
            this.treeView1.DragDrop += this.treeView1_DragDrop;
            this.treeView1.BeforeLabelEdit += this.treeView1_BeforeLabelEdit;
            this.treeView1.AfterLabelEdit += this.treeView1_AfterLabelEdit;
            this.treeView1.NodeMouseClick += this.treeView1_NodeMouseClick;
            this.treeView1.MouseDown += this.treeView1_MouseDown;
            this.treeView1.KeyDown += this.treeView1_KeyDown;
            this.treeView1.BeforeExpand += this.treeView1_BeforeExpand;
            this.treeView1.BeforeCollapse += this.treeView1_BeforeCollapse;
            this.tree_toolStrip.Dock = DockStyle.Top;

            #endregion

            #region the editor side

            this.title_txt = new TextBox { Dock = DockStyle.Top, Font = new Font("Segoe UI", 11F) };
            this.title_txt.TextChanged += this.title_txt_TextChanged;
            // the ruler lies under the top of note_txt, which slides down when the ruler is shown
            this.Ruler = new TextRuler { Location = new Point(0, 26), Size = new Size(746, 24), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            this.Ruler.BothLeftIndentsChanged += this.Ruler_BothLeftIndentsChanged;
            this.Ruler.LeftIndentChanging += this.Ruler_LeftIndentChanging;
            this.Ruler.LeftHangingIndentChanging += this.Ruler_LeftHangingIndentChanging;
            this.Ruler.RightIndentChanging += this.Ruler_RightIndentChanging;
            this.Ruler.TabAdded += this.Ruler_TabAdded;
            this.Ruler.TabChanged += this.Ruler_TabChanged;
            this.Ruler.TabRemoved += this.Ruler_TabRemoved;
            this.note_txt = new FullRichtextBox { Location = new Point(0, 26), Size = new Size(746, 524), BorderStyle = BorderStyle.None, HideSelection = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, ContextMenuStrip = this.note_cm, AcceptsTab = true };
            this.note_txt.TextChanged += this.note_txt_TextChanged;
            this.note_txt.SelectionChanged += this.note_txt_SelectionChanged;
            this.note_txt.LinkClicked += this.note_txt_LinkClicked;
            this.note_txt.DoubleClick += this.note_txt_DoubleClick;
            this.note_txt.KeyPress += this.note_txt_KeyPress;
            this.note_txt.KeyDown += this.note_txt_KeyDown;
            this.note_txt.BackColorChanged += this.note_txt_BackColorChanged;

            // the password panel covers the editor while a protected note waits for its password
            this.password_txt = new TextBox { UseSystemPasswordChar = true, Location = new Point(20, 40), Size = new Size(220, 23) };
            this.password_txt.KeyUp += this.password_txt_KeyUp;
            this.password_txt.KeyDown += this.password_txt_KeyDown;
            this.password_txt.TextChanged += this.password_txt_TextChanged;
            this.password_txt.Leave += this.password_txt_Leave;
            this.password_txt.Enter += this.password_txt_Enter;
            this.openProtectedLeafB = new Button { Text = "Show", Location = new Point(250, 39), Size = new Size(75, 25) };
            this.openProtectedLeafB.Click += this.shownB_Click;
            var noteName_label = new Label { Text = "This note is protected by a password:", Location = new Point(20, 15), AutoSize = true };
            this.panel1 = new Panel { Dock = DockStyle.Fill, Visible = false };
            this.panel1.Controls.AddRange(new Control[] { noteName_label, this.password_txt, this.openProtectedLeafB });
            this.panel1.VisibleChanged += this.panel1_VisibleChanged;

            this.tagsCheckedListBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            this.addNewTagsB = new Button { Text = "New tag", Dock = DockStyle.Bottom };
            this.addNewTagsB.Click += this.addNewTagsB_Click;
            this.saveTagsB = new Button { Text = "Save", Dock = DockStyle.Bottom };
            this.saveTagsB.Click += this.saveTagsB_Click;
            this.cancelB = new Button { Text = "Cancel", Dock = DockStyle.Bottom };
            this.cancelB.Click += this.cancelB_Click;
            this.tagsPanel = new Panel { Dock = DockStyle.Right, Width = 180, Visible = false };
            this.tagsPanel.Controls.AddRange(new Control[] { this.tagsCheckedListBox, this.addNewTagsB, this.saveTagsB, this.cancelB });
            this.tagsPanel.VisibleChanged += this.tagsPanel_VisibleChanged;

            this.FilesLV = new ListView { Dock = DockStyle.Fill, View = View.List, MultiSelect = false, AllowDrop = true };
            this.FilesLV.SelectedIndexChanged += this.FilesLV_SelectedIndexChanged;
            this.FilesLV.ItemActivate += this.FilesLV_ItemActivate;
            this.FilesLV.DragEnter += this.FilesLV_DragEnter;
            this.FilesLV.DragDrop += this.FilesLV_DragDrop;
            this.AddFilesB = new Button { Text = "Add files", Dock = DockStyle.Bottom, FlatStyle = FlatStyle.Flat };
            this.AddFilesB.Click += this.AddFilesB_Click;
            this.AddFilesB.EnabledChanged += this.AddFilesB_EnabledChanged;
            this.RemoveFilesB = new Button { Text = "Remove", Dock = DockStyle.Bottom, FlatStyle = FlatStyle.Flat, Enabled = false };
            this.RemoveFilesB.Click += this.RemoveFilesB_Click;
            this.RemoveFilesB.EnabledChanged += this.RemoveFilesB_EnabledChanged;
            this.OkFilesB = new Button { Text = "OK", Dock = DockStyle.Bottom };
            this.OkFilesB.Click += this.OkFilesB_Click;
            this.CancelFilesB = new Button { Text = "Cancel", Dock = DockStyle.Bottom };
            this.CancelFilesB.Click += this.CancelFilesB_Click;
            this.FilesPanel = new Panel { Dock = DockStyle.Right, Width = 180, Visible = false };
            this.FilesPanel.Controls.AddRange(new Control[] { this.FilesLV, this.AddFilesB, this.RemoveFilesB, this.OkFilesB, this.CancelFilesB });
            this.FilesPanel.VisibleChanged += this.FilesPanel_VisibleChanged;

            this.splitContainer1 = new SplitContainer { Dock = DockStyle.Fill, Size = new Size(1000, 550), FixedPanel = FixedPanel.Panel1, SplitterDistance = 250 };
            this.splitContainer1.Panel1.Controls.AddRange(new Control[] { this.treeView1, this.tree_toolStrip });
            this.splitContainer1.Panel2.Controls.AddRange(new Control[] { this.panel1, this.tagsPanel, this.FilesPanel, this.note_txt, this.Ruler, this.title_txt });

            #endregion

            #region Form1

            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 650);
            this.Controls.AddRange(new Control[] { this.splitContainer1, this.statusStrip1, this.toolStrip3, this.toolStrip2, this.toolStrip1, this.menuStrip1 });
            this.MainMenuStrip = this.menuStrip1;
            this.KeyPreview = true;
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Notes Keeper";
            this.Load += this.Form1_Load;
            this.Shown += this.Form1_Shown;
            this.FormClosing += this.Form1_FormClosing;
            this.FormClosed += this.Form1_FormClosed;
            this.TextChanged += this.Form1_TextChanged;
            this.KeyUp += this.Form1_KeyUp;
            this.Activated += this.Form1_Activated;
            this.Deactivate += this.Form1_Deactivate;
            this.VisibleChanged += this.Form1_VisibleChanged;
            this.SizeChanged += this.Form1_SizeChanged;
            this.LocationChanged += this.Form1_LocationChanged;
            this.Resize += this.Form1_Resize;

            #endregion
        }

        #endregion

        private ImageList imageList1;
        private Timer autosave_timer, FocusTimer, passwordTimer, time_timer;
        private NotifyIcon notifyIcon1;
        private MenuStrip menuStrip1;
        private ToolStrip toolStrip1, toolStrip2, toolStrip3, tree_toolStrip;
        private StatusStrip statusStrip1;
        private ContextMenuStrip folder_cm, tNote_cm, file_RecycleBin_cm, tag_cm, note_cm, nicontextmenu;
        private SplitContainer splitContainer1;
        private TreeView treeView1;
        private TextBox title_txt, password_txt;
        private TextRuler Ruler;
        private FullRichtextBox note_txt;
        
        private Button openProtectedLeafB, addNewTagsB, saveTagsB, cancelB, AddFilesB, RemoveFilesB, OkFilesB, CancelFilesB;
        private Panel panel1, tagsPanel, FilesPanel;
        private CheckedListBox tagsCheckedListBox;
        private ListView FilesLV;
        private ToolStripComboBox font_cmb, size_cmb;
        private ExHtmlEditor.ColorPicker.ThemeColorPickerToolStripSplitButton color_cmb;
        private ToolStripSplitButton pasteTextToolStripButton, numberbulletsB, insertDateTime;
        private ToolStripDropDownButton LineSpacing_cmb, case_dropB, insertB;
        private ToolStripSeparator toolStripSeparator31, toolStripSeparator38, toolStripMenuItem5, toolStripMenuItem15;
        private ToolStripStatusLabel dbNameL, modeL, MultiUserModeB, textLength, textLines, textWordsL, positionL, textLine, textColumn, textSelection, timeL, fullpath;
        private ToolStripButton newnB, addfolderB, saveB, deleteB, printB, printpreviewB, printsetupB, newDatabaseB, connectB, backupB, searchNotesB,
            transparentB, topmostB, fullscreenB, hideTreeB, unlockB, openNotesB, cutToolStripButton, copyToolStripButton, undoB, redoB, lockB, addtofavB,
            editTagsB, FilesB, encryptnoteB, decryptnoteB, sendasemailB, sendasattB, screenshotB, statB, zoominB, zoomoutB, defaultzoomB, showRulerB, wrapTextB,
            increaseFontB, decreaseFontB, boldB, italicB, underlineB, strikethroughB, superscriptB, subscriptB, clearFormatB, decreaseIndentB, increaseIndentB,
            alignleftB, aligncenterB, alignrightB, justifyB, homeB, favB, tagsB, trashB, expandAllB, refreshB, notefromclipboardB, moveUpB, moveDownB, upB;
        private ToolStripMenuItem newNoteToolStripMenuItem, newFolderToolStripMenuItem, newToolStripMenuItem, saveToolStripMenuItem, printToolStripMenuItem,
            printPreviewToolStripMenuItem, printPageSetupToolStripMenuItem, asemailToolStripMenuItem, asattachmentToolStripMenuItem, sendNoteToolStripMenuItem,
            saveAsImageToolStripMenuItem, openMainFolderToolStripMenuItem, restartToolStripMenuItem, minimizeToTrayToolStripMenuItem, exitWithoutSavingToolStripMenuItem,
            exitToolStripMenuItem, noteToolStripMenuItem, changeSelectedTextFontToolStripMenuItem, changeSelectedTextColorToolStripMenuItem,
            changeSelectedTextBackgroundColorToolStripMenuItem, clearBackColorToolStripMenuItem, backgroundColorToolStripMenuItem, toLeftToolStripMenuItem,
            toCenterToolStripMenuItem, toRightToolStripMenuItem, justifyToolStripMenuItem, alignTextToolStripMenuItem, formatToolStripMenuItem, tableToolStripMenuItem,
            imageToolStripMenuItem, textToolStripMenuItem, fileToolStripMenuItem, bracketsToolStripMenuItem, quotesToolStripMenuItem, mathToolStripMenuItem,
            arrowsToolStripMenuItem, othersToolStripMenuItem, addCharactersToolStripMenuItem, addItemsToolStripMenuItem, replaceToolStripMenuItem,
            searchNotesToolStripMenuItem, searchToolStripMenuItem, fullscreenToolStripMenuItem, colorsToolStripMenuItem, optionsToolStripMenuItem, viewToolStripMenuItem,
            newDatabaseToolStripMenuItem, connectToolStripMenuItem, backupToolStripMenuItem, cleanDatabaseToolStripMenuItem, databaseToolStripMenuItem,
            readMeToolStripMenuItem, homepageToolStripMenuItem, sendFeedbackToolStripMenuItem, donateToolStripMenuItem, checkForUpdatesToolStripMenuItem,
            aboutToolStripMenuItem, helpToolStripMenuItem, plainTextToolStripMenuItem, orderListToolStripMenuItem, normalToolStripMenuItem1, zeroToolStripMenuItem,
            lowercaseLetterToolStripMenuItem, uppercaseLetterToolStripMenuItem, aBCToolStripMenuItem, aBCToolStripMenuItem1, aBCToolStripMenuItem6,
            aBCToolStripMenuItem7, letterBulletsToolStripMenuItem, lowercaseRomanToolStripMenuItem, uppercaseRomanToolStripMenuItem, iIiIiiToolStripMenuItem,
            iIIIIIToolStripMenuItem1, iiiiiiToolStripMenuItem6, iIIIIIToolStripMenuItem7, romanBulletsToolStripMenuItem, orderListToolStripMenuItem1,
            aBCToolStripMenuItem2, aBCToolStripMenuItem3, aBCToolStripMenuItem4, aBCToolStripMenuItem5, iIiIiiToolStripMenuItem2, iIiIiiToolStripMenuItem3,
            iIIIIIToolStripMenuItem4, iIIIIIToolStripMenuItem5, abcToolStripMenuItem8, aBCToolStripMenuItem9, iiiiiiToolStripMenuItem8, iIIIIIToolStripMenuItem9,
            continueNumberingToolStripMenuItem, oneptB, one15ptB, one50ptB, twoptB, two50ptB, threeptB, addSpaceBeforeParagraphToolStripMenuItem,
            addSpaceAfterParagraphsToolStripMenuItem, toUpperToolStripMenuItem, toLowerToolStripMenuItem, toSentenceCaseToolStripMenuItem,
            toTitleCaseToolStripMenuItem, toINVERTCaseToolStripMenuItem, insertTableToolStripMenuItem, insertImageToolStripMenuItem, insertTextToolStripMenuItem,
            insertFileToolStripMenuItem, insertDateLongToolStripMenuItem, insertDateShortToolStripMenuItem, insertTimeLongToolStripMenuItem,
            insertTimeShortToolStripMenuItem, renameToolStripMenuItem, deleteToolStripMenuItem, cutToolStripMenuItem, copyToolStripMenuItem, pasteToolStripMenuItem,
            addToFavoritesToolStripMenuItem, passwordToolStripMenuItem, refreshFolderToolStripMenuItem, alphabeticallyToolStripMenuItem,
            timeOfCreationToolStripMenuItem, timeOfModificationToolStripMenuItem, unsortToolStripMenuItem, sortToolStripMenuItem, exportToAFileToolStripMenuItem,
            importAFileToolStripMenuItem, extractAllToFolderToolStripMenuItem, exportToADBToolStripMenuItem, importFromDBToolStripMenuItem,
            copyReferenceToolStripMenuItem1, addToFavorites2toolStripMenuItem, setIconToolStripMenuItem, setStartupNoteToolStripMenuItem,
            copyReferenceToolStripMenuItem, decryptNotesWithOldMethodToolStripMenuItem, emptyRecycleBinToolStripMenuItem, sendToRecycleBinToolStripMenuItem2,
            restoreToolStripMenuItem, renameTagtoolStripMenuItem, cuttoolstripmi, copytoolstripmi, pasteplaintextToolStripMenuItem, selectAllToolStripMenuItem,
            clearAllToolStripMenuItem, undoToolStripMenuItem, redoToolStripMenuItem1, boldToolStripMenuItem1, italicToolStripMenuItem1, underlineToolStripMenuItem1,
            strikeoutToolStripMenuItem, formattingToolStripMenuItem1, uPPERCaseToolStripMenuItem, lowerCaseToolStripMenuItem, sentenceCaseToolStripMenuItem,
            capitalizedCaseToolStripMenuItem, iNVERTEDCASEToolStripMenuItem, changeCaseToolStripMenuItem, addDateToolStripMenuItem, addTimeToolStripMenuItem,
            addDateTimeToolStripMenuItem, addCreatedDateAndTimeToolStripMenuItem, addModifiedDateAndTimeToolStripMenuItem, dateTimeToolStripMenuItem,
            lockNoteToolStripMenuItem, detectUrlsToolStripMenuItem, protectToolStripMenuItem, removeProtectionToolStripMenuItem, protectTextToolStripMenuItem,
            searchThisNoteForToolStripMenuItem, searchAllNotesForToolStripMenuItem, noteSearchToolStripMenuItem, searchGoogleForToolStripMenuItem1,
            searchBingForToolStripMenuItem1, searchYahooForToolStripMenuItem, searchDuckDuckGoToolStripMenuItem, searchWikipediaForToolStripMenuItem,
            searchIMDBForToolStripMenuItem, searchYoutubeForToolStripMenuItem, searchOnelookForToolStripMenuItem, webSearchToolStripMenuItem,
            openToolStripMenuItem1, newToolStripMenuItem1, checkForUpdatesToolStripMenuItem1;
    }
}
