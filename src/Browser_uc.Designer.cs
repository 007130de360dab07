namespace Notes_Keeper
{
    partial class Browser_uc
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
            this.useSelBrow_cb = new System.Windows.Forms.CheckBox();
            this.selBrow_txt = new System.Windows.Forms.TextBox();
            this.browseB = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // useSelBrow_cb
            // 
            this.useSelBrow_cb.AutoSize = true;
            this.useSelBrow_cb.Location = new System.Drawing.Point(12, 16);
            this.useSelBrow_cb.Name = "useSelBrow_cb";
            this.useSelBrow_cb.TabIndex = 0;
            this.useSelBrow_cb.Text = "Open links and web searches with this browser:";
            this.useSelBrow_cb.CheckedChanged += new System.EventHandler(this.useSelBrow_cb_CheckedChanged);
            // 
            // selBrow_txt
            // 
            this.selBrow_txt.Location = new System.Drawing.Point(30, 42);
            this.selBrow_txt.Name = "selBrow_txt";
            this.selBrow_txt.Size = new System.Drawing.Size(400, 22);
            this.selBrow_txt.TabIndex = 1;
            this.selBrow_txt.TextChanged += new System.EventHandler(this.selBrow_txt_TextChanged);
            // 
            // browseB
            // 
            this.browseB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.browseB.Location = new System.Drawing.Point(436, 41);
            this.browseB.Name = "browseB";
            this.browseB.Size = new System.Drawing.Size(90, 24);
            this.browseB.TabIndex = 2;
            this.browseB.Text = "Browse...";
            this.browseB.Click += new System.EventHandler(this.browseB_Click);
            // 
            // Browser_uc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.useSelBrow_cb);
            this.Controls.Add(this.selBrow_txt);
            this.Controls.Add(this.browseB);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "Browser_uc";
            this.Size = new System.Drawing.Size(637, 512);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox useSelBrow_cb;
        private System.Windows.Forms.TextBox selBrow_txt;
        private System.Windows.Forms.Button browseB;
    }
}
