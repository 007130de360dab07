/*
 * Lets the user pick another notes database file, browse its folder tree and copy one note into
 * the folder of the main database given to the constructor. Choosing a file runs IsValidDB and
 * HasNoteTable, which find a working password and leave it in pass_txt. Every later query opens a
 * connection to the main database, attaches the chosen file as 'other' using that path and
 * password, works on both, then detaches. The tree is filled lazily: LoadBranchAsync adds one
 * level of children, and each folder gets a placeholder "Leaf" child. That placeholder is swapped
 * for real children when the folder is first expanded.
 */
using Ookii.Dialogs;
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Notes_Keeper
{
    public partial class ImportFromDB : Form
    {
        /// <summary>
        /// Signature for ImportFinished handlers; they take no arguments.
        /// </summary>
        public delegate void CallBack();

        /// <summary>
        /// Raised only after an import commits, so a subscriber can reload its own view of the main
        /// database.
        /// </summary>
        public event CallBack ImportFinished;
        /// <summary>
        /// Id of the folder in the main database that receives imported notes; it is written into
        /// the new row's fid and tfid.
        /// </summary>
        private long fid;

        /// <summary>
        /// fid is the destination folder in the main database, not a folder in the database being
        /// browsed.
        /// </summary>
        public ImportFromDB(long fid)
        {
            InitializeComponent();
            this.fid = fid;
            // The designer's "-1" string tag is replaced here, because every handler casts node
            // tags to TagNode.
            treeView1.Nodes[0].ImageIndex = 2;
            treeView1.Nodes[0].SelectedImageIndex = 2;
            // Id 0 stands for the top level of the browsed database: LoadBranchAsync(root, 0)
            // lists notes whose fid is 0, and the BeforeExpand handler skips id 0.
            treeView1.Nodes[0].Tag = new TagNode(0, "folder", null, 0);
        }

        /// <summary>
        /// Loads the children of branch from the id stored in its TagNode; the PasswordProtected
        /// argument is not used here.
        /// </summary>
        private void Refresh_Tree_Branch(TreeNode branch, bool PasswordProtected = false)
        {
            var Id = ((TagNode)branch.Tag).Id;
            // Not awaited, because LoadBranchAsync is async void; the children appear whenever its
            // queries finish.
            LoadBranchAsync(branch,Id);
        }

        /// <summary>
        /// Returns the stored password of note id in the browsed database, for comparison with what
        /// the user typed; returns the empty string when no row matches or any step throws.
        /// </summary>
        private async System.Threading.Tasks.Task<string> GetPasswordAsync(long id)
        {
            string pwd = String.Empty;
            try
            {
                // The main database connection only serves as a host for ATTACH; the query runs
                // against the attached 'other' schema.
                using (SQLiteConnection m_dbConnection = new SQLiteConnection
                    (Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        // The path and key come from the form's text boxes, so they must already
                        // hold the values that HasNoteTable accepted.
                        command.CommandText = "ATTACH DATABASE @path As 'other' key @pass";

                        command.Parameters.Add("@path", System.Data.DbType.String).Value = OtherDBPath_txt.Text;
                        command.Parameters.Add("@pass", System.Data.DbType.String).Value = pass_txt.Text;
                        await command.ExecuteNonQueryAsync();
                    }
                    using (SQLiteCommand command2 = new SQLiteCommand(m_dbConnection))
                    {
                        command2.CommandText = "SELECT password from other.note WHERE id = @id";
                        command2.Parameters.Add("@id", System.Data.DbType.Int64).Value = id;

                        using (SQLiteDataReader reader = command2.ExecuteReader())
                        {
                            // id should match at most one row; if several matched, the last one
                            // read would win.
                            while (reader.Read())
                            {
                                pwd = reader["password"].ToString();
                            }
                        }
                    }
                    using (SQLiteCommand command4 = new SQLiteCommand(m_dbConnection))
                    {
                        command4.CommandText = "DETACH DATABASE 'other'";
                        await command4.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so a failure looks the same to the caller as
                // an empty password.
                Error.Log(ex, "Failed to get the password to note with id = " + id);
            }
            return pwd;
        }

        /// <summary>
        /// Adds one child node per row of other.note whose fid equals the given fid, ordered by
        /// position; branch is expected to be cleared by the caller, or rows are added next to the
        /// existing nodes.
        /// </summary>
        private async void LoadBranchAsync(TreeNode branch, long fid)
        {
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection
                    (Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        command.CommandText = "ATTACH DATABASE @path As 'other' key @pass";

                        command.Parameters.Add("@path", System.Data.DbType.String).Value = OtherDBPath_txt.Text;
                        command.Parameters.Add("@pass", System.Data.DbType.String).Value = pass_txt.Text;
                        await command.ExecuteNonQueryAsync();
                    }
                    using (SQLiteCommand command2 = new SQLiteCommand(m_dbConnection))
                    {
                        command2.CommandText = "SELECT * from other.note WHERE fid = @fid order by position";
                        command2.Parameters.Add("@fid", System.Data.DbType.Int64).Value = fid;

                        using (SQLiteDataReader reader = command2.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                int Id = Convert.ToInt32(reader["id"]);
                                string title = reader["title"].ToString();
                                string FileType = reader["filetype"].ToString();
                                string iconName = reader["icon"].ToString();
                                // A NULL or non-numeric passwordProtected value leaves ppProtected
                                // at 0, meaning not protected; only the value 1 turns the node
                                // red.
                                var passwordProtected = reader["passwordProtected"];
                                int ppProtected = 0;
                                if (!Convert.IsDBNull(passwordProtected))
                                {
                                    Int32.TryParse(reader["passwordProtected"].ToString(), out ppProtected);
                                }
                                // Name holds the id as text and Tag carries the row's id, type,
                                // icon and protection flag, which the expand and import handlers
                                // read later.
                                TreeNode tb = new TreeNode(title)
                                {
                                    Name = Id.ToString(),
                                    Tag = new TagNode(Id, FileType, iconName, ppProtected)
                                };
                                if (FileType == "folder")
                                {
                                    // Image indexes follow the order of imageList1: 0 folder, 1
                                    // document, 2 database.
                                    tb.ImageIndex = 0;
                                    tb.SelectedImageIndex = 0;
                                    if (ppProtected == 1)
                                    {
                                        tb.ForeColor = Color.Red;
                                    }
                                }
                                else
                                {
                                    if (string.IsNullOrWhiteSpace(iconName))
                                    {
                                        tb.ImageIndex = 1;
                                        tb.SelectedImageIndex = 1;
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // A custom icon is loaded from the icons folder and
                                            // added to imageList1 under its full path, which then
                                            // serves as the node's image key.
                                            string imageFullPath = Path.Combine(Form1.Icons_Folder, iconName);
                                            using (Bitmap img = new Bitmap(imageFullPath))
                                            {
                                                Helper.AddImageToImageList(imageList1, img, imageFullPath, imageList1.ImageSize.Width, imageList1.ImageSize.Height);
                                            }
                                            tb.ImageKey = imageFullPath;
                                            tb.SelectedImageKey = imageFullPath;

                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    if (ppProtected == 1)
                                    {
                                        tb.ForeColor = Color.Red;
                                    }
                                }
                                branch.Nodes.Add(tb);
                                // FullPath is only available once the node belongs to a tree, so
                                // the tooltip is set after Nodes.Add.
                                tb.ToolTipText = tb.FullPath;
                                if (FileType == "folder")
                                {
                                    // The placeholder child gives the folder an expand glyph; its
                                    // Name "Leaf" is what the BeforeExpand handler checks to
                                    // decide that the real children have not been loaded yet.
                                    TreeNode dummyNode = new TreeNode("Leaf")
                                    {
                                        Name = "Leaf"
                                    };
                                    tb.Nodes.Add(dummyNode);
                                }
                            }
                        }
                    }
                    using (SQLiteCommand command3 = new SQLiteCommand(m_dbConnection))
                    {
                        command3.CommandText = "DETACH DATABASE 'other'";
                        await command3.ExecuteNonQueryAsync();
                    }

                }
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Export to other DB failed");
            }
        }

        /// <summary>
        /// Accepts a file only if it has a note table; a file in the application's data folder is
        /// also rejected when its name equals the configured database name, so the open database
        /// cannot be picked as the source. Example: "C:\Data\x.nkdb" gives directory "C:\Data", and
        /// "C:\Data\" is compared with Data_Folder.
        /// </summary>
        private bool IsValidDB(string path, string safeName)
        {
            // Runs first and always, so the password search and any password prompt happen even
            // when the file is later rejected.
            bool IsDB = HasNoteTable(path);
            string DirectoryName = Path.GetDirectoryName(path);
            if (Form1.Data_Folder == DirectoryName + "\\")
            {
                return safeName != Properties.Settings.Default.DatabaseName && IsDB;
            }
            else
            {
                return  IsDB;
            }
        }

        /// <summary>
        /// Looks for a table named note, trying each built-in password in turn and then asking the
        /// user. As a side effect it leaves the password it used in pass_txt, which the ATTACH
        /// statements read later.
        /// </summary>
        public bool HasNoteTable(string path)
        {
            string[] passwords = new string[]
            {
                string.Empty, "<database-password>"
            };

            // Each candidate whose open or query throws is skipped. The first candidate that opens
            // and queries without throwing ends the search, whether or not the table is found.
            foreach (string pass in passwords)
            {
                try
                {
                    using (SQLiteConnection m_dbConnection = new SQLiteConnection
                    ("Data Source=" + path + ";Version=3;password=" + pass, true))
                    {
                        m_dbConnection.Open();
                        using (SQLiteCommand command = new SQLiteCommand
                        ("SELECT name FROM sqlite_master WHERE type='table' AND name = 'note'", m_dbConnection))
                        {
                            using (SQLiteDataReader reader = command.ExecuteReader())
                            {
                                bool success = reader.Read();
                                // The password box is disabled when a built-in candidate opened
                                // the file, and holds it for the later ATTACH statements.
                                pass_txt.Enabled = !success;
                                // On success the password box is disabled; if the query ran but
                                // found no note table, it stays enabled and false is returned
                                // without trying the next candidate.
                                pass_txt.Text = pass;
                                return success;
                            }
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
            // Reached only when every candidate threw; the typed password is kept in pass_txt
            // whether or not it works.
            using (inputDialog inp = new inputDialog())
            {
                inp.WindowTitle = "Password";
                inp.MainInstruction.Text = "Database password:";
                inp.UsePasswordMasking = true;
                // Cancelling the dialog returns false.
                if (inp.ShowDialog() == DialogResult.OK)
                {
                    pass_txt.Text = inp.Input;
                    try
                    {
                        using (SQLiteConnection m_dbConnection = new SQLiteConnection
                        ("Data Source=" + path + ";Version=3;password=" + pass_txt.Text, true))
                        {
                            m_dbConnection.Open();
                            using (SQLiteCommand command = new SQLiteCommand
                            ("SELECT name FROM sqlite_master WHERE type='table' AND name = 'note'", m_dbConnection))
                            {
                                using (SQLiteDataReader reader = command.ExecuteReader())
                                {
                                    return reader.Read();
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A wrong password or unreadable file ends up here as "not a notes
                        // database".
                        return false;
                    }
                }
                return false;

            }
        }

        /// <summary>
        /// Picks a .nkdb file, validates it and on success shows its name on the root node, loads
        /// the top level and enables Import; on failure it clears the path, password and tree.
        /// </summary>
        private void browseB_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                openFileDialog1.Filter = "NKDB Files (*.nkdb)|*.nkdb";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string fileName = openFileDialog1.FileName;
                    string safeName = openFileDialog1.SafeFileName;
                    if (IsValidDB(fileName, safeName))
                    {
                        OtherDBPath_txt.Text = fileName;
                        treeView1.Nodes[0].Text = Path.GetFileName(OtherDBPath_txt.Text);
                        // Clearing first matters because LoadBranchAsync appends to the root.
                        treeView1.Nodes[0].Nodes.Clear();
                        
                        // Not awaited, so the expand and select below may run before the children
                        // arrive.
                        LoadBranchAsync(treeView1.Nodes[0],0);
                        treeView1.Nodes[0].Expand();
                        treeView1.SelectedNode = treeView1.Nodes[0];
                        ImportB.Enabled = true;
                    }
                    else
                    {
                        OtherDBPath_txt.Clear();
                        pass_txt.Clear();
                        treeView1.Nodes[0].Text = "DB";
                        treeView1.Nodes[0].Nodes.Clear();
                        MessageBox.Show("The selected database isn't valid to import a note from. Please select other one",
                            "Database isn't valid");
                        ImportB.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// OtherDBPath_txt is read-only, so only the browse handler changes it, and Refresh is
        /// enabled once a path is set.
        /// </summary>
        private void OtherDBPath_txt_TextChanged(object sender, EventArgs e)
        {
            OpenB.Enabled = !string.IsNullOrWhiteSpace(((TextBox)sender).Text);
        }

        /// <summary>
        /// Loads a folder's children the first time it opens. A password-protected folder opens
        /// only when the typed text equals the stored password; otherwise the expansion is
        /// cancelled.
        /// </summary>
        private async void treeView1_BeforeExpandAsync(object sender, TreeViewCancelEventArgs e)
        {
            long id = ((TagNode)e.Node.Tag).Id;
            // The root is filled by the browse and refresh handlers, not here.
            if (id == 0)
            {
                return;
            }
            if (((TagNode)e.Node.Tag).PasswordProtected == 1)
            {
                using (Ookii.Dialogs.InputDialog input = new Ookii.Dialogs.InputDialog())
                {
                    input.MainInstruction = e.Node.Text + "'s password:";
                    input.WindowTitle = "Password protected folder";
                    input.UsePasswordMasking = true;
                    if (input.ShowDialog() == DialogResult.OK)
                    {
                        string userInput = input.Input;
                        // Both sides are plain strings, so an empty input matches a folder whose
                        // stored password is empty or could not be read.
                        string pass = await GetPasswordAsync(id);
                        if (userInput == pass)
                        {
                            // Once the placeholder is gone, later expansions skip the reload;
                            // protected folders still ask for the password each time.
                            if (e.Node.Nodes.ContainsKey("Leaf"))
                            {
                                e.Node.Nodes.Clear();
                                Refresh_Tree_Branch(e.Node, false);
                            }
                        }
                        else
                        {
                            e.Cancel = true;
                            MessageBox.Show("Wrong password", "Password protected folder");
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                if (e.Node.Nodes.ContainsKey("Leaf"))
                {
                    e.Node.Nodes.Clear();
                    Refresh_Tree_Branch(e.Node, false);
                }
            }
        }


        /// <summary>
        /// Copies the selected note of the browsed database into the main database as a new note
        /// under fid, inside one transaction; folders are refused.
        /// </summary>
        private async void ImportB_ClickAsync(object sender, EventArgs e)
        {
            if (((TagNode)treeView1.SelectedNode.Tag).FileType == "folder")
            {
                MessageBox.Show("Only notes can be imported", "Importing a note");
                return;
            }
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection
                    (Form1.connectionString, true))
                {
                    m_dbConnection.Open();

                    // ATTACH, insert, removal from deleted and the column copy run inside this
                    // transaction; only the DETACH follows the commit.
                    using (SQLiteTransaction tran = m_dbConnection.BeginTransaction())
                    {
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            command.CommandText = "ATTACH DATABASE @path As 'other' key @pass";

                            command.Parameters.Add("@path", System.Data.DbType.String).Value = OtherDBPath_txt.Text;
                            command.Parameters.Add("@pass", System.Data.DbType.String).Value = pass_txt.Text;
                            await command.ExecuteNonQueryAsync();
                        }
                        long Id;
                        long newId;
                        using (SQLiteCommand command1 = new SQLiteCommand(m_dbConnection))
                        {
                            string text = treeView1.SelectedNode.Text;
                            // The new id reuses the smallest id in the deleted table, otherwise
                            // max(id)+1, or 1 when note is empty. Example: ids 1 to 5 with 3 in
                            // deleted gives 3; with deleted empty it gives 6. The row starts at
                            // position 0 with both created and modified set to the local time.
                            command1.CommandText =
                            @"insert into note (id, title, fid, tfid, position,filetype, created, modified) 
                                values ((ifnull((select min(id) from deleted), (select (ifnull(max(id),0) + 1) from note))),
                                @name, @fid, @fid, 0, 'file', (SELECT datetime('now','localtime')), (SELECT datetime('now','localtime')))";

                            command1.Parameters.Add("@name", System.Data.DbType.String).Value = text;
                            command1.Parameters.Add("@fid", System.Data.DbType.Int64).Value = fid;
                            await command1.ExecuteNonQueryAsync();
                        }
                        // The connection's last inserted rowid is taken as the new note's id for
                        // the steps below.
                        newId = m_dbConnection.LastInsertRowId;
                        using (SQLiteCommand command3 = new SQLiteCommand(m_dbConnection))
                        {
                            // Removes the reused id from deleted so the next insert does not
                            // choose it again.
                            command3.CommandText = "delete from deleted where id = @id";
                            command3.Parameters.Add("@id", System.Data.DbType.Int64).Value = newId;
                            await command3.ExecuteNonQueryAsync();
                        }

                        // The source id comes from the selected node's tag, while the title came
                        // from the node text above.
                        Id = ((TagNode)treeView1.SelectedNode.Tag).Id;
                        using (SQLiteCommand command2 = new SQLiteCommand(m_dbConnection))
                        {
                            // Each column is copied by its own subquery on other.note, including
                            // the note's password, encryption, lock and icon.
                            command2.CommandText =
                            "update note set rtf = (select rtf from other.note where id = @id), txt = (select txt from other.note where id = @id), "
                            + "encrypted = (select encrypted from other.note where id = @id), passwordProtected = (select passwordProtected from other.note where id = @id), "
                            + "password = (select password from other.note where id = @id), backcolor = (select backcolor from other.note where id = @id), "
                            + "tags = (select tags from other.note where id = @id), lock = (select lock from other.note where id = @id), icon = (select icon from other.note where id = @id), "
                            + "dtkUrls = (select dtkUrls from other.note where id = @id)"
                            + "where id = @newId";

                            command2.Parameters.Add("@id", System.Data.DbType.Int64).Value = Id;
                            command2.Parameters.Add("@newId", System.Data.DbType.Int64).Value = newId;
                            await command2.ExecuteNonQueryAsync();
                        }
                        tran.Commit();
                    }
                    using (SQLiteCommand command4 = new SQLiteCommand(m_dbConnection))
                    {
                        command4.CommandText = "DETACH DATABASE 'other'";
                        await command4.ExecuteNonQueryAsync();
                    }
                }
                // Runs only after the commit and detach succeed; on any exception the handlers are
                // not called and the error is only logged.
                ImportFinished?.Invoke();
                MessageBox.Show("Imported successfully", "Importing a note");
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Export to other DB failed");
            }
        }

        private void ImportFromDB_Load(object sender, EventArgs e)
        {
            // Applies the theme helper to the tree's window handle once the form loads.
            SetTheme.setTheme(treeView1.Handle);
        }

        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            // Going through the Import button keeps double-click on the same checks, and it has no
            // effect while that button is disabled.
            ImportB.PerformClick();
        }

        /// <summary>
        /// Rebuilds the tree from the top level, using the stored path and password without
        /// validating the file again.
        /// </summary>
        private void OpenB_Click(object sender, EventArgs e)
        {
            treeView1.Nodes[0].Text = Path.GetFileName(OtherDBPath_txt.Text);
            treeView1.Nodes[0].Nodes.Clear();
            LoadBranchAsync(treeView1.Nodes[0],0);
            treeView1.Nodes[0].Expand();
        }
    }
}
