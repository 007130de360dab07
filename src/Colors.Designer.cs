namespace Notes_Keeper
{
    partial class Colors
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Colors));
            this.label1 = new System.Windows.Forms.Label();
            this.bgcB = new System.Windows.Forms.Button();
            this.fgcB = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tbgcB = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tfgcB = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.mbgcB = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.mfgcB = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.bgcP = new System.Windows.Forms.PictureBox();
            this.fgcP = new System.Windows.Forms.PictureBox();
            this.tbgcP = new System.Windows.Forms.PictureBox();
            this.tfgcP = new System.Windows.Forms.PictureBox();
            this.mbgcP = new System.Windows.Forms.PictureBox();
            this.mfgcP = new System.Windows.Forms.PictureBox();
            this.bgcS = new System.Windows.Forms.TrackBar();
            this.mbgcS = new System.Windows.Forms.TrackBar();
            this.tlcP = new System.Windows.Forms.PictureBox();
            this.tlcB = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.resetAllB = new System.Windows.Forms.Button();
            this.dcP = new System.Windows.Forms.PictureBox();
            this.dcB = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.dtcP = new System.Windows.Forms.PictureBox();
            this.dtcB = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.synccolor_cb = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.bgcP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgcP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbgcP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tfgcP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mbgcP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mfgcP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgcS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mbgcS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtcP)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Background color: ";
            // 
            // bgcB
            // 
            this.bgcB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bgcB.Location = new System.Drawing.Point(164, 30);
            this.bgcB.Name = "bgcB";
            this.bgcB.Size = new System.Drawing.Size(75, 23);
            this.bgcB.TabIndex = 1;
            this.bgcB.Text = "Set";
            this.bgcB.UseVisualStyleBackColor = true;
            this.bgcB.Click += new System.EventHandler(this.bgcB_Click);
            // 
            // fgcB
            // 
            this.fgcB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fgcB.Location = new System.Drawing.Point(164, 59);
            this.fgcB.Name = "fgcB";
            this.fgcB.Size = new System.Drawing.Size(75, 23);
            this.fgcB.TabIndex = 3;
            this.fgcB.Text = "Set";
            this.fgcB.UseVisualStyleBackColor = true;
            this.fgcB.Click += new System.EventHandler(this.fgcB_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Foreground color: ";
            // 
            // tbgcB
            // 
            this.tbgcB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tbgcB.Location = new System.Drawing.Point(164, 88);
            this.tbgcB.Name = "tbgcB";
            this.tbgcB.Size = new System.Drawing.Size(75, 23);
            this.tbgcB.TabIndex = 5;
            this.tbgcB.Text = "Set";
            this.tbgcB.UseVisualStyleBackColor = true;
            this.tbgcB.Click += new System.EventHandler(this.tbgcB_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Tree's background color: ";
            // 
            // tfgcB
            // 
            this.tfgcB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tfgcB.Location = new System.Drawing.Point(164, 117);
            this.tfgcB.Name = "tfgcB";
            this.tfgcB.Size = new System.Drawing.Size(75, 23);
            this.tfgcB.TabIndex = 7;
            this.tfgcB.Text = "Set";
            this.tfgcB.UseVisualStyleBackColor = true;
            this.tfgcB.Click += new System.EventHandler(this.tfgcB_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(134, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Tree's foreground color: ";
            // 
            // mbgcB
            // 
            this.mbgcB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mbgcB.Location = new System.Drawing.Point(164, 175);
            this.mbgcB.Name = "mbgcB";
            this.mbgcB.Size = new System.Drawing.Size(75, 23);
            this.mbgcB.TabIndex = 9;
            this.mbgcB.Text = "Set";
            this.mbgcB.UseVisualStyleBackColor = true;
            this.mbgcB.Click += new System.EventHandler(this.mbgcB_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 180);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(146, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Menu's background color: ";
            // 
            // mfgcB
            // 
            this.mfgcB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mfgcB.Location = new System.Drawing.Point(164, 204);
            this.mfgcB.Name = "mfgcB";
            this.mfgcB.Size = new System.Drawing.Size(75, 23);
            this.mfgcB.TabIndex = 11;
            this.mfgcB.Text = "Set";
            this.mfgcB.UseVisualStyleBackColor = true;
            this.mfgcB.Click += new System.EventHandler(this.mfgcB_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 209);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(143, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Menu's foreground color: ";
            // 
            // bgcP
            // 
            this.bgcP.Location = new System.Drawing.Point(254, 30);
            this.bgcP.Name = "bgcP";
            this.bgcP.Size = new System.Drawing.Size(68, 23);
            this.bgcP.TabIndex = 14;
            this.bgcP.TabStop = false;
            this.bgcP.DoubleClick += new System.EventHandler(this.bgcP_DoubleClick);
            // 
            // fgcP
            // 
            this.fgcP.Location = new System.Drawing.Point(254, 59);
            this.fgcP.Name = "fgcP";
            this.fgcP.Size = new System.Drawing.Size(68, 23);
            this.fgcP.TabIndex = 15;
            this.fgcP.TabStop = false;
            this.fgcP.DoubleClick += new System.EventHandler(this.fgcP_DoubleClick);
            // 
            // tbgcP
            // 
            this.tbgcP.Location = new System.Drawing.Point(254, 88);
            this.tbgcP.Name = "tbgcP";
            this.tbgcP.Size = new System.Drawing.Size(68, 23);
            this.tbgcP.TabIndex = 16;
            this.tbgcP.TabStop = false;
            this.tbgcP.DoubleClick += new System.EventHandler(this.tbgcP_DoubleClick);
            // 
            // tfgcP
            // 
            this.tfgcP.Location = new System.Drawing.Point(254, 117);
            this.tfgcP.Name = "tfgcP";
            this.tfgcP.Size = new System.Drawing.Size(68, 23);
            this.tfgcP.TabIndex = 17;
            this.tfgcP.TabStop = false;
            this.tfgcP.DoubleClick += new System.EventHandler(this.tfgcP_DoubleClick);
            // 
            // mbgcP
            // 
            this.mbgcP.Location = new System.Drawing.Point(254, 175);
            this.mbgcP.Name = "mbgcP";
            this.mbgcP.Size = new System.Drawing.Size(68, 23);
            this.mbgcP.TabIndex = 18;
            this.mbgcP.TabStop = false;
            this.mbgcP.DoubleClick += new System.EventHandler(this.mbgcP_DoubleClick);
            // 
            // mfgcP
            // 
            this.mfgcP.Location = new System.Drawing.Point(254, 204);
            this.mfgcP.Name = "mfgcP";
            this.mfgcP.Size = new System.Drawing.Size(68, 23);
            this.mfgcP.TabIndex = 19;
            this.mfgcP.TabStop = false;
            this.mfgcP.DoubleClick += new System.EventHandler(this.mfgcP_DoubleClick);
            // 
            // bgcS
            // 
            this.bgcS.AutoSize = false;
            this.bgcS.Location = new System.Drawing.Point(328, 30);
            this.bgcS.Maximum = 255;
            this.bgcS.Name = "bgcS";
            this.bgcS.Size = new System.Drawing.Size(105, 23);
            this.bgcS.TabIndex = 21;
            this.bgcS.TabStop = false;
            this.bgcS.Value = 255;
            this.bgcS.Scroll += new System.EventHandler(this.bgcS_Scroll);
            // 
            // mbgcS
            // 
            this.mbgcS.AutoSize = false;
            this.mbgcS.Location = new System.Drawing.Point(328, 175);
            this.mbgcS.Maximum = 255;
            this.mbgcS.Name = "mbgcS";
            this.mbgcS.Size = new System.Drawing.Size(105, 23);
            this.mbgcS.TabIndex = 23;
            this.mbgcS.TabStop = false;
            this.mbgcS.Value = 255;
            this.mbgcS.Scroll += new System.EventHandler(this.mbgcS_Scroll);
            // 
            // tlcP
            // 
            this.tlcP.Location = new System.Drawing.Point(254, 146);
            this.tlcP.Name = "tlcP";
            this.tlcP.Size = new System.Drawing.Size(68, 23);
            this.tlcP.TabIndex = 26;
            this.tlcP.TabStop = false;
            this.tlcP.DoubleClick += new System.EventHandler(this.tlcP_DoubleClick);
            // 
            // tlcB
            // 
            this.tlcB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tlcB.Location = new System.Drawing.Point(164, 146);
            this.tlcB.Name = "tlcB";
            this.tlcB.Size = new System.Drawing.Size(75, 23);
            this.tlcB.TabIndex = 25;
            this.tlcB.Text = "Set";
            this.tlcB.UseVisualStyleBackColor = true;
            this.tlcB.Click += new System.EventHandler(this.tlcB_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 151);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 13);
            this.label7.TabIndex = 24;
            this.label7.Text = "Tree's line color: ";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(328, 9);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(105, 23);
            this.label8.TabIndex = 27;
            this.label8.Text = "Transparency";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // resetAllB
            // 
            this.resetAllB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.resetAllB.Location = new System.Drawing.Point(164, 313);
            this.resetAllB.Name = "resetAllB";
            this.resetAllB.Size = new System.Drawing.Size(75, 23);
            this.resetAllB.TabIndex = 28;
            this.resetAllB.Text = "Reset all";
            this.resetAllB.UseVisualStyleBackColor = true;
            this.resetAllB.Click += new System.EventHandler(this.resetAllB_Click);
            // 
            // dcP
            // 
            this.dcP.Location = new System.Drawing.Point(254, 233);
            this.dcP.Name = "dcP";
            this.dcP.Size = new System.Drawing.Size(68, 23);
            this.dcP.TabIndex = 31;
            this.dcP.TabStop = false;
            this.dcP.DoubleClick += new System.EventHandler(this.dcP_DoubleClick);
            // 
            // dcB
            // 
            this.dcB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dcB.Location = new System.Drawing.Point(164, 233);
            this.dcB.Name = "dcB";
            this.dcB.Size = new System.Drawing.Size(75, 23);
            this.dcB.TabIndex = 30;
            this.dcB.Text = "Set";
            this.dcB.UseVisualStyleBackColor = true;
            this.dcB.Click += new System.EventHandler(this.dcB_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 238);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(129, 13);
            this.label9.TabIndex = 29;
            this.label9.Text = "Database's name color: ";
            // 
            // dtcP
            // 
            this.dtcP.Location = new System.Drawing.Point(254, 262);
            this.dtcP.Name = "dtcP";
            this.dtcP.Size = new System.Drawing.Size(68, 23);
            this.dtcP.TabIndex = 34;
            this.dtcP.TabStop = false;
            this.dtcP.DoubleClick += new System.EventHandler(this.dtcP_DoubleClick);
            // 
            // dtcB
            // 
            this.dtcB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dtcB.Location = new System.Drawing.Point(164, 262);
            this.dtcB.Name = "dtcB";
            this.dtcB.Size = new System.Drawing.Size(75, 23);
            this.dtcB.TabIndex = 33;
            this.dtcB.Text = "Set";
            this.dtcB.UseVisualStyleBackColor = true;
            this.dtcB.Click += new System.EventHandler(this.dtcB_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 267);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(124, 13);
            this.label10.TabIndex = 32;
            this.label10.Text = "Date and Time's color: ";
            // 
            // synccolor_cb
            // 
            this.synccolor_cb.AutoSize = true;
            this.synccolor_cb.Location = new System.Drawing.Point(12, 355);
            this.synccolor_cb.Name = "synccolor_cb";
            this.synccolor_cb.Size = new System.Drawing.Size(404, 17);
            this.synccolor_cb.TabIndex = 35;
            this.synccolor_cb.Text = "Sync main window's background color with the note's backgroung color.";
            this.synccolor_cb.UseVisualStyleBackColor = true;
            this.synccolor_cb.CheckedChanged += new System.EventHandler(this.synccolor_cb_CheckedChanged);
            // 
            // Colors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 384);
            this.Controls.Add(this.synccolor_cb);
            this.Controls.Add(this.dtcP);
            this.Controls.Add(this.dtcB);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.dcP);
            this.Controls.Add(this.dcB);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.resetAllB);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tlcP);
            this.Controls.Add(this.tlcB);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.mbgcS);
            this.Controls.Add(this.bgcS);
            this.Controls.Add(this.mfgcP);
            this.Controls.Add(this.mbgcP);
            this.Controls.Add(this.tfgcP);
            this.Controls.Add(this.tbgcP);
            this.Controls.Add(this.fgcP);
            this.Controls.Add(this.bgcP);
            this.Controls.Add(this.mfgcB);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.mbgcB);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tfgcB);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbgcB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.fgcB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bgcB);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Colors";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Colors";
            this.Load += new System.EventHandler(this.Colors_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bgcP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgcP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbgcP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tfgcP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mbgcP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mfgcP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgcS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mbgcS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtcP)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bgcB;
        private System.Windows.Forms.Button fgcB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button tbgcB;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button tfgcB;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button mbgcB;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button mfgcB;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox bgcP;
        private System.Windows.Forms.PictureBox fgcP;
        private System.Windows.Forms.PictureBox tbgcP;
        private System.Windows.Forms.PictureBox tfgcP;
        private System.Windows.Forms.PictureBox mbgcP;
        private System.Windows.Forms.PictureBox mfgcP;
        private System.Windows.Forms.TrackBar bgcS;
        private System.Windows.Forms.TrackBar mbgcS;
        private System.Windows.Forms.PictureBox tlcP;
        private System.Windows.Forms.Button tlcB;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button resetAllB;
        private System.Windows.Forms.PictureBox dcP;
        private System.Windows.Forms.Button dcB;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox dtcP;
        private System.Windows.Forms.Button dtcB;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox synccolor_cb;
    }
}
