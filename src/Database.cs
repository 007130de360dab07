using System;
using Notes_Keeper.Properties;
using System.Data.SQLite;
using System.Windows.Forms;


namespace Notes_Keeper
{
    /// <summary>
    /// Static helper that only checks whether the note database can be reached; it holds no
    /// connection open.
    /// </summary>
    internal class Database
    {
        public static bool try_To_Connect(string connectionString)//performes a test connection
        {
            bool connected = false;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                {
                    connection.ParseViaFramework = true;
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        // The query result is never read, so a missing note table still counts as
                        // connected; only a failure to open or run the query returns false.
                        command.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name = 'note'";
                        using (var reader = command.ExecuteReader())
                        {
                            connected = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return connected;
        }

    }
}
