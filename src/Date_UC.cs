/*
 * Lets the user pick the date and time pattern and toggle the status bar clock, storing both in
 * Settings.Default. The two radio buttons swap between the predefined combo box and the custom
 * text box with its Test and Apply buttons. Choosing a combo item or applying a custom pattern
 * saves Settings.Default.timeformat, and the combo path also refreshes the textl preview. The
 * checkbox saves timeMain and raises timeStarter with its new state.
 */
namespace Notes_Keeper
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Notes_Keeper.Properties;

    public partial class Date_uc : UserControl
    {
        private IContainer components;
        private CheckBox maintime_cb;
        private Button applyB;
        private TextBox cus_txt;
        private RadioButton cus_cb;
        private RadioButton pre_cb;
        private Label label3;
        private Label textl;
        private Button testB;
        private Label label2;
        private ComboBox formats_cmb;
        private Label label1;

        /// <summary>
        /// show carries the checkbox's Checked value.
        /// </summary>
        public delegate void Callback(bool show);

        public event Callback timeStarter;

        public Date_uc()
        {
            this.InitializeComponent();
        }

        private void maintime_cb_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Default.timeMain = this.maintime_cb.Checked;
            Settings.Default.Save();

            // Raised after the setting is saved, so handlers see the stored value.
            this.timeStarter?.Invoke(this.maintime_cb.Checked);
        }

        private void pre_cb_CheckedChanged(object sender, EventArgs e)
        {
            formats_cmb.Visible = true;
            cus_txt.Visible = false;
            testB.Visible = false;
            applyB.Visible = false;
        }

        private void cus_cb_CheckedChanged(object sender, EventArgs e)
        {
            this.formats_cmb.Visible = false;
            this.cus_txt.Visible = true;
            this.testB.Visible = true;
            this.applyB.Visible = true;
            // Starts the custom box from the current predefined pattern, so the user edits it
            // rather than typing from scratch.
            this.cus_txt.Text = this.formats_cmb.Text;
        }

        private void testB_Click(object sender, EventArgs e)
        {
            // Testing new format
            if (!string.IsNullOrWhiteSpace(this.cus_txt.Text))
            {
                this.textl.Visible = true;
                // ToString throws on an invalid pattern, and the preview then says so.
                try
                {
                    // For example, the pattern "HH:mm" at 14:05 shows "Date and Time preview:
                    // 14:05".
                    this.textl.Text = "Date and Time preview: " + System.DateTime.Now.ToString(this.cus_txt.Text);
                }
                catch
                {
                    this.textl.Text = "Invalid date and time format";
                }
            }
        }

        private void applyB_Click(object sender, EventArgs e)
        {
            // Applying the format to status bar; a pattern that does not format is not saved,
            // since the status bar clock and this page format with it.
            try
            {
                // The result is discarded; the call only checks whether the pattern throws.
                System.DateTime.Now.ToString(this.cus_txt.Text);
            }
            catch (FormatException)
            {
                this.textl.Text = "Invalid date and time format";
                return;
            }

            Settings.Default.timeformat = this.cus_txt.Text;
            Settings.Default.Save();
        }

        private void date_uc_Load(object sender, EventArgs e)
        {
            // The saved pattern is added as an item so that selecting it below can succeed even if
            // it is not a predefined one.
            this.formats_cmb.Items.Add(Settings.Default.timeformat);
            // Selecting fires formats_cmb_SelectedIndexChanged, which saves the same pattern again
            // and sets the preview.
            this.formats_cmb.SelectedItem = Settings.Default.timeformat;
            // CheckedChanged fires only if this differs from the current state, so a saved true
            // raises timeStarter during load.
            this.maintime_cb.Checked = Settings.Default.timeMain;
            this.textl.Text = "Date and Time preview: " + System.DateTime.Now.ToString(Settings.Default.timeformat);
        }

        private void formats_cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            Settings.Default.timeformat = (string)this.formats_cmb.SelectedItem;
            Settings.Default.Save();

            this.textl.Text = "Date and Time preview: " + System.DateTime.Now.ToString(Settings.Default.timeformat);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Date_uc));
            this.maintime_cb = new CheckBox();
            this.applyB = new Button();
            this.cus_txt = new TextBox();
            this.cus_cb = new RadioButton();
            this.pre_cb = new RadioButton();
            this.label3 = new Label();
            this.textl = new Label();
            this.testB = new Button();
            this.label2 = new Label();
            this.formats_cmb = new ComboBox();
            this.label1 = new Label();
            this.SuspendLayout();

            // maintime_cb
            this.maintime_cb.AutoSize = true;
            this.maintime_cb.Location = new Point(3, 3);
            this.maintime_cb.Name = "maintime_cb";
            this.maintime_cb.Size = new Size(221, 17);
            this.maintime_cb.TabIndex = 23;
            this.maintime_cb.Text = "Show date and time in the status bar?";
            this.maintime_cb.UseVisualStyleBackColor = true;
            this.maintime_cb.CheckedChanged += new EventHandler(this.maintime_cb_CheckedChanged);

            // applyB
            this.applyB.FlatStyle = FlatStyle.Flat;
            this.applyB.Location = new Point(422, 65);
            this.applyB.Name = "applyB";
            this.applyB.Size = new Size(75, 23);
            this.applyB.TabIndex = 22;
            this.applyB.Text = "Apply";
            this.applyB.UseVisualStyleBackColor = true;
            this.applyB.Visible = false;
            this.applyB.Click += new EventHandler(this.applyB_Click);

            // cus_txt
            this.cus_txt.Location = new Point(105, 67);
            this.cus_txt.Name = "cus_txt";
            this.cus_txt.Size = new Size(230, 22);
            this.cus_txt.TabIndex = 21;
            this.cus_txt.Visible = false;

            // cus_cb
            this.cus_cb.AutoSize = true;
            this.cus_cb.Location = new Point(232, 34);
            this.cus_cb.Name = "cus_cb";
            this.cus_cb.Size = new Size(101, 17);
            this.cus_cb.TabIndex = 20;
            this.cus_cb.Text = "Custom format";
            this.cus_cb.UseVisualStyleBackColor = true;
            this.cus_cb.CheckedChanged += new EventHandler(this.cus_cb_CheckedChanged);

            // pre_cb
            this.pre_cb.AutoSize = true;
            this.pre_cb.Checked = true;
            this.pre_cb.Location = new Point(118, 34);
            this.pre_cb.Name = "pre_cb";
            this.pre_cb.Size = new Size(118, 17);
            this.pre_cb.TabIndex = 19;
            this.pre_cb.TabStop = true;
            this.pre_cb.Text = "Predefined format";
            this.pre_cb.UseVisualStyleBackColor = true;
            this.pre_cb.CheckedChanged += new EventHandler(this.pre_cb_CheckedChanged);

            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0, 70);
            this.label3.Name = "label3";
            this.label3.Size = new Size(109, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Your custom format:";
            this.label3.Visible = false;

            // textl
            this.textl.AutoSize = true;
            this.textl.Location = new Point(338, 91);
            this.textl.Name = "textl";
            this.textl.Size = new Size(38, 13);
            this.textl.TabIndex = 17;
            this.textl.Text = "label3";

            // testB
            this.testB.FlatStyle = FlatStyle.Flat;
            this.testB.Location = new Point(341, 65);
            this.testB.Name = "testB";
            this.testB.Size = new Size(75, 23);
            this.testB.TabIndex = 16;
            this.testB.Text = "Test format";
            this.testB.UseVisualStyleBackColor = true;
            this.testB.Visible = false;
            this.testB.Click += new EventHandler(this.testB_Click);

            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0, 237);
            this.label2.Name = "label2";
            this.label2.Size = new Size(360, 221);
            this.label2.TabIndex = 15;
            this.label2.Text = resources.GetString("label2.Text");

            // formats_cmb
            this.formats_cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.formats_cmb.FormattingEnabled = true;
            this.formats_cmb.Items.AddRange(new object[]
            {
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
                "hh:mm tt dd/MM"
            });
            this.formats_cmb.Location = new Point(3, 67);
            this.formats_cmb.Name = "formats_cmb";
            this.formats_cmb.Size = new Size(227, 21);
            this.formats_cmb.TabIndex = 14;
            this.formats_cmb.SelectedIndexChanged += new EventHandler(this.formats_cmb_SelectedIndexChanged);

            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0, 36);
            this.label1.Name = "label1";
            this.label1.Size = new Size(121, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Date and Time format:";

            // Date_uc
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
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
            this.Font = new Font("Segoe UI", 8.25F);
            this.Name = "Date_uc";
            this.Size = new Size(637, 512);
            this.Load += new EventHandler(this.date_uc_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
