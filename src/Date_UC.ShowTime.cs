/*
 * Saves the show-time checkbox state to the showtime user setting each time it changes.
 */
using System;
using System.Windows.Forms;

namespace Notes_Keeper
{
    public partial class Date_uc : UserControl
    {
        private System.Windows.Forms.CheckBox show_cb;
        private void show_cb_CheckedChanged(object sender, EventArgs e) {
            Properties.Settings.Default.showtime = show_cb.Checked;
            Properties.Settings.Default.Save();
        }
    }
}
