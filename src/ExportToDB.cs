/*
 * Copies one note from the program's own database into another note database file that the user
 * picks, under a folder chosen in a tree of that file's folders. Picking a file checks that it has
 * a note table and settles its password, which is kept in the password box. Every later database
 * step opens a connection to the program's own database and attaches the picked file under the
 * alias other, using the path and password boxes. The tree is filled lazily: each folder gets a
 * placeholder child, and expanding the folder swaps the placeholder for its subfolders, first
 * asking for the folder's password where one is set. Export and New Folder both write new rows
 * into the attached file, reusing freed ids before growing past the largest one.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Ookii.Dialogs;
using System.Drawing;

namespace Notes_Keeper
{
    /// <summary>
    /// Dialog form built with the source note's id and title; it stays inert until a valid database
    /// file is picked, which enables Export.
    /// </summary>
    public class ExportToDB : Form
    {
        /// <summary>
        /// Title of the note being exported; it becomes the title of the new row and appears in the
        /// window caption.
        /// </summary>
        string name;
        /// <summary>
        /// Id of the note in the program's own database; the export copies the columns of this row.
        /// </summary>
        long id;

        private IContainer components;
        private Label label1;
        private LinkLabel browseB;
        private TextBox OtherDBPath_txt;
        private Button OpenB;
        private Label label2;
        private TextBox pass_txt;
        private TreeView treeView1;
        private Button ExportB;
        private ImageList imageList1;
        private Button AddFolderB;

        public ExportToDB(long id, string name)
        {
            InitializeComponent();
            this.name = name;
            this.id = id;
            this.Text = "Export '" + name + "' to a database";
            // The root stands for the picked file itself: it shows the database icon and carries
            // id 0, so top-level folders are the rows with fid 0. Its Tag is replaced here because
            // the designer leaves a string there, while every handler casts Tag to TagNode.
            treeView1.Nodes[0].ImageIndex = 2;
            treeView1.Nodes[0].SelectedImageIndex = 2;
            treeView1.Nodes[0].Tag = new TagNode (0, "folder", null, 0);
        }

        /// <summary>
        /// Adds a folder row to the attached file under the folder with id fid, with tfid equal to
        /// fid, inside one transaction on the own-database connection. Errors are logged and
        /// swallowed, so the caller refreshes the tree whether or not the row was written.
        /// </summary>
        private async Task InsertFolderAsync(string title, long fid)
        {
            // New folders always get position 0, so in the position-ordered load they come before
            // any folder with a larger position.
            int pos = 0;
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();

                    using (SQLiteTransaction t = m_dbConnection.BeginTransaction())
                    {
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            // The picked file is reached through the connection to the program's
                            // own database by attaching it as other; the key clause hands SQLite
                            // the password from the password box.
                            command.CommandText = "ATTACH DATABASE @path As 'other' key @pass";
                            command.Parameters.Add("@path", DbType.String).Value = OtherDBPath_txt.Text;
                            command.Parameters.Add("@pass", DbType.String).Value = pass_txt.Text;
                            await command.ExecuteNonQueryAsync();
                        }
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            // The id is the smallest id listed in other.deleted, or else the
                            // largest id in other.note plus one. For example, deleted holding 4
                            // and 9 gives 4; an empty deleted table with largest note id 12 gives
                            // 13; both tables empty give 1. Created and modified both take the
                            // local time of the insert.
                            command.CommandText = "INSERT INTO other.note (id, title, filetype, created, modified, fid, tfid, position) VALUES ((ifnull((select min(id) from other.deleted), (select (ifnull(max(id),0) + 1) from other.note))), @title,'folder',(SELECT datetime('now','localtime')),(SELECT datetime('now','localtime')), @fid, @fid, @pos)";
                            command.Parameters.Add("@title", DbType.String).Value = title;
                            command.Parameters.Add("@fid", DbType.Int64).Value = fid;
                            command.Parameters.Add("@pos", DbType.Int32).Value = pos;
                            await command.ExecuteNonQueryAsync();
                        }
                        //update deleted table
                        long newId = m_dbConnection.LastInsertRowId;
                        // The value SQLite reports as the last inserted row id is removed from
                        // other.deleted, so a reused id is not offered again by the next insert.
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            command.CommandText = "delete from other.deleted where id = @id";
                            command.Parameters.Add("@id", DbType.Int64).Value = newId;
                            await command.ExecuteNonQueryAsync();
                        }
                        // The insert and the cleanup of the deleted table take effect together on
                        // commit; an exception before this point leaves both undone when the
                        // transaction is disposed.
                        t.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Error while adding a new folder");
            }

        }
        /// <summary>
        /// Reloads the children of branch from the attached file, using the folder id kept in its
        /// TagNode. The password flag is not consulted here, so any password check must happen
        /// before the call. LoadBranchAsync is started without being awaited, so this returns
        /// before the nodes arrive.
        /// </summary>
        private void Refresh_Tree_Branch(TreeNode branch, bool PasswordProtected = false)
        {
            long folderId = ((TagNode)branch.Tag).Id;
            LoadBranchAsync(branch, folderId);
        }
        /// <summary>
        /// Attaches the picked file, reads the password column of the matching note row and
        /// detaches again. An empty string comes back when no row matches or when any step throws;
        /// in the second case the error is logged first.
        /// </summary>
        private async Task<string> GetPasswordAsync(long id)
        {
            string pwd = string.Empty;
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        command.CommandText = "ATTACH DATABASE @path As 'other' key @pass";
                        command.Parameters.Add("@path", DbType.String).Value = OtherDBPath_txt.Text;
                        command.Parameters.Add("@pass", DbType.String).Value = pass_txt.Text;
                        await command.ExecuteNonQueryAsync();
                    }
                    using (SQLiteCommand command = new SQLiteCommand("SELECT password from other.note WHERE id = @id", m_dbConnection))
                    {
                        command.Parameters.Add("@id", DbType.Int64).Value = id;
                        using (SQLiteDataReader sqlite_datareader = command.ExecuteReader())
                        {
                            while (sqlite_datareader.Read())
                            {
                                pwd = sqlite_datareader["password"].ToString();
                            }
                        }
                    }
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        command.CommandText = "DETACH DATABASE 'other'";
                        await command.ExecuteNonQueryAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Failed to get the password to note with id = " + id);
            }
            return pwd;
        }
        /// <summary>
        /// Appends to branch one node per folder row whose fid matches, in position order. It never
        /// clears branch, so callers clear it first. Each node's Name is the row id as text, and
        /// its Tag is a TagNode with the id, type, icon and password flag. As an async void method
        /// it cannot be awaited, and exceptions inside are logged rather than passed to the caller.
        /// </summary>
        private async void LoadBranchAsync(TreeNode branch, long fid)
        {
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        command.CommandText = "ATTACH DATABASE @path As 'other' key @pass";
                        command.Parameters.Add("@path", DbType.String).Value = OtherDBPath_txt.Text;
                        command.Parameters.Add("@pass", DbType.String).Value = pass_txt.Text;
                        await command.ExecuteNonQueryAsync();
                    }

                    using (SQLiteCommand command = new SQLiteCommand("SELECT * from other.note WHERE fid = @fid and filetype = 'folder' order by position", m_dbConnection))
                    {
                        command.Parameters.Add("@fid", DbType.Int64).Value = fid;
                        using (SQLiteDataReader sqlite_datareader = command.ExecuteReader())
                        {
                            while (sqlite_datareader.Read())
                            {
                                int Id = Convert.ToInt32(sqlite_datareader["id"]);
                                string name = sqlite_datareader["title"].ToString();
                                string filetype = sqlite_datareader["filetype"].ToString();
                                string icon = sqlite_datareader["icon"].ToString();
                                object passwordProtected = sqlite_datareader["passwordProtected"];


                                // A NULL flag, or text that does not parse as an integer, leaves
                                // passProt at 0, so the folder counts as unprotected. Only the
                                // value 1 colours the node red and makes expanding it ask for a
                                // password.
                                int passProt = 0;
                                if (!Convert.IsDBNull(passwordProtected))
                                {
                                    int.TryParse(sqlite_datareader["passwordProtected"].ToString(), out passProt);
                                }

                                TreeNode node = new TreeNode(name)
                                {
                                    Name = Id.ToString(),
                                    Tag = new TagNode (Id, filetype, icon, passProt)
                                };
                                
                                if (filetype == "folder")
                                {
                                    node.ImageIndex = 0;
                                    node.SelectedImageIndex = 0;
                                    if (passProt == 1)
                                        node.ForeColor = Color.Red;
                                }
                                else
                                {
                                    if (string.IsNullOrWhiteSpace(icon))
                                    {
                                        node.ImageIndex = 1;
                                        node.SelectedImageIndex = 1;
                                    }
                                    else
                                    {
                                        // An icon is loaded from the program's icon folder and
                                        // registered in the image list under its full path, which
                                        // then serves as the node's image key. Any failure while
                                        // loading leaves the node without an image of its own.
                                        try
                                        {
                                            //loading notes icons
                                            string imagePath = Path.Combine(Form1.Icons_Folder, icon);

                                            using (Bitmap bmp = new Bitmap(imagePath))
                                            {
                                                Helper.AddImageToImageList(imageList1, bmp, imagePath, imageList1.ImageSize.Width, imageList1.ImageSize.Height);
                                            }
                                            node.ImageKey = imagePath;
                                            node.SelectedImageKey = imagePath;
                                        }
                                        catch (Exception) { }
                                    }
                                    if (passProt == 1)
                                        node.ForeColor = Color.Red;
                                }
                                branch.Nodes.Add(node);
                                // FullPath is read only after the node is added, because it is
                                // built from the chain of parents: the file name at the root
                                // followed by the folder titles.
                                node.ToolTipText = node.FullPath;
                                // Only folders get a placeholder child named Leaf; BeforeExpand
                                // looks it up by that name to tell an unloaded folder from a
                                // loaded one.
                                if (filetype == "folder")
                                {
                                    TreeNode leaf = new TreeNode("Leaf") { Name = "Leaf" };
                                    //add leaf to make it expandable node
                                    node.Nodes.Add(leaf);
                                }
                            }
                        }

                    }
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        command.CommandText = "DETACH DATABASE 'other'";
                        await command.ExecuteNonQueryAsync();
                    }

                }
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Export to other DB failed");
            }

        }
        /// <summary>
        /// Accepts a picked file when HasNoteTable finds a note table in it. A file in the
        /// program's data folder that has the configured database name is refused, so a note cannot
        /// be exported into the database it came from. Data_Folder is compared with the directory
        /// plus a backslash: for C:\Notes\a.nkdb the directory C:\Notes becomes C:\Notes\ before
        /// the comparison. HasNoteTable runs first, so its password prompt can appear even for a
        /// file that is then refused.
        /// </summary>
        private bool IsValidDB(string path, string safeName)
        {
            bool isValid = HasNoteTable(path);
            string folder = Path.GetDirectoryName(path);
            if (Form1.Data_Folder == (folder + @"\"))
            {
                return safeName != Properties.Settings.Default.DatabaseName && isValid;
            }
            else
                return isValid;

        }
        /// <summary>
        /// Builds a connection string for opening the picked file directly, outside the attach
        /// path, with SQLite version 3 and the given password.
        /// </summary>
        private static string BuildConnectionString(string path, string pass)
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
            builder.DataSource = path;
            builder.Version = 3;
            builder.Password = pass;
            return builder.ConnectionString;
        }
        /// <summary>
        /// Tries the empty password and then a second built-in one. The first try whose open and
        /// query do not throw settles the result: true when sqlite_master lists a table named note,
        /// false otherwise. If both tries throw, the user is asked for a password, which goes into
        /// the password box before the same query runs. Cancelling the dialog, or a failure with
        /// that password, returns false.
        /// </summary>
        public bool HasNoteTable (string path)
        {
            string[] possiblePasswords = new string[] { string.Empty, "<DEFAULT_DATABASE_PASSWORD>" };
            foreach (string pass in possiblePasswords)
            {
                try
                {
                    using (SQLiteConnection m_dbConnection = new SQLiteConnection(BuildConnectionString(path, pass), true))
                    {
                        m_dbConnection.Open();
                        using (SQLiteCommand command = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name = 'note'", m_dbConnection))
                        {
                            using (SQLiteDataReader sqlite_datareader = command.ExecuteReader())
                            {
                                bool ret = sqlite_datareader.Read();
                                // The password box is locked once a built-in password works,
                                // because the user has nothing to enter; it holds that password,
                                // which the later ATTACH statements read from there.
                                pass_txt.Enabled = !ret;
                                pass_txt.Text = pass;
                                return ret;
                            }
                        }
                    }

                }
                catch (Exception) { }

            }
            // Reached only when neither built-in password could open the file and run the query.
            using (inputDialog input = new inputDialog())
            {
                input.WindowTitle = "Password";
                input.MainInstruction.Text = "Database password:";
                input.UsePasswordMasking = true;
                if (input.ShowDialog() == DialogResult.OK)
                {
                    // The typed password is stored even if it turns out wrong; browseB_LinkClicked
                    // clears the box when validation fails.
                    pass_txt.Text = input.Input;
                    try
                    {
                        using (SQLiteConnection m_dbConnection = new SQLiteConnection(BuildConnectionString(path, pass_txt.Text), true))
                        {
                            m_dbConnection.Open();
                            using (SQLiteCommand command = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name = 'note'", m_dbConnection))
                            {
                                using (SQLiteDataReader sqlite_datareader = command.ExecuteReader())
                                {
                                    return sqlite_datareader.Read();
                                }
                            }
                        }
                    }
                    catch (Exception) { return false; }
                }
                else
                {
                    return false;
                }
            }
        }
        /*Events*/
        private void browseB_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // Only .nkdb files are offered.
                ofd.Filter = "NKDB Files (*.nkdb)|*.nkdb";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string path = ofd.FileName;
                    string name = ofd.SafeFileName;

                    // A valid pick points the boxes at the file, reloads the top-level folders and
                    // enables Export. An invalid pick clears the path and password, resets the
                    // root caption and disables Export.
                    if (IsValidDB(path, name))
                    {
                        OtherDBPath_txt.Text = path;
                        treeView1.Nodes[0].Text = Path.GetFileName(OtherDBPath_txt.Text);
                        treeView1.Nodes[0].Nodes.Clear();
                        LoadBranchAsync(treeView1.Nodes[0], 0);
                        treeView1.Nodes[0].Expand();
                        // Selecting the root makes it the default export target, with folder id 0.
                        treeView1.SelectedNode = treeView1.Nodes[0];
                        ExportB.Enabled = true;
                    }
                    else
                    {
                        OtherDBPath_txt.Clear();
                        pass_txt.Clear();
                        treeView1.Nodes[0].Text = "DB";
                        treeView1.Nodes[0].Nodes.Clear();
                        MessageBox.Show("The selected database isn't valid to export the note to. Please select other one", "Database isn't valid");
                        ExportB.Enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the top level from whatever path and password the boxes hold, so a corrected
        /// password can be tried again.
        /// </summary>
        private void OpenB_Click(object sender, EventArgs e)
        {
            treeView1.Nodes[0].Text = Path.GetFileName(OtherDBPath_txt.Text);
            // The root is cleared before reloading, because LoadBranchAsync only appends nodes.
            treeView1.Nodes[0].Nodes.Clear();
            LoadBranchAsync(treeView1.Nodes[0], 0);
            treeView1.Nodes[0].Expand();
        }
        /// <summary>
        /// Refresh is allowed only while a path is present; the path box is read-only, so its text
        /// changes only by browsing.
        /// </summary>
        private void OtherDBPath_txt_TextChanged(object sender, EventArgs e)
        {
            OpenB.Enabled = !string.IsNullOrWhiteSpace(((TextBox)sender).Text);
        }
        /// <summary>
        /// Exports the note into the folder selected in the tree. Within one transaction it inserts
        /// a file row titled with the note's name and drops its id from other.deleted. It then
        /// fills rtf, txt, the encryption and password fields, colour, tags, lock, icon and dtkUrls
        /// by copying them from the source row in the program's own note table. The success box
        /// appears only when no step threw; a failure is logged instead.
        /// </summary>
        private async void ExportB_ClickAsync(object sender, EventArgs e)
        {
            // With no selection the root becomes the target, so the export always has a folder id.
            if (treeView1.SelectedNode == null)
                treeView1.SelectedNode = treeView1.Nodes[0];
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    
                    using (SQLiteTransaction t = m_dbConnection.BeginTransaction())
                    {
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            command.CommandText = "ATTACH DATABASE @path As 'other' key @pass";
                            command.Parameters.Add("@path", DbType.String).Value = OtherDBPath_txt.Text;
                            command.Parameters.Add("@pass", DbType.String).Value = pass_txt.Text;
                            await command.ExecuteNonQueryAsync();
                        }
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            // The target folder is the selected node's TagNode id, 0 for the root,
                            // and the new row gets position 0.
                            long fid = ((TagNode)treeView1.SelectedNode.Tag).Id;

                            // Same id rule as for new folders: a freed id from other.deleted comes
                            // first, otherwise the largest id plus one.
                            command.CommandText = "insert into other.note (id, title, fid, tfid, position,filetype, created, modified) values ((ifnull((select min(id) from other.deleted), (select (ifnull(max(id),0) + 1) from other.note))), @name, @fid, @fid,0,'file', (SELECT datetime('now','localtime')), (SELECT datetime('now','localtime')))";
                            command.Parameters.Add("@name", DbType.String).Value = name;
                            command.Parameters.Add("@fid", DbType.Int64).Value = fid;
                            await command.ExecuteNonQueryAsync();
                        }
                        //update deleted table
                        long newId = m_dbConnection.LastInsertRowId;
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            command.CommandText = "delete from other.deleted where id = @id";
                            command.Parameters.Add("@id", DbType.Int64).Value = newId;
                            await command.ExecuteNonQueryAsync();
                        }
                        using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                        {
                            // Unqualified note names the program's own table, while other.note is
                            // the attached one. Each column of the new row therefore takes the
                            // source note's value; for example, note 7 exported as new id 13 gives
                            // row 13 the rtf, tags and icon of row 7.
                            command.CommandText = "update other.note set rtf = (select rtf from note where id = @id), txt = (select txt from note where id = @id), encrypted = (select encrypted from note where id = @id), passwordProtected = (select passwordProtected from note where id = @id), password = (select password from note where id = @id), backcolor = (select backcolor from note where id = @id), tags = (select tags from note where id = @id), lock = (select lock from note where id = @id), icon = (select icon from note where id = @id), dtkUrls = (select dtkUrls from note where id = @id)where id = @newId";
                            command.Parameters.Add("@id", DbType.Int64).Value = id;
                            command.Parameters.Add("@newId", DbType.Int64).Value = newId;
                            await command.ExecuteNonQueryAsync();
                        }                     
                        t.Commit();
                    }
                    // Detaching happens after the commit and frees the alias on this connection
                    // before the connection is disposed.
                    using (SQLiteCommand command = new SQLiteCommand(m_dbConnection))
                    {
                        command.CommandText = "DETACH DATABASE 'other'";
                        await command.ExecuteNonQueryAsync();
                    }
                }
                MessageBox.Show("Exported successfully", "Exporting a note");
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Export to other DB failed");
            }

        }
        private void ExportToDB_Load(object sender, EventArgs e)
        {

            // The tree's window handle is passed to SetTheme once the form loads.
            SetTheme.setTheme(treeView1.Handle);
           
        }
        /// <summary>
        /// Loads a folder's children the first time it opens. The root (id 0) is skipped because
        /// its children are loaded on browse and refresh. A protected folder asks for its password
        /// and compares it with the one stored in the attached file; a wrong entry or a cancelled
        /// dialog sets Cancel. Only a folder that still holds its Leaf placeholder is reloaded, so
        /// reopening a loaded folder runs no new query.
        /// </summary>
        private async void treeView1_BeforeExpandAsync(object sender, TreeViewCancelEventArgs e)
        {
            long fid = ((TagNode)e.Node.Tag).Id;
            if (fid == 0)
                return;

            if (((TagNode)e.Node.Tag).PasswordProtected == 1)
            {
                using (InputDialog input = new InputDialog())
                {
                    input.MainInstruction = e.Node.Text + @"'s password:";
                    input.WindowTitle = "Password protected folder";
                    input.UsePasswordMasking = true;
                    if (input.ShowDialog() == DialogResult.OK)
                    {
                        string pass = input.Input;
                        string actualPass = await GetPasswordAsync(fid);
                        if (pass == actualPass)
                        {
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
                        e.Cancel = true;
                }
            }
            else
            {
                if (e.Node.Nodes.ContainsKey("Leaf"))
                {
                    e.Node.Nodes.Clear();
                    Refresh_Tree_Branch(e.Node);
                }
            }
        }
        /// <summary>
        /// Asks for a name and creates that folder inside the selected node, then reloads that
        /// node's children and expands it. With no selection it only shows a message.
        /// </summary>
        private async void AddFolderB_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                long fid = ((TagNode)treeView1.SelectedNode.Tag).Id;
                using (InputDialog input = new InputDialog())
                {
                    input.MainInstruction = @"Folder's name:";
                    input.WindowTitle = "New Folder";
                    if (input.ShowDialog() == DialogResult.OK)
                    {
                        string title = input.Input;
                        await InsertFolderAsync(title, fid);
                        // A loaded branch is cleared, because LoadBranchAsync only appends; an unloaded
                        // one keeps its placeholder, so expanding it still asks a password.
                        if (!treeView1.SelectedNode.Nodes.ContainsKey("Leaf"))
                            treeView1.SelectedNode.Nodes.Clear();
                        Refresh_Tree_Branch(treeView1.SelectedNode);
                        treeView1.SelectedNode.Expand();
                    }
                }
            }
            else
            {
                MessageBox.Show("Select a folder to add new folder in it", "New Folder");
            }
        }
        /// <summary>
        /// Double-clicking anywhere in the tree runs Export as if the button were pressed, using
        /// the node selected at that moment.
        /// </summary>
        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            ExportB.PerformClick();
        }

        /// <summary>
        /// Disposes the components container together with the form; imageList1 was created with
        /// that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the layout. imageList1 holds the folder, document and database icons at indexes
        /// 0, 1 and 2, which the node image indexes rely on. Export starts disabled until a valid
        /// file is picked, and the root node's string Tag is replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            TreeNode rootNode = new TreeNode("DB");
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportToDB));
            this.label1 = new Label();
            this.browseB = new LinkLabel();
            this.OtherDBPath_txt = new TextBox();
            this.OpenB = new Button();
            this.label2 = new Label();
            this.pass_txt = new TextBox();
            this.treeView1 = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.ExportB = new Button();
            this.AddFolderB = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(372, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select the other database that you want to export the selected note to.";
            // 
            // browseB
            // 
            this.browseB.AutoSize = true;
            this.browseB.LinkArea = new LinkArea(0, 8);
            this.browseB.Location = new Point(12, 49);
            this.browseB.Name = "browseB";
            this.browseB.Size = new Size(53, 20);
            this.browseB.TabIndex = 1;
            this.browseB.TabStop = true;
            this.browseB.Text = "Database:";
            this.browseB.UseCompatibleTextRendering = true;
            this.browseB.LinkClicked += new LinkLabelLinkClickedEventHandler(this.browseB_LinkClicked);
            // 
            // OtherDBPath_txt
            // 
            this.OtherDBPath_txt.Location = new Point(77, 46);
            this.OtherDBPath_txt.Name = "OtherDBPath_txt";
            this.OtherDBPath_txt.ReadOnly = true;
            this.OtherDBPath_txt.Size = new Size(475, 22);
            this.OtherDBPath_txt.TabIndex = 2;
            this.OtherDBPath_txt.TextChanged += new EventHandler(this.OtherDBPath_txt_TextChanged);
            // 
            // OpenB
            // 
            this.OpenB.Enabled = false;
            this.OpenB.FlatStyle = FlatStyle.Flat;
            this.OpenB.Location = new Point(15, 111);
            this.OpenB.Name = "OpenB";
            this.OpenB.Size = new Size(85, 23);
            this.OpenB.TabIndex = 3;
            this.OpenB.Text = "Refresh tree";
            this.OpenB.UseVisualStyleBackColor = true;
            this.OpenB.Click += new EventHandler(this.OpenB_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 83);
            this.label2.Name = "label2";
            this.label2.Size = new Size(59, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Password:";
            // 
            // pass_txt
            // 
            this.pass_txt.Location = new Point(77, 80);
            this.pass_txt.Name = "pass_txt";
            this.pass_txt.Size = new Size(475, 22);
            this.pass_txt.TabIndex = 5;
            this.pass_txt.UseSystemPasswordChar = true;
            // 
            // treeView1
            // 
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 2;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new Point(12, 140);
            this.treeView1.Name = "treeView1";
            rootNode.Name = "Node0";
            rootNode.SelectedImageIndex = 2;
            rootNode.Tag = "-1";
            rootNode.Text = "DB";
            this.treeView1.Nodes.AddRange(new TreeNode[] { rootNode });
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new Size(540, 360);
            this.treeView1.TabIndex = 6;
            this.treeView1.BeforeExpand += new TreeViewCancelEventHandler(this.treeView1_BeforeExpandAsync);
            this.treeView1.DoubleClick += new EventHandler(this.treeView1_DoubleClick);
            // 
            // imageList1
            // 
            // Mono cannot read a serialized ImageListStreamer, so the images come from the resources.
            this.imageList1.Images.AddRange(new System.Drawing.Image[] { global::Notes_Keeper.Properties.Resources.Folder_16px, global::Notes_Keeper.Properties.Resources.Document_16, global::Notes_Keeper.Properties.Resources.Database_16px });
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Folder_16px.png");
            this.imageList1.Images.SetKeyName(1, "Document_16px.png");
            this.imageList1.Images.SetKeyName(2, "Database_16px.png");
            // 
            // ExportB
            // 
            this.ExportB.Enabled = false;
            this.ExportB.FlatAppearance.MouseOverBackColor = Color.LightGreen;
            this.ExportB.FlatStyle = FlatStyle.Flat;
            this.ExportB.Location = new Point(12, 506);
            this.ExportB.Name = "ExportB";
            this.ExportB.Size = new Size(75, 23);
            this.ExportB.TabIndex = 7;
            this.ExportB.Text = "Export";
            this.ExportB.UseVisualStyleBackColor = true;
            this.ExportB.Click += new EventHandler(this.ExportB_ClickAsync);
            // 
            // AddFolderB
            // 
            this.AddFolderB.FlatStyle = FlatStyle.Flat;
            this.AddFolderB.Location = new Point(471, 506);
            this.AddFolderB.Name = "AddFolderB";
            this.AddFolderB.Size = new Size(81, 23);
            this.AddFolderB.TabIndex = 8;
            this.AddFolderB.Text = "New Folder";
            this.AddFolderB.UseVisualStyleBackColor = true;
            this.AddFolderB.Click += new EventHandler(this.AddFolderB_Click);
            // 
            // ExportToDB
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(564, 541);
            this.Controls.Add(this.AddFolderB);
            this.Controls.Add(this.ExportB);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.pass_txt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.OpenB);
            this.Controls.Add(this.OtherDBPath_txt);
            this.Controls.Add(this.browseB);
            this.Controls.Add(this.label1);
            this.Font = new Font("Segoe UI", 8.25F);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExportToDB";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ExportToDB";
            this.Load += new EventHandler(this.ExportToDB_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
