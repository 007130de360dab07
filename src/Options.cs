/*
 * An options window with category buttons on the left and a content panel on the right. Each
 * button clears the panel and adds a newly made page, wiring that page's events to handlers here
 * that re-raise them through this form's public events. The owner therefore subscribes once to the
 * form instead of to each page. The constructor index chooses the page shown at Load.
 */
using System;
using System.Windows.Forms;

namespace Notes_Keeper
{
    public partial class Options : Form
    {
        /// <summary>
        /// Start page: 0 opens General, 4 opens Privacy, and any other value leaves the panel
        /// empty.
        /// </summary>
        private int index;

        /// <summary>
        /// Relayed from whichever page is currently shown; each is null-checked when it is raised.
        /// </summary>
        public event CallBack reg;
        public event CallBack unreg;
        public event CallBack ShowLines;
        public event CallBack UpdateColors;
        public event CallBack ChangeFont;
        public event CallBack AutosaveTimer;
        public event CallBack Fire;
        public event CallBack ShowTooltip;
        public event CallBack ChangeBGColor;

        /// <summary>
        /// These carry a bool from the page, such as the word-wrap or time display state.
        /// </summary>
        public event Toggle textWrap;
        public event Toggle timeStarter;

        public delegate void CallBack();
        public delegate void Toggle(bool enabled);

        public Options(int index = 0)
        {
            InitializeComponent();
            // Each button makes a new page, so one taken out of the panel is disposed with its handles.
            panel1.ControlRemoved += (sender, e) => e.Control.Dispose();

            this.index = index;
        }

        private void options_Load(object sender, EventArgs e)
        {
            // Only the General and Privacy pages can be chosen as the first page.
            switch (index)
            {
                case 0:
                    General_uc tempcontrol = new General_uc();
                    tempcontrol.ShowLines += _currentControl_ShowLines;
                    tempcontrol.SwitchWordWrap += _currentControl_SwitchWordWrap;
                    tempcontrol.AutosaveTimer += _currentControl_AutosaveTimer;
                    tempcontrol.ShowTooltip += _currentControl_ShowTooltip;

                    // No Clear is needed here because the panel is still empty at first load.
                    panel1.Controls.Add(tempcontrol);
                    ActiveControl = genB;
                    break;

                case 4:
                    ActiveControl = privacyB;
                    panel1.Controls.Clear();
                    privacy_uc temp = new privacy_uc();
                    panel1.Controls.Add(temp);
                    break;

                default:
                    break;
            }
        }

        private void _currentControl_ShowTooltip()
        {
            ShowTooltip?.Invoke();
        }

        private void _currentControl_AutosaveTimer()
        {
            AutosaveTimer?.Invoke();
        }

        private void _currentControl_SwitchWordWrap(bool textToggle)
        {
            textWrap?.Invoke(textToggle);
        }

        private void browserB_Click(object sender, EventArgs e)
        {
            // Clear raises ControlRemoved for the previous page before the new page is added.
            panel1.Controls.Clear();

            UserControl browser = new Browser_uc();

            panel1.Controls.Add(browser);
        }

        private void datetimeB_Click(object sender, EventArgs e)
        {
            panel1.Controls.Clear();

            Date_uc dateandtime = new Date_uc();

            // Date_uc raises timeStarter, which is forwarded as this form's timeStarter.
            dateandtime.timeStarter += _currentControl_timeStarter;

            panel1.Controls.Add(dateandtime);
        }

        private void _currentControl_timeStarter(bool show)
        {
            timeStarter?.Invoke(show);
        }

        private void genB_Click(object sender, EventArgs e)
        {
            panel1.Controls.Clear();

            // Wired exactly as in options_Load case 0, so both paths relay the same four events.
            General_uc general = new General_uc();
            general.ShowLines += _currentControl_ShowLines;
            general.SwitchWordWrap += _currentControl_SwitchWordWrap;
            general.AutosaveTimer += _currentControl_AutosaveTimer;
            general.ShowTooltip += _currentControl_ShowTooltip;
            panel1.Controls.Add(general);
        }

        private void _currentControl_ShowLines()
        {
            ShowLines?.Invoke();
        }

        private void newNoteB_Click(object sender, EventArgs e)
        {
            // Only this page is wrapped: a failure is logged through Error.Log and the panel is
            // left empty, because Clear has already run.
            try
            {
                panel1.Controls.Clear();
                DefaultNoteOptions_uc defaultNoteOptions = new DefaultNoteOptions_uc();
                panel1.Controls.Add(defaultNoteOptions);
            }
            catch (Exception ex)
            {
                Error.Log(ex);
            }
        }

        private void privacyB_Click(object sender, EventArgs e)
        {
            panel1.Controls.Clear();

            UserControl privacy = new privacy_uc();

            panel1.Controls.Add(privacy);
        }

        private void screenshotB_Click(object sender, EventArgs e)
        {
            panel1.Controls.Clear();

            UserControl screenshot = new EditorScreenShot_uc();

            panel1.Controls.Add(screenshot);
        }

        private void lookandfeelB_Click(object sender, EventArgs e)
        {
            panel1.Controls.Clear();

            LookAndFeel lookandfeel_uc = new LookAndFeel();

            lookandfeel_uc.UpdateColors += _currentControl_UpdateColors;
            lookandfeel_uc.ChangeFont += _currentControl_ChangeFont;
            // Binds the Invoke of the handlers subscribed to ChangeBGColor right now; handlers
            // added to the event later are not reached from this page.
            lookandfeel_uc.ChangeBGColor += ChangeBGColor.Invoke;

            panel1.Controls.Add(lookandfeel_uc);
        }

        private void _currentControl_ChangeFont()
        {
            ChangeFont?.Invoke();
        }

        private void _currentControl_UpdateColors()
        {
            UpdateColors?.Invoke();
        }

        private void hotkeyB_Click(object sender, EventArgs e)
        {
            panel1.Controls.Clear();

            // Hotkey_uc's reg and unreg are forwarded through Hk_reg and Hk_unreg.
            Hotkey_uc hotkey = new Hotkey_uc();
            hotkey.reg += Hk_reg;
            hotkey.unreg += Hk_unreg;

            panel1.Controls.Add(hotkey);
        }

        private void Hk_unreg()
        {
            unreg?.Invoke();
        }

        private void Hk_reg()
        {
            reg?.Invoke();
        }

        private void backupB_Click(object sender, EventArgs e)
        {
            // Layout is suspended so that Clear and Add cause a single relayout.
            panel1.SuspendLayout();
            UserControl backup = new backup_uc();
            panel1.Controls.Clear();
            panel1.Controls.Add(backup);
            panel1.ResumeLayout();
        }

        private void hotkeysB_Click(object sender, EventArgs e)
        {
            panel1.Controls.Clear();
            Hotkeys uc = new Hotkeys();
            // Hotkeys' Fire is forwarded to this form's Fire event.
            uc.Fire += _currentControl_Fire;
            panel1.Controls.Add(uc);
        }

        private void _currentControl_Fire()
        {
            Fire?.Invoke();
        }
    }
}
