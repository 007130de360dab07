/*
 * Shows a modal prompt with a border that cannot be dragged to a new size, holding a label, one
 * text box and OK and Cancel buttons. The caller sets the question, title, starting text, masking
 * or digit-only mode through the public members and reads Input once the dialog has closed with
 * OK. Enter and Escape close it through the accept and cancel buttons, and anchors keep the box
 * stretched and the buttons at the bottom right when SetSize changes the size.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// A modal dialog asking for one line: MainInstruction is the question above the box, Input
    /// what was typed. numbersOnly lets only digits be typed; UsePasswordMasking hides the text.
    /// </summary>
    public class inputDialog : Form
    {
        public readonly Label MainInstruction = new Label { Location = new Point(12, 10), AutoSize = true };
        readonly TextBox input = new TextBox { Location = new Point(12, 36), Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
        public bool numbersOnly;

        public inputDialog()
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 100);
            // Leaves a 12-pixel margin on both sides of the box: 320 - 24 = 296 wide, starting at
            // x 12.
            input.Width = ClientSize.Width - 24;
            ok.Location = new Point(ClientSize.Width - 168, ClientSize.Height - 35);
            cancel.Location = new Point(ClientSize.Width - 87, ClientSize.Height - 35);
            Controls.AddRange(new Control[] { MainInstruction, input, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            // In digit-only mode a typed key is dropped unless it is a digit or a control
            // character, so Backspace still works. The flag is read on each key press, so it can
            // be changed after construction.
            input.KeyPress += (s, e) => e.Handled = numbersOnly && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        public string WindowTitle { get { return Text; } set { Text = value; } }

        public string Input { get { return input.Text; } set { input.Text = value; } }

        public bool UsePasswordMasking { get { return input.UseSystemPasswordChar; } set { input.UseSystemPasswordChar = value; } }

        public void SetSize(int width, int height)
        {
            Size = new Size(width, height);
        }
    }
}
