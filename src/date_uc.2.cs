using System;
using System.Windows.Forms;

namespace Notes_Keeper
{
    public partial class date_uc : UserControl
    {
        public date_uc() { InitializeComponent(); }
        private void show_cb_CheckedChanged(object sender, EventArgs e) {
            Properties.Settings.Default.showtime = show_cb.Checked;
            Properties.Settings.Default.Save();
        }
        private void maintime_cb_CheckedChanged(object sender, EventArgs e) {
            Properties.Settings.Default.timeMain = maintime_cb.Checked;
            Properties.Settings.Default.Save();
            // The main window label changes only when a form named Form1 is open.
            if (Application.OpenForms["Form1"] != null) { (Application.OpenForms["Form1"] as Form1).time_label(maintime_cb.Checked); }
        }
        private void pre_cb_CheckedChanged(object sender, EventArgs e) {
            formats_cmb.Visible = true;
            cus_txt.Visible = false;
            testB.Visible = false;
            applyB.Visible = false;
        }
        private void cus_cb_CheckedChanged(object sender, EventArgs e) {
            formats_cmb.Visible = false;
            cus_txt.Visible = true;
            testB.Visible = true;
            applyB.Visible = true;
            cus_txt.Text = formats_cmb.Text;
        }
        private void testB_Click(object sender, EventArgs e) {
            if(!string.IsNullOrWhiteSpace(cus_txt.Text)) {
                textl.Visible = true;
                // An invalid pattern throws FormatException; it is ignored, so the preview keeps
                // its previous text.
                try { textl.Text = "Date and Time preview: " + DateTime.Now.ToString(cus_txt.Text); } catch { }
            }
        }
        private void applyB_Click(object sender, EventArgs e) {
            Properties.Settings.Default.timeformat = cus_txt.Text;
            Properties.Settings.Default.Save();
        }
        private void date_uc_Load(object sender, EventArgs e) {
            // Setting Checked here fires the change handlers, which save the same value back.
            show_cb.Checked = Properties.Settings.Default.showtime;
            // The saved format is added so it can be selected even when it is a custom one;
            // selecting it fires the index handler, which saves it again and refreshes the
            // preview.
            formats_cmb.Items.Add(Properties.Settings.Default.timeformat);
            formats_cmb.SelectedItem = Properties.Settings.Default.timeformat;
            maintime_cb.Checked = Properties.Settings.Default.timeMain;
            textl.Text = "Date and Time preview: " + DateTime.Now.ToString(Properties.Settings.Default.timeformat);
        }
        private void formats_cmb_SelectedIndexChanged(object sender, EventArgs e) {
            Properties.Settings.Default.timeformat = (string)formats_cmb.SelectedItem;
            Properties.Settings.Default.Save();
            textl.Text = "Date and Time preview: " + DateTime.Now.ToString(Properties.Settings.Default.timeformat);
        }
    }
}
