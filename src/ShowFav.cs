/*
 * Builds DataGridView rows for every favourite note on a background thread and hands them back as
 * the worker's result. DoWork joins note with fav on id, ordered by upper-cased title and then
 * fav.id. Each record becomes a five-cell row (icon, title, parent name, created, modified) tagged
 * with a TagNode, and the list is stored in e.Result. The rows are not attached to any grid, and
 * the completion handler here does nothing with them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace Notes_Keeper
{
    class ShowFav : BackgroundWorker
    {
        System.Windows.Forms.TextBox search_txt;
        System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Collects rows across the whole read and is returned even when an exception stops the
        /// read partway, so the result can be partial.
        /// </summary>
        System.Collections.Generic.List<System.Windows.Forms.DataGridViewRow> rows = new System.Collections.Generic.List<System.Windows.Forms.DataGridViewRow>();
        public ShowFav(System.Windows.Forms.TextBox search_txt, System.Windows.Forms.ImageList imageList1)
        {
            WorkerSupportsCancellation = false;
            WorkerReportsProgress = true;
            DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            this.imageList1 = imageList1;
            this.search_txt = search_txt;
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
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Form1.connectionString, true))
                {
                    conn.Open();
                    // USING(id) merges the two id columns, so reader["id"] is the note's id;
                    // ordering by upper(title) makes the sort ignore case for ASCII letters.
                    using (SQLiteCommand command = new SQLiteCommand("SELECT * from note inner join fav using(id) order by upper(note.title),fav.id", conn))

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (CancellationPending)
                                break;
                            string icon = reader["icon"].ToString();

                            // Each nullable column falls back to a default: 0 for id, empty
                            // strings for text, and -1 for passwordProtected.
                            Object obj_id = reader["id"];
                            int _id = 0;
                            if (!Convert.IsDBNull(obj_id))
                                _id = Convert.ToInt32(obj_id);

                            String title = "";
                            Object obj_title = reader["title"];
                            if (!Convert.IsDBNull(obj_title))
                                title = (obj_title.ToString());

                            String created = "";
                            Object obj_created = reader["created"];
                            if (!Convert.IsDBNull(obj_created))
                                created = (obj_created.ToString());

                            String modified = "";
                            Object obj_modified = reader["modified"];
                            if (!Convert.IsDBNull(obj_modified))
                                modified = (obj_modified.ToString());



                            String filetype = "";
                            Object obj_filetype = reader["filetype"];
                            if (!Convert.IsDBNull(obj_filetype))
                                filetype = (obj_filetype.ToString());

                            int passwordProtected = -1;
                            Object obj_passwordProtected = reader["passwordProtected"];
                            if (!Convert.IsDBNull(obj_passwordProtected))
                                passwordProtected = Convert.ToInt32(obj_passwordProtected);

                            // For the parent name, fid -1 shows as "Recycle Bin" and 0 or NULL as
                            // "Root". Any other value is replaced by that parent note's title
                            // through a second query on the same connection.
                            String fid_name = "";
                            Object obj_fid_name = reader["fid"];
                            if (!Convert.IsDBNull(obj_fid_name))
                            {
                                fid_name = obj_fid_name.ToString();
                                if (fid_name == "-1")
                                    fid_name = "Recycle Bin";
                                else if (fid_name == "0")
                                    fid_name = "Root";
                                else
                                {
                                    // If no note has that id, the loop never runs and the raw fid
                                    // text, e.g. "42", stays in the cell.
                                    using (System.Data.SQLite.SQLiteCommand com_fname = new System.Data.SQLite.SQLiteCommand("select title from note where id = @id", conn))
                                    {
                                        com_fname.Parameters.AddWithValue("@id", fid_name);
                                        using (SQLiteDataReader reader_fname = com_fname.ExecuteReader())
                                        {

                                            while (reader_fname.Read())
                                                fid_name = reader_fname["title"].ToString();
                                        }
                                    }
                                }
                            }
                            else
                                fid_name = "Root";
                            //1 for note and 0 for folder
                            int icon_number = filetype == "folder" ? 0 : 1;



                            // Cells are added in this order: image, title, parent, created,
                            // modified; the row belongs to no grid yet.
                            DataGridViewRow dgvr = new DataGridViewRow();

                            dgvr.Cells.Add(new DataGridViewImageCell());
                            dgvr.Cells.Add(new DataGridViewTextBoxCell());
                            dgvr.Cells.Add(new DataGridViewTextBoxCell());
                            dgvr.Cells.Add(new DataGridViewTextBoxCell());
                            dgvr.Cells.Add(new DataGridViewTextBoxCell());
                            // Image index 0 is used for folders and 1 for everything else, taken
                            // from the ImageList passed to the constructor.
                            dgvr.Cells[0].Value = imageList1.Images[icon_number];
                            // Protected notes (passwordProtected == 1) get red text in every cell.
                            if (passwordProtected == 1)
                                dgvr.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                            dgvr.Cells[1].Value = title;
                            dgvr.Cells[2].Value = fid_name;
                            dgvr.Cells[3].Value = created;
                            dgvr.Cells[4].Value = modified;
                            // The tag keeps the id, filetype, icon value and protection flag with
                            // the row.
                            dgvr.Tag = new TagNode(_id, filetype, icon, passwordProtected);
                            rows.Add(dgvr);



                        }


                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the rows gathered so far are still returned below.
                Error.Log(ex, "Failed to show the favorites in DGV");
            }

            e.Result = rows;
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
    }
}
