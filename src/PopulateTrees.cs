/*
 * Loads a TreeView from a SQLite database on BackgroundWorker threads, filling a notes hierarchy,
 * a tag index grouped by first letter, and a trash hierarchy. Each worker gets its target view and
 * parent node in its constructor, wires its own DoWork handler there, and does all its loading in
 * that handler when the worker is run. The two folder loaders select rows from the note table
 * whose folder column equals a key, add one node per row, then recurse depth-first using each
 * child's title as the next key. Each BeginUpdate, EndUpdate, Clear and node addition on the view
 * goes through Control.Invoke when InvokeRequired is true, so the work can run off the UI thread.
 */
namespace Notes_Keeper
{
    using Notes_Keeper;
    using System;
    using System.ComponentModel;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Builds the notes hierarchy under a given parent node, sorted by the mode chosen in the
    /// constructor.
    /// </summary>
    class PopulateWholeTree : BackgroundWorker
    {
        /// <summary>
        /// Replaced by a new connection for each folder level and disposed before that level
        /// recurses, so at most one connection is open at a time.
        /// </summary>
        private SQLiteConnection m_dbConnection = null;
        private TreeNode rootNode;
        private TreeView treeView1;
        private string root;
        /// <summary>
        /// 0 sorts by position, 1 by upper-cased title, 2 by created; any other value leaves
        /// sorttext as it was, which on the first call is empty and adds no ORDER BY clause.
        /// </summary>
        private int sortType;
        ToolStripStatusLabel counter;
        /// <summary>
        /// Kept as a field, so the clause chosen on the first call is reused by every recursive
        /// call.
        /// </summary>
        private String sorttext = String.Empty;

        
        /// <summary>
        /// rootNode is the node that receives the rows of folder root; the sort mode defaults to
        /// position order.
        /// </summary>
        public PopulateWholeTree(TreeView treeView1,TreeNode rootNode,ToolStripStatusLabel counter, String root,Int32 sortType=0)
        {
            this.WorkerSupportsCancellation = false;
            this.WorkerReportsProgress = true;
            this.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            this.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            this.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            this.counter = counter;
            this.root = root;
            this.rootNode = rootNode;
            this.treeView1 = treeView1;
            this.sortType = sortType;
        }

        /// <summary>
        /// Calling base raises DoWork, which runs the handler wired in the constructor; without it
        /// nothing would load.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e) {
            base.OnDoWork(e);
        }

        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e) {
            base.OnRunWorkerCompleted(e);
        }

        protected override void OnProgressChanged(ProgressChangedEventArgs e) {
            base.OnProgressChanged(e);
        }

        protected override void Dispose(Boolean disposing) {
            base.Dispose(disposing);
        }

        
        /// <summary>
        /// Runs on the worker thread: suspends painting, fills the whole hierarchy synchronously,
        /// then re-enables the view.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

            // The top-level label "Root" maps to the folder key "note"; any other key is used as
            // given, apart from the space removal in the query.
            if(root== "Root")
            {
                root = "note";

            }

            // BeginUpdate stops repainting while many nodes are added; it is paired with the
            // EndUpdate after the fill.
            if (this.treeView1.InvokeRequired)
            {
                this.treeView1.Invoke((MethodInvoker)delegate {
                    this.treeView1.BeginUpdate();
                    });

            }
            else
            {
                this.treeView1.BeginUpdate();
            }


            GetNodesAtStartup(this.rootNode, root);


            // The view is enabled and repainted only after the full recursive fill has returned.
            if (this.treeView1.InvokeRequired)
            {

                this.treeView1.Invoke((MethodInvoker)delegate {
                    treeView1.Enabled = true;
                    treeView1.EndUpdate();
                });
            }
            else
            {
                treeView1.Enabled = true;
                treeView1.EndUpdate();
            }
        }


   
        


        

        /// <summary>
        /// Adds the rows of one folder under rootNode, closes the connection, then repeats for each
        /// new child, so the tree is built depth-first.
        /// </summary>
        private void GetNodesAtStartup(TreeNode rootNode, String root)
        {

            m_dbConnection = new SQLiteConnection(Form1.sql_path);

        try
            {
                m_dbConnection.Open();

                // Example: sortType 1 gives "SELECT * from note WHERE folder = @folder order by
                // UPPER(title)", a case-insensitive title order.
                if (sortType == 0){sorttext = "order by position";}
                else if (sortType == 1){sorttext = "order by UPPER(title)";}
                else if (sortType == 2){sorttext = "order by created";}

            using (SQLiteCommand cmd = new SQLiteCommand("SELECT * from note WHERE folder = @folder " + sorttext, m_dbConnection))
            {
            // Spaces are removed from the key, so a folder titled "My Notes" is looked up as
            // "MyNotes".
            cmd.Parameters.AddWithValue("@folder", root.Replace(" ", ""));
            using (SQLiteDataReader sqlite_datareader = cmd.ExecuteReader())

                {

                    while (sqlite_datareader.Read())
                    {
                        String title = sqlite_datareader["title"].ToString();
                        String id = sqlite_datareader["id"].ToString();
                        String filetype = sqlite_datareader["filetype"].ToString();
                        String passwordProtected = sqlite_datareader["passwordProtected"].ToString();

                        TreeNode newNode = new TreeNode(title);

                        // The Tag carries the row's id and filetype alongside the displayed title.
                        newNode.Tag = new node(id, filetype);

                        // Three cases: folders, password-protected notes, and plain notes, each
                        // with its own image pair.
                        if (filetype == "folder")
                        {
                            if (this.treeView1.InvokeRequired)
                            {

                                // When called off the UI thread, folders get image 0 and selected
                                // image 13 through Invoke.
                                this.treeView1.Invoke((MethodInvoker)delegate {
                                    newNode.ImageIndex = 0;
                                    newNode.SelectedImageIndex = 13;
                                });

                            }

                            
                            // Password-protected folders are shown in red text.
                            if (passwordProtected == "1")
                            {
                                newNode.ForeColor = Color.Red;

                            }
                 
                        }
                        else if (passwordProtected == "1")
                        {
                            // Off the UI thread, protected notes get image 1 and selected image 12
                            // through Invoke.
                            if (this.treeView1.InvokeRequired)
                            {

                                this.treeView1.Invoke((MethodInvoker)delegate {
                                    newNode.ImageIndex = 1;
                                    newNode.SelectedImageIndex = 12;
                                });

                            }



                            newNode.ForeColor = Color.Red;
   
                        }
                        else
                        {
                            // Off the UI thread, plain notes get image 2 and selected image 12
                            // through Invoke.
                            if (this.treeView1.InvokeRequired)
                            {

                                this.treeView1.Invoke((MethodInvoker)delegate {
                                    newNode.ImageIndex = 2;
                                    newNode.SelectedImageIndex = 12;
                                });

                            }
                        }


                        // The node is attached through Invoke because rootNode may already belong
                        // to the displayed view.
                        if (this.treeView1.InvokeRequired)
                        {
                            
                            this.treeView1.Invoke((MethodInvoker)delegate {
                                rootNode.Nodes.Add(newNode);
                            });

                        }
                        else
                        {
                            rootNode.Nodes.Add(newNode);
                        }
                    }
                }
            }

                


            }
            catch (System.Exception excep)
            {
                // Errors are logged with an empty message and not rethrown, so the loop below
                // still visits whatever children were added.
                Error.ErrorLog(excep,"");

            }
            finally
            {
                // The connection is released before recursing, so deep hierarchies do not hold one
                // open per level.
                m_dbConnection.Dispose();
            }

            // Every child is visited, notes included, so each note title is also queried as a
            // folder key and simply yields no rows if nothing is filed under it.
            foreach (TreeNode cNode in rootNode.Nodes)
            {
                // The child's title becomes the next folder key, with spaces removed. It is bound
                // as a parameter, so quotes stay as they are: "Bob's Work" becomes "Bob'sWork".
                GetNodesAtStartup(cNode, cNode.Text.Replace(" ",""));
            }
        }

         



        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

        }
    }


    /// <summary>
    /// Rebuilds the tag index under the view's third top-level node as one header per first letter
    /// with the tags beneath it.
    /// </summary>
    class PopulateTags : BackgroundWorker
    {
        
        private TreeNode rootNode;
        private TreeView treeView1;
        ToolStripStatusLabel counter;

        /// <summary>
        /// Only the view is used by the loading code; rootNode and counter are stored as given.
        /// </summary>
        public PopulateTags(TreeView treeView1, TreeNode rootNode, ToolStripStatusLabel counter)
        {
            this.WorkerSupportsCancellation = false;
            this.WorkerReportsProgress = true;
            this.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            this.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            this.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            this.counter = counter;
            this.rootNode = rootNode;
            this.treeView1 = treeView1;
        }


        /// <summary>
        /// Calling base raises DoWork so the handler from the constructor runs.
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

        protected override void Dispose(Boolean disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clears the tag branch, then regroups all tags; headers are added in order so header i
        /// sits at child index i.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (this.treeView1.InvokeRequired)
            {
                this.treeView1.Invoke((MethodInvoker)delegate {
                    // Clearing first ensures the header indexes start at 0, which the k counter
                    // below depends on.
                    treeView1.Nodes[2].Nodes.Clear();
                });

            }
            else
            {
                treeView1.Nodes[2].Nodes.Clear();
            }

            

            tags mytags = new tags();

            string[] tags_array = mytags.GetTags().ToArray();

            // With no tags the branch stays empty and no header is added.
            if (tags_array.Length == 0) { return;}
            
            // Sorting puts tags that share a first letter next to each other, so each letter gets
            // a single header.
            Array.Sort(tags_array);
            
            // k is the child index of the current letter header.
            int k = 0;
            // Each tag needs at least one character for Substring(0, 1).
            string first_letter = tags_array[0].Substring(0, 1);

            if (this.treeView1.InvokeRequired)
            {

                this.treeView1.Invoke((MethodInvoker)delegate {
                    // Header key and text are the upper-cased letter, with image 11 for both
                    // normal and selected states.
                    treeView1.Nodes[2].Nodes.Add(first_letter.ToUpper(), first_letter.ToUpper(), 11, 11);
                });

            }
            else
            {
                treeView1.Nodes[2].Nodes.Add(first_letter.ToUpper(), first_letter.ToUpper(), 11, 11);
            }



            if (this.treeView1.InvokeRequired)
            {

                this.treeView1.Invoke((MethodInvoker)delegate {


                    // Example: sorted tags "apple", "Banana", "berry" give header A at index 0
                    // holding apple, then a new header B at index 1 holding Banana and berry, with
                    // k ending at 1.
                    foreach (string s in tags_array)
            {
                // Letters are compared lower-cased, so "Banana" and "berry" fall under the same
                // header.
                if (first_letter.ToLower() != s.ToLower().Substring(0, 1))
                {
                    first_letter = s.Substring(0, 1).ToUpper();
                    treeView1.Nodes[2].Nodes.Add(first_letter.ToUpper(), first_letter.ToUpper(), 11, 11);
                    // The new header was just appended at index k + 1, so the tag goes there
                    // before k advances.
                    treeView1.Nodes[2].Nodes[k + 1].Nodes.Add(s, s, 11, 11);
                    k++;
                }
                else if (first_letter.ToLower() == s.ToLower().Substring(0, 1))
                {
                    treeView1.Nodes[2].Nodes[k].Nodes.Add(s, s, 11, 11);
                }
                else
                {
                    break;
                }
            }

                    });

            }
            else
            {



                // Same grouping as the Invoke branch, run directly when already on the UI thread.
                foreach (string s in tags_array)
                {
                    if (first_letter.ToLower() != s.ToLower().Substring(0, 1))
                    {
                        first_letter = s.Substring(0, 1).ToUpper();
                        treeView1.Nodes[2].Nodes.Add(first_letter, first_letter, 11, 11);
                        treeView1.Nodes[2].Nodes[k + 1].Nodes.Add(s, s, 11, 11);
                        k++;
                    }
                    else if (first_letter.ToLower() == s.ToLower().Substring(0, 1))
                    {
                        treeView1.Nodes[2].Nodes[k].Nodes.Add(s, s, 11, 11);
                    }
                    else
                    {
                        break;
                    }
                }



            }




        }





        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

        }




    }




    /// <summary>
    /// Rebuilds the trash hierarchy under a given parent node, always sorted by upper-cased title.
    /// </summary>
    class PopulateTrash : BackgroundWorker
    {
        private SQLiteConnection m_dbConnection = null;
        private TreeNode rootNode;
        private TreeView treeView1;
        private String root;

        public PopulateTrash(TreeView treeView1, TreeNode rootNode, String root)
        {
            this.WorkerSupportsCancellation = false;
            this.WorkerReportsProgress = true;
            this.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            this.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            this.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            this.root = root;
            this.rootNode = rootNode;
            this.treeView1 = treeView1;
        }

        /// <summary>
        /// Calling base raises DoWork so the handler from the constructor runs.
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

        protected override void Dispose(Boolean disposing)
        {
            base.Dispose(disposing);
        }


        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

            // "Root" maps to the folder key "note", as in the notes loader.
            if (root == "Root")
            {
                root = "note";

            }

            if (this.treeView1.InvokeRequired)
            {
                this.treeView1.Invoke((MethodInvoker)delegate {
                    // Both the parent node and the fifth top-level node are emptied before
                    // loading, so repeated runs do not add duplicates.
                    rootNode.Nodes.Clear();
                    treeView1.BeginUpdate();
                    treeView1.Nodes[4].Nodes.Clear();
                });

            }
            else
            {
                rootNode.Nodes.Clear();
                treeView1.BeginUpdate();
                treeView1.Nodes[4].Nodes.Clear();
            }


            // The whole recursive fill completes before EndUpdate repaints the view.
            GetTrashNodes(this.rootNode, root);

            
            if (this.treeView1.InvokeRequired)
            {

                this.treeView1.Invoke((MethodInvoker)delegate {
                    treeView1.Enabled = true;
                    treeView1.EndUpdate();
                });
            }
            else
            {
                treeView1.Enabled = true;
                treeView1.EndUpdate();
            }
        }






        /// <summary>
        /// Adds one folder's rows under rootNode, then recurses into each new child, depth-first.
        /// </summary>
        private void GetTrashNodes(TreeNode rootNode, String root)
        {
            try
            {
                // The using block closes the connection before the recursion below opens the next
                // one.
                using (m_dbConnection = new SQLiteConnection(Form1.sql_path))
                {
                    m_dbConnection.Open();
                    
                    // Spaces are removed here, so the recursive call can pass a child's raw text.
                    var sqlite_cmd = root.Replace(" ", "");
                    using (SQLiteCommand cmd = new SQLiteCommand("SELECT * from note WHERE folder = @folder order by UPPER(title)", m_dbConnection))
                    {
                    cmd.Parameters.AddWithValue("@folder", sqlite_cmd);
                    using (SQLiteDataReader sqlite_datareader = cmd.ExecuteReader())

                    {

                        while (sqlite_datareader.Read())
                        {
                            String title = sqlite_datareader["title"].ToString();
                            String id = sqlite_datareader["id"].ToString();
                            String filetype = sqlite_datareader["filetype"].ToString();
                            String passwordProtected = sqlite_datareader["passwordProtected"].ToString();


                            TreeNode newNode = new TreeNode(title);

                            newNode.Tag = new node(id, filetype);
                            // Folders use image 0 and everything else image 14, for both states;
                            // password-protected items get a red background.
                            if (filetype == "folder")
                            {
                                newNode.ImageIndex = 0;
                                newNode.SelectedImageIndex = 0;
                                if (passwordProtected == "1")
                                {
                                    newNode.BackColor = Color.Red;
                                }
                            }
                            else if (passwordProtected == "1")
                            {
                                newNode.ImageIndex = 14;
                                newNode.BackColor = Color.Red;
                                newNode.SelectedImageIndex = 14;
                            }
                            else
                            {
                                newNode.ImageIndex = 14;
                                newNode.SelectedImageIndex = 14;
                            }

                            // Only the attach step is marshalled; icons and colours are set while
                            // the node is still detached.
                            if (this.treeView1.InvokeRequired)
                            {

                                this.treeView1.Invoke((MethodInvoker)delegate {
                                    rootNode.Nodes.Add(newNode);
                                });
                            }
                            else
                            {
                                rootNode.Nodes.Add(newNode);
                            }

                        }
                    }
                    }
                }
            }
            catch (System.Exception excep)
            {
                // Errors are logged and swallowed, so recursion continues over any children
                // already added.
                Error.ErrorLog(excep,"");
            }

            
            // Each child's title, notes included, is queried as the next folder key.
            foreach (TreeNode cNode in rootNode.Nodes)
            {
                GetTrashNodes(cNode, cNode.Text);
            }
        }








        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

        }
    }
}
