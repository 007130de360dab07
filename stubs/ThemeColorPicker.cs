// Stand-in for the ThemeColorPicker library and its ExHtmlEditor.ColorPicker split button (no package is
// served here): a palette of colours the user picks from, in a window or in a split button's drop-down.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ThemeColorPicker
{
    /// <summary>
    /// ColorPalette paints ten columns by seven rows: each base colour in row 0, three tints and
    /// two shades beneath it, then a row of standard colours. A click raises Picked with the colour
    /// under it. A tint moves each channel toward 255 and a shade scales it down, so 79 at 0.8
    /// gives 79 + 176 × 0.8 = 219.8, rounded to 220. The window passes a pick on as ColorSelected,
    /// then hides, closes or stays, and applies its lost-focus setting on deactivation. The split
    /// button closes its drop-down, takes the picked colour and repaints its bar; a click on its
    /// face raises the current colour again.
    /// </summary>
    public class ColorSelectedArg : EventArgs
    {
        public ColorSelectedArg(Color color) { Color = color; }
        public Color Color { get; }
    }

    /// <summary>A grid of colours: a row of base colours, then lighter and darker shades of each.</summary>
    internal class ColorPalette : Control
    {
        private const int Cell = 16, Gap = 3;
        private static readonly Color[] Bases = { Color.White, Color.Black, Color.FromArgb(238, 236, 225), Color.FromArgb(31, 73, 125), Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70) };
        private static readonly double[] Shades = { 0, 0.8, 0.6, 0.4, -0.25, -0.5 };
        private static readonly Color[] Standard = { Color.FromArgb(192, 0, 0), Color.Red, Color.FromArgb(255, 192, 0), Color.Yellow, Color.FromArgb(146, 208, 80), Color.FromArgb(0, 176, 80), Color.FromArgb(0, 176, 240), Color.FromArgb(0, 112, 192), Color.FromArgb(0, 32, 96), Color.FromArgb(112, 48, 160) };

        public event EventHandler<ColorSelectedArg> Picked;

        public ColorPalette()
        {
            Size = new Size(Gap + Bases.Length * (Cell + Gap), Gap + (Shades.Length + 1) * (Cell + Gap) + Gap);
        }

        /// <summary>The colour shown at a column and row, the standard colours in the last row.</summary>
        private static Color ColorAt(int col, int row)
        {
            if (row == Shades.Length)
                return Standard[col];
            Color c = Bases[col];
            double s = Shades[row];
            Func<int, int> mix = v => (int)Math.Round(s >= 0 ? v + (255 - v) * s : v * (1 + s));
            return Color.FromArgb(mix(c.R), mix(c.G), mix(c.B));
        }

        private Rectangle CellBounds(int col, int row) =>
            new Rectangle(Gap + col * (Cell + Gap), Gap + row * (Cell + Gap) + (row == Shades.Length ? Gap : 0), Cell, Cell);

        protected override void OnPaint(PaintEventArgs e)
        {
            for (int row = 0; row <= Shades.Length; row++)
                for (int col = 0; col < Bases.Length; col++)
                {
                    Rectangle r = CellBounds(col, row);
                    using (var brush = new SolidBrush(ColorAt(col, row)))
                        e.Graphics.FillRectangle(brush, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                }
            base.OnPaint(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int row = 0; row <= Shades.Length; row++)
                for (int col = 0; col < Bases.Length; col++)
                    if (CellBounds(col, row).Contains(e.Location))
                        Picked?.Invoke(this, new ColorSelectedArg(ColorAt(col, row)));
        }
    }

    public class ThemeColorPickerWindow : Form
    {
        public enum Action { HideWindow, CloseWindow, DoNothing }

        public Action ActionAfterColorSelected { get; set; }
        public Action ActionAfterLostFocus { get; set; }
        public event EventHandler<ColorSelectedArg> ColorSelected;

        public ThemeColorPickerWindow(Point startLocation, FormBorderStyle borderStyle, Action afterColorSelected, Action afterLostFocus)
        {
            var palette = new ColorPalette();
            palette.Picked += (s, e) =>
            {
                ColorSelected?.Invoke(this, e);
                Apply(ActionAfterColorSelected);
            };
            Controls.Add(palette);
            ClientSize = palette.Size;
            FormBorderStyle = borderStyle;
            StartPosition = FormStartPosition.Manual;
            Location = startLocation;
            ShowInTaskbar = false;
            MinimizeBox = MaximizeBox = false;
            ActionAfterColorSelected = afterColorSelected;
            ActionAfterLostFocus = afterLostFocus;
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Apply(ActionAfterLostFocus);
        }

        private void Apply(Action action)
        {
            if (action == Action.CloseWindow)
                Close();
            else if (action == Action.HideWindow)
                Hide();
        }
    }
}

namespace ExHtmlEditor.ColorPicker
{
    using ThemeColorPicker;

    /// <summary>A split button whose face shows Color: a click raises ColorSelected with it, and the
    /// drop-down holds the palette to pick another.</summary>
    public class ThemeColorPickerToolStripSplitButton : ToolStripSplitButton
    {
        private Color color = Color.Black;

        public event EventHandler<ColorSelectedArg> ColorSelected;

        public ThemeColorPickerToolStripSplitButton()
        {
            var palette = new ColorPalette();
            palette.Picked += (s, e) =>
            {
                HideDropDown();
                Color = e.Color;
                ColorSelected?.Invoke(this, e);
            };
            DropDownItems.Add(new ToolStripControlHost(palette) { AutoSize = false, Size = palette.Size });
        }

        public Color Color
        {
            get { return color; }
            set { color = value; Invalidate(); }
        }

        protected override void OnButtonClick(EventArgs e)
        {
            base.OnButtonClick(e);
            ColorSelected?.Invoke(this, new ColorSelectedArg(Color));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle b = ButtonBounds;
            using (var brush = new SolidBrush(color))
                e.Graphics.FillRectangle(brush, b.X + 3, b.Bottom - 6, Math.Max(0, b.Width - 6), 4);
        }
    }
}
