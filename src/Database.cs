/*
 * Tests whether a connection string leads to a usable SQLite database by opening it and asking
 * sqlite_master for a table named note. Any exception while opening or querying is swallowed, so
 * callers see a failure only as a false result.
 */
using System;
using Notes_Keeper.Properties;
using System.Data.SQLite;
using System.Windows.Forms;


namespace Notes_Keeper
{
    internal partial class Database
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
                        // Only a file that opens and holds the note table counts as connected.
                        command.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name = 'note'";
                        using (var reader = command.ExecuteReader())
                        {
                            connected = reader.Read();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Stays false when an exception skipped the query or when no row matched.
            return connected;
        }

    }
}
