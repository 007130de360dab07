using System;
using System.Drawing;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// A new password typed twice; OK is enabled only when both are the same and not empty.
    /// </summary>
    public class ConfirmPasswordBox : Form
    {
        TextBox pass_txt, confirm_txt;
        Button ok_btn;

        public string Password => pass_txt.Text;

        public ConfirmPasswordBox()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            pass_txt = new TextBox { Name = "pass_txt", UseSystemPasswordChar = true, Location = new Point(12, 30), Width = 300 };
            confirm_txt = new TextBox { Name = "confirm_txt", UseSystemPasswordChar = true, Location = new Point(12, 80), Width = 300 };
            ok_btn = new Button { Name = "ok_btn", Text = "OK", DialogResult = DialogResult.OK, Enabled = false, Location = new Point(156, 116) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(237, 116) };
            pass_txt.TextChanged += pass_TextChanged;
            confirm_txt.TextChanged += pass_TextChanged;
            Controls.AddRange(new Control[] {
                new Label { Text = "Password:", Location = new Point(12, 10), AutoSize = true }, pass_txt,
                new Label { Text = "Password again:", Location = new Point(12, 60), AutoSize = true }, confirm_txt,
                ok_btn, cancel });
            AcceptButton = ok_btn;
            CancelButton = cancel;
            Text = "Note's password";
            ClientSize = new Size(324, 152);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void pass_TextChanged(object sender, EventArgs e)
        {
            ok_btn.Enabled = pass_txt.Text.Length > 0 && pass_txt.Text == confirm_txt.Text;
        }
    }
}
