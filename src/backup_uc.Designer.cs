namespace Notes_Keeper
{
    partial class backup_uc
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
            this.label1 = new System.Windows.Forms.Label();
            this.maxBackup_nud = new System.Windows.Forms.NumericUpDown();
            this.backupNowB = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.maxBackup_nud)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Text = "Backups kept of each database:";
            // 
            // maxBackup_nud
            // 
            this.maxBackup_nud.Location = new System.Drawing.Point(200, 16);
            this.maxBackup_nud.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.maxBackup_nud.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.maxBackup_nud.Name = "maxBackup_nud";
            this.maxBackup_nud.Size = new System.Drawing.Size(60, 22);
            this.maxBackup_nud.TabIndex = 0;
            // 
            // backupNowB
            // 
            this.backupNowB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.backupNowB.Location = new System.Drawing.Point(12, 54);
            this.backupNowB.Name = "backupNowB";
            this.backupNowB.Size = new System.Drawing.Size(150, 26);
            this.backupNowB.TabIndex = 1;
            this.backupNowB.Text = "Back up the database now";
            this.backupNowB.Click += new System.EventHandler(this.backupNowB_Click);
            // 
            // backup_uc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.maxBackup_nud);
            this.Controls.Add(this.backupNowB);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "backup_uc";
            this.Size = new System.Drawing.Size(637, 512);
            ((System.ComponentModel.ISupportInitialize)(this.maxBackup_nud)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown maxBackup_nud;
        private System.Windows.Forms.Button backupNowB;
    }
}
