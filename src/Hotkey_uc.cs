using System;
using System.Windows.Forms;
using Notes_Keeper.Properties;

namespace Notes_Keeper
{
    /// <summary>
    /// Options page for the global hotkey that shows and hides the window (Altmodifier,
    /// Ctrlmodifier, Shiftmodifier, hotKeyKey). Every change raises unreg while the old hotkey is
    /// still stored, saves the new one, then raises reg so the owner registers it.
    /// </summary>
    public partial class Hotkey_uc : UserControl
    {
        public event CallBack reg;
        public event CallBack unreg;
        public delegate void CallBack();

        public Hotkey_uc()
        {
            InitializeComponent();
            ShowHotkey();
        }

        private void ShowHotkey()
        {
            alt_cb.Checked = Settings.Default.Altmodifier;
            ctrl_cb.Checked = Settings.Default.Ctrlmodifier;
            shift_cb.Checked = Settings.Default.Shiftmodifier;
            key_txt.Text = new KeysConverter().ConvertToString(Settings.Default.hotKeyKey);
        }

        private void Change(Action store)
        {
            unreg?.Invoke();
            store();
            Settings.Default.Save();
            reg?.Invoke();
        }

        // Each box compares only with its own setting, so showing the stored hotkey changes nothing.
        private void alt_cb_CheckedChanged(object sender, EventArgs e)
        {
            if (alt_cb.Checked != Settings.Default.Altmodifier)
            {
                Change(() => Settings.Default.Altmodifier = alt_cb.Checked);
            }
        }

        private void ctrl_cb_CheckedChanged(object sender, EventArgs e)
        {
            if (ctrl_cb.Checked != Settings.Default.Ctrlmodifier)
            {
                Change(() => Settings.Default.Ctrlmodifier = ctrl_cb.Checked);
            }
        }

        private void shift_cb_CheckedChanged(object sender, EventArgs e)
        {
            if (shift_cb.Checked != Settings.Default.Shiftmodifier)
            {
                Change(() => Settings.Default.Shiftmodifier = shift_cb.Checked);
            }
        }

        /// <summary>
        /// The combination pressed in the box becomes the hotkey, modifiers included.
        /// </summary>
        private void key_txt_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Menu)
            {
                return;
            }
            Change(() =>
            {
                Settings.Default.Altmodifier = e.Alt;
                Settings.Default.Ctrlmodifier = e.Control;
                Settings.Default.Shiftmodifier = e.Shift;
                Settings.Default.hotKeyKey = e.KeyCode;
            });
            ShowHotkey();
        }
    }
}
