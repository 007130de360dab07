/*
 * Copies the live SQLite database to a timestamped file with SQLite's online backup, then prunes
 * that backup folder so it holds no more than a set number of files. The constructor only stores
 * paths and settings. Backup and BackupBeforeUpgrade each build a destination path and open the
 * live database through Form1.connectionString. Each opens a second connection to the new file
 * with the same password, then copies the main schema in one pass. Both set dBFolderBackupPath,
 * which Check_Max_Number_Of_backup reads, so pruning acts on the folder chosen most recently.
 * Failures go to Error.Log, and pruning still runs afterwards.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
namespace Notes_Keeper
{
    class BackupDB
    {
        private string sourceDBPath;
        private string destinationDBPath;
        /// <summary>
        /// Upper bound on backup files kept in one backup folder; with 0, pruning deletes every
        /// matching file, including the one just written.
        /// </summary>
        private int MaxBackupFiles;
        private string BaseBackupFolder;
        private string SoftwareName;
      
        /// <summary>
        /// Extension of the source file, e.g. ".db" for notes.db. It is reused in backup names and
        /// as the file filter when pruning, so only files with this extension count toward the
        /// limit.
        /// </summary>
        private string ext;
        private bool showBackupConfirmationMessage;
        /// <summary>
        /// Set by Backup or BackupBeforeUpgrade and read by the pruning methods. It stays null
        /// until one of them gets that far; Directory.Exists then returns false and pruning does
        /// nothing.
        /// </summary>
        private string dBFolderBackupPath;

        ///<summary>
        ///Create a backup of the Main Db
        ///</summary>
        public BackupDB(string sourceDBPath, string destinationFolderPath, int MaxBackupFiles, bool showBackupConfirmationMessage)
        {
            this.sourceDBPath = sourceDBPath;
            this.MaxBackupFiles = MaxBackupFiles;
            BaseBackupFolder = destinationFolderPath;
            SoftwareName = Application.ProductName;
            ext = Path.GetExtension(sourceDBPath);
            this.showBackupConfirmationMessage = showBackupConfirmationMessage;
        }
        public void Backup()
        {
            String tempConnectionString;

            try
            {
                try
                {
                    // Routine backups go into a "backup" subfolder of the base folder, then into a
                    // subfolder named after the database, e.g. base\backup\notes for notes.db.
                    string runningDBFolder = BaseBackupFolder + @"\backup";
                    //create the folder if it does not exist
                    if (!Directory.Exists(runningDBFolder))
                        Directory.CreateDirectory(runningDBFolder);

                    dBFolderBackupPath = Path.Combine(runningDBFolder, Path.GetFileNameWithoutExtension(sourceDBPath));
                    //create the folder if it does not exist
                    if (!Directory.Exists(dBFolderBackupPath))
                        Directory.CreateDirectory(dBFolderBackupPath);

                    string backupFileWithoutExt = Path.GetFileNameWithoutExtension(sourceDBPath);
                    // Builds a name such as notes_dd-MMM-yyyy_HH-mm-ss.db from the current local
                    // time, so two backups within the same second target the same file.
                    destinationDBPath = Path.Combine(dBFolderBackupPath, backupFileWithoutExt + "_" + DateTime.Now.ToString("dd-MMM-yyyy_HH-mm-ss") + ext);
                    // The copy is read from the database behind Form1's static connection string,
                    // not from sourceDBPath; sourceDBPath only supplies the folder name, file name
                    // and extension.
                    String connectionString = Form1.connectionString;
                    using (SQLiteConnection sourceConnection = new SQLiteConnection(connectionString, true))
                    {
                        SQLiteConnectionStringBuilder sourceConnectionStringBuilder = new SQLiteConnectionStringBuilder(connectionString);
                        SQLiteConnectionStringBuilder tempconnectionStringBuilder = new SQLiteConnectionStringBuilder();
                        tempconnectionStringBuilder.DataSource = destinationDBPath;
                        tempconnectionStringBuilder.Version = 3;
                        // Carrying over the source password makes the copy use the same password
                        // as the live database.
                        tempconnectionStringBuilder.Password = sourceConnectionStringBuilder.Password;


                        tempConnectionString = tempconnectionStringBuilder.ToString();
                        using (SQLiteConnection tempConnection = new SQLiteConnection(tempConnectionString, true))
                        {

                            sourceConnection.Open();
                            tempConnection.Open();
                           
                            // A page count of -1 copies all pages in a single step, with no
                            // progress callback and no retry delay.
                            sourceConnection.BackupDatabase(tempConnection, "main", "main", -1, null, 0);
                        }
                    }
                    // The confirmation box is optional; errors are reported through Error.Log
                    // regardless of this flag.
                    if (showBackupConfirmationMessage)
                        MessageBox.Show(Path.GetFileName(sourceDBPath) + " Backed up to\n" + destinationDBPath, SoftwareName);

                }
                catch (Exception ex)
                {
                    Error.Log(ex, "Failed to backup " + Path.GetFileName(sourceDBPath));
                }
            }
            catch (Exception ex)
            {
                // Reached only if something escapes the inner handler, such as an exception thrown
                // while logging.
                Error.Log(ex);
            }
            // Runs even after a failed backup, so pruning works on whatever files the folder
            // already holds.
            Check_Max_Number_Of_backup();
        }
        /// <summary>
        /// Check if the number of DB backups are greater than the maximum number of database Setting file allows
        /// </summary>
        private void Check_Max_Number_Of_backup()
        {
            // Counts top-level files with the source extension and deletes only when the count
            // exceeds MaxBackupFiles. With a limit of 5 and 7 files, this method and
            // delete_oldest_backup alternate until 5 remain.
            if (Directory.Exists(dBFolderBackupPath))
            {
                DirectoryInfo dbf = new DirectoryInfo(dBFolderBackupPath);
                FileInfo[] dbfile = dbf.GetFiles("*" + ext, SearchOption.TopDirectoryOnly);

                if (dbfile.Length > MaxBackupFiles)
                    delete_oldest_backup(dBFolderBackupPath, dbf);
            }
        }
        /// <summary>
        /// Deletes the oldest backup of the databae
        /// </summary>
        private void delete_oldest_backup(string databasePath, DirectoryInfo dbf)
        {
            // Lists the folder again instead of reusing the caller's array, since each recursive
            // round has deleted one file.
            FileInfo[] dbfile = dbf.GetFiles("*" + ext, SearchOption.TopDirectoryOnly);
            FileInfo oldestDbf = dbfile[0];
            //Find the oldest Db
            for (int i = 1; i < dbfile.Length; i++)
            {
                // Oldest means earliest creation time; on a tie, the file listed first is the one
                // deleted.
                if (oldestDbf.CreationTime > dbfile[i].CreationTime)
                    oldestDbf = dbfile[i];
            }
            File.Delete(oldestDbf.FullName);
            // Recursion deletes one file per round until the count is within the limit.
            Check_Max_Number_Of_backup();
        }
        ///<summary>
        ///Create a backup of the Main Db
        ///</summary>
        public void BackupBeforeUpgrade()
        {
            String tempConnectionString;

            try
            {
                try
                {
                    // Pre-upgrade copies go straight into base\<name>, outside the "backup"
                    // subfolder, so they are counted and pruned separately from routine backups.
                    dBFolderBackupPath = Path.Combine(BaseBackupFolder, Path.GetFileNameWithoutExtension(sourceDBPath));
                    //create the folder if it does not exist
                    if (!Directory.Exists(dBFolderBackupPath))
                        Directory.CreateDirectory(dBFolderBackupPath);

                    string backupFileWithoutExt = Path.GetFileNameWithoutExtension(sourceDBPath);
                    // Square brackets around the timestamp, e.g. notes[dd-MMM-yyyy_HH-mm-ss].db,
                    // set these copies apart from routine ones.
                    string upgradeBackupPath = Path.Combine(dBFolderBackupPath, backupFileWithoutExt + "[" + DateTime.Now.ToString("dd-MMM-yyyy_HH-mm-ss") + "]" + ext);
                    String connectionString = Form1.connectionString;
                    using (SQLiteConnection sourceConnection = new SQLiteConnection(connectionString, true))
                    {
                        SQLiteConnectionStringBuilder sourceConnectionStringBuilder = new SQLiteConnectionStringBuilder(connectionString);
                        SQLiteConnectionStringBuilder tempconnectionStringBuilder = new SQLiteConnectionStringBuilder();
                        tempconnectionStringBuilder.DataSource = upgradeBackupPath;
                        tempconnectionStringBuilder.Version = 3;
                        tempconnectionStringBuilder.Password = sourceConnectionStringBuilder.Password;


                        tempConnectionString = tempconnectionStringBuilder.ToString();
                        using (SQLiteConnection tempConnection = new SQLiteConnection(tempConnectionString, true))
                        {

                            sourceConnection.Open();
                            tempConnection.Open();
                            
                            sourceConnection.BackupDatabase(tempConnection, "main", "main", -1, null, 0);
                        }
                    }
                    // Shown after every successful copy, unlike in Backup. It gives the user the
                    // backup path and the file name to rename the copy to when restoring.
                    MessageBox.Show(Path.GetFileName(sourceDBPath) + " database got upgraded.\nOld version of the database got Backed up to\n" +
                        upgradeBackupPath + "\n\n\nIf you want to return to version 4.3.3.0 of Notes Keeper, " +
                        "replace the current database with this one after renaming it to " + Path.GetFileName(sourceDBPath), SoftwareName);
                }
                catch (Exception ex)
                {
                    Error.Log(ex, "Failed to backup " + Path.GetFileName(sourceDBPath));
                }
            }
            catch (Exception ex)
            {
                Error.Log(ex);
            }
            // Prunes the upgrade folder, since dBFolderBackupPath now points there.
            Check_Max_Number_Of_backup();
        }
    }
}
