namespace Notes_Keeper
{
    partial class options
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(options));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.genB = new System.Windows.Forms.Button();
            this.lookandfeelB = new System.Windows.Forms.Button();
            this.datetimeB = new System.Windows.Forms.Button();
            this.newNoteB = new System.Windows.Forms.Button();
            this.privacyB = new System.Windows.Forms.Button();
            this.browserB = new System.Windows.Forms.Button();
            this.screenshotB = new System.Windows.Forms.Button();
            this.databaseB = new System.Windows.Forms.Button();
            this.hotkeyB = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.backupB = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.genB);
            this.flowLayoutPanel1.Controls.Add(this.lookandfeelB);
            this.flowLayoutPanel1.Controls.Add(this.datetimeB);
            this.flowLayoutPanel1.Controls.Add(this.newNoteB);
            this.flowLayoutPanel1.Controls.Add(this.privacyB);
            this.flowLayoutPanel1.Controls.Add(this.browserB);
            this.flowLayoutPanel1.Controls.Add(this.screenshotB);
            this.flowLayoutPanel1.Controls.Add(this.databaseB);
            this.flowLayoutPanel1.Controls.Add(this.hotkeyB);
            this.flowLayoutPanel1.Controls.Add(this.backupB);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(160, 500);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // genB
            // 
            this.genB.Location = new System.Drawing.Point(3, 3);
            this.genB.Name = "genB";
            this.genB.Size = new System.Drawing.Size(157, 40);
            this.genB.TabIndex = 0;
            this.genB.Text = "General";
            this.genB.UseVisualStyleBackColor = true;
            this.genB.Click += new System.EventHandler(this.genB_Click);
            // 
            // lookandfeelB
            // 
            this.lookandfeelB.Location = new System.Drawing.Point(3, 49);
            this.lookandfeelB.Name = "lookandfeelB";
            this.lookandfeelB.Size = new System.Drawing.Size(157, 40);
            this.lookandfeelB.TabIndex = 7;
            this.lookandfeelB.Text = "Look and Feel";
            this.lookandfeelB.UseVisualStyleBackColor = true;
            this.lookandfeelB.Click += new System.EventHandler(this.lookandfeelB_Click);
            // 
            // datetimeB
            // 
            this.datetimeB.Location = new System.Drawing.Point(3, 95);
            this.datetimeB.Name = "datetimeB";
            this.datetimeB.Size = new System.Drawing.Size(157, 40);
            this.datetimeB.TabIndex = 2;
            this.datetimeB.Text = "Date and Time";
            this.datetimeB.UseVisualStyleBackColor = true;
            this.datetimeB.Click += new System.EventHandler(this.datetimeB_Click);
            // 
            // newNoteB
            // 
            this.newNoteB.Location = new System.Drawing.Point(3, 141);
            this.newNoteB.Name = "newNoteB";
            this.newNoteB.Size = new System.Drawing.Size(157, 40);
            this.newNoteB.TabIndex = 3;
            this.newNoteB.Text = "Default Note Options";
            this.newNoteB.UseVisualStyleBackColor = true;
            this.newNoteB.Click += new System.EventHandler(this.newNoteB_Click);
            // 
            // privacyB
            // 
            this.privacyB.Location = new System.Drawing.Point(3, 187);
            this.privacyB.Name = "privacyB";
            this.privacyB.Size = new System.Drawing.Size(157, 40);
            this.privacyB.TabIndex = 4;
            this.privacyB.Text = "Privacy";
            this.privacyB.UseVisualStyleBackColor = true;
            this.privacyB.Click += new System.EventHandler(this.privacyB_Click);
            // 
            // browserB
            // 
            this.browserB.Location = new System.Drawing.Point(3, 233);
            this.browserB.Name = "browserB";
            this.browserB.Size = new System.Drawing.Size(157, 40);
            this.browserB.TabIndex = 1;
            this.browserB.Text = "Browser";
            this.browserB.UseVisualStyleBackColor = true;
            this.browserB.Click += new System.EventHandler(this.browserB_Click);
            // 
            // screenshotB
            // 
            this.screenshotB.Location = new System.Drawing.Point(3, 279);
            this.screenshotB.Name = "screenshotB";
            this.screenshotB.Size = new System.Drawing.Size(157, 40);
            this.screenshotB.TabIndex = 6;
            this.screenshotB.Text = "Editor Screenshot";
            this.screenshotB.UseVisualStyleBackColor = true;
            this.screenshotB.Click += new System.EventHandler(this.screenshotB_Click);
            // 
            // databaseB
            // 
            this.databaseB.Location = new System.Drawing.Point(3, 325);
            this.databaseB.Name = "databaseB";
            this.databaseB.Size = new System.Drawing.Size(157, 40);
            this.databaseB.TabIndex = 8;
            this.databaseB.Text = "Database";
            this.databaseB.UseVisualStyleBackColor = true;
            this.databaseB.Click += new System.EventHandler(this.databaseB_Click);
            // 
            // hotkeyB
            // 
            this.hotkeyB.Location = new System.Drawing.Point(3, 371);
            this.hotkeyB.Name = "hotkeyB";
            this.hotkeyB.Size = new System.Drawing.Size(157, 40);
            this.hotkeyB.TabIndex = 9;
            this.hotkeyB.Text = "Hotkey";
            this.hotkeyB.UseVisualStyleBackColor = true;
            this.hotkeyB.Click += new System.EventHandler(this.hotkeyB_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(178, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(637, 512);
            this.panel1.TabIndex = 1;
            // 
            // backupB
            // 
            this.backupB.Location = new System.Drawing.Point(3, 417);
            this.backupB.Name = "backupB";
            this.backupB.Size = new System.Drawing.Size(157, 40);
            this.backupB.TabIndex = 10;
            this.backupB.Text = "Backup database";
            this.backupB.UseVisualStyleBackColor = true;
            this.backupB.Click += new System.EventHandler(this.backupB_Click);
            // 
            // options
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(816, 524);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.options_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button genB;
        private System.Windows.Forms.Button browserB;
        private System.Windows.Forms.Button datetimeB;
        private System.Windows.Forms.Button newNoteB;
        private System.Windows.Forms.Button privacyB;
        private System.Windows.Forms.Button screenshotB;
        private System.Windows.Forms.Button lookandfeelB;
        private System.Windows.Forms.Button databaseB;
        private System.Windows.Forms.Button hotkeyB;
        private System.Windows.Forms.Button backupB;
    }
}
