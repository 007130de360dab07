/*
 * Exports a folder of notes, with all its subfolders, from the database to disk on a background
 * thread. The constructor wires the worker events and stores the folder id, its name and the
 * target location. After RunWorkerAsync, DoWork creates target\name and ExtractNow walks the tree.
 * It makes a directory for each folder row and an .rtf file for every other row. A fixed message
 * box is shown when the worker completes.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace Notes_Keeper
{
    class ExportAll : BackgroundWorker
    {
        long fid;
        string fname;
        String loc;
        public ExportAll(long fid, string fname, string loc)
        {
            WorkerSupportsCancellation = false;
            WorkerReportsProgress = true;
            DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            this.fid = fid;
            this.fname = fname;
            this.loc = loc;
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
        /// <summary>
        /// Works depth-first: each folder row is recursed into before the reader moves on. Each
        /// level opens its own connection while the parent's reader is still open.
        /// </summary>
        private void ExtractNow(long fid, string loc)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Form1.connectionString, true))
                {
                    conn.Open();
                    using (SQLiteCommand com1 = new SQLiteCommand(conn))
                    {
                        // Rows whose fid equals the given id are the direct children of that
                        // folder; the first call passes the exported folder's own id.
                        com1.CommandText = " select * from note where fid = @fid";
                        com1.Parameters.AddWithValue("@fid", fid);
                        using (SQLiteDataReader reader = com1.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string type = reader["filetype"].ToString();
                                string title = reader["title"].ToString();
                                int id = Convert.ToInt32(reader["id"]);
                                // Rows with filetype "folder" become directories named by their
                                // title and are exported by recursing with their id; every other
                                // filetype is written as RTF.
                                if (type == "folder")
                                {
                                    string folderLoc = Path.Combine(loc, title);
                                    if (!Directory.Exists(folderLoc))
                                    {
                                        Directory.CreateDirectory(folderLoc);
                                    }
                                    ExtractNow(id, folderLoc);
                                }
                                else
                                {
                                    String rtf = reader["rtf"].ToString();
                                    // Titles are used as file names unchanged, and FileMode.Create
                                    // overwrites, so two notes with the same title in one folder
                                    // leave only the last one read.
                                    using (FileStream fileStream = new FileStream(Path.Combine(loc, title + ".rtf"), FileMode.Create))
                                    {
                                        using (StreamWriter txwriter = new StreamWriter(fileStream))
                                        {
                                            // WriteLine adds a line break after the stored RTF
                                            // text.
                                            txwriter.WriteLine(rtf);
                                            txwriter.Flush();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // An error stops only this level: its remaining rows are skipped, but the calling
                // level goes on with its next row.
                Error.Log(ex);
            }
            return;
        }
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The exported folder itself becomes the top directory, e.g. loc\Work for a folder
            // named Work.
            string loc2 = Path.Combine(loc, fname);
            if (!Directory.Exists(loc2))
            {
                Directory.CreateDirectory(loc2);
            }
            ExtractNow(fid, loc2);
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Shown whenever the worker finishes, including after errors logged by ExtractNow.
            MessageBox.Show("Exporting done", "Exporting all to folder");
        }
    }
}
