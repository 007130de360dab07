/*
 * A settings page that shows the application's saved settings in its checkboxes, radio buttons,
 * number boxes and combo box, and writes each change back to Properties.Settings.Default. The
 * constructor subscribes to the settings object's PropertyChanged, so each setting assignment,
 * whether from a handler here or from a designer data binding, saves the settings to disk at once.
 * Load copies settings into the controls that have no binding and sets the startup checkbox from a
 * shortcut in the user's Startup folder, which the shortcut methods manage through the Windows
 * Script Host shortcut object. Word wrap, tree lines, autosave interval and tooltip changes are
 * also raised as events so the host can apply them.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using IWshRuntimeLibrary;

namespace Notes_Keeper {
    public partial class General_uc : UserControl {
        /// <summary>
        /// Raised with the new Checked value whenever wordWrap_cb changes, including changes made
        /// by code or binding, not only by clicks.
        /// </summary>
        public event toggle SwitchWordWrap;
        public delegate void toggle(bool textToggle);
        /// <summary>
        /// These events carry no data. Each one is raised after its setting has been written, so a
        /// handler that reads Properties.Settings.Default sees the new value.
        /// </summary>
        public event Callback ShowLines;
        public event Callback AutosaveTimer;
        public event Callback ShowTooltip;
        public delegate void Callback();

        public General_uc() {
            InitializeComponent();
            // The handler is never removed, so for the life of the settings object every property
            // change made anywhere in the program is saved through this control.
            Properties.Settings.Default.PropertyChanged += new PropertyChangedEventHandler(Default_PropertyChanged);
            toolTip1.SetToolTip(this.location_cb, "Do you want Notes Keeper to remember it's last desktop position?\nSo when it opens again it'll appear at the last location and not centered on the screen.");
        }

        /// <summary>
        /// Saves every setting on each change, so nothing in this control has to call Save itself.
        /// </summary>
        void Default_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Returns actual path for shortcut file
        /// </summary>
        /// <param name="lnk"></param>
        /// <returns></returns>
        private string getOriginalPath(string lnk) {
            // CreateShortcut on an existing .lnk loads it, so TargetPath is that shortcut's
            // target. A missing file gives "".
            if (System.IO.File.Exists(lnk)) {
                WshShell shell = new WshShell();
                return ((IWshShortcut)shell.CreateShortcut(lnk)).TargetPath;
            }
            return string.Empty;
        }

        /// <summary>
        /// Deletes nothing when GetShortcutFile returns "", so calling this with no shortcut
        /// present is harmless.
        /// </summary>
        public void DeleteStartupShortcut() {
            string shortcutPath = GetShortcutFile();
            if (!string.IsNullOrWhiteSpace(shortcutPath)) {
                System.IO.File.Delete(shortcutPath);
            }
        }

        /// <summary>
        /// CreateShortcut only builds an object in memory, so the file check is what decides the
        /// result: the full path of Startup\&lt;ProductName&gt;.lnk if it exists, otherwise "".
        /// </summary>
        public string GetShortcutFile() {
            string shortcutPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
            WshShell shell = new WshShell();
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(shortcutPath + "\\" + Application.ProductName + ".lnk");
            if (!System.IO.File.Exists(shortcut.FullName)) {
                return string.Empty;
            }
            return shortcut.FullName;
        }

        /// <summary>
        /// Writes to the same path GetShortcutFile checks, replacing any shortcut already there.
        /// The target is the running executable, so Load's path comparison matches it afterwards.
        /// </summary>
        public void CreateStartupShortcut() {
            string shortcutPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
            WshShell shell = new WshShell();
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(shortcutPath + "\\" + Application.ProductName + ".lnk");
            shortcut.TargetPath = Application.ExecutablePath;
            shortcut.WorkingDirectory = Application.StartupPath;
            shortcut.Description = "Launch Notes Keeper";
            shortcut.Save();
        }

        /// <summary>
        /// Setting autosave.Value, start_cmb.SelectedIndex and numericUpDown1.Value here runs their
        /// change handlers, which write the same values back and can raise AutosaveTimer. Stored
        /// values outside a control's range (autosave 0 to 1800000, start_cmb index 0 to 2,
        /// transparency 0 to 100) make these assignments throw.
        /// </summary>
        private void general_uc_Load(object sender, EventArgs e) {
            SuspendLayout();
            ExitConWarning_cb.Checked = Properties.Settings.Default.EnableExitConfirmation;
            linkopenrb.Checked = Properties.Settings.Default.linkopens;
            linkcopyrb.Checked = !Properties.Settings.Default.linkopens;
            autosave.Value = Properties.Settings.Default.autosave;
            start_cmb.SelectedIndex = Properties.Settings.Default.StartMinimized;
            // This is decimal division: only 0 reads as disabled, and 90000 shows "1.5 minutes"
            // (59999 shows "1.00 minutes", rounded to two places).
            if (autosave.Value/60000==0M) {
                autosavel.Text = "Auto-save disabled";
            }
            else {
                autosavel.Text = Math.Round(autosave.Value / 60000, 2) + " minutes";
            }
            #region startup
            // The box is checked only when the shortcut CreateStartupShortcut writes (named after
            // the product) points at this executable. A shortcut to another copy leaves it
            // unchecked; GetShortcutFile gives "" when there is none.
            string shortcutPath = GetShortcutFile();
            // File.Exists("") is false, so having no shortcut lands here.
            if (!System.IO.File.Exists(shortcutPath)) {
                startup_cb.Checked = false;
            }
            else {
                //existing shortcut
                startup_cb.Checked = (Application.ExecutablePath == getOriginalPath(shortcutPath));
            }
            #endregion
            // The setting is stored as a fraction: 0.85 shows as 85.
            numericUpDown1.Value = Convert.ToDecimal(Properties.Settings.Default.transparent * 100);
            ResumeLayout();
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e) {
            // The division is done in decimal before the conversion (85 / 100 gives 0.85). The
            // comparison skips a write, and its save, when the value is unchanged.
            if (Properties.Settings.Default.transparent != Convert.ToDouble(numericUpDown1.Value / 100)) {
                Properties.Settings.Default.transparent = Convert.ToDouble(numericUpDown1.Value / 100);
            }
        }

        private void wordWrap_cb_CheckedChanged(object sender, EventArgs e) {
            if (SwitchWordWrap != null) {
                SwitchWordWrap(wordWrap_cb.Checked);
            }
        }

        /// <summary>
        /// The comparison avoids a redundant write and save. The event comes last so the host reads
        /// the already-stored interval.
        /// </summary>
        private void autosave_ValueChanged(object sender, EventArgs e) {
            if (Properties.Settings.Default.autosave != (int)autosave.Value) {
                Properties.Settings.Default.autosave = (int)autosave.Value;
            }
            // Decimal division, as in Load: only 0 reads as disabled, and 90000 shows "1.5 minutes".
            if (autosave.Value / 60000 == 0M) {
                autosavel.Text = "Auto-save disabled";
            }
            else {
                autosavel.Text = Math.Round(autosave.Value / 60000, 2) + " minutes";
            }
            if (AutosaveTimer != null) {
                AutosaveTimer();
            }
        }

        private void treeLines_cb_Click(object sender, EventArgs e) {
            Properties.Settings.Default.ShowTreeLines = treeLines_cb.Checked;
            if (ShowLines != null) {
                ShowLines();
            }
        }

        /// <summary>
        /// A CheckBox toggles before it raises Click, so Checked in these handlers is already the
        /// new state.
        /// </summary>
        private void minToTraycb_Click(object sender, EventArgs e) {
            Properties.Settings.Default.MinToTray = minToTraycb.Checked;
        }

        private void closeToTraycb_Click(object sender, EventArgs e) {
            Properties.Settings.Default.closeToTray = closeToTraycb.Checked;
        }

        private void oneInstance_cb_Click(object sender, EventArgs e) {
            Properties.Settings.Default.oneInstance = oneInstance_cb.Checked;
        }

        private void snapWindow_cb_Click(object sender, EventArgs e) {
            Properties.Settings.Default.snapMainWindow = snapWindow_cb.Checked;
        }

        private void recallsize_cb_Click(object sender, EventArgs e) {
            Properties.Settings.Default.recallSize = recallsize_cb.Checked;
        }

        private void location_cb_Click(object sender, EventArgs e) {
            Properties.Settings.Default.savelocation = location_cb.Checked;
        }

        private void ExitConWarning_cb_Click(object sender, EventArgs e) {
            Properties.Settings.Default.EnableExitConfirmation = ExitConWarning_cb.Checked;
        }

        private void checkForUpdate_cb_Click(object sender, EventArgs e) {
            Properties.Settings.Default.checkForUpdate = checkForUpdate_cb.Checked;
        }

        private void wordWrap_cb_Click(object sender, EventArgs e) {
            Properties.Settings.Default.wordWrap = wordWrap_cb.Checked;
        }

        /// <summary>
        /// Creates the shortcut only when none exists under the product name; an existing shortcut
        /// is left as it is, whatever its target.
        /// </summary>
        private void startup_cb_Click(object sender, EventArgs e) {
            if (startup_cb.Checked) {
                if (string.IsNullOrWhiteSpace(GetShortcutFile())) {
                    CreateStartupShortcut();
                }
            }
            else {
                DeleteStartupShortcut();
            }
        }

        /// <summary>
        /// Both radio buttons sit in panel1, so checking one clears the other. Each handler stores
        /// its own choice in linkopens.
        /// </summary>
        private void linkopenrb_Click(object sender, EventArgs e) {
            Properties.Settings.Default.linkopens = true;
        }

        private void linkcopyrb_Click(object sender, EventArgs e) {
            Properties.Settings.Default.linkopens = false;
        }

        private void oneClick_cb_Click(object sender, EventArgs e) {
            Properties.Settings.Default.TrayOneClick = oneClick_cb.Checked;
        }

        /// <summary>
        /// Stores the list index: 0 Normal, 1 Minimized, 2 Maximized.
        /// </summary>
        private void start_cmb_SelectedIndexChanged(object sender, EventArgs e) {
            Properties.Settings.Default.StartMinimized = start_cmb.SelectedIndex;
        }

        private void tooltip_cb_Click(object sender, EventArgs e) {
            // Reading sender works because tooltip_cb is the only control wired to this handler.
            Properties.Settings.Default.TooltipFullPath = ((CheckBox)sender).Checked;
            if (ShowTooltip != null) {
                ShowTooltip();
            }
        }
    }
}
