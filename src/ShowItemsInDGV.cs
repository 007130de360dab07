/*
 * Runs a caller-supplied SQL query on a background thread and loads the results into a
 * DataGridView. DoWork reads each result row into a detached DataGridViewRow with five cells (id,
 * icon, title, created, modified), picking the icon from filetype and passwordProtected, and
 * buffers the rows in a list. RunWorkerCompleted, back on the starting thread, clears the grid,
 * adds the buffered rows and writes the grid's row count to a status label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SQLite;

namespace Notes_Keeper
{
    class ShowItemsInDGV : BackgroundWorker
    {
        SQLiteConnection m_dbConnection;
        DataGridView dataGridView1;
        string sql_path = Form1.sql_path;
        /// <summary>
        /// Filled on the worker thread and handed to the grid only in RunWorkerCompleted, so DoWork
        /// never touches the grid.
        /// </summary>
        List<DataGridViewRow> rows = new List<DataGridViewRow>();
        int index;
        /// <summary>
        /// Run exactly as given with no parameters; it must return title, created, modified, id,
        /// filetype and passwordProtected, or reading a row throws and the error is logged.
        /// </summary>
        string sql;
        ToolStripStatusLabel rowsL;
        ImageList imageList1;
        public ShowItemsInDGV(DataGridView dataGridView1,ImageList imageList1, string sql, ToolStripStatusLabel rowsL)
        {
            WorkerSupportsCancellation = false;
            WorkerReportsProgress = true;
            DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            this.dataGridView1 = dataGridView1;
            this.imageList1 = imageList1;
            this.sql = sql;
            this.rowsL = rowsL;
        }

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
        void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (this.m_dbConnection = new SQLiteConnection(sql_path))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(sql, m_dbConnection))
                    {
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string title = reader["title"].ToString();
                                string created = reader["created"].ToString();
                                string modified = reader["modified"].ToString();
                                string id = reader["id"].ToString();
                                string filetype = reader["filetype"].ToString();
                                string passwordProtected = reader["passwordProtected"].ToString();
                                // n picks the icon: 0 for a folder, 1 for a protected item, 2 for
                                // any other item. The folder test comes first, so a protected
                                // folder still gets 0 and keeps the default colour.
                                int n;
                                if (filetype == "folder")
                                {
                                    n = 0;
                                }
                                else
                                {
                                    if (passwordProtected == "1")
                                    {
                                        n = 1;
                                    }
                                    else
                                    {
                                        n = 2;
                                    }
                                }
                                // Cells are added in the order id, icon, title, created, modified,
                                // so the grid's columns must follow that order.
                                DataGridViewRow row = new DataGridViewRow();
                                row.Cells.Add(new DataGridViewTextBoxCell());
                                row.Cells.Add(new DataGridViewImageCell());
                                row.Cells.Add(new DataGridViewTextBoxCell());
                                row.Cells.Add(new DataGridViewTextBoxCell());
                                row.Cells.Add(new DataGridViewTextBoxCell());

                                row.Cells[0].Value = id;
                                row.Cells[1].Value = imageList1.Images[n];
                                if (n == 1) { row.DefaultCellStyle.ForeColor = System.Drawing.Color.Red; }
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
                // Rows read before a failure stay in the list and are still shown by the completed
                // handler.
                Error.ErrorLog(ex, "Failed to show results in DGV");
            }
        }
        /// <summary>
        /// Empty; nothing in this class calls ReportProgress.
        /// </summary>
        void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the context of the thread that called RunWorkerAsync, so the grid is changed
        /// directly.
        /// </summary>
        void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Clearing first makes each run replace the previous results instead of appending
                // to them.
                dataGridView1.Rows.Clear();
                dataGridView1.AutoGenerateColumns = false;
                foreach (var row in rows)
                {
                    dataGridView1.Rows.Add(row);
                }
                // Rows.Count includes the new-row placeholder when the grid lets users add rows,
                // so 12 results can show as "lines : 13".
                rowsL.Text = "lines : " + dataGridView1.Rows.Count.ToString();
            }
            catch (Exception ex)
            {
                Error.ErrorLog(ex);
            }
        }

    }
}
