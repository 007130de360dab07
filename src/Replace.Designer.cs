namespace Notes_Keeper
{
    partial class Replace
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.findL = new System.Windows.Forms.Label();
            this.find_txt = new System.Windows.Forms.TextBox();
            this.replaceL = new System.Windows.Forms.Label();
            this.replace_txt = new System.Windows.Forms.TextBox();
            this.matchCaseC = new System.Windows.Forms.CheckBox();
            this.wholeWordC = new System.Windows.Forms.CheckBox();
            this.findNextB = new System.Windows.Forms.Button();
            this.findPreviousB = new System.Windows.Forms.Button();
            this.replaceAllB = new System.Windows.Forms.Button();
            this.statusL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // findL
            // 
            this.findL.AutoSize = true;
            this.findL.Location = new System.Drawing.Point(12, 15);
            this.findL.Name = "findL";
            this.findL.Text = "Find what:";
            // 
            // find_txt
            // 
            this.find_txt.Location = new System.Drawing.Point(95, 12);
            this.find_txt.Name = "find_txt";
            this.find_txt.Size = new System.Drawing.Size(200, 20);
            this.find_txt.TabIndex = 0;
            // 
            // replaceL
            // 
            this.replaceL.AutoSize = true;
            this.replaceL.Location = new System.Drawing.Point(12, 44);
            this.replaceL.Name = "replaceL";
            this.replaceL.Text = "Replace with:";
            // 
            // replace_txt
            // 
            this.replace_txt.Location = new System.Drawing.Point(95, 41);
            this.replace_txt.Name = "replace_txt";
            this.replace_txt.Size = new System.Drawing.Size(200, 20);
            this.replace_txt.TabIndex = 1;
            // 
            // matchCaseC
            // 
            this.matchCaseC.AutoSize = true;
            this.matchCaseC.Location = new System.Drawing.Point(15, 72);
            this.matchCaseC.Name = "matchCaseC";
            this.matchCaseC.TabIndex = 2;
            this.matchCaseC.Text = "Match case";
            // 
            // wholeWordC
            // 
            this.wholeWordC.AutoSize = true;
            this.wholeWordC.Location = new System.Drawing.Point(15, 95);
            this.wholeWordC.Name = "wholeWordC";
            this.wholeWordC.TabIndex = 3;
            this.wholeWordC.Text = "Match whole word";
            // 
            // findNextB
            // 
            this.findNextB.Location = new System.Drawing.Point(305, 10);
            this.findNextB.Name = "findNextB";
            this.findNextB.Size = new System.Drawing.Size(100, 23);
            this.findNextB.TabIndex = 4;
            this.findNextB.Text = "Find next";
            this.findNextB.Click += new System.EventHandler(this.findNextB_Click);
            // 
            // findPreviousB
            // 
            this.findPreviousB.Location = new System.Drawing.Point(305, 39);
            this.findPreviousB.Name = "findPreviousB";
            this.findPreviousB.Size = new System.Drawing.Size(100, 23);
            this.findPreviousB.TabIndex = 5;
            this.findPreviousB.Text = "Find previous";
            this.findPreviousB.Click += new System.EventHandler(this.findPreviousB_Click);
            // 
            // replaceAllB
            // 
            this.replaceAllB.Location = new System.Drawing.Point(305, 68);
            this.replaceAllB.Name = "replaceAllB";
            this.replaceAllB.Size = new System.Drawing.Size(100, 23);
            this.replaceAllB.TabIndex = 6;
            this.replaceAllB.Text = "Replace all";
            this.replaceAllB.Click += new System.EventHandler(this.replaceAllB_Click);
            // 
            // statusL
            // 
            this.statusL.AutoSize = true;
            this.statusL.Location = new System.Drawing.Point(12, 122);
            this.statusL.Name = "statusL";
            // 
            // Replace
            // 
            this.AcceptButton = this.findNextB;
            this.ClientSize = new System.Drawing.Size(417, 145);
            this.Controls.Add(this.findL);
            this.Controls.Add(this.find_txt);
            this.Controls.Add(this.replaceL);
            this.Controls.Add(this.replace_txt);
            this.Controls.Add(this.matchCaseC);
            this.Controls.Add(this.wholeWordC);
            this.Controls.Add(this.findNextB);
            this.Controls.Add(this.findPreviousB);
            this.Controls.Add(this.replaceAllB);
            this.Controls.Add(this.statusL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Replace";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find and replace";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label findL;
        private System.Windows.Forms.TextBox find_txt;
        private System.Windows.Forms.Label replaceL;
        private System.Windows.Forms.TextBox replace_txt;
        private System.Windows.Forms.CheckBox matchCaseC;
        private System.Windows.Forms.CheckBox wholeWordC;
        private System.Windows.Forms.Button findNextB;
        private System.Windows.Forms.Button findPreviousB;
        private System.Windows.Forms.Button replaceAllB;
        private System.Windows.Forms.Label statusL;
    }
}
