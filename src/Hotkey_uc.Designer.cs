namespace Notes_Keeper
{
    partial class Hotkey_uc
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
            this.ctrl_cb = new System.Windows.Forms.CheckBox();
            this.alt_cb = new System.Windows.Forms.CheckBox();
            this.shift_cb = new System.Windows.Forms.CheckBox();
            this.key_txt = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Text = "Show or hide Notes Keeper from anywhere with (press the keys in the box):";
            // 
            // ctrl_cb
            // 
            this.ctrl_cb.AutoSize = true;
            this.ctrl_cb.Location = new System.Drawing.Point(30, 44);
            this.ctrl_cb.Name = "ctrl_cb";
            this.ctrl_cb.TabIndex = 0;
            this.ctrl_cb.Text = "Ctrl";
            this.ctrl_cb.CheckedChanged += new System.EventHandler(this.ctrl_cb_CheckedChanged);
            // 
            // alt_cb
            // 
            this.alt_cb.AutoSize = true;
            this.alt_cb.Location = new System.Drawing.Point(90, 44);
            this.alt_cb.Name = "alt_cb";
            this.alt_cb.TabIndex = 1;
            this.alt_cb.Text = "Alt";
            this.alt_cb.CheckedChanged += new System.EventHandler(this.alt_cb_CheckedChanged);
            // 
            // shift_cb
            // 
            this.shift_cb.AutoSize = true;
            this.shift_cb.Location = new System.Drawing.Point(150, 44);
            this.shift_cb.Name = "shift_cb";
            this.shift_cb.TabIndex = 2;
            this.shift_cb.Text = "Shift";
            this.shift_cb.CheckedChanged += new System.EventHandler(this.shift_cb_CheckedChanged);
            // 
            // key_txt
            // 
            this.key_txt.Location = new System.Drawing.Point(220, 42);
            this.key_txt.Name = "key_txt";
            this.key_txt.ReadOnly = true;
            this.key_txt.Size = new System.Drawing.Size(120, 22);
            this.key_txt.TabIndex = 3;
            this.key_txt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.key_txt_KeyDown);
            // 
            // Hotkey_uc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctrl_cb);
            this.Controls.Add(this.alt_cb);
            this.Controls.Add(this.shift_cb);
            this.Controls.Add(this.key_txt);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "Hotkey_uc";
            this.Size = new System.Drawing.Size(637, 512);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ctrl_cb;
        private System.Windows.Forms.CheckBox alt_cb;
        private System.Windows.Forms.CheckBox shift_cb;
        private System.Windows.Forms.TextBox key_txt;
    }
}
