// Stand-in for Ookii.Dialogs' InputDialog (the package is not served here): a modal one-line input
// dialog with only the members the program calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ookii.Dialogs
{
    /// <summary>
    /// Builds a fixed-size modal form with the two labels, a text box seeded from Input and masked
    /// when UsePasswordMasking is set, and OK and Cancel buttons; only OK copies the typed text
    /// back into Input.
    /// </summary>
    public class InputDialog : Component
    {
        public string MainInstruction { get; set; } = "";
        public string Content { get; set; } = "";
        public string WindowTitle { get; set; } = "";
        public string Input { get; set; } = "";
        public bool UsePasswordMasking { get; set; }

        public DialogResult ShowDialog() => ShowDialog(null);

        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (var form = new Form { Text = WindowTitle, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(360, 150), ShowInTaskbar = false })
            {
                var main = new Label { Text = MainInstruction, Location = new Point(12, 10), Size = new Size(336, 22), Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 11f) };
                var content = new Label { Text = Content, Location = new Point(12, 36), Size = new Size(336, 18) };
                var box = new TextBox { Text = Input, Location = new Point(12, 58), Size = new Size(336, 22), UseSystemPasswordChar = UsePasswordMasking };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 110) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 110) };
                form.Controls.AddRange(new Control[] { main, content, box, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                DialogResult result = owner == null ? form.ShowDialog() : form.ShowDialog(owner);
                if (result == DialogResult.OK)
                    Input = box.Text;
                return result;
            }
        }
    }
}
