/*
 * Loads one branch of a TreeView from the SQLite note table on a background thread.
 * GetNodesAtStartup selects the rows whose folder column equals the node's text without spaces
 * (the Root node maps to "note"). It turns each row into a child TreeNode whose icon and colour
 * come from its filetype and lock flag, then calls itself for every child, so nested folders fill
 * depth-first. Tree changes go through Invoke when the worker is off the UI thread and sit between
 * BeginUpdate and EndUpdate. The completed handler then sets the selection and the item counter.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;

namespace Notes_Keeper
{
    /// <summary>
    /// The constructor subscribes its own DoWork, ProgressChanged and RunWorkerCompleted handlers,
    /// so a caller only has to start it with RunWorkerAsync.
    /// </summary>
    class PopulateRootTree : BackgroundWorker
    {
        /// <summary>
        /// Reassigned by every GetNodesAtStartup call; each call disposes its connection before
        /// recursing, so only one connection is open at a time.
        /// </summary>
        SQLiteConnection m_dbConnection;
        private TreeNode rootNode;
        private TreeView treeView1;
        private string folder;
        /// <summary>
        /// Set inside GetNodesAtStartup from sortType and appended to the query text; it only ever
        /// holds one of three fixed ORDER BY clauses.
        /// </summary>
        string sorttext = string.Empty;
        /// <summary>
        /// 0 orders by position, 1 by title ignoring case, 2 by creation time; any other value
        /// leaves sorttext empty, so the query has no ORDER BY at all.
        /// </summary>
        int sortType;
        ToolStripStatusLabel counter;
        /// <summary>
        /// rootNode is the node whose children get loaded; counter receives the child count of the
        /// first top-level node when loading finishes.
        /// </summary>
        public PopulateRootTree(TreeView treeView1,TreeNode rootNode,ToolStripStatusLabel counter, int sortType = 0)
        {
            // With cancellation off, calling CancelAsync on this worker throws
            // InvalidOperationException.
            WorkerSupportsCancellation = false;
            WorkerReportsProgress = true;
            DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            this.counter = counter;
            // Spaces are stripped before the text is sent to the query as a parameter value, so a
            // stored folder value must match that title without spaces exactly.
            folder = rootNode.Text.Replace(" ", "");
            // The top node titled Root stands for rows whose folder value is "note"; any other
            // title is used as is, e.g. "My Work" becomes folder = "MyWork".
            if (folder == "Root")
            {
                folder = "note";
            }
            this.rootNode = rootNode;
            this.treeView1 = treeView1;
            this.sortType = sortType;
        }
        /// <summary>
        /// These overrides only forward to the base class, which raises the events wired in the
        /// constructor.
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
        /// <summary>
        /// Runs on the worker thread; tree repainting is suspended for the whole recursive load and
        /// resumed at the end, each step marshalled to the UI thread when needed.
        /// </summary>
        void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (folder == "Root")
            {
                folder = "note";
            }
            if (treeView1.InvokeRequired)
            {
                treeView1.Invoke(new MethodInvoker(() => {
                    treeView1.BeginUpdate();
                }));
            }
            else { treeView1.BeginUpdate(); }
            GetNodesAtStartup(rootNode, folder);
            // The return inside the lambda only ends the delegate; the outer return keeps the
            // direct Enabled and EndUpdate calls below from running off the UI thread.
            if (treeView1.InvokeRequired)
            {
                treeView1.Invoke(new MethodInvoker(() => {
                    treeView1.Enabled = true;
                    treeView1.EndUpdate();
                    return;
                }));
                return;
            }
            treeView1.Enabled = true;
            treeView1.EndUpdate();
        }
        /// <summary>
        /// Fills rootNode's children from rows whose folder equals the given name, then recurses
        /// into every child with its text minus spaces as the next folder name. The connection is
        /// closed before recursing, and a failed query is logged while the walk still continues
        /// into the existing children.
        /// </summary>
        void GetNodesAtStartup(TreeNode rootNode, string folder)
        {
            using (this.m_dbConnection = new SQLiteConnection(Form1.sql_path))
            {
                try
                {
                    m_dbConnection.Open();
                    if (sortType == 0)
                    {
                        sorttext = "order by position";
                    }
                    else if (sortType == 1)
                    {
                        sorttext = "order by UPPER(title)";
                    }
                    else if (sortType == 2)
                    {
                        sorttext = "order by created";;
                    }
                    string myfolder = folder.Replace(" ", "");
                    // Only the folder name is bound as a parameter; the ORDER BY clause is
                    // appended as plain text.
                    using (SQLiteCommand cmd = new SQLiteCommand("SELECT * from note WHERE folder = @folder " + sorttext, m_dbConnection))
                    {
                        cmd.Parameters.AddWithValue("@folder", myfolder);
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string title = reader["title"].ToString();
                                string id = reader["id"].ToString();
                                string filetype = reader["filetype"].ToString();
                                // A value of "1" marks a protected row; any other value counts as
                                // unlocked.
                                string lockedStatus = reader["passwordProtected"].ToString();
                                TreeNode node = new TreeNode(title);
                                // The Tag carries the row's id and filetype in a node object next
                                // to the displayed title.
                                node.Tag = new node(id, filetype);
                                // Folders use image 0 (13 when selected) and turn red when
                                // protected; other items use 1 if protected and 2 otherwise, both
                                // with 12 when selected. ShowItemsInDGV picks the same 0, 1 and 2.
                                if (filetype == "folder")
                                {
                                    if (treeView1.InvokeRequired)
                                    {
                                        treeView1.Invoke(new MethodInvoker(() => {
                                            node.ImageIndex = 0;
                                            node.SelectedImageIndex = 13;
                                        }));
                                    }
                                    if (lockedStatus == "1")
                                    {
                                        node.ForeColor = Color.Red;
                                    }
                                }
                                else
                                {
                                    if (lockedStatus == "1")
                                    {
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(() => {
                                                node.ImageIndex = 1;
                                                node.SelectedImageIndex = 12;
                                                node.ForeColor = Color.Red;
                                            }));
                                        }
                                    }
                                    else
                                    {
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke(new MethodInvoker(() => {
                                                node.ImageIndex = 2;
                                                node.SelectedImageIndex = 12;
                                            }));
                                        }
                                    }
                                }
                                // The node is attached on the UI thread and only drawn after
                                // EndUpdate runs in DoWork.
                                if (treeView1.InvokeRequired)
                                {
                                    treeView1.Invoke(new MethodInvoker(() => {
                                        rootNode.Nodes.Add(node);
                                    }));
                                }
                                else { rootNode.Nodes.Add(node); }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, so nodes added before the failure stay
                    // and the loop below still descends into them.
                    Error.ErrorLog(ex);
                }
            }
            // Every child is searched, notes included; a child with no matching rows simply gains
            // none. Example: Root, then folder "Work", then folder "Old" yields queries for
            // "note", "Work", then "Old".
            foreach (TreeNode rootNodes in rootNode.Nodes)
            {
                GetNodesAtStartup(rootNodes, rootNodes.Text.Replace(" ", ""));

            }
        }
        /// <summary>
        /// Empty; nothing in this class calls ReportProgress.
        /// </summary>
        void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Raised on the context of the thread that called RunWorkerAsync, so the tree is touched
        /// directly here.
        /// </summary>
        void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // For a full load from the first top-level node, selecting Nodes[1] and then Nodes[0]
            // changes the selection twice, so selection handlers run for Nodes[0] even if it was
            // already selected; this needs at least two top-level nodes.
            if (rootNode == treeView1.Nodes[0])
            {
                treeView1.Nodes[0].Expand();
                treeView1.SelectedNode = treeView1.Nodes[1];
                treeView1.SelectedNode = treeView1.Nodes[0];
            }
            else
            {
                // After a partial reload, the refreshed branch becomes the selection.
                treeView1.SelectedNode = rootNode;
            }
            // Shows the direct children of the first top-level node, whichever branch was
            // reloaded.
            counter.Text = treeView1.Nodes[0].Nodes.Count.ToString();
        }

    }
}
