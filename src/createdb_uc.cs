/*
 * Takes a name, adds the .nkdb extension when it is missing, and refuses empty names and existing
 * files. It then creates the database with its tables in the Data folder, stores the name as the
 * current database, and raises connect and then close. CreateDatabase is static, so it can also be
 * called without the pane.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// Db_man's "create" pane: makes a new, empty notes database in the Data folder and makes it
    /// the current one (Settings.DatabaseName), then raises connect.
    /// </summary>
    public class createdb_uc : UserControl
    {
        public delegate void Callback();
        public event Callback close, connect;

        internal TextBox name_txt;
        internal Button createB;
        private Button cancelB;

        public createdb_uc()
        {
            name_txt = new TextBox { Location = new Point(120, 40), Size = new Size(450, 22) };
            createB = new Button { Text = "Create", Location = new Point(120, 80), Size = new Size(75, 25) };
            cancelB = new Button { Text = "Cancel", Location = new Point(205, 80), Size = new Size(75, 25) };
            createB.Click += createB_Click;
            cancelB.Click += (s, e) => close?.Invoke();
            Controls.Add(new Label { Text = "Database name:", Location = new Point(10, 43), AutoSize = true });
            Controls.AddRange(new Control[] { name_txt, createB, cancelB });
            Size = new Size(823, 238);
        }

        private void createB_Click(object sender, EventArgs e)
        {
            // Surrounding spaces are removed before every check, so a name of only spaces counts
            // as empty.
            string name = name_txt.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("Enter a name for the new database", "Create a database");
                return;
            }
            // For example, "work" becomes work.nkdb, while "Work.NKDB" is kept as it is.
            if (!name.EndsWith(".nkdb", StringComparison.OrdinalIgnoreCase))
                name += ".nkdb";
            string path = Path.Combine(Form1.Data_Folder, name);
            // An existing name is refused before any connection is opened, so a database already
            // on disk is never reused or changed.
            if (File.Exists(path))
            {
                MessageBox.Show(name + " already exists. Choose another name", "Create a database");
                return;
            }
            try
            {
                CreateDatabase(path);
            }
            catch (Exception ex)
            {
                // On failure the error is logged, and DatabaseName and the events are left
                // untouched.
                Error.Log(ex, "Failed to create " + name);
                return;
            }
            // Only the file name is stored, which is the same form connectdb_uc stores for files
            // in the Data folder.
            Properties.Settings.Default.DatabaseName = name;
            connect?.Invoke();
            close?.Invoke();
        }

        /// <summary>
        /// Creates the file with every table the program uses, in the layout DatabaseCheck
        /// upgrades older files to.
        /// </summary>
        public static void CreateDatabase(string path)
        {
            // Without FailIfMissing, the connection creates the file when it is opened. Version 3
            // selects the SQLite 3 format.
            using (SQLiteConnection m_dbConnection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = path, Version = 3 }.ConnectionString, true))
            {
                m_dbConnection.Open();
                // All five tables are created in one transaction. If a statement fails, leaving
                // the using block without Commit rolls back any of them already made.
                using (SQLiteTransaction tran = m_dbConnection.BeginTransaction())
                {
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // The statements are separated by semicolons and run by one
                        // ExecuteNonQuery. Every note row must have title, filetype, created,
                        // modified and position. fid and tfid default to '0' and dtkUrls defaults
                        // to 1.
                        command.CommandText = "create table note (id INTEGER PRIMARY KEY NOT NULL, rtf TEXT, txt TEXT, title TEXT NOT NULL, " +
                            "encrypted INTEGER default 0, filetype TEXT NOT NULL, passwordProtected INTEGER DEFAULT 0, password TEXT, " +
                            "backcolor TEXT, created DATE NOT NULL, modified DATE NOT NULL, tags TEXT, fid TEXT NOT NULL DEFAULT '0', " +
                            "tfid TEXT NOT NULL DEFAULT '0', lock INTEGER DEFAULT 0, position INTEGER NOT NULL, " +
                            "dtkUrls INTEGER NOT NULL DEFAULT 1, icon TEXT);" +
                            "create table deleted (id INTEGER PRIMARY KEY NOT NULL);" +
                            "create table fav (id INTEGER PRIMARY KEY NOT NULL);" +
                            "create table opened (id INTEGER PRIMARY KEY NOT NULL, sn TEXT NOT NULL);" +
                            "create table files (id INTEGER PRIMARY KEY NOT NULL, name TEXT NOT NULL, file BLOB NOT NULL, nid INTEGER NOT NULL)";
                        command.ExecuteNonQuery();
                    }
                    tran.Commit();
                }
            }
        }
    }
}
