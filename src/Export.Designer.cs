namespace Notes_Keeper
{
    partial class Export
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Export));
            this.label1 = new System.Windows.Forms.Label();
            this.txt_rb = new System.Windows.Forms.RadioButton();
            this.rtf_rb = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.selectfolderB = new System.Windows.Forms.Button();
            this.exportB = new System.Windows.Forms.Button();
            this.pdf_rb = new System.Windows.Forms.RadioButton();
            this.html_rb = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.desfolder_txt = new wmgCMS.WaterMarkTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Export as:";
            // 
            // txt_rb
            // 
            this.txt_rb.AutoSize = true;
            this.txt_rb.Location = new System.Drawing.Point(15, 25);
            this.txt_rb.Name = "txt_rb";
            this.txt_rb.Size = new System.Drawing.Size(96, 17);
            this.txt_rb.TabIndex = 1;
            this.txt_rb.TabStop = true;
            this.txt_rb.Text = "Text File (*.txt)";
            this.txt_rb.UseVisualStyleBackColor = true;
            // 
            // rtf_rb
            // 
            this.rtf_rb.AutoSize = true;
            this.rtf_rb.Location = new System.Drawing.Point(118, 25);
            this.rtf_rb.Name = "rtf_rb";
            this.rtf_rb.Size = new System.Drawing.Size(94, 17);
            this.rtf_rb.TabIndex = 2;
            this.rtf_rb.TabStop = true;
            this.rtf_rb.Text = "RTF File (*.rtf)";
            this.rtf_rb.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Output:";
            // 
            // selectfolderB
            // 
            this.selectfolderB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.selectfolderB.Location = new System.Drawing.Point(430, 73);
            this.selectfolderB.Name = "selectfolderB";
            this.selectfolderB.Size = new System.Drawing.Size(31, 23);
            this.selectfolderB.TabIndex = 5;
            this.selectfolderB.Text = "...";
            this.selectfolderB.UseVisualStyleBackColor = true;
            this.selectfolderB.Click += new System.EventHandler(this.selectfolderB_Click);
            // 
            // exportB
            // 
            this.exportB.Enabled = false;
            this.exportB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exportB.Location = new System.Drawing.Point(12, 108);
            this.exportB.Name = "exportB";
            this.exportB.Size = new System.Drawing.Size(97, 23);
            this.exportB.TabIndex = 6;
            this.exportB.Text = "Start Exporting";
            this.exportB.UseVisualStyleBackColor = true;
            this.exportB.Click += new System.EventHandler(this.exportB_Click);
            // 
            // pdf_rb
            // 
            this.pdf_rb.AutoSize = true;
            this.pdf_rb.Location = new System.Drawing.Point(334, 25);
            this.pdf_rb.Name = "pdf_rb";
            this.pdf_rb.Size = new System.Drawing.Size(101, 17);
            this.pdf_rb.TabIndex = 7;
            this.pdf_rb.TabStop = true;
            this.pdf_rb.Text = "PDF File (*.pdf)";
            this.pdf_rb.UseVisualStyleBackColor = true;
            this.pdf_rb.Visible = false;
            // 
            // html_rb
            // 
            this.html_rb.AutoSize = true;
            this.html_rb.Location = new System.Drawing.Point(219, 25);
            this.html_rb.Name = "html_rb";
            this.html_rb.Size = new System.Drawing.Size(115, 17);
            this.html_rb.TabIndex = 9;
            this.html_rb.TabStop = true;
            this.html_rb.Text = "HTML File (*.html)";
            this.html_rb.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(115, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(357, 28);
            this.label3.TabIndex = 10;
            this.label3.Text = "Make sure you have 'RtfPipe.dll' in the same Notes Keeper.exe folder to be able to export the note to html file.";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Visible = false;
            // 
            // desfolder_txt
            // 
            this.desfolder_txt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.desfolder_txt.Location = new System.Drawing.Point(60, 75);
            this.desfolder_txt.Name = "desfolder_txt";
            this.desfolder_txt.Size = new System.Drawing.Size(364, 20);
            this.desfolder_txt.TabIndex = 4;
            this.desfolder_txt.WaterMarkColor = System.Drawing.Color.Gray;
            this.desfolder_txt.WaterMarkText = "Destination folder";
            this.desfolder_txt.TextChanged += new System.EventHandler(this.desfolder_txt_TextChanged);
            // 
            // Export
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 143);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.html_rb);
            this.Controls.Add(this.pdf_rb);
            this.Controls.Add(this.exportB);
            this.Controls.Add(this.selectfolderB);
            this.Controls.Add(this.desfolder_txt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rtf_rb);
            this.Controls.Add(this.txt_rb);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Export";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export";
            this.Load += new System.EventHandler(this.export_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton txt_rb;
        private System.Windows.Forms.RadioButton rtf_rb;
        private System.Windows.Forms.Label label2;
        private wmgCMS.WaterMarkTextBox desfolder_txt;
        private System.Windows.Forms.Button selectfolderB;
        private System.Windows.Forms.Button exportB;
        private System.Windows.Forms.RadioButton pdf_rb;
        private System.Windows.Forms.RadioButton html_rb;
        private System.Windows.Forms.Label label3;
    }
}
