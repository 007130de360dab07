/*
 * Runs a caller-supplied SQL query on a background thread against the SQLite database named by
 * Form1.connectionString and turns each result row into a five-cell DataGridViewRow holding a type
 * image, title, parent folder name, created text and modified text. The query must return the
 * columns id, title, created, modified, filetype, passwordProtected, icon and fid. For each
 * non-zero fid, a second query on the same open connection looks up that note's title to use as
 * the folder name. The finished list is handed back as the worker's Result, where any
 * RunWorkerCompleted subscriber can read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Drawing;

namespace Notes_Keeper
{
    /// <summary>
    /// The constructor attaches its own handlers, so the caller only needs to call RunWorkerAsync
    /// and then read e.Result on completion.
    /// </summary>
    class FilterLast10 : BackgroundWorker
    {
        private ImageList imageList1;
        private string query;
        /// <summary>
        /// Filled on the worker thread by DoWork and returned through e.Result.
        /// </summary>
        private List<DataGridViewRow> rows = new List<DataGridViewRow>();

        /// <summary>
        /// The query text is executed exactly as given. imageList1 must hold at least two images,
        /// because index 0 or index 1 is always read.
        /// </summary>
        public FilterLast10(string query, ImageList imageList1)
        {
            this.WorkerSupportsCancellation = true;
            this.WorkerReportsProgress = true;
            // These subscriptions only fire because each On* override below passes its call on to
            // the base class.
            DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            this.query = query;
            this.imageList1 = imageList1;
        }
        /// <summary>
        /// The base call is what raises DoWork. Without it, the handler subscribed in the
        /// constructor would never run and the result would never be set.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);
        }
        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            base.OnRunWorkerCompleted(e);
        }
        protected override void OnProgressChanged(ProgressChangedEventArgs e)
        {
            base.OnProgressChanged(e);
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Form1.connectionString, true))
                {
                    conn.Open();
                    using (SQLiteCommand expandedFolderCommand = new SQLiteCommand(conn))
                    {
                        expandedFolderCommand.CommandText = query;
                        using (SQLiteDataReader reader = expandedFolderCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Each column falls back to a default when it is DB null: 0 for
                                // id, an empty string for the text fields, and -1 for
                                // passwordProtected.
                                object nId = reader["id"];
                                int id = 0;
                                if (!Convert.IsDBNull(nId))
                                {
                                    id = Convert.ToInt32(nId);
                                }
                                string title = "";
                                object nTitle = reader["title"];
                                if (!Convert.IsDBNull(nTitle))
                                {
                                    title = nTitle.ToString();
                                }
                                object nCreated = reader["created"];
                                string created = "";
                                if (!Convert.IsDBNull(nCreated))
                                {
                                    created = nCreated.ToString();
                                }
                                string modified = "";
                                object nModified = reader["modified"];
                                if (!Convert.IsDBNull(nModified))
                                {
                                    modified = nModified.ToString();
                                }
                                string type = "";
                                object nType = reader["filetype"];
                                if (!Convert.IsDBNull(nType))
                                {
                                    type = nType.ToString();
                                }
                                int isPasswordProtected = -1;
                                object nIsPasswordProtected = reader["passwordProtected"];
                                if (!Convert.IsDBNull(nIsPasswordProtected))
                                {
                                    isPasswordProtected = Convert.ToInt32(nIsPasswordProtected);
                                }
                                // There is no null check here. DBNull.ToString returns an empty
                                // string, so a null icon becomes "".
                                string icon = reader["icon"].ToString();

                                string folderName = "";
                                // A null fid or a fid of 0 shows "Root". Any other fid is looked
                                // up as a note id and replaced by that note's title. If no note is
                                // found, the raw id text stays, for example "42".
                                object nFolderId = reader["fid"];
                                if (!Convert.IsDBNull(nFolderId))
                                {
                                    folderName = nFolderId.ToString();
                                    if (folderName == "0")
                                    {
                                        folderName = "Root";
                                    }
                                    else
                                    {
                                        // This uses the connection opened above while the outer
                                        // reader is still open.
                                        using (SQLiteCommand cmd = new SQLiteCommand("select title from note where id = @id", conn))
                                        {
                                            cmd.Parameters.AddWithValue("@id", folderName);
                                            using (SQLiteDataReader fetchReader = cmd.ExecuteReader())
                                            {
                                                while (fetchReader.Read())
                                                {
                                                    // If several rows match, the last title read wins.
                                                    folderName = fetchReader["title"].ToString();
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    folderName = "Root";
                                }

                                // Image 0 is used only for filetype "folder". Any other type,
                                // including an empty one, gets image 1.
                                int imageIndex = (type == "folder") ? 0 : 1;
                                DataGridViewRow row;
                                row = new DataGridViewRow();
                                // Cells are added in a fixed order: image, title, folder, created,
                                // modified. The grid that receives the row needs columns in that
                                // same order.
                                row.Cells.Add(new DataGridViewImageCell());
                                row.Cells.Add(new DataGridViewTextBoxCell());
                                row.Cells.Add(new DataGridViewTextBoxCell());
                                row.Cells.Add(new DataGridViewTextBoxCell());
                                row.Cells.Add(new DataGridViewTextBoxCell());
                                row.Cells[0].Value = imageList1.Images[imageIndex];
                                // Only the value 1 colours the row red. Both 0 and -1 (from a
                                // null) keep the default colour.
                                if (isPasswordProtected == 1)
                                {
                                    row.DefaultCellStyle.ForeColor = Color.Red;
                                }
                                row.Cells[1].Value = title;
                                row.Cells[2].Value = folderName;
                                row.Cells[3].Value = created;
                                row.Cells[4].Value = modified;
                                // The Tag holds a TagNode built from id, type, icon and the
                                // protection flag, which keeps the record's identity alongside the
                                // displayed text.
                                row.Tag = new TagNode(id, type, icon, isPasswordProtected);
                                rows.Add(row);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed here, so the completed event sees no
                // Error.
                Error.Log(ex, "Failed to show last 10 created notes/folders in DGV");
            }
            finally
            {
                // Because this runs in the finally block, Result is always set. After a failure it
                // holds only the rows built before the exception, and it may be an empty list, but
                // it is never null.
                e.Result = rows;
            }
        }


        /// <summary>
        /// These handlers are empty. The rows reach the caller only through e.Result.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
    }
}
