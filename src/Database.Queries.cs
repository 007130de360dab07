/*
 * Reads note metadata from the SQLite database whose connection string comes from Form1: table
 * names, whether a folder entry exists under a parent, the folder list, and whether notes carry a
 * position. Each method opens its own connection, assigns it to the shared static field, and
 * disposes it when its using block ends, so no connection stays open between calls. Errors are
 * caught inside each method, and the method then returns what it had gathered so far, which is
 * usually an empty list or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Notes_Keeper
{
    partial class Database
    {
        /// <summary>
        /// Every method overwrites this field with a new connection, and the using block disposes
        /// it, so after any call it holds a disposed connection.
        /// </summary>
        private static volatile SQLiteConnection m_dbConnection;
        /// <summary>
        /// GetFolders clears and refills this one list and returns it, so a list a caller kept from
        /// an earlier call changes on the next call.
        /// </summary>
        private static List<string> folders = new List<string>();
        public static List<string> tableNames()
        {
            List<string> tablenames = new List<string>();

            tablenames.Clear();
            try
            {
                using (m_dbConnection = new SQLiteConnection(Form1.connectionString))
                {
                    m_dbConnection.Open();
                    // ORDER BY 1 sorts by the first selected column, so names come back
                    // alphabetically.
                    using (SQLiteCommand mycmd = new SQLiteCommand(@"SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY 1", m_dbConnection))
                    {
                        using (SQLiteDataReader reader = mycmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tablenames.Add(reader["name"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // On failure the user sees the message and the caller gets whatever names were
                // read before the error, possibly none.
                MessageBox.Show("Tables names can't be retrieved" + "\n\n" + ex.Message, "Error at getting the tables names");
            }
            return tablenames;
        }

        public static bool isFolderExists(string foldername, string parentFolder)
        {
            bool isExists = false;
            // Spaces are stripped from both names, so "My Folder" is matched against a stored
            // "MyFolder".
            parentFolder = parentFolder.Replace(" ", "");
            foldername = foldername.Replace(" ", "");
            try
            {
                using (m_dbConnection = new SQLiteConnection(Form1.connectionString))
                {
                    m_dbConnection.Open();
                    // A folder row keeps its own name in the note column and its parent's name in
                    // the folder column.
                    using (SQLiteCommand mycmd = new SQLiteCommand("SELECT id FROM note where note = @foldername AND folder = @parentFolder", m_dbConnection))
                    {
                        mycmd.Parameters.AddWithValue("@foldername", foldername);
                        mycmd.Parameters.AddWithValue("@parentFolder", parentFolder);
                        using (SQLiteDataReader reader = mycmd.ExecuteReader())
                        {
                            // The first matching row is enough, so duplicates do not matter.
                            while (reader.Read())
                            {
                                isExists = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show("Searching for folder name if exists failed" + "\n\n" + ex.Message, "Error at searching for folder name");
            }
            return isExists;
        }

        public static List<string> GetFolders()
        {
            folders.Clear();
            try
            {
                using (m_dbConnection = new SQLiteConnection(Form1.connectionString))
                {
                    m_dbConnection.Open();
                    // DISTINCT keeps each folder name once, and the list is sorted by title,
                    // ignoring case.
                    using (SQLiteCommand mycmd = new SQLiteCommand("SELECT DISTINCT note FROM note WHERE filetype = 'folder' order by UPPER(title)", m_dbConnection))
                    {
                        using (SQLiteDataReader reader = mycmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                folders.Add(reader["note"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show("Searching for folders failed" + "\n\n" + ex.Message, "Error at searching for folder name");
            }
            return folders;
        }
        /// <summary>
        /// Unlike the static members, this check needs a Database instance.
        /// </summary>
        public bool is_Indexed()
        {
            bool isIndexed = false;
            try
            {
                using (m_dbConnection = new SQLiteConnection(Form1.connectionString))
                {
                    m_dbConnection.Open();
                    // Only the first non-trash row is read, and with no ORDER BY that row is
                    // whichever SQLite returns first.
                    using (SQLiteCommand myCommand = new SQLiteCommand("select position from note where folder <> 'trash'", m_dbConnection))
                    {
                        using (SQLiteDataReader myReader = myCommand.ExecuteReader())
                        {
                            if (myReader.Read())
                            {
                                // A null, empty or whitespace position counts as not indexed, so a
                                // table with no non-trash rows also gives false.
                                isIndexed = !string.IsNullOrWhiteSpace(myReader["position"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Any exception is swallowed without a message, so an error reads the same as not
            // indexed.
            return isIndexed;
        }
    }
}
