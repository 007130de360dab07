using System;
using System.IO;
using System.Windows.Forms;
using Notes_Keeper.Properties;

namespace Notes_Keeper
{
    /// <summary>
    /// Options page for backups: how many copies of the database are kept (MaxBackup, saved at
    /// once) and a backup made now, to Data\backup\&lt;database&gt;\ as Form1.Backup makes it.
    /// </summary>
    public partial class backup_uc : UserControl
    {
        public backup_uc()
        {
            InitializeComponent();
            maxBackup_nud.Value = Math.Max(maxBackup_nud.Minimum, Math.Min(maxBackup_nud.Maximum, Settings.Default.MaxBackup));
            // Subscribed after the stored value is shown, so only the user's changes are saved.
            maxBackup_nud.ValueChanged += maxBackup_nud_ValueChanged;
        }

        private void maxBackup_nud_ValueChanged(object sender, EventArgs e)
        {
            if (Settings.Default.MaxBackup != (int)maxBackup_nud.Value)
            {
                Settings.Default.MaxBackup = (int)maxBackup_nud.Value;
                Settings.Default.Save();
            }
        }

        private void backupNowB_Click(object sender, EventArgs e)
        {
            new BackupDB(Path.Combine(Form1.Data_Folder, Settings.Default.DatabaseName), Form1.Data_Folder, Settings.Default.MaxBackup, true).Backup();
        }
    }
}
