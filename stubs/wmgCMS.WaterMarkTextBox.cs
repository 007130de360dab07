// Stand-in for wmgCMS' WaterMarkTextBox (no package is served here): a TextBox that shows
// WaterMarkText in WaterMarkColor while it is empty.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace wmgCMS
{
    /// <summary>
    /// A child label shows the watermark while TextChanged finds the box empty, matches the box's
    /// size and font, and focuses the box on click.
    /// </summary>
    public class WaterMarkTextBox : TextBox
    {
        private readonly Label mark = new Label { AutoSize = false, BackColor = Color.Transparent, Location = new Point(1, 1), Cursor = Cursors.IBeam };

        public WaterMarkTextBox()
        {
            mark.Click += (s, e) => Focus();
            Controls.Add(mark);
        }

        public string WaterMarkText
        {
            get { return mark.Text; }
            set { mark.Text = value; }
        }

        public Color WaterMarkColor
        {
            get { return mark.ForeColor; }
            set { mark.ForeColor = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            mark.Visible = TextLength == 0;
            base.OnTextChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            mark.Size = new Size(Math.Max(0, ClientSize.Width - 2), Math.Max(0, ClientSize.Height - 2));
            base.OnSizeChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            mark.Font = Font;
            base.OnFontChanged(e);
        }
    }
}
