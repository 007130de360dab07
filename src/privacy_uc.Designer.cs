namespace Notes_Keeper
{
    partial class privacy_uc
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
            this.state_l = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.current_txt = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.new_txt = new System.Windows.Forms.TextBox();
            this.setB = new System.Windows.Forms.Button();
            this.removeB = new System.Windows.Forms.Button();
            this.warning_l = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // state_l
            // 
            this.state_l.AutoSize = true;
            this.state_l.Location = new System.Drawing.Point(12, 16);
            this.state_l.Name = "state_l";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 51);
            this.label1.Name = "label1";
            this.label1.Text = "Current password:";
            // 
            // current_txt
            // 
            this.current_txt.Location = new System.Drawing.Point(130, 48);
            this.current_txt.Name = "current_txt";
            this.current_txt.Size = new System.Drawing.Size(200, 22);
            this.current_txt.TabIndex = 0;
            this.current_txt.UseSystemPasswordChar = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 83);
            this.label2.Name = "label2";
            this.label2.Text = "New password:";
            // 
            // new_txt
            // 
            this.new_txt.Location = new System.Drawing.Point(130, 80);
            this.new_txt.Name = "new_txt";
            this.new_txt.Size = new System.Drawing.Size(200, 22);
            this.new_txt.TabIndex = 1;
            this.new_txt.UseSystemPasswordChar = true;
            // 
            // setB
            // 
            this.setB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.setB.Location = new System.Drawing.Point(130, 114);
            this.setB.Name = "setB";
            this.setB.Size = new System.Drawing.Size(110, 24);
            this.setB.TabIndex = 2;
            this.setB.Click += new System.EventHandler(this.setB_Click);
            // 
            // removeB
            // 
            this.removeB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.removeB.Location = new System.Drawing.Point(246, 114);
            this.removeB.Name = "removeB";
            this.removeB.Size = new System.Drawing.Size(110, 24);
            this.removeB.TabIndex = 3;
            this.removeB.Text = "Remove password";
            this.removeB.Click += new System.EventHandler(this.removeB_Click);
            // 
            // warning_l
            // 
            this.warning_l.AutoSize = true;
            this.warning_l.ForeColor = System.Drawing.Color.Red;
            this.warning_l.Location = new System.Drawing.Point(336, 51);
            this.warning_l.Name = "warning_l";
            this.warning_l.Text = "Wrong password";
            this.warning_l.Visible = false;
            // 
            // privacy_uc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.state_l);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.current_txt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.new_txt);
            this.Controls.Add(this.setB);
            this.Controls.Add(this.removeB);
            this.Controls.Add(this.warning_l);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "privacy_uc";
            this.Size = new System.Drawing.Size(637, 512);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label state_l;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox current_txt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox new_txt;
        private System.Windows.Forms.Button setB;
        private System.Windows.Forms.Button removeB;
        private System.Windows.Forms.Label warning_l;
    }
}
