/*
 * Loads the entries stored under one folder name from the SQLite note table on a background
 * thread, then shows them in a DataGridView once the worker finishes. The constructor stores the
 * grid, image list and status label and attaches the three worker handlers. DoWork only builds
 * detached rows into the shared rows list and never touches the grid. RunWorkerCompleted then
 * copies that list into the grid and updates the row count; in a WinForms app, BackgroundWorker
 * raises it on the thread that called RunWorkerAsync.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace Notes_Keeper
{
    class OpenFolderInDGV : BackgroundWorker
    {
        private string sql_path = Form1.sql_path;
        SQLiteConnection m_dbConnection;
        string folder;
        DataGridView dataGridView1;
        ToolStripStatusLabel rowsL;
        ImageList imageList1;
        /// <summary>
        /// This list is filled on the worker thread and read only by the completion handler, which
        /// runs after DoWork has returned.
        /// </summary>
        List<DataGridViewRow> rows = new List<DataGridViewRow>();

        public OpenFolderInDGV(DataGridView dataGridView1, string folder, ImageList imageList1, ToolStripStatusLabel rowsL) : base()
        {
            WorkerSupportsCancellation = false;
            WorkerReportsProgress = true;
            DoWork += backgroundWorker1_DoWork;
            ProgressChanged += backgroundWorker1_ProgressChanged;
            RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
            this.dataGridView1 = dataGridView1;
            this.folder = folder;
            this.imageList1 = imageList1;
            this.rowsL = rowsL;
        }
        /// <summary>
        /// Calling the base method is what raises DoWork, so the handler attached in the
        /// constructor runs only because of this call.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            base.OnDoWork(e);
        }

        /// <summary>
        /// The base call raises RunWorkerCompleted, which fills the grid.
        /// </summary>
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
            Open_Folder(folder);
        }

        /// <summary>
        /// This selects every note row whose folder column equals the argument, ordered by
        /// position, and turns each into a five-cell row. If an exception occurs, it is logged, and
        /// any rows gathered before the failure are still shown on completion.
        /// </summary>
        private void Open_Folder(string folder)
        {
            try
            {
                using (m_dbConnection = new SQLiteConnection(sql_path))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand("SELECT * from note WHERE folder = @folder order by position", m_dbConnection))
                    {
                        // The folder name is bound as a parameter rather than placed in the SQL
                        // text.
                        cmd.Parameters.AddWithValue("@folder", folder);
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string title = reader["title"].ToString();
                                string created = reader["created"].ToString();
                                string modified = reader["modified"].ToString();
                                string id = reader["id"].ToString();
                                string fileType = reader["filetype"].ToString();
                                string passwordProtected = reader["passwordProtected"].ToString();
                                int icon;
                                // Index into imageList1: folders get 0, protected notes 1 and
                                // other notes 2. A note read while the folder argument is "trash"
                                // gets 14 instead. For example, a protected note in trash ends
                                // with 14, so it is not painted red below.
                                if (fileType == "folder")
                                {//Folder
                                    icon = 0;
                                }
                                else //note
                                {
                                    // Only the exact text "1" counts as protected; any other
                                    // value, including an empty one, gives icon 2.
                                    if (passwordProtected == "1")//note is password protected
                                    {
                                        icon = 1;
                                    }
                                    else
                                    {
                                        icon = 2;
                                    }
                                    if (folder == "trash")
                                    {
                                        icon = 14;
                                    }
                                }
                                // Cells are added by position, so their order must match the
                                // grid's columns: id, image, title, created, modified.
                                DataGridViewRow row = new DataGridViewRow();
                                row.Cells.Add(new DataGridViewTextBoxCell());
                                row.Cells.Add(new DataGridViewImageCell());
                                row.Cells.Add(new DataGridViewTextBoxCell());
                                row.Cells.Add(new DataGridViewTextBoxCell());
                                row.Cells.Add(new DataGridViewTextBoxCell());
                                row.Cells[0].Value = id;
                                // imageList1 must hold at least 15 images, because trash notes use
                                // index 14.
                                row.Cells[1].Value = imageList1.Images[icon];
                                if (icon == 1)
                                {
                                    row.DefaultCellStyle.ForeColor = Color.Red;
                                }
                                row.Cells[2].Value = title;
                                row.Cells[3].Value = created;
                                row.Cells[4].Value = modified;

                                rows.Add(row);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Error.ErrorLog(ex, "Failed to open folder in DGV");
            }
        }
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Clearing first replaces the previous folder's rows instead of appending to them.
                dataGridView1.Rows.Clear();
                dataGridView1.AutoGenerateColumns = false;
                foreach (DataGridViewRow row in rows)
                {
                    dataGridView1.Rows.Add(row);
                }
                // When the grid allows user-added rows, Rows.Count includes the blank new row.
                rowsL.Text = "lines : " + dataGridView1.Rows.Count;
            }
            catch (Exception ex)
            {
                Error.ErrorLog(ex, "");
            }
        }
    }

}
