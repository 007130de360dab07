namespace Notes_Keeper
{
    partial class date_uc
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(date_uc));
            this.maintime_cb = new System.Windows.Forms.CheckBox();
            this.applyB = new System.Windows.Forms.Button();
            this.cus_txt = new System.Windows.Forms.TextBox();
            this.cus_cb = new System.Windows.Forms.RadioButton();
            this.pre_cb = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.textl = new System.Windows.Forms.Label();
            this.testB = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.formats_cmb = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.show_cb = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // maintime_cb
            // 
            this.maintime_cb.AutoSize = true;
            this.maintime_cb.Location = new System.Drawing.Point(3, 36);
            this.maintime_cb.Name = "maintime_cb";
            this.maintime_cb.Size = new System.Drawing.Size(201, 17);
            this.maintime_cb.TabIndex = 23;
            this.maintime_cb.Text = "Show date and time in main window?";
            this.maintime_cb.UseVisualStyleBackColor = true;
            this.maintime_cb.CheckedChanged += new System.EventHandler(this.maintime_cb_CheckedChanged);
            // 
            // applyB
            // 
            this.applyB.Location = new System.Drawing.Point(422, 98);
            this.applyB.Name = "applyB";
            this.applyB.Size = new System.Drawing.Size(75, 23);
            this.applyB.TabIndex = 22;
            this.applyB.Text = "Apply";
            this.applyB.UseVisualStyleBackColor = true;
            this.applyB.Visible = false;
            this.applyB.Click += new System.EventHandler(this.applyB_Click);
            // 
            // cus_txt
            // 
            this.cus_txt.Location = new System.Drawing.Point(105, 100);
            this.cus_txt.Name = "cus_txt";
            this.cus_txt.Size = new System.Drawing.Size(230, 20);
            this.cus_txt.TabIndex = 21;
            this.cus_txt.Visible = false;
            // 
            // cus_cb
            // 
            this.cus_cb.AutoSize = true;
            this.cus_cb.Location = new System.Drawing.Point(232, 67);
            this.cus_cb.Name = "cus_cb";
            this.cus_cb.Size = new System.Drawing.Size(92, 17);
            this.cus_cb.TabIndex = 20;
            this.cus_cb.Text = "Custom format";
            this.cus_cb.UseVisualStyleBackColor = true;
            this.cus_cb.CheckedChanged += new System.EventHandler(this.cus_cb_CheckedChanged);
            // 
            // pre_cb
            // 
            this.pre_cb.AutoSize = true;
            this.pre_cb.Checked = true;
            this.pre_cb.Location = new System.Drawing.Point(118, 67);
            this.pre_cb.Name = "pre_cb";
            this.pre_cb.Size = new System.Drawing.Size(108, 17);
            this.pre_cb.TabIndex = 19;
            this.pre_cb.TabStop = true;
            this.pre_cb.Text = "Predefined format";
            this.pre_cb.UseVisualStyleBackColor = true;
            this.pre_cb.CheckedChanged += new System.EventHandler(this.pre_cb_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Your custom format:";
            this.label3.Visible = false;
            // 
            // textl
            // 
            this.textl.AutoSize = true;
            this.textl.Location = new System.Drawing.Point(338, 124);
            this.textl.Name = "textl";
            this.textl.Size = new System.Drawing.Size(35, 13);
            this.textl.TabIndex = 17;
            this.textl.Text = "label3";
            // 
            // testB
            // 
            this.testB.Location = new System.Drawing.Point(341, 98);
            this.testB.Name = "testB";
            this.testB.Size = new System.Drawing.Size(75, 23);
            this.testB.TabIndex = 16;
            this.testB.Text = "Test format";
            this.testB.UseVisualStyleBackColor = true;
            this.testB.Visible = false;
            this.testB.Click += new System.EventHandler(this.testB_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 237);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(327, 221);
            this.label2.TabIndex = 15;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // formats_cmb
            // 
            this.formats_cmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formats_cmb.FormattingEnabled = true;
            this.formats_cmb.Items.AddRange(new object[] {
            "dd/MM/yyyy HH:mm:ss tt",
            "ddd dd/MMM/yyyy HH:mm:ss",
            "dd/MM/yyyy",
            "dd/MMM/yyyy",
            "HH:mm:ss",
            "hh:mm:ss tt",
            "HH:mm:ss dd/MM/yyyy",
            "hh:mm:ss dd/MM/yyyy",
            "dd/MM HH:mm",
            "dd/MM hh:mm",
            "dd/MM hh:mm tt",
            "HH:mm dd/MM",
            "hh:mm dd/MM",
            "hh:mm tt dd/MM"});
            this.formats_cmb.Location = new System.Drawing.Point(3, 100);
            this.formats_cmb.Name = "formats_cmb";
            this.formats_cmb.Size = new System.Drawing.Size(227, 21);
            this.formats_cmb.TabIndex = 14;
            this.formats_cmb.SelectedIndexChanged += new System.EventHandler(this.formats_cmb_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Date and Time format:";
            // 
            // show_cb
            // 
            this.show_cb.AutoSize = true;
            this.show_cb.Location = new System.Drawing.Point(3, 13);
            this.show_cb.Name = "show_cb";
            this.show_cb.Size = new System.Drawing.Size(161, 17);
            this.show_cb.TabIndex = 12;
            this.show_cb.Text = "Show date and time in note?";
            this.show_cb.UseVisualStyleBackColor = true;
            this.show_cb.CheckedChanged += new System.EventHandler(this.show_cb_CheckedChanged);
            // 
            // date_uc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.maintime_cb);
            this.Controls.Add(this.applyB);
            this.Controls.Add(this.cus_txt);
            this.Controls.Add(this.cus_cb);
            this.Controls.Add(this.pre_cb);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textl);
            this.Controls.Add(this.testB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.formats_cmb);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.show_cb);
            this.Name = "date_uc";
            this.Size = new System.Drawing.Size(637, 512);
            this.Load += new System.EventHandler(this.date_uc_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox maintime_cb;
        private System.Windows.Forms.Button applyB;
        private System.Windows.Forms.TextBox cus_txt;
        private System.Windows.Forms.RadioButton cus_cb;
        private System.Windows.Forms.RadioButton pre_cb;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label textl;
        private System.Windows.Forms.Button testB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox formats_cmb;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox show_cb;
    }
}
