using System;
using System.Data.SQLite;
using System.Threading.Tasks;

namespace Notes_Keeper
{
    static class DatabaseActions
    {
        /// <summary>
        /// Takes an item out of the recycle bin into its former folder tfid, last in that folder.
        /// When that folder is gone (deleted, or in the recycle bin itself) the item goes to the
        /// root and false is returned.
        /// </summary>
        public static async Task<bool> RestoreItemAsync(long id, long tfid)
        {
            bool restored = false;
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    // Walk up from the former folder: it is still there when the walk reaches the root.
                    long fid = tfid;
                    while (fid > 0)
                    {
                        using (SQLiteCommand command = new SQLiteCommand("select fid from note where id = @id and filetype = 'folder'", m_dbConnection))
                        {
                            command.Parameters.Add("@id", System.Data.DbType.Int64).Value = fid;
                            object parent = await command.ExecuteScalarAsync();
                            fid = parent == null || Convert.IsDBNull(parent) ? -1 : Convert.ToInt64(parent);
                        }
                    }
                    restored = fid == 0;
                    long target = restored ? tfid : 0;

                    using (SQLiteCommand command = new SQLiteCommand("update note set fid = @fid, tfid = @fid, position = @pos where id = @id", m_dbConnection))
                    {
                        command.Parameters.Add("@fid", System.Data.DbType.Int64).Value = target;
                        command.Parameters.Add("@pos", System.Data.DbType.Int32).Value = Helper.GetTotalItemsInFolder(target);
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Failed to restore the item. Id = " + id);
            }
            return restored;
        }
    }
}
