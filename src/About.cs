using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// The program's name and version, with a check for a newer one that reports through the
    /// caller's tray icon and version label.
    /// </summary>
    public class About : Form
    {
        readonly NotifyIcon notifyIcon;
        readonly ToolStripStatusLabel versionLabel;
        Label name_lbl, version_lbl;
        Button update_btn, ok_btn;

        public About(bool topMost, NotifyIcon notifyIcon, ToolStripStatusLabel versionLabel)
        {
            this.notifyIcon = notifyIcon;
            this.versionLabel = versionLabel;
            InitializeComponent();
            TopMost = topMost;
            version_lbl.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void InitializeComponent()
        {
            name_lbl = new Label { Text = "Notes Keeper", Location = new Point(12, 12), Size = new Size(300, 28), Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 14f, FontStyle.Bold) };
            version_lbl = new Label { Location = new Point(12, 46), Size = new Size(300, 20) };
            update_btn = new Button { Text = "Check for updates", Location = new Point(12, 84), Size = new Size(130, 26) };
            ok_btn = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(237, 84) };
            update_btn.Click += update_btn_Click;
            Controls.AddRange(new Control[] { name_lbl, version_lbl, update_btn, ok_btn });
            AcceptButton = CancelButton = ok_btn;
            Text = "About Notes Keeper";
            ClientSize = new Size(324, 122);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void update_btn_Click(object sender, EventArgs e)
        {
            using (var update = new CheckForUpdate(false, notifyIcon, versionLabel))
                update.RunWorkerAsync();
        }
    }
}
