/*
 * Reads and writes the password columns of one row in the note table for this form. Every method
 * opens its own SQLite connection from Form1.connectionString, stores it in the shared
 * m_dbConnection field and disposes it at the end of its using block. Lookups take the note id as
 * an argument. The two updates use the form's id field and, after a successful write, copy the new
 * state into the password and passwordprotected fields. Any exception is caught and shown in a
 * message box, so callers get a default value or an unchanged row rather than an exception.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;

namespace Notes_Keeper
{
    public partial class NotePassword : Form
    {

        /// <summary>
        /// Handlers receive the protection flag first and the password second, both as strings.
        /// </summary>
        public delegate void Call(string passwordprotected, string password);
        public event Call updatepasswordBoxText;

        /// <summary>
        /// Each method reassigns this field, so once a method returns it holds an already disposed
        /// connection.
        /// </summary>
        volatile SQLiteConnection m_dbConnection;
        string password;

        /**this get the password using the id of the note
         */
        private string GetPassword(string id)
        {
            // The empty default is returned when no row matches the id or when an exception is
            // caught.
            string pass = string.Empty;
            try
            {
                using (m_dbConnection = new SQLiteConnection(Form1.connectionString))
                {
                
                    m_dbConnection.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand("SELECT password from note WHERE id = @id", m_dbConnection))
                    {
                        cmd.Parameters.AddWithValue("@id", id);
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            // If several rows share the id, the last row read decides the result.
                            while (reader.Read())
                            {
                                pass = reader["password"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Error(ex);
            }


            return pass;
        }

        private bool IsFolder(string id)
        {
            bool folder = false;
            // The ids "0" and "-1" count as folders before any query runs; the query below can
            // only set folder to true, never back to false.
            if (id == "0" || id == "-1")
            {
                folder = true;
            }
            try
            {
                using (m_dbConnection = new SQLiteConnection(Form1.connectionString))
                {
                    m_dbConnection.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand("SELECT * from note WHERE id = @id", m_dbConnection))
                    {
                        cmd.Parameters.AddWithValue("@id", id);
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (reader["filetype"].ToString() == "folder")
                                {
                                    folder = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Error(ex);
            }

            return folder;
        }

        /// <summary>
        /// Shows the stack trace together with the message.
        /// </summary>
        private void Error(Exception ex)
        {
            MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace, "Notes Keeper", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void update_password(string newpass)
        {
            try
            {
                using (m_dbConnection = new SQLiteConnection(Form1.connectionString))
                {
                    m_dbConnection.Open();
                    // Both columns change in one statement, so the row is never left with a
                    // password but the flag still at '0'.
                    using (SQLiteCommand updatecmd = new SQLiteCommand("UPDATE note SET password = @password, passwordProtected = '1' where id = @id", m_dbConnection))
                    {
                        updatecmd.Parameters.AddWithValue("@password", newpass);
                        updatecmd.Parameters.AddWithValue("@id", id);
                        updatecmd.ExecuteNonQuery();
                        // These fields change only after ExecuteNonQuery returns; if it throws,
                        // they keep their earlier values.
                        password = newpass;
                        passwordprotected = "1";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Updating the password");
            }
        }

        private void removePassword()
        {
            try
            {
                using (m_dbConnection = new SQLiteConnection(Form1.connectionString))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand updatecmd = new SQLiteCommand("UPDATE note SET password = @password, passwordProtected = '0' where id = @id", m_dbConnection))
                    {
                        // Clearing mirrors update_password: the password becomes empty and the
                        // flag becomes '0' in one statement.
                        updatecmd.Parameters.AddWithValue("@password", string.Empty);
                        updatecmd.Parameters.AddWithValue("@id", id);
                        updatecmd.ExecuteNonQuery();
                        password = string.Empty;
                        passwordprotected = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Deleting the password");
            }
        }
    }
}
