/*
 * Declares the state, Win32 imports and list-formatting properties of FileEditor, a WinForms Form
 * whose editing control is note_txt. Per-window state sits in instance fields: several flags, a
 * few strings, a caret position and a FullScreen reference. One static volatile connection string
 * is shared by every instance. user32 functions are imported for foreground-window lookup, global
 * hotkeys and caret hiding, and WM_ constants are defined for matching window messages. Each
 * Selection property builds a throwaway richTextBoxBulletClass bound to note_txt and forwards a
 * single get or set to it, so list formatting acts on note_txt's selection at the moment of the
 * call.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Printing;
namespace Notes_Keeper
{
    public partial class FileEditor : Form
    {

        #region Variables


        RichText r;
        richTextBoxPrintClass rtpc;
        /// <summary>
        /// Because the field is static, one value is shared by every FileEditor window in the
        /// process. Because it is volatile, a write made on one thread is seen by reads on other
        /// threads without a stale cached copy. Volatile does not make check-then-assign sequences
        /// atomic. Until something assigns it, the value is null.
        /// </summary>
        public volatile static string connectionString;
        /// <summary>
        /// Fields without an initializer start at their default values: bools are false, caretPos is
        /// 0 and the strings are null. Code that reads created, modified, finalVersion or
        /// openedFilePath before they are assigned has to handle null.
        /// </summary>
        bool fullscreen;
        /// <summary>
        /// The explicit false matches the default that every other bool here gets implicitly, so
        /// removing the initializer would change nothing.
        /// </summary>
        bool bReadOnly = false;
        bool allowVisible;
        bool allowFocus;
        bool rulerLock;
        bool minimized;
        bool isFileOpened;
        string created;
        string modified;
        string finalVersion;
        int caretPos;
        string openedFilePath;
        FullScreen _FullScreen;

        /// <summary>
        /// RichTextBoxFinds is a flags enum, so this can hold a combination such as MatchCase |
        /// WholeWord joined by bitwise OR. Until assigned it equals RichTextBoxFinds.None, whose
        /// value is zero.
        /// </summary>
        private System.Windows.Forms.RichTextBoxFinds oldFinds;
        /// <summary>
        /// Starts as null like the other unassigned strings, so any comparison against it must
        /// allow for null before the first assignment.
        /// </summary>
        private string oldKey;

        /// <summary>
        /// These are Win32 message identifiers whose values are fixed by Windows, so editing them
        /// would stop them matching anything. They compare directly with Message.Msg when a window
        /// message is inspected.
        /// </summary>
        const int WM_SETFOCUS = 0x0007;
        const int WM_KILLFOCUS = 0x0008;
        /// <summary>
        /// The six mouse constants are consecutive, from 0x0201 to 0x0206. The first three are
        /// down, up and double-click for the left button, and the last three are the same for the
        /// right button. So the test msg &gt;= 0x0201 &amp;&amp; msg &lt;= 0x0206 matches exactly
        /// these six.
        /// </summary>
        const int WM_LBUTTONDOWN = 0x0201;
        const int WM_LBUTTONUP = 0x0202;
        const int WM_LBUTTONDBLCLK = 0x0203;
        const int WM_RBUTTONDOWN = 0x0204;
        const int WM_RBUTTONUP = 0x0205;
        const int WM_RBUTTONDBLCLK = 0x0206;
        /// <summary>
        /// WM_KEYDOWN and WM_KEYUP sit at 0x0100 and 0x0101. Key messages carry the virtual-key
        /// code in WParam, which is the same code space that RegisterHotKey's vk parameter uses.
        /// </summary>
        const int WM_KEYDOWN = 0x0100;
        const int WM_KEYUP = 0x0101;

        /// <summary>
        /// As a private const, 80 is substituted by the compiler at each use inside this class. A
        /// change here therefore needs only a rebuild of this class.
        /// </summary>
        private const int SnapDist = 80;

        /// <summary>
        /// Returns the handle of whichever window currently has the foreground, which may belong to
        /// another process. It can return IntPtr.Zero, for example while activation is changing.
        /// ExactSpelling is true because the export has no A or W variant, so the runtime binds to
        /// the exact name.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Fills processId with the ID of the process that created the window, and returns the ID
        /// of the creating thread, or 0 on failure. Fed the handle from GetForegroundWindow, the
        /// out value identifies the process that owns the foreground window. SetLastError lets
        /// Marshal.GetLastWin32Error explain a zero result.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);

        /// <summary>
        /// Registers a system-wide key combination so that hWnd receives WM_HOTKEY with the given
        /// id. fsModifiers is a bit mask: 1 for Alt, 2 for Control, 4 for Shift and 8 for Win, so
        /// Ctrl+Shift is 6. It returns false if the combination is already taken. This declaration
        /// lacks SetLastError, so GetLastWin32Error is not reliable after it.
        /// </summary>
        [DllImport("User32.dll")]
        static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

        /// <summary>
        /// Releases the hotkey registered with the same hWnd and id. The pair must match the
        /// registration exactly, and the call has to come from the thread that registered it;
        /// otherwise it returns false and the combination stays held.
        /// </summary>
        [DllImport("User32.dll")]
        static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// Hides the caret only if hWnd's thread owns it, and returns false otherwise. Hiding is
        /// cumulative: the caret reappears only after ShowCaret has been called as many times as
        /// HideCaret was.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool HideCaret(IntPtr hWnd);

        #endregion

        #region Designer fields

        /// <summary>
        /// An IContainer disposes each component it holds when it is itself disposed. This is how
        /// non-control components get released together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem noteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton printpreviewB;
        private System.Windows.Forms.ToolStripButton printsetupB;
        private System.Windows.Forms.ToolStripButton printB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.TextBox title_txt;
        private System.Windows.Forms.ToolStripMenuItem openMainFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem restartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minimizeToTrayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem donateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem readMeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPageSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripStatusLabel fullpath;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel timeL;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem fullscreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem sendNoteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem asattachmentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem asemailToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip note_cm;
        private System.Windows.Forms.ToolStripMenuItem copytoolstripmi;
        private System.Windows.Forms.ToolStripMenuItem cuttoolstripmi;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem formattingToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem boldToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem italicToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem underlineToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem strikeoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem normalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uPPERCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lowerCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sentenceCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem capitalizedCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iNVERTEDCASEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDateTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripMenuItem fontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeSelectedTextFontToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        private System.Windows.Forms.ToolStripMenuItem addItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addCharactersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bracketsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem21;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem22;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem23;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem24;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem25;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem26;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem27;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem28;
        private System.Windows.Forms.ToolStripMenuItem quotesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem29;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem30;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem31;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem32;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem33;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem34;
        private System.Windows.Forms.ToolStripMenuItem startersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ƒToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem35;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem36;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem37;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem38;
        private System.Windows.Forms.ToolStripMenuItem mathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem39;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem40;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem41;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem42;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem43;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem44;
        private System.Windows.Forms.ToolStripMenuItem mathematicalOperatorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem45;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem46;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem47;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem48;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem49;
        private System.Windows.Forms.ToolStripMenuItem arrowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem72;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem73;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem74;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem75;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem76;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem77;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem78;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem79;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem80;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem81;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem82;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem83;
        private System.Windows.Forms.ToolStripMenuItem othersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem50;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem51;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem52;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem53;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem54;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem20;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem56;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem57;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem58;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem59;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem55;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem61;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem62;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem63;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem64;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem65;
        private System.Windows.Forms.ToolStripMenuItem alignTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toCenterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noteSearchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchThisNoteForToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webSearchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchGoogleForToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem searchBingForToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem searchYahooForToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchDuckDuckGoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchWikipediaForToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchIMDBForToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchYoutubeForToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchOnelookForToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread through the message loop, so a
        /// handler can touch controls without Invoke. While that thread is blocked, no Tick
        /// arrives.
        /// </summary>
        private System.Windows.Forms.Timer time_timer;
        private System.Windows.Forms.ToolStripMenuItem pasteplaintextToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem takeAScreenshotOfTheEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton screenshotB;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem exitWithoutSavingToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton undoB;
        private System.Windows.Forms.ToolStripButton redoB;
        private System.Windows.Forms.ToolStripButton zoominB;
        private System.Windows.Forms.ToolStripButton zoomoutB;
        private System.Windows.Forms.ToolStripButton defaultzoomB;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
        private System.Windows.Forms.ToolStripButton sendasattB;
        private System.Windows.Forms.ToolStripButton sendasemailB;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem18;
        private TextRuler Ruler;
        private System.Windows.Forms.ToolStripButton showRulerB;
        private System.Windows.Forms.ToolStripStatusLabel textLength;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel textLines;
        private System.Windows.Forms.ToolStripStatusLabel textLine;
        private System.Windows.Forms.ToolStripStatusLabel textColumn;
        private System.Windows.Forms.ToolStripStatusLabel textSelection;
        private System.Windows.Forms.ToolStripMenuItem justifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
        private System.Windows.Forms.ToolStripMenuItem protectTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem protectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeProtectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendFeedbackToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel positionL;
        private System.Windows.Forms.ToolStripStatusLabel textWordsL;
        private System.Windows.Forms.ToolStripButton topmostB;
        private System.Windows.Forms.ToolStripButton transparentB;
        private System.Windows.Forms.ToolStripButton fullscreenB;
        private System.Windows.Forms.ToolStripButton saveB;
        private System.Windows.Forms.ToolStripMenuItem homepageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem colorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem whiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem blackToolStripMenuItem;
        /// <summary>
        /// Like time_timer, this timer ticks on the UI thread. A Tick that falls due while another
        /// handler is still running is delayed rather than run concurrently, so its handlers never
        /// overlap with other UI code.
        /// </summary>
        private System.Windows.Forms.Timer FocusTimer;
        private System.Windows.Forms.ToolStripButton cutToolStripButton;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripSplitButton pasteTextToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem plainTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripComboBox font_cmb;
        private System.Windows.Forms.ToolStripComboBox size_cmb;
        private System.Windows.Forms.ToolStripButton increaseFontB;
        private System.Windows.Forms.ToolStripButton decreaseFontB;
        private ExHtmlEditor.ColorPicker.ThemeColorPickerToolStripSplitButton color_cmb;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator30;
        private System.Windows.Forms.ToolStripButton boldB;
        private System.Windows.Forms.ToolStripButton italicB;
        private System.Windows.Forms.ToolStripButton underlineB;
        private System.Windows.Forms.ToolStripButton strikethroughB;
        private System.Windows.Forms.ToolStripButton superscriptB;
        private System.Windows.Forms.ToolStripButton subscriptB;
        private System.Windows.Forms.ToolStripButton clearFormatB;
        private System.Windows.Forms.ToolStripButton decreaseIndentB;
        private System.Windows.Forms.ToolStripButton increaseIndentB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator33;
        private System.Windows.Forms.ToolStripSplitButton morebullets;
        private System.Windows.Forms.ToolStripMenuItem normalToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem orderListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem letterBulletsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lowercaseLetterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uppercaseLetterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aBCToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aBCToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem aBCToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem aBCToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem romanBulletsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lowercaseRomanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uppercaseRomanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iiiiiiToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem iIIIIIToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem iIiIiiToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem iIIIIIToolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem continueNumberingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orderListToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aBCToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem aBCToolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem aBCToolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem aBCToolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem iIiIiiToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem iIiIiiToolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem iIIIIIToolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem iIIIIIToolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem abcToolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem aBCToolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem iiiiiiToolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem iIIIIIToolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem zeroToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator34;
        private System.Windows.Forms.ToolStripButton alignleftB;
        private System.Windows.Forms.ToolStripButton aligncenterB;
        private System.Windows.Forms.ToolStripButton alignrightB;
        private System.Windows.Forms.ToolStripButton justifyB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton wrapTextB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator35;
        private System.Windows.Forms.ToolStripDropDownButton LineSpacing_cmb;
        private System.Windows.Forms.ToolStripMenuItem oneptB;
        private System.Windows.Forms.ToolStripMenuItem one15ptB;
        private System.Windows.Forms.ToolStripMenuItem one50ptB;
        private System.Windows.Forms.ToolStripMenuItem twoptB;
        private System.Windows.Forms.ToolStripMenuItem two50ptB;
        private System.Windows.Forms.ToolStripMenuItem threeptB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem addSpaceBeforeParagraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addSpaceAfterParagraphsToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton case_dropB;
        private System.Windows.Forms.ToolStripMenuItem toUpperToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toLowerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toSentenceCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toTitleCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toINVERTCaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripDropDownButton insertB;
        private System.Windows.Forms.ToolStripMenuItem insertTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton insertDateTime;
        private System.Windows.Forms.ToolStripMenuItem insertDateLongToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertDateShortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertTimeLongToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertTimeShortToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripButton statB;
        /// <summary>
        /// Every Selection property below binds its wrapper to this field. If the field points at a
        /// different control, all list formatting follows it. While the field is null, for example
        /// before the designer code has run, the wrappers receive null as their richTextBox.
        /// </summary>
        private FullRichtextBox note_txt;
        private System.Windows.Forms.ToolStripMenuItem pasteAsPlainTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem detectUrlsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectedTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forecolorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backcolorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exportFileToolStripMenuItem;

        #endregion

        /// <summary>
        /// Both the getter and the setter construct a new richTextBoxBulletClass, bind it to
        /// note_txt through an object initializer, and touch its SelectionOrderList exactly once.
        /// The wrapper is then dropped, so this form caches nothing and each call reflects note_txt
        /// as it is at that moment.
        /// </summary>
        public bool SelectionOrderList
        {
            get
            {
                // The initializer runs before the property read, so the wrapper already targets
                // note_txt when SelectionOrderList is evaluated. The returned bool is whatever
                // that class reports for the current selection.
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderList;
            }

            set
            {
                // Both true and false are handed to the wrapper unchanged, and this form keeps no
                // copy. A get that follows is answered by a fresh wrapper reading note_txt again,
                // not by the value just written.
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderList = value;
            }
        }

        /// <summary>
        /// Uses the same forwarding pattern as SelectionOrderList, aimed at the wrapper's
        /// SelectionOrderListucRoman. The sibling properties are independent calls, so setting
        /// several of them in a row creates one wrapper per assignment, and their combined effect
        /// on note_txt depends entirely on the wrapper class.
        /// </summary>
        public bool SelectionOrderListucRoman
        {
            get
            {
                // Each read allocates one short-lived wrapper. Polling this in a frequently raised
                // handler costs one allocation per read, but it never shares state between reads.
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucRoman;
            }

            set
            {
                // Each assignment allocates a separate wrapper, so assigning the same value twice
                // runs the wrapper's setter twice against note_txt.
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucRoman = value;
            }
        }

        /// <summary>
        /// Forwards to SelectionOrderListlcRoman on a fresh wrapper per access. The name is passed
        /// through as it stands, so renaming either side means renaming both.
        /// </summary>
        public bool SelectionOrderListlcRoman
        {
            get
            {
                // Because the getter reads through note_txt, its result changes as soon as the
                // selection in note_txt moves, even with no set in between.
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcRoman;
            }

            set
            {
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcRoman = value;
            }
        }

        /// <summary>
        /// Forwards to SelectionOrderListlcLetter. Like every property in this group, it holds no
        /// backing field, so it has no value of its own before note_txt exists.
        /// </summary>
        public bool SelectionOrderListlcLetter
        {
            get
            {
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcLetter;
            }

            set
            {
                // The setter's only effect is the wrapper's setter acting on note_txt. Whether
                // false clears this style or leaves the selection alone is decided there, not
                // here.
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcLetter = value;
            }
        }

        /// <summary>
        /// Forwards to SelectionOrderListucLetter with the same per-call wrapper. Reading it right
        /// after setting it builds a second wrapper, so the two calls share no object, only the
        /// note_txt control.
        /// </summary>
        public bool SelectionOrderListucLetter
        {
            get
            {
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucLetter;
            }

            set
            {
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucLetter = value;
            }
        }

        /// <summary>
        /// Forwards to SelectionOrderListNormal. Its getter and setter bind to the same note_txt
        /// field read at call time, so they always address the same control as the other list
        /// properties.
        /// </summary>
        public bool SelectionOrderListNormal
        {
            get
            {
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListNormal;
            }

            set
            {
                // Writing through a new wrapper means no earlier wrapper can hold a stale
                // selection when this value is applied.
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListNormal = value;
            }
        }

        /// <summary>
        /// Forwards to SelectionOrderListZero on a fresh wrapper per access. Nothing in this form
        /// prevents it from being set together with its siblings.
        /// </summary>
        public bool SelectionOrderListZero
        {
            get
            {
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListZero;
            }

            set
            {
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListZero = value;
            }
        }

        /// <summary>
        /// Forwards to SelectionOrderListucLetterdot. It is a separate property from
        /// SelectionOrderListucLetter, and each is routed to its own same-named member on the
        /// wrapper.
        /// </summary>
        public bool SelectionOrderListucLetterdot
        {
            get
            {
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucLetterdot;
            }

            set
            {
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucLetterdot = value;
            }
        }

        /// <summary>
        /// Forwards to SelectionOrderListlcLetterdot. It mirrors the ucLetterdot property above,
        /// differing only in which wrapper member the get or set reaches.
        /// </summary>
        public bool SelectionOrderListlcLetterdot
        {
            get
            {
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcLetterdot;
            }

            set
            {
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcLetterdot = value;
            }
        }

        /// <summary>
        /// Forwards to SelectionOrderListucRomandot, kept apart from SelectionOrderListucRoman by
        /// routing to its own wrapper member.
        /// </summary>
        public bool SelectionOrderListucRomandot
        {
            get
            {
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucRomandot;
            }

            set
            {
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucRomandot = value;
            }
        }

        /// <summary>
        /// Forwards to SelectionOrderListlcRomandot with one new wrapper per get or set. No
        /// reference to the wrapper survives the call.
        /// </summary>
        public bool SelectionOrderListlcRomandot
        {
            get
            {
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcRomandot;
            }

            set
            {
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcRomandot = value;
            }
        }

        /// <summary>
        /// Forwards to SelectionOrderListlcLetterDP. Like the others, it passes the bool through
        /// unchanged in both directions.
        /// </summary>
        public bool SelectionOrderListlcLetterDP
        {
            get
            {
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcLetterDP;
            }

            set
            {
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListlcLetterDP = value;
            }
        }

        /// <summary>
        /// Forwards to SelectionOrderListucLetterDP. Its result is read fresh from note_txt each
        /// time, so code that needs a stable value should read it once and keep the result.
        /// </summary>
        public bool SelectionOrderListucLetterDP
        {
            get
            {
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucLetterDP;
            }

            set
            {
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucLetterDP = value;
            }
        }

        /// <summary>
        /// Forwards to SelectionOrderListucRomanDP, the last of the wrapper-backed list properties.
        /// Adding another style follows the same shape: a new wrapper bound to note_txt, with one
        /// member forwarded in each accessor.
        /// </summary>
        public bool SelectionOrderListucRomanDP
        {
            get
            {
                return new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucRomanDP;
            }

            set
            {
                new richTextBoxBulletClass() { richTextBox = note_txt }.SelectionOrderListucRomanDP = value;
            }
        }
    }
}
