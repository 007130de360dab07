namespace Notes_Keeper
{
    partial class ImportFromDB
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button ImportB;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TextBox pass_txt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button OpenB;
        private System.Windows.Forms.TextBox OtherDBPath_txt;
        private System.Windows.Forms.LinkLabel browseB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageList1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("DB");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportFromDB));
            this.ImportB = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.pass_txt = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.OpenB = new System.Windows.Forms.Button();
            this.OtherDBPath_txt = new System.Windows.Forms.TextBox();
            this.browseB = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // ImportB
            // 
            this.ImportB.Enabled = false;
            this.ImportB.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGreen;
            this.ImportB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ImportB.Location = new System.Drawing.Point(12, 507);
            this.ImportB.Name = "ImportB";
            this.ImportB.Size = new System.Drawing.Size(75, 23);
            this.ImportB.TabIndex = 16;
            this.ImportB.Text = "Import";
            this.ImportB.UseVisualStyleBackColor = true;
            this.ImportB.Click += new System.EventHandler(this.ImportB_ClickAsync);
            // 
            // treeView1
            // 
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 2;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(12, 141);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "Node0";
            treeNode1.SelectedImageIndex = 2;
            treeNode1.Tag = "-1";
            treeNode1.Text = "DB";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(540, 360);
            this.treeView1.TabIndex = 15;
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpandAsync);
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            // 
            // pass_txt
            // 
            this.pass_txt.Location = new System.Drawing.Point(77, 81);
            this.pass_txt.Name = "pass_txt";
            this.pass_txt.Size = new System.Drawing.Size(475, 20);
            this.pass_txt.TabIndex = 14;
            this.pass_txt.UseSystemPasswordChar = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Password:";
            // 
            // OpenB
            // 
            this.OpenB.Enabled = false;
            this.OpenB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OpenB.Location = new System.Drawing.Point(15, 112);
            this.OpenB.Name = "OpenB";
            this.OpenB.Size = new System.Drawing.Size(85, 23);
            this.OpenB.TabIndex = 12;
            this.OpenB.Text = "Refresh tree";
            this.OpenB.UseVisualStyleBackColor = true;
            this.OpenB.Click += new System.EventHandler(this.OpenB_Click);
            // 
            // OtherDBPath_txt
            // 
            this.OtherDBPath_txt.Location = new System.Drawing.Point(77, 47);
            this.OtherDBPath_txt.Name = "OtherDBPath_txt";
            this.OtherDBPath_txt.ReadOnly = true;
            this.OtherDBPath_txt.Size = new System.Drawing.Size(475, 20);
            this.OtherDBPath_txt.TabIndex = 11;
            this.OtherDBPath_txt.TextChanged += new System.EventHandler(this.OtherDBPath_txt_TextChanged);
            // 
            // browseB
            // 
            this.browseB.AutoSize = true;
            this.browseB.LinkArea = new System.Windows.Forms.LinkArea(0, 8);
            this.browseB.Location = new System.Drawing.Point(12, 50);
            this.browseB.Name = "browseB";
            this.browseB.Size = new System.Drawing.Size(56, 17);
            this.browseB.TabIndex = 10;
            this.browseB.TabStop = true;
            this.browseB.Text = "Database:";
            this.browseB.UseCompatibleTextRendering = true;
            this.browseB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.browseB_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(280, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Select the database that you want to import the note from.";
            // 
            // imageList1
            // 
            // Mono cannot read a serialized ImageListStreamer, so the images come from the resources.
            this.imageList1.Images.AddRange(new System.Drawing.Image[] { global::Notes_Keeper.Properties.Resources.Folder_16px, global::Notes_Keeper.Properties.Resources.Document_16, global::Notes_Keeper.Properties.Resources.Database_16px });
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Folder_16px.png");
            this.imageList1.Images.SetKeyName(1, "Document_16px.png");
            this.imageList1.Images.SetKeyName(2, "Database_16px.png");
            // 
            // ImportFromDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 541);
            this.Controls.Add(this.ImportB);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.pass_txt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.OpenB);
            this.Controls.Add(this.OtherDBPath_txt);
            this.Controls.Add(this.browseB);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImportFromDB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import From a DB";
            this.Load += new System.EventHandler(this.ImportFromDB_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
