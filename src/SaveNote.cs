/*
 * Saves an edited note on a background worker: the worker updates the note table row with the
 * given id, setting its title, rich text, plain text, background color string and modified time.
 * The completion handler then copies the new title onto the tree node unless the result holds an
 * exception. Each save opens its own connection from Form1.connectionString. The caller creates
 * one instance per save and starts it with RunWorkerAsync.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Notes_Keeper
{
    class SaveNote : BackgroundWorker
    {
        SQLiteConnection m_dbConnection;
        private TreeNode node;
        private string title;
        private string rtf;
        private string txt;
        private string BColorString;
        private long id;
        /// <summary>
        /// Everything the update needs is stored here, so the worker never reads the editor
        /// controls. The node is used only by the completion handler.
        /// </summary>
        public SaveNote(TreeNode node, string title, string rtf, string txt, string BColorString,long id)
        {
            WorkerSupportsCancellation = false;
            WorkerReportsProgress = true;
            DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            this.node = node;
            this.title = title;
            this.rtf = rtf;
            this.txt = txt;
            this.BColorString = BColorString;
            this.id = id;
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
        private async void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // A new connection is opened for each save and disposed by the using block. The
                // second argument is System.Data.SQLite's parseViaFramework flag.
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // SQLite fills in modified from its own local clock, not the caller's. If
                        // no row has this id, the update changes nothing and raises no error.
                        command.CommandText = "update note set title = @title, rtf = @rtf, txt = @txt, backcolor = @bColor, modified = (SELECT datetime('now','localtime')) where id = @id";
                        // Values are bound as parameters rather than spliced into the SQL, so
                        // quotes or markup in the title or text are stored exactly as given.
                        command.Parameters.Add("@title", System.Data.DbType.String).Value = this.title;
                        command.Parameters.Add("@rtf", System.Data.DbType.String).Value = this.rtf;
                        command.Parameters.Add("@txt", System.Data.DbType.String).Value = this.txt;
                        command.Parameters.Add("@bColor", System.Data.DbType.String).Value = this.BColorString;
                        // Bound as Int64 to match the long id field and the row key it is compared
                        // with.
                        command.Parameters.Add("@id", System.Data.DbType.Int64).Value = this.id;
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                // Not rethrown; the result tells the completion that the title was not saved.
                Error.Log(ex, "Error while updating a note. Id = " + id);
                e.Result = ex;
            }
        }
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        /// <summary>
        /// Runs on the thread that started the worker, which lets it touch the TreeNode; when the
        /// database write failed, the node keeps its title.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Update the TreeNode text
                if (!(e.Result is Exception) && node.Text != title)
                {
                    node.Text = title;
                }
            }
            catch (Exception ex)
            {
                // No context text is passed, unlike the save error logged in the DoWork handler.
                Error.Log(ex, null);
            }
        }
    }
}
