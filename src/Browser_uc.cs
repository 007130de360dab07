using System;
using System.Windows.Forms;
using Notes_Keeper.Properties;

namespace Notes_Keeper
{
    /// <summary>
    /// Options page: open links and web searches with a chosen browser (useSelBrow, selBrow)
    /// instead of the system's default handler. Each change is saved at once.
    /// </summary>
    public partial class Browser_uc : UserControl
    {
        public Browser_uc()
        {
            InitializeComponent();
            useSelBrow_cb.Checked = Settings.Default.useSelBrow;
            selBrow_txt.Text = Settings.Default.selBrow;
        }

        private void useSelBrow_cb_CheckedChanged(object sender, EventArgs e)
        {
            if (Settings.Default.useSelBrow != useSelBrow_cb.Checked)
            {
                Settings.Default.useSelBrow = useSelBrow_cb.Checked;
                Settings.Default.Save();
            }
        }

        private void selBrow_txt_TextChanged(object sender, EventArgs e)
        {
            if (Settings.Default.selBrow != selBrow_txt.Text)
            {
                Settings.Default.selBrow = selBrow_txt.Text;
                Settings.Default.Save();
            }
        }

        private void browseB_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Title = "Choose a browser";
                d.Filter = "Programs (*.exe)|*.exe|All files (*.*)|*.*";
                if (d.ShowDialog() == DialogResult.OK)
                {
                    // The text box stores the path through its TextChanged handler.
                    selBrow_txt.Text = d.FileName;
                }
            }
        }
    }
}
