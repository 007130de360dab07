namespace Notes_Keeper
{
    partial class LookAndFeel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.dbNameColor_lbl = new System.Windows.Forms.Label();
            this.dbNameColorB = new System.Windows.Forms.Button();
            this.dbNameColorl = new System.Windows.Forms.Label();
            this.dateColor_lbl = new System.Windows.Forms.Label();
            this.dateColorB = new System.Windows.Forms.Button();
            this.dateColorl = new System.Windows.Forms.Label();
            this.bgColor_lbl = new System.Windows.Forms.Label();
            this.bgColorB = new System.Windows.Forms.Button();
            this.bgColorl = new System.Windows.Forms.Label();
            this.treeFont_lbl = new System.Windows.Forms.Label();
            this.treeFontB = new System.Windows.Forms.Button();
            this.treeFontl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // dbNameColor_lbl
            // 
            this.dbNameColor_lbl.AutoSize = true;
            this.dbNameColor_lbl.Location = new System.Drawing.Point(12, 20);
            this.dbNameColor_lbl.Name = "dbNameColor_lbl";
            this.dbNameColor_lbl.Text = "Database name colour :";
            // 
            // dbNameColorB
            // 
            this.dbNameColorB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dbNameColorB.Location = new System.Drawing.Point(180, 16);
            this.dbNameColorB.Name = "dbNameColorB";
            this.dbNameColorB.Size = new System.Drawing.Size(90, 23);
            this.dbNameColorB.TabIndex = 0;
            this.dbNameColorB.Text = "browse color";
            this.dbNameColorB.Click += new System.EventHandler(this.dbNameColorB_Click);
            // 
            // dbNameColorl
            // 
            this.dbNameColorl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbNameColorl.Location = new System.Drawing.Point(280, 16);
            this.dbNameColorl.Name = "dbNameColorl";
            this.dbNameColorl.Size = new System.Drawing.Size(254, 23);
            // 
            // dateColor_lbl
            // 
            this.dateColor_lbl.AutoSize = true;
            this.dateColor_lbl.Location = new System.Drawing.Point(12, 56);
            this.dateColor_lbl.Name = "dateColor_lbl";
            this.dateColor_lbl.Text = "Date colour :";
            // 
            // dateColorB
            // 
            this.dateColorB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dateColorB.Location = new System.Drawing.Point(180, 52);
            this.dateColorB.Name = "dateColorB";
            this.dateColorB.Size = new System.Drawing.Size(90, 23);
            this.dateColorB.TabIndex = 1;
            this.dateColorB.Text = "browse color";
            this.dateColorB.Click += new System.EventHandler(this.dateColorB_Click);
            // 
            // dateColorl
            // 
            this.dateColorl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dateColorl.Location = new System.Drawing.Point(280, 52);
            this.dateColorl.Name = "dateColorl";
            this.dateColorl.Size = new System.Drawing.Size(254, 23);
            // 
            // bgColor_lbl
            // 
            this.bgColor_lbl.AutoSize = true;
            this.bgColor_lbl.Location = new System.Drawing.Point(12, 92);
            this.bgColor_lbl.Name = "bgColor_lbl";
            this.bgColor_lbl.Text = "Background colour :";
            // 
            // bgColorB
            // 
            this.bgColorB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bgColorB.Location = new System.Drawing.Point(180, 88);
            this.bgColorB.Name = "bgColorB";
            this.bgColorB.Size = new System.Drawing.Size(90, 23);
            this.bgColorB.TabIndex = 2;
            this.bgColorB.Text = "browse color";
            this.bgColorB.Click += new System.EventHandler(this.bgColorB_Click);
            // 
            // bgColorl
            // 
            this.bgColorl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bgColorl.Location = new System.Drawing.Point(280, 88);
            this.bgColorl.Name = "bgColorl";
            this.bgColorl.Size = new System.Drawing.Size(254, 23);
            // 
            // treeFont_lbl
            // 
            this.treeFont_lbl.AutoSize = true;
            this.treeFont_lbl.Location = new System.Drawing.Point(12, 128);
            this.treeFont_lbl.Name = "treeFont_lbl";
            this.treeFont_lbl.Text = "Tree font :";
            // 
            // treeFontB
            // 
            this.treeFontB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.treeFontB.Location = new System.Drawing.Point(180, 124);
            this.treeFontB.Name = "treeFontB";
            this.treeFontB.Size = new System.Drawing.Size(90, 23);
            this.treeFontB.TabIndex = 3;
            this.treeFontB.Text = "browse font";
            this.treeFontB.Click += new System.EventHandler(this.treeFontB_Click);
            // 
            // treeFontl
            // 
            this.treeFontl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeFontl.Location = new System.Drawing.Point(280, 124);
            this.treeFontl.Name = "treeFontl";
            this.treeFontl.Size = new System.Drawing.Size(254, 23);
            // 
            // LookAndFeel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dbNameColor_lbl);
            this.Controls.Add(this.dbNameColorB);
            this.Controls.Add(this.dbNameColorl);
            this.Controls.Add(this.dateColor_lbl);
            this.Controls.Add(this.dateColorB);
            this.Controls.Add(this.dateColorl);
            this.Controls.Add(this.bgColor_lbl);
            this.Controls.Add(this.bgColorB);
            this.Controls.Add(this.bgColorl);
            this.Controls.Add(this.treeFont_lbl);
            this.Controls.Add(this.treeFontB);
            this.Controls.Add(this.treeFontl);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "LookAndFeel";
            this.Size = new System.Drawing.Size(637, 512);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label dbNameColor_lbl;
        private System.Windows.Forms.Button dbNameColorB;
        private System.Windows.Forms.Label dbNameColorl;
        private System.Windows.Forms.Label dateColor_lbl;
        private System.Windows.Forms.Button dateColorB;
        private System.Windows.Forms.Label dateColorl;
        private System.Windows.Forms.Label bgColor_lbl;
        private System.Windows.Forms.Button bgColorB;
        private System.Windows.Forms.Label bgColorl;
        private System.Windows.Forms.Label treeFont_lbl;
        private System.Windows.Forms.Button treeFontB;
        private System.Windows.Forms.Label treeFontl;
    }
}
