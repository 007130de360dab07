using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace Notes_Keeper {
    class DatabaseCheck {
        /// <summary>
        /// This flag is set after the first backup, so BackupBeforeUpgrade copies the database file
        /// at most once per upgrade, even when several checks find something to upgrade.
        /// </summary>
        static bool backupTaken;

        /// <summary>
        /// Runs the checks in this order. The async ones are async void, so each returns to Upgrade
        /// at its first await that has not yet completed and finishes later; Upgrade returns
        /// nothing and reports no error, since every check logs its own failures.
        /// </summary>
        public static void Upgrade() {
            // Reset on each call so one Upgrade run takes at most one backup; BackupBeforeUpgrade
            // skips the copy once a check has set this flag.
            backupTaken = false;
            CheckFavTable();
            CheckOpenedTableAsync();
            CheckColumnsAsync();
            CheckDeletedTable();
            CheckFilesTableAsync();
        }

        /// <summary>
        /// Creates the files table when sqlite_master has no table of that name. No backup is taken
        /// here; the new table is empty and no existing rows are touched.
        /// </summary>
        static async void CheckFilesTableAsync() {
            bool tableExists = false;

            try {
                using(var conn = new SQLiteConnection(Form1.connectionString, true)) {
                    conn.Open();                    
                    using(var command = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name = 'files'", conn)) {                        
                        using(var reader = command.ExecuteReader()) {
                            // Read returns true only when the lookup found a row, that is when the
                            // table exists.
                            tableExists = reader.Read();
                        }
                    }
                }
            }
            catch(Exception) {
                // A failed lookup counts as a missing table, so the create below is still tried
                // and its own failure is logged.
                tableExists = false;
            }

            if(tableExists == false) {
                try {
                    using(SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true)) {
                        m_dbConnection.Open();
                        using(SQLiteCommand command = new SQLiteCommand(m_dbConnection)) {
                            // The table has an integer primary key and no foreign key or other
                            // index.
                            command.CommandText = "create table files (" +
                            "id INTEGER PRIMARY KEY NOT NULL," +
                            "name TEXT NOT NULL," +
                            "file BLOB NOT NULL," +
                            "nid INTEGER NOT NULL" +
                            ")";
                            await command.ExecuteNonQueryAsync();
                        }
                    }
                }
                catch(Exception ex) {
                    Error.Log(ex, "Failed to create files table");
                }
            }
        }

        /// <summary>
        /// Makes sure the opened table exists with its sn column: a missing table is created with
        /// sn, and an existing table gets sn added by ALTER TABLE.
        /// </summary>
        public async static void CheckOpenedTableAsync() {
            bool openedTableExists = false;

            try {
                using(var conn = new SQLiteConnection(Form1.connectionString, true)) {
                    conn.Open();
                    using(var command = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name = 'opened'", conn)) {
                        using(var reader = command.ExecuteReader()) {
                            openedTableExists = reader.Read();
                        }
                    }
                }
            }
            catch(Exception) {
                openedTableExists = false;
            }

            if(openedTableExists == false) {
                try {
                    using(SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true)) {
                        m_dbConnection.Open();
                        using(SQLiteCommand command = new SQLiteCommand(m_dbConnection)) {
                            // The ALTER branch below adds sn without NOT NULL; SQLite rejects a
                            // NOT NULL ADD COLUMN that has no non-null default.
                            command.CommandText = "create table opened (id INTEGER PRIMARY KEY NOT NULL, sn TEXT NOT NULL)";
                            await command.ExecuteNonQueryAsync();
                        }
                    }
                }
                catch(Exception ex) {
                    Error.Log(ex, "Failed to create opened table");
                }
            }
            else {
                try {
                    using(SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true)) {
                        m_dbConnection.Open();
                        using(SQLiteCommand command = new SQLiteCommand(m_dbConnection)) {
                            // Runs on every upgrade of a database that already has opened. Once sn
                            // exists SQLite rejects a second ADD COLUMN of it as a duplicate, and
                            // that error goes to Error.WriteXML rather than Error.Log.
                            command.CommandText = "ALTER TABLE opened ADD COLUMN sn TEXT";
                            await command.ExecuteNonQueryAsync();
                        }
                    }
                }
                catch(Exception ex) {
                    Error.WriteXML(ex, "");
                }
            }
        }

        /// <summary>
        /// Creates the fav table when it is missing and then fills it from the favourite flag on
        /// note; the backup is taken before anything is written.
        /// </summary>
        public static void CheckFavTable() {
            bool tableExists = false;

            try {
                using(var conn = new SQLiteConnection(Form1.connectionString, true)) {
                    conn.Open();
                    using(var command = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name = 'fav'", conn)) {
                        using(var reader = command.ExecuteReader()) {
                            tableExists = reader.Read();
                        }
                    }
                }
            }
            catch(Exception) {
                tableExists = false;
            }

            if(tableExists == false) {
                BackupBeforeUpgrade();
                // BackupBeforeUpgrade reads this flag but does not set it, so each caller sets it
                // right after the call; later checks in the same Upgrade then skip the copy.
                backupTaken = true;
                CreateFavTableAsync();
            }
        }

        /// <summary>
        /// Creates an empty fav table holding a single id column. The finally block starts the
        /// import whether or not the create succeeded; if the table could not be made, the insert
        /// in ImportFavoritesAsync fails and is written to Error.WriteXML.
        /// </summary>
        public async static void CreateFavTableAsync() {
            try {
                using(SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true)) {
                    m_dbConnection.Open();
                    using(SQLiteCommand command = new SQLiteCommand(m_dbConnection)) {
                        command.CommandText = "create table fav (id INTEGER PRIMARY KEY NOT NULL)";
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch(Exception ex) {
                Error.Log(ex, "Failed to create fav table");
            }
            finally {
                ImportFavoritesAsync();
            }
        }

        /// <summary>
        /// Copies the id of every note whose fav column is 1 into fav. This is a plain insert,
        /// unlike the insert or ignore in RebuildNoteAsync, so an id already present in fav makes
        /// the whole statement fail.
        /// </summary>
        static async void ImportFavoritesAsync() {
            try {
                using(var conn = new SQLiteConnection(Form1.connectionString, true)) {
                    conn.Open();
                    using(var command = new SQLiteCommand(conn)) {
                        command.CommandText = "insert into fav (id) select id from note where fav = 1";
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch(Exception ex) {
                // The oldest layout has no fav column yet; RebuildNoteAsync takes its favourites.
                Error.WriteXML(ex, "No favourites to import");
            }
        }

        /// <summary>
        /// Copies the database file into an Old_database_before_upgrading subfolder of
        /// Form1.Data_Folder, creating that folder when needed. BackupDB is given the MaxBackup
        /// setting along with the paths, and the copy itself happens in
        /// BackupDB.BackupBeforeUpgrade.
        /// </summary>
        static void BackupBeforeUpgrade() {
            // Returns at once when a check earlier in this Upgrade already backed up, so one run
            // makes at most one copy.
            if(backupTaken) {
                return;
            }

            // backupFile is the live database file, named by the DatabaseName setting, that gets
            // copied; backupFolder is where the copy goes.
            string backupFile = Path.Combine(Form1.Data_Folder, Properties.Settings.Default.DatabaseName);
            string backupFolder = Path.Combine(Form1.Data_Folder, "Old_database_before_upgrading");

            if(Directory.Exists(backupFolder) == false) {
                Directory.CreateDirectory(backupFolder);
            }

            int maxBackup = Properties.Settings.Default.MaxBackup;
            BackupDB backupDB = new BackupDB(backupFile, backupFolder, maxBackup, false);
            backupDB.BackupBeforeUpgrade();
        }

        /// <summary>
        /// Creates the deleted table, which holds only an id primary key, when sqlite_master has no
        /// table of that name, taking the backup first. Backup and create happen only when the
        /// lookup returned no row.
        /// </summary>
        public static void CheckDeletedTable() {
            try {
                using(var m_dbConnection = new SQLiteConnection(Form1.connectionString, true)) {
                    m_dbConnection.Open();

                    using(SQLiteCommand command = new SQLiteCommand(m_dbConnection)) {
                        command.CommandText = "SELECT name FROM sqlite_master WHERE type='table' AND name = 'deleted'";

                        using(var reader = command.ExecuteReader()) {
                            if(reader.Read() == false) {
                                BackupBeforeUpgrade();
                                backupTaken = true;

                                using(SQLiteCommand command2 = new SQLiteCommand(m_dbConnection)) {
                                    command2.CommandText = "create table deleted (id INTEGER PRIMARY KEY NOT NULL)";
                                    command2.ExecuteNonQueryAsync();
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex) {
                // A failure in the lookup, the backup or the create is logged here and not
                // retried.
                Error.Log(ex);
            }
        }

        /// <summary>
        /// Reads the note table's columns once and acts on what is missing or left over. A missing
        /// fid starts the full rebuild, a present fav column starts RemovingFavColumnAsync, and
        /// missing icon or dtkUrls columns are added inside one transaction on this connection.
        /// </summary>
        public static async void CheckColumnsAsync() {
            List<string> columns = new List<string>();
            DataTable dt = new DataTable();

            bool iconExists = false;
            bool favExists = false;
            bool dtkUrlsExists = false;

            try {
                using(var m_dbConnection = new SQLiteConnection(Form1.connectionString, true)) {
                    m_dbConnection.Open();

                    using(var command = new SQLiteCommand("PRAGMA table_info(note)", m_dbConnection)) {
                        using(var sda = new SQLiteDataAdapter(command)) {
                            sda.Fill(dt);

                            columns = dt.AsEnumerable().Select(r => r["name"].ToString()).ToList();
                            iconExists = columns.Contains("icon");
                            bool fidExists = columns.Contains("fid");
                            favExists = columns.Contains("fav");
                            dtkUrlsExists = columns.Contains("dtkUrls");

                            // fid only exists after RebuildNoteAsync has run, so its absence marks
                            // a database in the oldest layout. The flags above were all read
                            // before the rebuild started.
                            if(fidExists == false) {
                                BackupBeforeUpgrade();
                                backupTaken = true;
                                RebuildNoteAsync();
                            }
                        }
                    }

                    // RemovingFavColumnAsync checks the schema again itself and returns if fav
                    // is already gone. Both rebuilds write on their own connections, so no
                    // transaction is open here until they are done.
                    if(favExists) {
                        RemovingFavColumnAsync();
                    }

                    // Both ALTER statements run in one transaction and commit together. Each has
                    // its own try, so a failure to add one column is logged and the other is still
                    // tried before Commit.
                    using(var tran = m_dbConnection.BeginTransaction()) {

                        if(iconExists == false) {
                            try {
                                using(SQLiteCommand command = new SQLiteCommand(m_dbConnection)) {
                                    command.CommandText = "ALTER TABLE note ADD COLUMN icon TEXT";
                                    await command.ExecuteNonQueryAsync();
                                }
                            }
                            catch(Exception ex) {
                                Error.WriteXML(ex, "Failed to add the icon column");
                            }
                        }

                        if(dtkUrlsExists == false) {
                            try {
                                using(SQLiteCommand command = new SQLiteCommand(m_dbConnection)) {
                                    // SQLite accepts a NOT NULL column in ADD COLUMN only with a
                                    // non-null default; DEFAULT 1 gives every existing note the
                                    // value 1.
                                    command.CommandText = "ALTER TABLE note ADD COLUMN dtkUrls INTEGER NOT NULL DEFAULT 1";
                                    await command.ExecuteNonQueryAsync();
                                }
                            }
                            catch(Exception ex) {
                                Error.WriteXML(ex, "Failed to add the dtkUrls column");
                            }
                        }

                        tran.Commit();
                    }
                }
            }
            catch(Exception ex) {
                // Errors from opening the connection, reading the schema or committing land here;
                // failures of a single column are caught above.
                Error.Log(ex, "Failed to check for missing columns");
            }
        }

        //rebuild note with new columns
        static async void RebuildNoteAsync() {
            // Adds the current columns to an old note table and fills each from its old
            // counterpart, all in one transaction, then starts the two follow-up steps.
            try {
                using(var m_dbConnection = new SQLiteConnection(Form1.connectionString, true)) {
                    m_dbConnection.Open();

                    using(var tran = m_dbConnection.BeginTransaction()) {
                        // Each entry is matched by its exact text in the switch below, so an entry
                        // changed here needs its case changed too, or its column is added but left
                        // unfilled.
                        string[] commands = new string[]{
                            "ALTER TABLE note ADD COLUMN rtf TEXT",
                            "ALTER TABLE note ADD COLUMN txt TEXT",
                            "ALTER TABLE note ADD COLUMN encrypted INTEGER DEFAULT 0",
                            "ALTER TABLE note ADD COLUMN filetype TEXT",
                            "ALTER TABLE note ADD COLUMN passwordProtected INTEGER DEFAULT 0",
                            "ALTER TABLE note ADD COLUMN fav INTEGER DEFAULT 0",
                            "ALTER TABLE note ADD COLUMN fid TEXT DEFAULT '0'",
                            "ALTER TABLE note ADD COLUMN tfid TEXT DEFAULT '0'",
                            "ALTER TABLE note ADD COLUMN icon TEXT"
                        };

                        foreach(string query in commands) {
                            // Each ALTER has its own try. When a column already exists the ALTER
                            // throws, its fill step is skipped and the loop moves on, and the
                            // transaction still commits the other entries.
                            try {
                                using(SQLiteCommand command = new SQLiteCommand(query, m_dbConnection)) {
                                    await command.ExecuteNonQueryAsync();

                                    // The fills copy old data: rtf from note, txt from text_note,
                                    // passwordProtected from crypt; encrypted becomes 1 where
                                    // notegroup is 'on', filetype becomes 'folder' where notegroup
                                    // is '<Folders>', and fav becomes 1 where tags contains fav
                                    // anywhere, as in 'work,fav'. fid and tfid keep '0' until
                                    // UpdateFidAsync sets them, and icon stays null.
                                    switch(query) {
                                        case "ALTER TABLE note ADD COLUMN rtf TEXT":
                                            string updateRtfCol = "update note set rtf = note";

                                            using(SQLiteCommand command2 = new SQLiteCommand(updateRtfCol, m_dbConnection)) {
                                                await command2.ExecuteNonQueryAsync();
                                            }
                                            break;

                                        case "ALTER TABLE note ADD COLUMN txt TEXT":
                                            string updateTxtCol = "update note set txt = text_note";

                                            using(SQLiteCommand command3 = new SQLiteCommand(updateTxtCol, m_dbConnection)) {
                                                await command3.ExecuteNonQueryAsync();
                                            }
                                            break;

                                        case "ALTER TABLE note ADD COLUMN filetype TEXT":
                                            string updateFolderFileType = "update note set filetype = 'folder' where notegroup = '<Folders>'";

                                            using(SQLiteCommand command4 = new SQLiteCommand(updateFolderFileType, m_dbConnection)) {
                                                await command4.ExecuteNonQueryAsync();
                                            }
                                            break;

                                        case "ALTER TABLE note ADD COLUMN passwordProtected INTEGER DEFAULT 0":
                                            string updatePasswordCol = "update note set passwordProtected = crypt";

                                            using(SQLiteCommand command5 = new SQLiteCommand(updatePasswordCol, m_dbConnection)) {
                                                await command5.ExecuteNonQueryAsync();
                                            }
                                            break;

                                        case "ALTER TABLE note ADD COLUMN encrypted INTEGER DEFAULT 0":
                                            string updateEncryptedCol = "update note set encrypted = ? where notegroup = 'on'";

                                            using(SQLiteCommand command6 = new SQLiteCommand(updateEncryptedCol, m_dbConnection)) {
                                                command6.Parameters.Add(new SQLiteParameter("?", 1));
                                                await command6.ExecuteNonQueryAsync();
                                            }
                                            break;

                                        case "ALTER TABLE note ADD COLUMN fav INTEGER DEFAULT 0":
                                            string updateFavCol = "update note set fav = ? where tags like '%fav%'";

                                            using(SQLiteCommand command7 = new SQLiteCommand(updateFavCol, m_dbConnection)) {
                                                command7.Parameters.Add(new SQLiteParameter("?", 1));
                                                await command7.ExecuteNonQueryAsync();
                                            }

                                            // RemoveColumnAsync drops the fav column, so the fav
                                            // table takes these favourites now.
                                            using(SQLiteCommand command8 = new SQLiteCommand("insert or ignore into fav (id) select id from note where fav = 1", m_dbConnection)) {
                                                await command8.ExecuteNonQueryAsync();
                                            }
                                            break;
                                    }
                                }
                            }
                            catch(Exception ex) {
                                Error.WriteXML(ex, "Failed to fill the new column with the old column data");
                            }
                        }

                        tran.Commit();
                    }
                }
                // Both run after this commit on their own connections. UpdateFidAsync reads the
                // old folder column, which the copy in RemoveColumnAsync leaves out of the new
                // note table.
                UpdateFidAsync();
                RemoveColumnAsync();
            }
            catch(Exception ex) {
                Error.WriteXML(ex, "Failed to add missing columns");
            }
        }

        //update folder id
        static async void UpdateFidAsync() {
            // Maps each note's old folder name to a numeric folder id, using GetAllFolders for id
            // to title of every folder row plus 0 for note and -1 for trash.
            Dictionary<int, string> folders = GetAllFolders();

            try {
                using(var m_dbConnection = new SQLiteConnection(Form1.connectionString, true)) {
                    m_dbConnection.Open();

                    using(var tran = m_dbConnection.BeginTransaction()) {
                        using(var command = new SQLiteCommand(m_dbConnection)) {
                            command.CommandText = "select * from note";

                            using(var reader = command.ExecuteReader()) {
                                while(reader.Read()) {
                                    long id = Convert.ToInt64(reader["id"]);
                                    string folder = reader["folder"].ToString();

                                    // Titles are compared with their spaces removed against the
                                    // stored folder text. Example: a folder titled 'My Work' with
                                    // id 7 matches folder 'MyWork' and gives fid 7, and folder
                                    // 'trash' gives -1. With no match FirstOrDefault returns the
                                    // default pair, whose Key is 0, so the note gets fid 0, the
                                    // 'note' entry.
                                    int fid = folders.FirstOrDefault(f => f.Value.Replace(" ", "") == folder).Key;

                                    using(var command2 = new SQLiteCommand(m_dbConnection)) {
                                        // tfid is given the same value as fid.
                                        command2.CommandText = "update note set fid = @fid, tfid = @fid where id = @id";
                                        // fid and tfid are TEXT columns, so SQLite stores this
                                        // Int64 in text form by column affinity, e.g. '7'.
                                        command2.Parameters.Add("@fid", DbType.Int64).Value = fid;
                                        command2.Parameters.Add("@id", DbType.Int64).Value = id;
                                        await command2.ExecuteNonQueryAsync();
                                    }
                                }
                            }
                        }

                        using(var command3 = new SQLiteCommand(m_dbConnection)) {
                            // Turns the old 'on' text in lock into 1 and anything else, null
                            // included, into 0, since a null comparison falls to the else branch.
                            command3.CommandText = "update note set lock = case when lock = 'on' then 1 else 0 end";
                            await command3.ExecuteNonQueryAsync();
                        }

                        // remove notes in the trash from fav
                        using(var command = new SQLiteCommand(m_dbConnection)) {
                            // The comparison is with the text '-1' because fid holds text.
                            command.CommandText = "delete from fav where id in (select id from note inner join fav using(id) where note.fid = '-1')";
                            await command.ExecuteNonQueryAsync();
                        }

                        // The fid, lock and fav changes commit together; an exception before this
                        // point disposes the transaction uncommitted, which rolls all of them
                        // back.
                        tran.Commit();
                    }
                }
            }
            catch(Exception ex) {
                Error.Log(ex);
            }
        }

        //removes notegroup column
        static async void RemoveColumnAsync() {
            // Rebuilds note with the current column set by copying rather than dropping columns:
            // create tnote, copy the rows, drop note and rename tnote to note, all in one
            // transaction. Any column not listed in tnote, such as notegroup, note, text_note,
            // crypt, folder and fav, is gone afterwards.
            try {
                using(var m_dbConnection = new SQLiteConnection(Form1.connectionString, true)) {
                    m_dbConnection.Open();

                    using(SQLiteTransaction tran = m_dbConnection.BeginTransaction()) {
                        string createTable = "create table tnote (" +
                            "id INTEGER PRIMARY KEY NOT NULL," +
                            "rtf TEXT," +
                            "txt TEXT," +
                            "title TEXT NOT NULL," +
                            "encrypted INTEGER default 0," +
                            "filetype TEXT NOT NULL," +
                            "passwordProtected INTEGER DEFAULT 0," +
                            "password TEXT," +
                            "backcolor TEXT," +
                            "created DATE NOT NULL," +
                            "modified DATE NOT NULL," +
                            "tags TEXT," +
                            "fid TEXT NOT NULL DEFAULT '0'," +
                            "tfid TEXT NOT NULL DEFAULT '0'," +
                            "lock INTEGER DEFAULT 0," +
                            "position INTEGER NOT NULL," +
                            "dtkUrls INTEGER NOT NULL DEFAULT 1," +
                            "icon TEXT" +
                            ")";

                        using(SQLiteCommand command = new SQLiteCommand(createTable, m_dbConnection)) {
                            await command.ExecuteNonQueryAsync();
                        }


                        // dtkUrls is not in this list, so each copied row takes its default of 1.
                        // The ifnull calls feed NOT NULL columns: a null filetype becomes '', a
                        // null created or modified becomes the current local time, and a null
                        // position becomes 0; without them one such row would make the insert fail
                        // and leave note unchanged.
                        string insertNewTable = "insert into tnote (id, rtf, txt, title, encrypted, filetype, passwordProtected, password, backcolor, created, modified, tags, fid, tfid, lock, position, icon) " +
                            "select " +
                            "id, " +
                            "rtf, " +
                            "txt, " +
                            "title, " +
                            "encrypted, " +
                            "ifnull(filetype,''), " +
                            "passwordProtected, " +
                            "password, " +
                            "backcolor, " +
                            "ifnull(created,(SELECT datetime('now','localtime'))), " +
                            "ifnull(modified,(SELECT datetime('now','localtime'))), " +
                            "tags, " +
                            "fid, " +
                            "tfid, " +
                            "lock, " +
                            "ifnull(position,0)," +
                            "icon " +
                            "from note";

                        using(SQLiteCommand command = new SQLiteCommand(m_dbConnection)) {
                            command.CommandText = insertNewTable;
                            await command.ExecuteNonQueryAsync();
                        }

                        using(SQLiteCommand command = new SQLiteCommand(m_dbConnection)) {
                            // Dropped only after the copy succeeded; if any step throws, the catch
                            // logs it and the uncommitted transaction leaves note as it was.
                            command.CommandText = "DROP table note";
                            await command.ExecuteNonQueryAsync();
                        }

                        using(SQLiteCommand command = new SQLiteCommand(m_dbConnection)) {
                            command.CommandText = "ALTER TABLE tnote RENAME TO note";
                            await command.ExecuteNonQueryAsync();
                        }

                        tran.Commit();
                    }
                }
            }
            catch(Exception ex) {
                Error.Log(ex);
            }
        }

        /// <summary>
        /// Removes fav from note by the same copy-and-rename rebuild as RemoveColumnAsync, here
        /// through a table named temp. It reads the schema itself first, so calling it when fav is
        /// already gone changes nothing and takes no backup.
        /// </summary>
        private static async void RemovingFavColumnAsync() {
            DataTable dt = new DataTable();
            string dtkUrls = string.Empty;

            try {
                using(var m_dbConnection = new SQLiteConnection(Form1.connectionString, true)) {
                    m_dbConnection.Open();

                    using(var command = new SQLiteCommand(m_dbConnection)) {
                        command.CommandText = "PRAGMA table_info(note)";

                        using(var sda = new SQLiteDataAdapter(command)) {
                            sda.Fill(dt);

                            var columns = dt.AsEnumerable().Select(r => r["name"].ToString()).ToList();
                            bool favExists = columns.Contains("fav");
                            // dtkUrls is copied when the table has it; else every row gets 1.
                            if(columns.Contains("dtkUrls")) {
                                // Example: with dtkUrls present both the insert list and the
                                // select list end in icon, dtkUrls; without it both end at icon.
                                dtkUrls = ", dtkUrls";
                            }

                            if(favExists == false) {
                                // Returning here leaves the using blocks, so the connection is
                                // closed and no backup is taken.
                                return;
                            }
                        }
                    }
                    // The backup comes after the schema check and before the transaction, so a
                    // copy is made only when a rebuild will run.
                    BackupBeforeUpgrade();
                    backupTaken = true;

                    using(SQLiteTransaction tran = m_dbConnection.BeginTransaction()) {
                        using(SQLiteCommand command = new SQLiteCommand(m_dbConnection)) {
                            command.CommandText = "create table temp (" +
                            "id INTEGER PRIMARY KEY NOT NULL," +
                            "rtf TEXT," +
                            "txt TEXT," +
                            "title TEXT NOT NULL," +
                            "encrypted INTEGER default 0," +
                            "filetype TEXT NOT NULL," +
                            "passwordProtected INTEGER DEFAULT 0," +
                            "password TEXT," +
                            "backcolor TEXT," +
                            "created DATE NOT NULL," +
                            "modified DATE NOT NULL," +
                            "tags TEXT," +
                            "fid TEXT NOT NULL DEFAULT '0'," +
                            "tfid TEXT NOT NULL DEFAULT '0'," +
                            "lock INTEGER DEFAULT 0," +
                            "position INTEGER NOT NULL," +
                            "dtkUrls INTEGER NOT NULL DEFAULT 1," +
                            "icon TEXT" +
                            ")";
                            await command.ExecuteNonQueryAsync();
                        }

                        using(SQLiteCommand command = new SQLiteCommand(m_dbConnection)) {
                            command.CommandText = "insert into temp (id, rtf, txt, title, encrypted, filetype, passwordProtected, password, backcolor, created, modified, tags, fid, tfid, lock, position, icon" + dtkUrls + ") " +
                            "select " +
                            "id, " +
                            "rtf, " +
                            "txt, " +
                            "title, " +
                            "encrypted, " +
                            "ifnull(filetype,''), " +
                            "passwordProtected, " +
                            "password, " +
                            "backcolor, " +
                            "ifnull(created,(SELECT datetime('now','localtime'))), " +
                            "ifnull(modified,(SELECT datetime('now','localtime'))), " +
                            "tags, " +
                            "fid, " +
                            "tfid, " +
                            "lock, " +
                            "ifnull(position,0)," +
                            "icon" + dtkUrls + " " +
                            "from note";
                            await command.ExecuteNonQueryAsync();
                        }

                        using(SQLiteCommand command = new SQLiteCommand(m_dbConnection)) {
                            command.CommandText = "DROP table note";
                            await command.ExecuteNonQueryAsync();
                        }

                        using(SQLiteCommand command = new SQLiteCommand(m_dbConnection)) {
                            command.CommandText = "ALTER TABLE temp RENAME TO note";
                            await command.ExecuteNonQueryAsync();
                        }

                        // note is replaced only when all four statements succeed; any failure
                        // disposes the transaction uncommitted and note keeps its fav column.
                        tran.Commit();
                    }
                }
            }
            catch(Exception ex) {
                Error.Log(ex);
            }
        }

        //dictionary with -1 = trash, 0 = note, folder id > 0 = folder
        public static Dictionary<int, string> GetAllFolders() {
            // Reads every row whose filetype is folder into id to title, then adds the fixed
            // entries 0 = note and -1 = trash after the loop. On an error the dictionary built so
            // far is returned, which may lack 0 and -1; UpdateFidAsync still gives 0 to any name
            // without a match.
            Dictionary<int, string> folders = new Dictionary<int, string>();

            try {
                using(var conn = new SQLiteConnection(Form1.connectionString, true)) {
                    conn.Open();
                    using(var command = new SQLiteCommand("select * from note where filetype = 'folder'", conn)) {
                        using(var reader = command.ExecuteReader()) {
                            while(reader.Read()) {
                                string title = reader["title"].ToString();
                                // Convert.ToInt32 throws for an id outside the int range, which
                                // also ends the loop through the catch.
                                int id = Convert.ToInt32(reader["id"]);

                                // Dictionary.Add throws on a duplicate key. A folder with id 0 or
                                // -1 would make either Add below throw, and the catch would end the
                                // method early.
                                folders.Add(id, title);
                            }

                            folders.Add(0, "note");
                            folders.Add(-1, "trash");
                        }
                    }
                }
            }
            catch(Exception ex) {
                Error.Log(ex);
            }

            return folders;
        }

        public static Version DBVersion() {
            var version = new Version("0.0.0.0");

            try {
                using(var conn = new SQLiteConnection(Form1.connectionString, true)) {
                    conn.Open();

                    using(SQLiteCommand command = new SQLiteCommand(conn)) {
                        command.CommandText = "SELECT name FROM sqlite_master WHERE type='table' AND name = 'version'";

                        using(var reader = command.ExecuteReader()) {
                            if(reader.Read()) {
                                using(SQLiteCommand command2 = new SQLiteCommand(conn)) {
                                    // Only the first row returned is read; any further rows are
                                    // ignored.
                                    command2.CommandText = "select dbVersion from version";

                                    using(var reader2 = command2.ExecuteReader()) {
                                        if(reader2.Read()) {
                                            var v = reader2["dbVersion"];

                                            if(Convert.IsDBNull(v) == false) {
                                                version = new Version(v.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex) {
                Error.Log(ex);
            }

            return version;
        }
    }
}
