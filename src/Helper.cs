using OSIcon;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using static OSIcon.WinAPI;
using static OSIcon.WinAPI.FileNameW;
using static OSIcon.WinAPI.Gdi32_;
using static OSIcon.WinAPI.Shell32_;
using static OSIcon.WinAPI.User32_;

namespace Notes_Keeper
{
    /// <summary>
    /// Helper class for the note database and images.
    /// </summary>
    class Helper
    {
        ImageList ImageList;

        /// <summary>
        /// Initializes a new instance of the <see cref="Helper"/> class.
        /// </summary>
        /// <param name="ImageList"> The image list. </param>
        public Helper(ImageList ImageList)
        {
            // Set the ImageList
            this.ImageList = ImageList;
        }

        /// <summary>
        /// Get Password asynchronous.
        /// </summary>
        /// <param name="id"> The Identifier. </param>
        /// <returns> A <see cref="Task"/> representing the asynchronous operation. </returns>
        public static async Task<string> GetPasswordAsync(Int64 id)
        {
            string pwd = string.Empty;
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // Select the password of the note from the Database
                        command.CommandText = "SELECT password from note WHERE id = @id";
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;

                        using (var dr = await command.ExecuteReaderAsync())
                        {
                            while (dr.Read())
                            {
                                // If there are several rows, the last one wins. If there are none,
                                // the result stays empty. A NULL password comes back as an empty
                                // string, because DBNull.ToString() returns "".
                                pwd = dr["password"]?.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to get the password to note with id = " + id);
            }
            return pwd;
        }

        /// <summary>
        /// Get Tfid asynchronous.
        /// </summary>
        /// <param name="id"> The Identifier. </param>
        /// <returns> A <see cref="Task"/> representing the asynchronous operation. </returns>
        public static async Task<Int64> GetTfidAsync(Int64 id)
        {
            Int64 tfid = 0;
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // Get the tfid for the node
                        command.CommandText = "select tfid from note where id = @id";
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        using (var dr = await command.ExecuteReaderAsync())
                        {
                            while (dr.Read())
                            {
                                //Get the tfid
                                object tfidObj = dr["tfid"];
                                // A NULL tfid maps to 0, so a return of 0 cannot tell a missing
                                // row, a NULL value and a logged error apart.
                                tfid = Convert.IsDBNull(tfidObj) ? 0 : Convert.ToInt64(tfidObj);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex);
            }
            return tfid;
        }

        /// <summary>
        /// Vacuum asynchronous.
        /// </summary>
        public static async void VacuumAsync()
        {
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand cmdVacuum = new SQLiteCommand("VACUUM", m_dbConnection))
                    {
                        // VACUUM rebuilds the database file, and SQLite refuses to run it while a
                        // transaction is open on this connection.
                        await cmdVacuum.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to Vacuum");
            }
        }

        /// <summary>
        /// Permanent Delete Items asynchronous.
        /// </summary>
        /// <param name="targetNode"> Target node. </param>
        /// <returns> A <see cref="Task"/> representing the asynchronous operation. </returns>
        public static async Task PermanentDeleteItemsAsync(TreeNode targetNode)
        {
            // Loop thought the current node to delete its subnodes too
            foreach (TreeNode subNode in targetNode.Nodes)
            {
                // Each sub node is deleted on its own connection and finishes before the next one
                // and this node start. A failure there is logged inside that call.
                await PermanentDeleteItemsAsync(subNode);
            }

            // Get the id of the current node
            Int64 id = ((TagNode)targetNode.Tag).Id;

            //Check if it's an invalid node and return...
            if (id == -1) return;

            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    // Begin a transaction
                    using (SQLiteTransaction tr = m_dbConnection.BeginTransaction())
                    {
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            // Delete the note from the database
                            command.CommandText = "DELETE FROM note WHERE id = @id";
                            command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                            await command.ExecuteNonQueryAsync();
                        }

                        // Insert into deleted table
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            // Recording the id in deleted lets CopyANoteAsync reuse it for a later
                            // note. Adding it in the same transaction as the row delete keeps a
                            // deleted id from being listed while its note row still exists, and
                            // the reverse.
                            command.CommandText = "insert into deleted (id) values (@id)";
                            command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                            await command.ExecuteNonQueryAsync();
                        }

                        //Delete the files
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            command.CommandText = "delete from files where nid = @nid";
                            command.Parameters.Add("@nid", System.Data.DbType.Int64).Value = id;
                            await command.ExecuteNonQueryAsync();
                        }

                        // The note delete, the deleted entry and the file rows are committed
                        // together. If any step throws, none of them are applied.
                        tr.Commit();
                    }
                }
            }
            catch (Exception ex)
            {

                Notes_Keeper.Error.Log(ex, "Failed to permanent delete " + targetNode.Text);
            }
        }

        /// <summary>
        /// Removes from favorites asynchronous.
        /// </summary>
        /// <param name="targetNode"> Target node. </param>
        public static async void RemoveFromFavoritesAsync(TreeNode targetNode)
        {
            // Don't execute if it's the "Leaf" node
            if (targetNode.Text == "Leaf") return;

            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    Int64 id = ((TagNode)targetNode.Tag).Id;
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // Delete the item from favorites
                        command.CommandText = "delete from fav where id = @id";
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to remove " + targetNode.Text + " from favorites");
            }
            finally
            {
                //Recursively call the function to handle all the sub notes
                foreach (TreeNode subNode in targetNode.Nodes)
                {
                    RemoveFromFavoritesAsync(subNode);
                }
            }
        }

        /// <summary>
        /// Add an Image to the ImageList.
        /// </summary>
        /// <param name="iml"> The IML. </param>
        /// <param name="bm">  The bm. </param>
        /// <param name="key"> The key. </param>
        /// <param name="wid"> The wid. </param>
        /// <param name="hgt"> The HGT. </param>
        public static void AddImageToImageList(ImageList iml, Bitmap bm, string key, float wid, float hgt)
        {
            // The sizes are truncated to int, so 15.9 becomes 15. A width or height below 1 makes
            // the Bitmap constructor throw, and nothing catches that here.
            Bitmap newBitmap = new Bitmap((int)wid, (int)hgt);
            using (Graphics gr = Graphics.FromImage(newBitmap))
            {
                // The canvas starts transparent, so the margins left by aspect-fit scaling stay
                // transparent in the list image.
                gr.Clear(Color.Transparent);
                gr.InterpolationMode = InterpolationMode.High;
                RectangleF source_rect = new RectangleF
                    (0, 0, bm.Width, bm.Height);
                RectangleF dest_rect = new RectangleF
                    (0, 0, newBitmap.Width, newBitmap.Height);
                dest_rect = ScaleRect(source_rect, dest_rect);
                gr.DrawImage(bm, dest_rect, source_rect, GraphicsUnit.Pixel);
            }

            // Ownership of newBitmap passes to the image list. It is not disposed here, because
            // the list still needs it.
            iml.Images.Add(key, newBitmap);
        }

        /// <summary>
        /// Scale the Rect.
        /// </summary>
        /// <param name="source_rect"> The source rect. </param>
        /// <param name="dest_rect">   The dest rect. </param>
        /// <returns> A RectangleF. </returns>
        public static RectangleF ScaleRect(RectangleF source_rect, RectangleF dest_rect)
        {
            // Calculate the aspect ratio.
            float source_aspect = source_rect.Width / source_rect.Height;

            // Fit best to horizontal.
            float wid = dest_rect.Width;
            float hgt = dest_rect.Height;
            float dest_aspect = wid / hgt;
            // The source is scaled to the largest size that fits inside dest while keeping its
            // proportions. Example: 200x100 into 32x32 gives 32x16, centred at y = 8. 100x200
            // gives 16x32, centred at x = 8.
            if (source_aspect > dest_aspect)
            {
                hgt = wid / source_aspect;
            }
            // Fit best to vertical.
            else
            {
                wid = hgt * source_aspect;
            }

            // Center.
            float x = dest_rect.Left + (dest_rect.Width - wid) / 2;
            float y = dest_rect.Top + (dest_rect.Height - hgt) / 2;

            return new RectangleF(x, y, wid, hgt);
        }

        /// <summary>
        /// Get the Icon.
        /// </summary>
        /// <param name="fullpath"> The fullpath. </param>
        /// <returns> An Icon. </returns>
        private Icon GetIcon(string fullpath)
        {
            Icon icon = null;
            try
            {
                IconReader.IconSize iconSize = IconReader.IconSize.Small;
                SHFILEINFO shfi = new SHFILEINFO();
                // ",0" is appended so the path always names icon index 0 of the file.
                if (!fullpath.EndsWith(",0")) fullpath += ",0";
                icon = IconReader.ExtractIconFromFileEx(fullpath, iconSize, ref shfi);
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex);
            }

            return icon;
        }

        /// <summary>
        /// Marks as opened asynchronous.
        /// </summary>
        /// <param name="id"> The Identifier. </param>
        public static async void MarkAsOpenAsync(Int64 id)
        {
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    // Start a database transaction
                    using (SQLiteTransaction tr = m_dbConnection.BeginTransaction())
                    {
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            // Mark the note as opened
                            command.CommandText = "insert into opened (id, sn) values (@id, @sn)";
                            command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                            command.Parameters.Add("@sn", System.Data.DbType.String).Value = Program.SN;
                            await command.ExecuteNonQueryAsync();
                        }

                        tr.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex);
            }
        }

        /// <summary>
        /// Marks as closed asynchronous.
        /// </summary>
        /// <param name="id"> The Identifier. </param>
        public static async void MarkAsClosedAsync(Int64 id)
        {
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // Mark the note as clossed
                        command.CommandText = "delete from opened where id = @id and sn = @sn";
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        command.Parameters.Add("@sn", System.Data.DbType.String).Value = Program.SN;
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex);
            }
        }

        /// <summary>
        /// Marks the all as closed asynchronous.
        /// </summary>
        public static async void MarkAllAsClosedAsync()
        {
            try
            {
                // Skip if the Database is not created yet
                if (string.IsNullOrWhiteSpace(Form1.connectionString)) return;

                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    await m_dbConnection.OpenAsync();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // Delete all the notes marked as opened by the client
                        command.CommandText = "delete from opened where sn = @sn";
                        command.Parameters.Add("@sn", System.Data.DbType.String).Value = Program.SN;
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex);
            }
        }       

        /// <summary>
        /// Removes the sn from the XML file.
        /// </summary>
        public static void RemoveSNFromXMLFile()
        {
            try
            {
                //Load the XML file
                XDocument xdoc = XDocument.Load(Program.UsersXMLFile);
                //Get all the entries for the Serial No
                var sNos = xdoc.Root.Elements().Where(n => n.Value == Program.SN).Select(n => n.Value).ToList();
                //Remove the entries from the XML file(Remove the User)
                xdoc.Root.Elements().OfType<XElement>().Where(e => sNos.Contains(e.Value)).ToList().ForEach(r => r.Remove());
                //Save the XML file
                xdoc.Save(Program.UsersXMLFile);
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex);
            }
        }

        /// <summary>
        /// Determines whether this instance is opened.
        /// </summary>
        /// <param name="id"> The ID. </param>
        /// <returns> <c>true</c> if this instance is opened; otherwise, <c>false</c>. </returns>
        public static bool IsOpened(Int64 id)
        {
            bool opened = false;
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // Check if the note is opened by another client
                        command.CommandText = "select * from opened where id = @id";
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;

                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            // The result is true when at least one row exists. On an error the
                            // method logs and returns false, the same as "not opened".
                            opened = dr.Read();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Error while checking if the note is in use");
            }
            return opened;
        }

        /// <summary>
        /// Determines whether the specified identifier is password protected.
        /// </summary>
        /// <param name="id"> The Identifier. </param>
        /// <returns> <c>true</c> if the specified identifier is password protected; otherwise, <c>false</c>. </returns>
        public static bool IsPasswordProtected(Int64 id)
        {
            bool passwordProtected = false;
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))

                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // Select passwwordProtected from the database
                        command.CommandText = "SELECT passwordProtected from note WHERE id = @id";
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Convert.ToBoolean throws on DBNull. A NULL flag is therefore
                                // logged and reported as false.
                                passwordProtected = Convert.ToBoolean(dr["passwordProtected"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to get if the note is encrypt. id = " + id);
            }
            return passwordProtected;
        }

        /// <summary>
        /// Determines whether the specified identifier is encrypted.
        /// </summary>
        /// <param name="id"> The Identifier. </param>
        /// <returns> <c>true</c> if the specified identifier is encrypted; otherwise, <c>false</c>. </returns>
        public static bool IsEncrypted(Int64 id)
        {
            bool encrypted = false;
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))

                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand("SELECT encrypted from note WHERE id = @id", m_dbConnection))
                    {
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        // Select the encrypted flag of the note from the Database
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                encrypted = Convert.ToBoolean(dr["encrypted"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to get if the note is encrypt. id = " + id);
            }
            return encrypted;
        }

        /// <summary>
        /// Determines whether the specified identifier is read only.
        /// </summary>
        /// <param name="id"> The Identifier. </param>
        /// <returns> <c>true</c> if the specified identifier is read only; otherwise, <c>false</c>. </returns>
        public static bool isNoteLocked(Int64 id)
        {
            bool locked = false;
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))

                {
                    m_dbConnection.Open();
                    // ifnull maps a NULL lock to 0, so notes that were never locked read as
                    // unlocked without throwing.
                    using (SQLiteCommand command = new SQLiteCommand("SELECT ifnull(lock,0) as lck from note WHERE id = @id", m_dbConnection))
                    {
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                locked = Convert.ToBoolean(dr["lck"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to get if a note is locked or not. id = " + id);
            }
            return locked;
        }

        /// <summary>
        /// Determines whether the specified identifier is in favorites.
        /// </summary>
        /// <param name="id"> The Identifier. </param>
        /// <returns> <c>true</c> if the specified identifier is in favorites; otherwise, <c>false</c>. </returns>
        public static bool IsInFavorites(Int64 id)
        {
            //Do not proceed if the Id is invalid
            if (id == 0 || id == -1) return false;

            bool inFavorites = false;
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // Check if a note is present in the favorites
                        command.CommandText = "select count(id) = 1 as f from fav where id = @id";
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                inFavorites = Convert.ToBoolean(dr["f"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to check if an item is in favorites. Id = " + id);
            }
            return inFavorites;
        }

        /// <summary>
        /// Change Dtk Urls asynchronus.
        /// </summary>
        /// <param name="id"> The Identifier. </param>
        /// <param name="status"> Check if should highlight Dtk Urls </param>
        /// <returns> A Task. </returns>
        public static async Task<bool> ChangeDtkUrlsAsync(Int64 id, bool status)
        {
            try
            {
                // Connect to the database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        command.CommandText = "update note set dtkUrls = @du where id = @id";
                        command.Parameters.Add("@du", System.Data.DbType.Boolean).Value = status;
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex);
            }

            // The requested status is returned even when the update failed and was logged, so the
            // return value does not confirm that it was saved.
            return status;
        }

        /// <summary>
        /// Update the Indexes.
        /// </summary>
        /// <param name="node">     The node. </param>
        /// <param name="position"> The position. </param>
        public static async void UpdateTheIndexes(TreeNode node, string position)
        {
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    // Get the current id of the note and its parent
                    Int64 currentId = ((TagNode)node.Tag).Id;
                    // node.Parent is null for a root node, and the resulting exception is caught
                    // and logged before any update runs.
                    Int64 parentId = ((TagNode)node.Parent.Tag).Id;
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // Change the position for the note
                        command.CommandText = "update note set position = @pos, fid = @fid where id = @id";
                        // The position arrives as a string and is bound as Int32. The provider
                        // converts it when the command runs, and a non-numeric string raises an
                        // error there, which is logged.
                        command.Parameters.Add("@pos", System.Data.DbType.Int32).Value = position;
                        command.Parameters.Add("@fid", System.Data.DbType.Int64).Value = parentId;
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = currentId;
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to update item's index");
            }

        }

        /// <summary>
        /// Update the Tag.
        /// </summary>
        /// <param name="id">  The Identifier. </param>
        /// <param name="tag"> The Tag. </param>
        public static async void UpdateTag(Int64 id, string tag)
        {
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        command.CommandText = "update note set tags = @tag where id = @id";
                        command.Parameters.Add("@tag", System.Data.DbType.String).Value = tag;
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to update note's tag");
            }
        }

        /// <summary>
        /// Save the Background color.
        /// </summary>
        /// <param name="color"> The color. </param>
        /// <param name="id">    The Identifier. </param>
        public static async void SaveBackgroundColor(string color, Int64 id)
        {
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // Update the background color for the node
                        command.CommandText = "UPDATE note SET backcolor = @color WHERE id = @id";
                        command.Parameters.Add("@color", System.Data.DbType.String).Value = color;
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to save the background color for note id = " + id);
            }
        }

        /// <summary>
        /// Toggle Encrypted Status asynchronous.
        /// </summary>
        /// <param name="id">     The ID. </param>
        /// <param name="status"> The status. </param>
        public static async Task ToggleEncryptedStatusAsync(Int64 id, string status)
        {
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // Change the Encrypted value
                        command.CommandText = "update note set encrypted = @status where id = @id";
                        // The status string is bound as Int32, so it must hold an integer such as
                        // "0" or "1". Anything else fails at execution and is only logged.
                        command.Parameters.Add("@status", System.Data.DbType.Int32).Value = status;
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to set encrypted");
            }
        }

        /// <summary>
        /// Move the Note in DB asynchronous.
        /// </summary>
        /// <param name="parent"> The parent.. </param>
        /// <param name="node">   The node. </param>
        /// <returns> A Task. </returns>
        public static async Task<bool> Move_Note_In_DBAsync(TreeNode parent, TreeNode node)
        {
            bool moved = false;
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    // Get the current id of the note, parent id and number of nodes in the parent
                    Int64 currentId = ((TagNode)node.Tag).Id;
                    Int64 parentId = ((TagNode)parent.Tag).Id;
                    // The count is taken from the tree, not the database, and includes only direct
                    // children because of the false argument.
                    int numOfNodes = parent.GetNodeCount(false);
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // Update the index of the sibling/parent
                        command.CommandText = "update note set fid = @fid, tfid = @fid, position = @pos where id = @id";
                        command.Parameters.Add("@fid", System.Data.DbType.Int64).Value = parentId;
                        command.Parameters.Add("@pos", System.Data.DbType.Int32).Value = numOfNodes;
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = currentId;
                        await command.ExecuteNonQueryAsync();
                        // The node leaves the tree only after the update has succeeded. If the
                        // update throws, the node stays where it is and the method returns false.
                        node.Remove();
                        moved = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to move the note. Id = " + ((TagNode)node.Tag).Id);
            }
            return moved;
        }

        /// <summary>
        /// Copy A Note asynchronous.
        /// </summary>
        /// <param name="parent"> The parent.. </param>
        /// <param name="node">   The node. </param>
        /// <returns> A Task representing the asynchronous operation. </returns>
        public static async Task<TagNode> CopyANoteAsync(TreeNode parent, TreeNode node)
        {
            string filetype = ((TagNode)node.Tag).FileType;
            Int64 id = ((TagNode)node.Tag).Id;
            string title = node.Text;
            var parentId = ((TagNode)parent.Tag).Id;
            // The position is the current number of folders plus notes in the target folder, so
            // the copy goes after the existing items. Example: 2 folders and 3 notes give position
            // 5.
            var numOfNodes = GetTotalItemsInFolder(parentId);
            string icon = ((TagNode)node.Tag).Icon;
            int passwordProtected = ((TagNode)node.Tag).PasswordProtected;
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteTransaction transaction = m_dbConnection.BeginTransaction())
                    {
                        // Create a simple note with basic details
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            // The new id reuses the smallest id in the deleted table if one
                            // exists, otherwise max(id)+1 from note (1 for an empty table).
                            // Example: deleted holds 4 and 9, so the copy gets id 4; with deleted
                            // empty and max id 12, it gets 13. The filetype column is always
                            // written as 'file' here, while the returned TagNode keeps the source
                            // node's FileType.
                            command.CommandText = "insert into note (id, title, fid, tfid, position,filetype, created, modified) values ((ifnull((select min(id) from deleted), (select (ifnull(max(id),0) + 1) from note))), @title, @fid, @fid, @pos,'file', (SELECT datetime('now','localtime')), (SELECT datetime('now','localtime')))";
                            command.Parameters.Add("@title", System.Data.DbType.String).Value = title;
                            command.Parameters.Add("@fid", System.Data.DbType.Int64).Value = parentId;
                            command.Parameters.Add("@pos", System.Data.DbType.Int32).Value = numOfNodes;
                            await command.ExecuteNonQueryAsync();
                        }
                        // LastInsertRowId is read on the same connection right after the insert,
                        // so it is the id chosen by the subquery above, whether it was reused or
                        // new.
                        Int64 newId = m_dbConnection.LastInsertRowId;

                        // Update the deleted table
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            // This must run inside the same transaction as the insert. Otherwise a
                            // reused id could stay in the deleted table and later be handed out a
                            // second time, which would make the next insert collide with the
                            // existing row.
                            command.CommandText = "delete from deleted where id = @id";
                            command.Parameters.Add("@id", System.Data.DbType.Int64).Value = newId;
                            await command.ExecuteNonQueryAsync();
                        }

                        // Copy the properties of the note
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            // Every column is copied from the source row with its own subquery on
                            // @id. A source id with no row makes each subquery NULL, so the copy
                            // keeps only the basic details set by the insert. No space separates
                            // the closing parenthesis from "where", and SQLite still parses it.
                            command.CommandText = "update note set rtf = (select rtf from note where id = @id), txt = (select txt from note where id = @id), encrypted = (select encrypted from note where id = @id), passwordProtected = (select passwordProtected from note where id = @id), password = (select password from note where id = @id), backcolor = (select backcolor from note where id = @id), tags = (select tags from note where id = @id), lock = (select lock from note where id = @id), icon = (select icon from note where id = @id), dtkUrls = (select dtkUrls from note where id = @id)" +
                                              "where id = @newId";
                            command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                            command.Parameters.Add("@newId", System.Data.DbType.Int64).Value = newId;
                            await command.ExecuteNonQueryAsync();
                        }
                        // The insert, the removal from deleted and the property copy are committed
                        // together. If any step throws, the transaction is disposed without a
                        // commit and all three are rolled back.
                        transaction.Commit();

                        return new TagNode(newId, filetype, icon, passwordProtected);
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to copy the note. Id = " + id);
                // Callers get null on any failure, not an exception, so they must check for null
                // before adding the returned node to the tree.
                return null;
            }
        }

        /// <summary>
        /// Gets the total items in folder.
        /// </summary>
        /// <param name="fid"> The fid. </param>
        /// <returns> The total items in folder. </returns>
        public static int GetTotalItemsInFolder(Int64 fid)
        {
            // This opens two connections and makes two queries, one for folders and one for notes.
            // A failure in either is logged and counted as 0.
            return GetFoldersCount(fid) + GetNotesCount(fid);
        }

        /// <summary>
        /// Gets the folders count.
        /// </summary>
        /// <param name="fid"> The fid. </param>
        /// <returns> The folders count. </returns>
        public static int GetFoldersCount(Int64 fid)
        {
            //Skip if the Database is not yet initialized
            if (string.IsNullOrWhiteSpace(Form1.connectionString)) return 0;
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand("SELECT count(*) as folders from note WHERE fid = @fid and filetype = 'folder'", m_dbConnection))
                    {
                        command.Parameters.Add("@fid", System.Data.DbType.Int64).Value = fid;
                        // Select the count from the database
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // count(*) always returns one row, so the 0 returned below happens
                                // only if no row comes back.
                                return Convert.ToInt32(dr["folders"]);
                            }
                            return 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to get folders count from the database. fid = " + fid);
                return 0;
            }
        }

        /// <summary>
        /// Gets the notes count.
        /// </summary>
        /// <param name="fid"> The fid. </param>
        /// <returns> The notes count. </returns>
        public static int GetNotesCount(Int64 fid)
        {
            //Skip if the Database is not yet initialized
            if (string.IsNullOrWhiteSpace(Form1.connectionString)) return 0;
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand("SELECT count(*) as notes from note WHERE fid = @fid and filetype <> 'folder'", m_dbConnection))
                    {
                        command.Parameters.Add("@fid", System.Data.DbType.Int64).Value = fid;
                        // Select the count from the database
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                return Convert.ToInt32(dr["notes"]);
                            }
                            return 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to get notes count from the database. fid = " + fid);
                return 0;
            }
        }

        /// <summary>
        /// Recycle Note asynchronous.
        /// </summary>
        /// <param name="node"> The node. </param>
        public static async void SendToTrashAsync(TreeNode node)
        {
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    // Get the parent id and node id
                    Int64 currentId = ((TagNode)node.Tag).Id;
                    // A root node has no Parent. The exception is caught and logged, and nothing
                    // is updated.
                    Int64 parentId = ((TagNode)node.Parent.Tag).Id;
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // Edit the folder number for the note, so that it's send to the trash
                        command.CommandText = "UPDATE note SET fid = '-1', tfid = @pid WHERE id = @id";
                        command.Parameters.Add("@pid", System.Data.DbType.Int64).Value = parentId;
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = currentId;
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to send " + node.Text + " to the Recycle Bin. id = " + ((TagNode)node.Tag).Id);
            }
        }

        /// <summary>
        /// Get the Index.
        /// </summary>
        /// <param name="id"> The Identifier. </param>
        /// <returns> A value of type <see cref="int"/> representing the index. </returns>
        public static int GetIndex(Int64 id)
        {
            int position = 0;
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand("SELECT position from note WHERE id = @id", m_dbConnection))
                    {
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        // Select the position for the node
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // A NULL position throws in Convert.ToInt32. It is logged, and 0
                                // is returned, the same as for a missing note.
                                position = Convert.ToInt32(dr["position"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to get the position to note with id = " + id);
            }

            return position;
        }

        /// <summary>
        /// Mark As Locked asynchronous.
        /// </summary>
        /// <param name="id">    The Identifier. </param>
        /// <param name="locked"> Whether the note is locked. </param>
        /// <returns> A Task. </returns>
        public static async Task MarkAsLockedAsync(Int64 id, bool locked)
        {
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        command.CommandText = "UPDATE note SET lock = @lock WHERE id = @id";
                        command.Parameters.Add("@lock", System.Data.DbType.Boolean).Value = locked;
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to lock/Unlock the note. Id = " + id);
            }
        }

        /// <summary>
        /// Get the Date Created.
        /// </summary>
        /// <param name="id"> The Note's Identifier. </param>
        /// <returns> Date Created of type <see cref="string"/>. </returns>
        public static string GetDateCreated(Int64 id)
        {
            string date = string.Empty;
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand("SELECT created from note WHERE id = @id", m_dbConnection))
                    {
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        // Select the Created date from the Database
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // The date is returned as the stored text. If the note is missing
                                // or an error occurs, the result is an empty string.
                                date = dr["created"]?.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to get created time. Id = " + id);
            }
            return date;
        }

        /// <summary>
        /// Gets the modified.
        /// </summary>
        /// <param name="id"> The Identifier. </param>
        /// <returns> The modified. </returns>
        public static string Get_Modified(Int64 id)
        {
            string date = string.Empty;
            try
            {
                // Connect to the Database
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand("SELECT modified from note WHERE id = @id", m_dbConnection))
                    {
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;
                        // Select the date modified from the Database
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                date = dr["modified"]?.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Notes_Keeper.Error.Log(ex, "Failed to get the modified time for id = " + id);
            }
            return date;
        }
    }
}
