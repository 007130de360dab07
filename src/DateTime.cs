namespace Notes_Keeper
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml.Linq;

    /// <summary>
    /// <see cref="Form"/> that lets the user choose a date and time format.
    /// </summary>
    public partial class dateTime : Form
    {
        private IContainer components;
        private ListBox listBox1;
        private Button cancelB;
        private Button okB;
        private TextBox date_txt;
        private TextBox format_txt;
        private Label label1;

        /// <summary>
        /// Delegate used in <see cref="dateTime"/>.
        /// </summary>
        /// <param name="format">Date format from UI.</param>
        public delegate void callback(string format);

        /// <summary>
        /// Event that gets date format after it gets double click on a selected date.
        /// </summary>
        public event callback fillFormat;

        /// <summary>
        /// Initializes the design elements in <see cref="dateTime"/>.
        /// </summary>
        public dateTime() => this.InitializeComponent();

        /// <summary>
        /// Code to trigger <see cref="fillFormat"/> and close <see cref="dateTime"/>.
        /// </summary>
        private void ListBox1_DoubleClick(object sender, EventArgs e)
        {
            // By now Load has replaced each pattern with its rendered text, so handlers get the
            // formatted date, not the format string. With nothing selected they get null.
            this.fillFormat?.Invoke((string)((ListBox)sender).SelectedItem);

            // Setting DialogResult closes the dialog when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Code to fill <see cref="ListBox"/> with date formats from reading XML file.
        /// </summary>
        private void DateTime_Load(object sender, EventArgs e)
        {
            // Refresh list box
            for (int i = 0; i < this.listBox1.Items.Count; i++)
            {
                // Set date on ListBoxes and format
                this.listBox1.Items[i] = System.DateTime.Now.ToString((string)this.listBox1.Items[i]);
            }

            // Getting date formats from XML file
            foreach (XElement f in XDocument.Load(Path.Combine(Form1.Data_Folder, "DateFormats.xml")).Root.Elements())
            {
                // Inserting at 0 puts saved formats above the stock ones, with the last saved
                // first. Every child of the root is read, whatever its element name.
                listBox1.Items.Insert(0, System.DateTime.Now.ToString((string)f));
            }

            // The culture's standard short and long forms go at the end.
            listBox1.Items.Add(System.DateTime.Now.ToShortDateString());
            listBox1.Items.Add(System.DateTime.Now.ToShortTimeString());
            listBox1.Items.Add(System.DateTime.Now.ToLongDateString());
            listBox1.Items.Add(System.DateTime.Now.ToLongTimeString());

            // Selecting raises SelectedIndexChanged, which fills date_txt and so enables okB.
            this.listBox1.SelectedItem = this.listBox1.Items[0];
        }

        /// <summary>
        /// Cancels operation and closes <see cref="dateTime"/>.
        /// </summary>
        private void CancelB_Click(object sender, EventArgs e) => this.DialogResult = DialogResult.Cancel;

        /// <summary>
        /// Code to fill <see cref="TextBox"/> with date string.
        /// </summary>
        private void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ClearSelected in format_txt_TextChanged raises this with no selection.
            if (this.listBox1.SelectedItem != null)
            {
                // Filling date text box
                date_txt.Text = ((ListBox)sender).SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Add custom format to XML file then triggers <see cref="fillFormat"/> and closes <see cref="dateTime"/>.
        /// </summary>
        private void OkB_Click(object sender, EventArgs e)
        {
            // Adding custom format to XML file
            if (!this.listBox1.Items.Contains(this.date_txt.Text))
            {
                // Saving happens only when the rendered text matches no list entry, which is the
                // case for a typed custom format. The pattern is stored, not the rendered text.
                string path = Path.Combine(Form1.Data_Folder, "DateFormats.xml");

                XDocument formats = XDocument.Load(path);
                XElement format = new XElement("Format", this.format_txt.Text);

                formats.Root.Add(format);
                formats.Save(path);
            }

            // Handlers get the rendered text whether or not a format was saved.
            this.fillFormat?.Invoke(this.date_txt.Text);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Disables okay button if <see cref="TextBox"/> is empty.
        /// </summary>
        private void date_txt_TextChanged(object sender, EventArgs e) => this.okB.Enabled = !string.IsNullOrWhiteSpace(date_txt.Text);

        /// <summary>
        /// Changes ListBox choice as it changes custom format.
        /// </summary>
        private void format_txt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A way to avoid weird chars
                this.listBox1.ClearSelected();
                // Clearing the selection first makes the preview belong to the custom format
                // rather than a listed one.
                this.date_txt.Text = System.DateTime.Now.ToString(this.format_txt.Text);
            }
            catch (Exception ex)
            {
                // ToString throws on a pattern still being typed (a lone "H", an open quote), so
                // the preview is emptied, which disables Add until the pattern is valid.
                this.date_txt.Text = string.Empty;
                Error.WriteXML(ex, "Error while typing date and time format");
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of <see cref="dateTime"/>.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(dateTime));
            this.listBox1 = new ListBox();
            this.cancelB = new Button();
            this.okB = new Button();
            this.date_txt = new TextBox();
            this.format_txt = new TextBox();
            this.label1 = new Label();
            this.SuspendLayout();

            // listBox1
            this.listBox1.Dock = DockStyle.Top;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Items.AddRange(new object[]
            {
                "dd/MM/yyyy",
                "MM/dd/yyyy",
                "d/M/yy",
                "M/d/yy",
                "d/M/yyyy",
                "M/d/yyyy",
                "yyyy/MM/dd",
                "yyyy/M/d",
                "yyyy-MMM-dd",
                "dd-MMM-yyyy",
                "MMM-dd-yyyy",
                "yyyy-M-d",
                "d-MM-yy",
                "MM-d-yy",
                "dddd, MMMM d, yyyy",
                "MMMM d, yyyy",
                "d MMMM, yyyy",
                "HH:mm:ss",
                "dd/MM/yyyy HH:mm:ss",
                "dd/MM/yyyy hh:mm:ss tt"
            });
            this.listBox1.Location = new Point(0, 0);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(302, 225);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new EventHandler(this.ListBox1_SelectedIndexChanged);
            this.listBox1.DoubleClick += new EventHandler(this.ListBox1_DoubleClick);

            // cancelB
            this.cancelB.FlatStyle = FlatStyle.Flat;
            this.cancelB.Location = new Point(155, 285);
            this.cancelB.Margin = new Padding(3, 3, 3, 1);
            this.cancelB.Name = "cancelB";
            this.cancelB.Size = new Size(147, 23);
            this.cancelB.TabIndex = 1;
            this.cancelB.Text = "Cancel";
            this.cancelB.UseVisualStyleBackColor = true;
            this.cancelB.Click += new EventHandler(this.CancelB_Click);

            // okB
            this.okB.Enabled = false;
            this.okB.FlatStyle = FlatStyle.Flat;
            this.okB.Location = new Point(0, 285);
            this.okB.Margin = new Padding(3, 3, 3, 1);
            this.okB.Name = "okB";
            this.okB.Size = new Size(147, 23);
            this.okB.TabIndex = 2;
            this.okB.Text = "Add";
            this.okB.UseVisualStyleBackColor = true;
            this.okB.Click += new EventHandler(this.OkB_Click);

            // date_txt
            this.date_txt.Location = new Point(0, 257);
            this.date_txt.Name = "date_txt";
            this.date_txt.ReadOnly = true;
            this.date_txt.Size = new Size(302, 22);
            this.date_txt.TabIndex = 3;
            this.date_txt.TextChanged += new EventHandler(this.date_txt_TextChanged);

            // format_txt
            this.format_txt.Location = new Point(86, 231);
            this.format_txt.Margin = new Padding(0, 3, 3, 3);
            this.format_txt.Name = "format_txt";
            this.format_txt.Size = new Size(216, 22);
            this.format_txt.TabIndex = 4;
            this.format_txt.TextChanged += new EventHandler(this.format_txt_TextChanged);

            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(-3, 234);
            this.label1.Name = "label1";
            this.label1.Size = new Size(86, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Custom format:";

            // DateTime
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(302, 311);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.format_txt);
            this.Controls.Add(this.date_txt);
            this.Controls.Add(this.okB);
            this.Controls.Add(this.cancelB);
            this.Controls.Add(this.listBox1);
            this.Font = new Font("Segoe UI", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DateTime";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Date and Time box";
            this.Load += new EventHandler(this.DateTime_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
