namespace Notes_Keeper
{
    partial class NotePassword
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotePassword));
            this.delete_rb = new System.Windows.Forms.RadioButton();
            this.change_rb = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.current_txt = new wmgCMS.WaterMarkTextBox();
            this.new_txt = new wmgCMS.WaterMarkTextBox();
            this.applyB = new System.Windows.Forms.Button();
            this.cancelB = new System.Windows.Forms.Button();
            this.add_rb = new System.Windows.Forms.RadioButton();
            this.showcurrB = new System.Windows.Forms.Button();
            this.shownewB = new System.Windows.Forms.Button();
            this.warningL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // delete_rb
            // 
            this.delete_rb.AutoSize = true;
            this.delete_rb.Location = new System.Drawing.Point(12, 12);
            this.delete_rb.Name = "delete_rb";
            this.delete_rb.Size = new System.Drawing.Size(110, 17);
            this.delete_rb.TabIndex = 0;
            this.delete_rb.TabStop = true;
            this.delete_rb.Text = "Delete Password";
            this.delete_rb.UseVisualStyleBackColor = true;
            this.delete_rb.CheckedChanged += new System.EventHandler(this.deleterb_CheckedChanged);
            // 
            // change_rb
            // 
            this.change_rb.AutoSize = true;
            this.change_rb.Location = new System.Drawing.Point(12, 35);
            this.change_rb.Name = "change_rb";
            this.change_rb.Size = new System.Drawing.Size(117, 17);
            this.change_rb.TabIndex = 1;
            this.change_rb.TabStop = true;
            this.change_rb.Text = "Change Password";
            this.change_rb.UseVisualStyleBackColor = true;
            this.change_rb.CheckedChanged += new System.EventHandler(this.changerb_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 125);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Current Password: ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "New Password: ";
            // 
            // current_txt
            // 
            this.current_txt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.current_txt.Location = new System.Drawing.Point(139, 122);
            this.current_txt.Name = "current_txt";
            this.current_txt.Size = new System.Drawing.Size(148, 20);
            this.current_txt.TabIndex = 4;
            this.current_txt.TabStop = false;
            this.current_txt.UseSystemPasswordChar = true;
            this.current_txt.WaterMarkColor = System.Drawing.Color.Gray;
            this.current_txt.WaterMarkText = "Current password";
            this.current_txt.TextChanged += new System.EventHandler(this.current_txt_TextChanged);
            // 
            // new_txt
            // 
            this.new_txt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.new_txt.Location = new System.Drawing.Point(139, 93);
            this.new_txt.Name = "new_txt";
            this.new_txt.Size = new System.Drawing.Size(148, 20);
            this.new_txt.TabIndex = 5;
            this.new_txt.TabStop = false;
            this.new_txt.UseSystemPasswordChar = true;
            this.new_txt.WaterMarkColor = System.Drawing.Color.Gray;
            this.new_txt.WaterMarkText = "New password";
            this.new_txt.TextChanged += new System.EventHandler(this.new_txt_TextChanged);
            // 
            // applyB
            // 
            this.applyB.Enabled = false;
            this.applyB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.applyB.Location = new System.Drawing.Point(231, 149);
            this.applyB.Name = "applyB";
            this.applyB.Size = new System.Drawing.Size(75, 23);
            this.applyB.TabIndex = 3;
            this.applyB.Text = "Apply";
            this.applyB.UseVisualStyleBackColor = true;
            this.applyB.Click += new System.EventHandler(this.applyB_Click);
            // 
            // cancelB
            // 
            this.cancelB.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelB.Location = new System.Drawing.Point(312, 149);
            this.cancelB.Name = "cancelB";
            this.cancelB.Size = new System.Drawing.Size(75, 23);
            this.cancelB.TabIndex = 4;
            this.cancelB.Text = "Cancel";
            this.cancelB.UseVisualStyleBackColor = true;
            this.cancelB.Click += new System.EventHandler(this.cancelB_Click);
            // 
            // add_rb
            // 
            this.add_rb.AutoSize = true;
            this.add_rb.Location = new System.Drawing.Point(12, 58);
            this.add_rb.Name = "add_rb";
            this.add_rb.Size = new System.Drawing.Size(98, 17);
            this.add_rb.TabIndex = 2;
            this.add_rb.TabStop = true;
            this.add_rb.Text = "Add Password";
            this.add_rb.UseVisualStyleBackColor = true;
            this.add_rb.CheckedChanged += new System.EventHandler(this.addrb_CheckedChanged);
            // 
            // showcurrB
            // 
            this.showcurrB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.showcurrB.Location = new System.Drawing.Point(293, 120);
            this.showcurrB.Name = "showcurrB";
            this.showcurrB.Size = new System.Drawing.Size(94, 23);
            this.showcurrB.TabIndex = 6;
            this.showcurrB.Text = "show password";
            this.showcurrB.UseVisualStyleBackColor = true;
            this.showcurrB.Click += new System.EventHandler(this.showcurrB_Click);
            // 
            // shownewB
            // 
            this.shownewB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.shownewB.Location = new System.Drawing.Point(293, 91);
            this.shownewB.Name = "shownewB";
            this.shownewB.Size = new System.Drawing.Size(94, 23);
            this.shownewB.TabIndex = 7;
            this.shownewB.Text = "show password";
            this.shownewB.UseVisualStyleBackColor = true;
            this.shownewB.Click += new System.EventHandler(this.shownewB_Click);
            // 
            // warningL
            // 
            this.warningL.AutoSize = true;
            this.warningL.ForeColor = System.Drawing.Color.Red;
            this.warningL.Location = new System.Drawing.Point(129, 154);
            this.warningL.Name = "warningL";
            this.warningL.Size = new System.Drawing.Size(96, 13);
            this.warningL.TabIndex = 8;
            this.warningL.Text = "Wrong password";
            this.warningL.Visible = false;
            // 
            // NotePassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this.applyB;
            this.CancelButton = this.cancelB;
            this.ClientSize = new System.Drawing.Size(399, 184);
            this.Controls.Add(this.warningL);
            this.Controls.Add(this.shownewB);
            this.Controls.Add(this.showcurrB);
            this.Controls.Add(this.add_rb);
            this.Controls.Add(this.cancelB);
            this.Controls.Add(this.applyB);
            this.Controls.Add(this.new_txt);
            this.Controls.Add(this.current_txt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.change_rb);
            this.Controls.Add(this.delete_rb);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "NotePassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Set Password";
            this.Load += new System.EventHandler(this.notepassword_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.RadioButton delete_rb;
        private System.Windows.Forms.RadioButton change_rb;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private wmgCMS.WaterMarkTextBox current_txt;
        private wmgCMS.WaterMarkTextBox new_txt;
        private System.Windows.Forms.Button applyB;
        private System.Windows.Forms.Button cancelB;
        private System.Windows.Forms.RadioButton add_rb;
        private System.Windows.Forms.Button showcurrB;
        private System.Windows.Forms.Button shownewB;
        private System.Windows.Forms.Label warningL;
    }
}
