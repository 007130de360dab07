namespace Notes_Keeper
{
    partial class DefaultNoteOptions_uc
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.fontcolorB = new System.Windows.Forms.Button();
            this.fontcolorl = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.backgroundcolorB = new System.Windows.Forms.Button();
            this.defbackgroundcolorl = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.deffontB = new System.Windows.Forms.Button();
            this.fontnamel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(142, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Default foreColor : ";
            // 
            // fontcolorB
            // 
            this.fontcolorB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fontcolorB.Location = new System.Drawing.Point(262, 16);
            this.fontcolorB.Name = "fontcolorB";
            this.fontcolorB.Size = new System.Drawing.Size(79, 23);
            this.fontcolorB.TabIndex = 1;
            this.fontcolorB.Text = "browse color";
            this.fontcolorB.UseVisualStyleBackColor = true;
            this.fontcolorB.Click += new System.EventHandler(this.fontcolorB_Click);
            // 
            // fontcolorl
            // 
            this.fontcolorl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fontcolorl.Location = new System.Drawing.Point(347, 16);
            this.fontcolorl.Name = "fontcolorl";
            this.fontcolorl.Size = new System.Drawing.Size(254, 23);
            this.fontcolorl.TabIndex = 3;
            this.fontcolorl.Text = "      ";
            this.toolTip1.SetToolTip(this.fontcolorl, "Double click to restore the default color");
            this.fontcolorl.DoubleClick += new System.EventHandler(this.fontcolorl_DoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(199, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "Default background color : ";
            // 
            // backgroundcolorB
            // 
            this.backgroundcolorB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.backgroundcolorB.Location = new System.Drawing.Point(262, 52);
            this.backgroundcolorB.Name = "backgroundcolorB";
            this.backgroundcolorB.Size = new System.Drawing.Size(79, 23);
            this.backgroundcolorB.TabIndex = 5;
            this.backgroundcolorB.Text = "browse color";
            this.backgroundcolorB.UseVisualStyleBackColor = true;
            this.backgroundcolorB.Click += new System.EventHandler(this.backgroundcolorB_Click);
            // 
            // defbackgroundcolorl
            // 
            this.defbackgroundcolorl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.defbackgroundcolorl.Location = new System.Drawing.Point(347, 52);
            this.defbackgroundcolorl.Name = "defbackgroundcolorl";
            this.defbackgroundcolorl.Size = new System.Drawing.Size(254, 23);
            this.defbackgroundcolorl.TabIndex = 6;
            this.defbackgroundcolorl.Text = "      ";
            this.toolTip1.SetToolTip(this.defbackgroundcolorl, "Double click to restore the default color");
            this.defbackgroundcolorl.DoubleClick += new System.EventHandler(this.defbackgroundcolorl_DoubleClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.richTextBox1);
            this.groupBox1.Location = new System.Drawing.Point(0, 363);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(285, 146);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "New Note\'s Preview";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(6, 19);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(273, 121);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "Sample text";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(4, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "Default font : ";
            // 
            // deffontB
            // 
            this.deffontB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.deffontB.Location = new System.Drawing.Point(262, 88);
            this.deffontB.Name = "deffontB";
            this.deffontB.Size = new System.Drawing.Size(79, 23);
            this.deffontB.TabIndex = 9;
            this.deffontB.Text = "browse font";
            this.deffontB.UseVisualStyleBackColor = true;
            this.deffontB.Click += new System.EventHandler(this.deffontB_Click);
            // 
            // fontnamel
            // 
            this.fontnamel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fontnamel.Location = new System.Drawing.Point(347, 88);
            this.fontnamel.Name = "fontnamel";
            this.fontnamel.Size = new System.Drawing.Size(254, 23);
            this.fontnamel.TabIndex = 10;
            this.fontnamel.Text = "     ";
            this.fontnamel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.fontnamel, "Double click to restore the default font");
            this.fontnamel.DoubleClick += new System.EventHandler(this.fontnamel_DoubleClick);
            // 
            // DefaultNoteOptions_uc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fontnamel);
            this.Controls.Add(this.deffontB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.defbackgroundcolorl);
            this.Controls.Add(this.backgroundcolorB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.fontcolorl);
            this.Controls.Add(this.fontcolorB);
            this.Controls.Add(this.label1);
            this.Name = "DefaultNoteOptions_uc";
            this.Size = new System.Drawing.Size(637, 512);
            this.Load += new System.EventHandler(this.defaultNoteOptions_uc_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button fontcolorB;
        private System.Windows.Forms.Label fontcolorl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button backgroundcolorB;
        private System.Windows.Forms.Label defbackgroundcolorl;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button deffontB;
        private System.Windows.Forms.Label fontnamel;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
