using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using Notes_Keeper.Properties;

namespace Notes_Keeper
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The open database: Data_Folder\Settings.DatabaseName. Null or blank while there is none.
        /// </summary>
        public static string connectionString;

        /// <summary>
        /// The database's file name without its extension: the text of the tree's root node.
        /// </summary>
        public static string DBNameWithoutExt;

        /// <summary>
        /// The database half of Init: points connectionString and DBNameWithoutExt at
        /// Data_Folder\Settings.DatabaseName and upgrades the file's schema. A missing or empty file
        /// throws the ArgumentException that Init's catch tells the user about.
        /// </summary>
        public static void ConnectDatabase()
        {
            connectionString = null;
            string name = Settings.Default.DatabaseName;
            string path = Path.Combine(Data_Folder, name);
            if (!File.Exists(path))
                throw new ArgumentException(name + " database doesn't exists");
            if (new FileInfo(path).Length == 0)
                throw new ArgumentException(name + " database is corrupted");

            connectionString = new SQLiteConnectionStringBuilder { DataSource = path, Version = 3, FailIfMissing = true }.ConnectionString;
            DBNameWithoutExt = Path.GetFileNameWithoutExtension(name);
            DatabaseCheck.Upgrade();
            if (Settings.Default.MultiUser)
                Program.AddSNToXMLFile();
        }

        /// <summary>
        /// Copies the database to Data_Folder\backup\&lt;name&gt;\, keeping at most Settings.MaxBackup
        /// copies there.
        /// </summary>
        public void Backup(bool showBackupConfirmationMessage)
        {
            new BackupDB(Path.Combine(Data_Folder, Settings.Default.DatabaseName), Data_Folder, Settings.Default.MaxBackup, showBackupConfirmationMessage).Backup();
        }
    }
}
