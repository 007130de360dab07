namespace Notes_Keeper {
    partial class General_uc {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.autosavel = new System.Windows.Forms.Label();
            this.autosave = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkcopyrb = new System.Windows.Forms.RadioButton();
            this.linkopenrb = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.start_cmb = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.startup_cb = new System.Windows.Forms.CheckBox();
            this.expandRootFolder_cb = new System.Windows.Forms.CheckBox();
            this.tooltip_cb = new System.Windows.Forms.CheckBox();
            this.oneClick_cb = new System.Windows.Forms.CheckBox();
            this.treeLines_cb = new System.Windows.Forms.CheckBox();
            this.location_cb = new System.Windows.Forms.CheckBox();
            this.checkForUpdate_cb = new System.Windows.Forms.CheckBox();
            this.ExitConWarning_cb = new System.Windows.Forms.CheckBox();
            this.wordWrap_cb = new System.Windows.Forms.CheckBox();
            this.snapWindow_cb = new System.Windows.Forms.CheckBox();
            this.recallsize_cb = new System.Windows.Forms.CheckBox();
            this.oneInstance_cb = new System.Windows.Forms.CheckBox();
            this.closeToTraycb = new System.Windows.Forms.CheckBox();
            this.minToTraycb = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.autosave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // autosavel
            // 
            this.autosavel.AutoSize = true;
            this.autosavel.Location = new System.Drawing.Point(132, 21);
            this.autosavel.Name = "autosavel";
            this.autosavel.Size = new System.Drawing.Size(58, 13);
            this.autosavel.TabIndex = 22;
            this.autosavel.Text = "5 Minutes";
            // 
            // autosave
            // 
            this.autosave.Increment = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.autosave.Location = new System.Drawing.Point(6, 19);
            this.autosave.Maximum = new decimal(new int[] {
            1800000,
            0,
            0,
            0});
            this.autosave.Name = "autosave";
            this.autosave.Size = new System.Drawing.Size(120, 22);
            this.autosave.TabIndex = 21;
            this.autosave.ThousandsSeparator = true;
            this.autosave.Value = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.autosave.ValueChanged += new System.EventHandler(this.autosave_ValueChanged);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(6, 19);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(44, 22);
            this.numericUpDown1.TabIndex = 31;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Location = new System.Drawing.Point(364, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(270, 48);
            this.groupBox1.TabIndex = 44;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Clicking a link will:     ";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.linkcopyrb);
            this.panel1.Controls.Add(this.linkopenrb);
            this.panel1.Location = new System.Drawing.Point(6, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(219, 21);
            this.panel1.TabIndex = 19;
            // 
            // linkcopyrb
            // 
            this.linkcopyrb.AutoSize = true;
            this.linkcopyrb.Location = new System.Drawing.Point(101, 3);
            this.linkcopyrb.Name = "linkcopyrb";
            this.linkcopyrb.Size = new System.Drawing.Size(61, 17);
            this.linkcopyrb.TabIndex = 1;
            this.linkcopyrb.TabStop = true;
            this.linkcopyrb.Text = "Copy it";
            this.linkcopyrb.UseVisualStyleBackColor = true;
            this.linkcopyrb.Click += new System.EventHandler(this.linkcopyrb_Click);
            // 
            // linkopenrb
            // 
            this.linkopenrb.AutoSize = true;
            this.linkopenrb.Location = new System.Drawing.Point(3, 3);
            this.linkopenrb.Name = "linkopenrb";
            this.linkopenrb.Size = new System.Drawing.Size(64, 17);
            this.linkopenrb.TabIndex = 0;
            this.linkopenrb.TabStop = true;
            this.linkopenrb.Text = "Open it";
            this.linkopenrb.UseVisualStyleBackColor = true;
            this.linkopenrb.Click += new System.EventHandler(this.linkopenrb_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.autosave);
            this.groupBox2.Controls.Add(this.autosavel);
            this.groupBox2.Location = new System.Drawing.Point(364, 57);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(270, 42);
            this.groupBox2.TabIndex = 45;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Autosave a note every (in millisecond)     ";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.numericUpDown1);
            this.groupBox3.Location = new System.Drawing.Point(364, 105);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(270, 43);
            this.groupBox3.TabIndex = 46;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Transparency %";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.start_cmb);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Location = new System.Drawing.Point(364, 155);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(270, 48);
            this.groupBox4.TabIndex = 48;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Start Notes Keeper:      ";
            // 
            // start_cmb
            // 
            this.start_cmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.start_cmb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.start_cmb.FormattingEnabled = true;
            this.start_cmb.Items.AddRange(new object[] {
            "Normal",
            "Minimized",
            "Maximized"});
            this.start_cmb.Location = new System.Drawing.Point(55, 19);
            this.start_cmb.Name = "start_cmb";
            this.start_cmb.Size = new System.Drawing.Size(121, 21);
            this.start_cmb.TabIndex = 1;
            this.start_cmb.SelectedIndexChanged += new System.EventHandler(this.start_cmb_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Start : ";
            // 
            // startup_cb
            // 
            this.startup_cb.AutoSize = true;
            this.startup_cb.Location = new System.Drawing.Point(6, 49);
            this.startup_cb.Name = "startup_cb";
            this.startup_cb.Size = new System.Drawing.Size(120, 17);
            this.startup_cb.TabIndex = 26;
            this.startup_cb.Text = "Launch on startup";
            this.startup_cb.UseVisualStyleBackColor = true;
            this.startup_cb.Click += new System.EventHandler(this.startup_cb_Click);
            // 
            // expandRootFolder_cb
            // 
            this.expandRootFolder_cb.AutoSize = true;
            this.expandRootFolder_cb.Checked = global::Notes_Keeper.Properties.Settings.Default.ExpandRootFolder;
            this.expandRootFolder_cb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Notes_Keeper.Properties.Settings.Default, "ExpandRootFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.expandRootFolder_cb.Location = new System.Drawing.Point(6, 316);
            this.expandRootFolder_cb.Name = "expandRootFolder_cb";
            this.expandRootFolder_cb.Size = new System.Drawing.Size(196, 17);
            this.expandRootFolder_cb.TabIndex = 50;
            this.expandRootFolder_cb.Text = "Expand the root folder at startup";
            this.expandRootFolder_cb.UseVisualStyleBackColor = true;
            // 
            // tooltip_cb
            // 
            this.tooltip_cb.AutoSize = true;
            this.tooltip_cb.Checked = global::Notes_Keeper.Properties.Settings.Default.TooltipFullPath;
            this.tooltip_cb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tooltip_cb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Notes_Keeper.Properties.Settings.Default, "TooltipFullPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tooltip_cb.Location = new System.Drawing.Point(6, 293);
            this.tooltip_cb.Name = "tooltip_cb";
            this.tooltip_cb.Size = new System.Drawing.Size(312, 17);
            this.tooltip_cb.TabIndex = 49;
            this.tooltip_cb.Text = "Show notes and folders\' full path on the tree by tooltip";
            this.tooltip_cb.UseVisualStyleBackColor = true;
            this.tooltip_cb.Click += new System.EventHandler(this.tooltip_cb_Click);
            // 
            // oneClick_cb
            // 
            this.oneClick_cb.AutoSize = true;
            this.oneClick_cb.Checked = global::Notes_Keeper.Properties.Settings.Default.TrayOneClick;
            this.oneClick_cb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Notes_Keeper.Properties.Settings.Default, "TrayOneClick", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.oneClick_cb.Location = new System.Drawing.Point(6, 270);
            this.oneClick_cb.Name = "oneClick_cb";
            this.oneClick_cb.Size = new System.Drawing.Size(216, 17);
            this.oneClick_cb.TabIndex = 47;
            this.oneClick_cb.Text = "One click to show/hide Notes Keeper";
            this.oneClick_cb.UseVisualStyleBackColor = true;
            this.oneClick_cb.Click += new System.EventHandler(this.oneClick_cb_Click);
            // 
            // treeLines_cb
            // 
            this.treeLines_cb.AutoSize = true;
            this.treeLines_cb.Checked = global::Notes_Keeper.Properties.Settings.Default.ShowTreeLines;
            this.treeLines_cb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Notes_Keeper.Properties.Settings.Default, "ShowTreeLines", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.treeLines_cb.Location = new System.Drawing.Point(6, 224);
            this.treeLines_cb.Name = "treeLines_cb";
            this.treeLines_cb.Size = new System.Drawing.Size(139, 17);
            this.treeLines_cb.TabIndex = 43;
            this.treeLines_cb.Text = "Show lines of the tree";
            this.treeLines_cb.UseVisualStyleBackColor = true;
            this.treeLines_cb.Click += new System.EventHandler(this.treeLines_cb_Click);
            // 
            // location_cb
            // 
            this.location_cb.AutoSize = true;
            this.location_cb.Checked = global::Notes_Keeper.Properties.Settings.Default.savelocation;
            this.location_cb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Notes_Keeper.Properties.Settings.Default, "savelocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.location_cb.Location = new System.Drawing.Point(6, 155);
            this.location_cb.Name = "location_cb";
            this.location_cb.Size = new System.Drawing.Size(252, 17);
            this.location_cb.TabIndex = 36;
            this.location_cb.Text = "Remember window\'s position on the screen";
            this.location_cb.UseVisualStyleBackColor = true;
            this.location_cb.Click += new System.EventHandler(this.location_cb_Click);
            // 
            // checkForUpdate_cb
            // 
            this.checkForUpdate_cb.AutoSize = true;
            this.checkForUpdate_cb.Checked = global::Notes_Keeper.Properties.Settings.Default.checkForUpdate;
            this.checkForUpdate_cb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Notes_Keeper.Properties.Settings.Default, "checkForUpdate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkForUpdate_cb.Location = new System.Drawing.Point(6, 201);
            this.checkForUpdate_cb.Name = "checkForUpdate_cb";
            this.checkForUpdate_cb.Size = new System.Drawing.Size(168, 17);
            this.checkForUpdate_cb.TabIndex = 41;
            this.checkForUpdate_cb.Text = "Check for update at startup";
            this.checkForUpdate_cb.UseVisualStyleBackColor = true;
            this.checkForUpdate_cb.Click += new System.EventHandler(this.checkForUpdate_cb_Click);
            // 
            // ExitConWarning_cb
            // 
            this.ExitConWarning_cb.AutoSize = true;
            this.ExitConWarning_cb.Checked = global::Notes_Keeper.Properties.Settings.Default.EnableExitConfirmation;
            this.ExitConWarning_cb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Notes_Keeper.Properties.Settings.Default, "EnableExitConfirmation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ExitConWarning_cb.Location = new System.Drawing.Point(6, 178);
            this.ExitConWarning_cb.Name = "ExitConWarning_cb";
            this.ExitConWarning_cb.Size = new System.Drawing.Size(151, 17);
            this.ExitConWarning_cb.TabIndex = 40;
            this.ExitConWarning_cb.Text = "Enable exit confirmation";
            this.ExitConWarning_cb.UseVisualStyleBackColor = true;
            this.ExitConWarning_cb.Click += new System.EventHandler(this.ExitConWarning_cb_Click);
            // 
            // wordWrap_cb
            // 
            this.wordWrap_cb.AutoSize = true;
            this.wordWrap_cb.Checked = global::Notes_Keeper.Properties.Settings.Default.wordWrap;
            this.wordWrap_cb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wordWrap_cb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Notes_Keeper.Properties.Settings.Default, "wordWrap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.wordWrap_cb.Location = new System.Drawing.Point(6, 247);
            this.wordWrap_cb.Name = "wordWrap_cb";
            this.wordWrap_cb.Size = new System.Drawing.Size(84, 17);
            this.wordWrap_cb.TabIndex = 39;
            this.wordWrap_cb.Text = "Word wrap";
            this.wordWrap_cb.UseVisualStyleBackColor = true;
            this.wordWrap_cb.CheckedChanged += new System.EventHandler(this.wordWrap_cb_CheckedChanged);
            this.wordWrap_cb.Click += new System.EventHandler(this.wordWrap_cb_Click);
            // 
            // snapWindow_cb
            // 
            this.snapWindow_cb.Checked = global::Notes_Keeper.Properties.Settings.Default.snapMainWindow;
            this.snapWindow_cb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.snapWindow_cb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Notes_Keeper.Properties.Settings.Default, "snapMainWindow", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.snapWindow_cb.Location = new System.Drawing.Point(6, 95);
            this.snapWindow_cb.Name = "snapWindow_cb";
            this.snapWindow_cb.Size = new System.Drawing.Size(246, 31);
            this.snapWindow_cb.TabIndex = 33;
            this.snapWindow_cb.Text = "Enable snapping? \r\n( line-up Notes Keeper along the monitor edge)";
            this.snapWindow_cb.UseVisualStyleBackColor = true;
            this.snapWindow_cb.Click += new System.EventHandler(this.snapWindow_cb_Click);
            // 
            // recallsize_cb
            // 
            this.recallsize_cb.AutoSize = true;
            this.recallsize_cb.Checked = global::Notes_Keeper.Properties.Settings.Default.recallSize;
            this.recallsize_cb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Notes_Keeper.Properties.Settings.Default, "recallSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.recallsize_cb.Location = new System.Drawing.Point(6, 132);
            this.recallsize_cb.Name = "recallsize_cb";
            this.recallsize_cb.Size = new System.Drawing.Size(155, 17);
            this.recallsize_cb.TabIndex = 29;
            this.recallsize_cb.Text = "Remember window\'s size";
            this.recallsize_cb.UseVisualStyleBackColor = true;
            this.recallsize_cb.Click += new System.EventHandler(this.recallsize_cb_Click);
            // 
            // oneInstance_cb
            // 
            this.oneInstance_cb.AutoSize = true;
            this.oneInstance_cb.Checked = global::Notes_Keeper.Properties.Settings.Default.oneInstance;
            this.oneInstance_cb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Notes_Keeper.Properties.Settings.Default, "oneInstance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.oneInstance_cb.Location = new System.Drawing.Point(6, 72);
            this.oneInstance_cb.Name = "oneInstance_cb";
            this.oneInstance_cb.Size = new System.Drawing.Size(149, 17);
            this.oneInstance_cb.TabIndex = 28;
            this.oneInstance_cb.Text = "Allow only one instance";
            this.oneInstance_cb.UseVisualStyleBackColor = true;
            this.oneInstance_cb.Click += new System.EventHandler(this.oneInstance_cb_Click);
            // 
            // closeToTraycb
            // 
            this.closeToTraycb.AutoSize = true;
            this.closeToTraycb.Checked = global::Notes_Keeper.Properties.Settings.Default.closeToTray;
            this.closeToTraycb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Notes_Keeper.Properties.Settings.Default, "closeToTray", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.closeToTraycb.Location = new System.Drawing.Point(6, 26);
            this.closeToTraycb.Name = "closeToTraycb";
            this.closeToTraycb.Size = new System.Drawing.Size(127, 17);
            this.closeToTraycb.TabIndex = 24;
            this.closeToTraycb.Text = "Close to system tray";
            this.closeToTraycb.UseVisualStyleBackColor = true;
            this.closeToTraycb.Click += new System.EventHandler(this.closeToTraycb_Click);
            // 
            // minToTraycb
            // 
            this.minToTraycb.AutoSize = true;
            this.minToTraycb.Checked = global::Notes_Keeper.Properties.Settings.Default.MinToTray;
            this.minToTraycb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Notes_Keeper.Properties.Settings.Default, "MinToTray", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.minToTraycb.Location = new System.Drawing.Point(6, 3);
            this.minToTraycb.Name = "minToTraycb";
            this.minToTraycb.Size = new System.Drawing.Size(145, 17);
            this.minToTraycb.TabIndex = 23;
            this.minToTraycb.Text = "Minimize to system tray";
            this.minToTraycb.UseVisualStyleBackColor = true;
            this.minToTraycb.Click += new System.EventHandler(this.minToTraycb_Click);
            // 
            // General_uc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandRootFolder_cb);
            this.Controls.Add(this.tooltip_cb);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.oneClick_cb);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.treeLines_cb);
            this.Controls.Add(this.location_cb);
            this.Controls.Add(this.checkForUpdate_cb);
            this.Controls.Add(this.ExitConWarning_cb);
            this.Controls.Add(this.wordWrap_cb);
            this.Controls.Add(this.snapWindow_cb);
            this.Controls.Add(this.recallsize_cb);
            this.Controls.Add(this.oneInstance_cb);
            this.Controls.Add(this.startup_cb);
            this.Controls.Add(this.closeToTraycb);
            this.Controls.Add(this.minToTraycb);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "General_uc";
            this.Size = new System.Drawing.Size(637, 512);
            this.Load += new System.EventHandler(this.general_uc_Load);
            ((System.ComponentModel.ISupportInitialize)(this.autosave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.CheckBox recallsize_cb;
        private System.Windows.Forms.CheckBox oneInstance_cb;
        private System.Windows.Forms.CheckBox startup_cb;
        private System.Windows.Forms.CheckBox closeToTraycb;
        private System.Windows.Forms.CheckBox minToTraycb;
        private System.Windows.Forms.Label autosavel;
        private System.Windows.Forms.NumericUpDown autosave;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.CheckBox snapWindow_cb;
        private System.Windows.Forms.CheckBox location_cb;
        private System.Windows.Forms.CheckBox wordWrap_cb;
        private System.Windows.Forms.CheckBox ExitConWarning_cb;
        private System.Windows.Forms.CheckBox checkForUpdate_cb;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox treeLines_cb;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton linkcopyrb;
        private System.Windows.Forms.RadioButton linkopenrb;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox oneClick_cb;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox start_cmb;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox tooltip_cb;
        private System.Windows.Forms.CheckBox expandRootFolder_cb;
    }
}
