/*
 * Lets the user type or browse to a database file, checks it, stores it in the settings and then
 * raises connect followed by close. The Cancel button raises only close.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// Db_man's "connect" pane: makes an existing notes database the current one
    /// (Settings.DatabaseName), then raises connect. A file in the Data folder is kept by its name,
    /// any other by its full path.
    /// </summary>
    public class connectdb_uc : UserControl
    {
        public delegate void Callback();
        /// <summary>
        /// connect is raised before close, after DatabaseName has been set. The setting is not
        /// saved here.
        /// </summary>
        public event Callback close, connect;

        internal TextBox path_txt;
        internal Button connectB;
        private Button browseB, cancelB;

        public connectdb_uc()
        {
            path_txt = new TextBox { Location = new Point(120, 40), Size = new Size(450, 22) };
            browseB = new Button { Text = "Browse...", Location = new Point(580, 39), Size = new Size(75, 25) };
            connectB = new Button { Text = "Connect", Location = new Point(120, 80), Size = new Size(75, 25) };
            cancelB = new Button { Text = "Cancel", Location = new Point(205, 80), Size = new Size(75, 25) };
            browseB.Click += browseB_Click;
            connectB.Click += connectB_Click;
            cancelB.Click += (s, e) => close?.Invoke();
            Controls.Add(new Label { Text = "Database:", Location = new Point(10, 43), AutoSize = true });
            Controls.AddRange(new Control[] { path_txt, browseB, connectB, cancelB });
            Size = new Size(823, 238);
        }

        private void browseB_Click(object sender, EventArgs e)
        {
            // The dialog opens in the Data folder and shows only .nkdb files. The chosen full path
            // replaces the text box content.
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = "NKDB Files (*.nkdb)|*.nkdb", InitialDirectory = Form1.Data_Folder })
            {
                if (ofd.ShowDialog() == DialogResult.OK)
                    path_txt.Text = ofd.FileName;
            }
        }

        private void connectB_Click(object sender, EventArgs e)
        {
            // A bare name is taken as relative to the Data folder. A rooted path, whether typed or
            // browsed, makes Path.Combine return it unchanged.
            string path = Path.Combine(Form1.Data_Folder, path_txt.Text.Trim());
            // The checks run in order and stop at the first failure: empty text, then a missing
            // file, then a test connection. The test connection uses FailIfMissing, so no new file
            // is created.
            if (path_txt.Text.Trim().Length == 0 || !File.Exists(path) ||
                !Database.try_To_Connect(new SQLiteConnectionStringBuilder { DataSource = path, Version = 3, FailIfMissing = true }.ConnectionString))
            {
                MessageBox.Show("Select an existing Notes Keeper database", "Connect to a database");
                return;
            }
            // This compares the file's folder with the Data folder, both as full paths without a
            // trailing separator. For example, Data\notes.nkdb gives true and notes.nkdb is
            // stored, while a file in a subfolder of Data keeps its full path.
            bool inDataFolder = Path.GetDirectoryName(Path.GetFullPath(path)) == Path.GetFullPath(Form1.Data_Folder).TrimEnd(Path.DirectorySeparatorChar);
            Properties.Settings.Default.DatabaseName = inDataFolder ? Path.GetFileName(path) : path;
            connect?.Invoke();
            close?.Invoke();
        }
    }
}
