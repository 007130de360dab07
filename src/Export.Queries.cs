/*
 * Reads single values from the note table for the Export form. getNote returns one named column of
 * a note by id, and IsFolder decides whether an id stands for a folder. Each call opens its own
 * connection from Form1.connectionString, keeps it in m_dbConnection, and disposes it on leaving.
 * getNote shows a message box and rethrows on failure, while IsFolder logs the error and still
 * returns a result.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Notes_Keeper
{
    public partial class Export : Form
    {
        /// <summary>
        /// Reassigned by every query method, so it only refers to the connection of the latest
        /// call.
        /// </summary>
        private volatile SQLiteConnection m_dbConnection;

        private string getNote(int id, string columnName)
        {
            
            // Stays null when no row has this id; if several rows match, the last one read wins.
            string note = null;
        try
        {
            using ( m_dbConnection = new SQLiteConnection(Form1.connectionString))
            {

                        m_dbConnection.Open();

                        using (SQLiteCommand mCommand = new SQLiteCommand("select " + columnName + " from note where id = @id", m_dbConnection))
                { 

                mCommand.CommandType = CommandType.Text;
                mCommand.Parameters.AddWithValue("@id", id);
            using (SQLiteDataReader reader = mCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    // A database NULL yields DBNull, whose ToString gives an empty string, not
                    // null.
                    note = reader[columnName].ToString();
                }
            }
                }
                    }
            }
            catch(Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error at getting the note");
                throw;
            }
            return note;
        }

        private bool IsFolder(string id)
        {
            bool isfolder = false;
            // Ids "0" and "-1" count as folders before any query runs; the loop below can only set
            // true, never clear it.
            if (id == "0" || id == "-1")
            {
                isfolder = true;
            }

            try
            {
                using (m_dbConnection = new SQLiteConnection(Form1.connectionString))
                {
                    m_dbConnection.Open();

                    using (SQLiteCommand mCommand = new SQLiteCommand("SELECT * from note WHERE id = @id", m_dbConnection))
                    {
                        mCommand.CommandType = CommandType.Text;
                        mCommand.Parameters.AddWithValue("@id", id);
                        using (SQLiteDataReader reader = mCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (reader["filetype"].ToString() == "folder") { isfolder = true; }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // After a failure the method still returns: true for "0" and "-1", false for any
                // other id.
                Error.Log(err, "");
            }
            return isfolder;
        }
    }
}
