using System;
using System.ComponentModel;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// Reads the latest version published on the program's site and compares it with this
    /// assembly's version. At start a newer version is told in a balloon; a check from the menu
    /// always ends in a message. The version label gets the newer version beside the current one.
    /// </summary>
    class CheckForUpdate : BackgroundWorker
    {
        /// <summary>The page of the program's site that names the latest version (a setting).</summary>
        static string Site => Properties.Settings.Default.UpdateSite;

        readonly bool startup;
        readonly NotifyIcon notifyIcon;
        readonly ToolStripStatusLabel versionLabel;

        public CheckForUpdate(bool startup, NotifyIcon notifyIcon, ToolStripStatusLabel versionLabel)
        {
            this.startup = startup;
            this.notifyIcon = notifyIcon;
            this.versionLabel = versionLabel;
            DoWork += backgroundWorker1_DoWork;
            RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            using (var client = new WebClient())
            {
                // The first dotted number on the page, e.g. "1.2.0.0" or "1.3".
                Match m = Regex.Match(client.DownloadString(Site), @"\d+(\.\d+){1,3}");
                if (!m.Success)
                    throw new FormatException("No version found at " + Site);
                e.Result = new Version(m.Value);
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                if (startup)
                    Error.WriteXML(e.Error, "Failed to check for updates");
                else
                    Error.Log(e.Error, "Failed to check for updates");
                return;
            }
            Version current = Assembly.GetExecutingAssembly().GetName().Version;
            Version latest = (Version)e.Result;
            if (latest > current)
            {
                string text = "Notes Keeper " + latest + " is available at " + Site;
                if (versionLabel != null)
                    versionLabel.Text = "Notes Keeper " + current + " (" + latest + " is available)";
                if (notifyIcon != null)
                {
                    notifyIcon.BalloonTipTitle = "Notes Keeper";
                    notifyIcon.BalloonTipText = text;
                    notifyIcon.ShowBalloonTip(5000);
                }
                if (!startup)
                    MessageBox.Show(text, "Notes Keeper");
            }
            else if (!startup)
            {
                MessageBox.Show("You have the latest version, Notes Keeper " + current + ".", "Notes Keeper");
            }
        }
    }
}
