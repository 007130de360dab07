using System;
using System.Drawing;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// Asks for the size of a table; Insert hands it to the editor's Insert_Table, which makes
    /// one table row per pass over its first argument with as many cells as its second.
    /// </summary>
    public class CreateTableForm : Form
    {
        public delegate void Insert(int rows, int columns, bool autoSize);
        public event Insert InsertTable;

        NumericUpDown rows_num, columns_num;
        CheckBox autosize_chk;
        Button insert_btn;

        public CreateTableForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            rows_num = new NumericUpDown { Name = "rows_num", Minimum = 1, Maximum = 100, Value = 2, Location = new Point(90, 12), Width = 60 };
            columns_num = new NumericUpDown { Name = "columns_num", Minimum = 1, Maximum = 30, Value = 2, Location = new Point(90, 42), Width = 60 };
            autosize_chk = new CheckBox { Name = "autosize_chk", Text = "Fit the columns to the editor's width", Location = new Point(12, 72), Size = new Size(250, 22) };
            insert_btn = new Button { Name = "insert_btn", Text = "Insert", Location = new Point(106, 104) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(187, 104) };
            insert_btn.Click += insert_btn_Click;
            Controls.AddRange(new Control[] {
                new Label { Text = "Rows:", Location = new Point(12, 14), AutoSize = true }, rows_num,
                new Label { Text = "Columns:", Location = new Point(12, 44), AutoSize = true }, columns_num,
                autosize_chk, insert_btn, cancel });
            AcceptButton = insert_btn;
            CancelButton = cancel;
            Text = "Insert a table";
            ClientSize = new Size(274, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void insert_btn_Click(object sender, EventArgs e)
        {
            InsertTable?.Invoke((int)rows_num.Value, (int)columns_num.Value, autosize_chk.Checked);
            DialogResult = DialogResult.OK;
        }
    }
}
