/*
 * Draws a millimetre ruler with indent markers and tab stops, and turns left-button drags on it
 * into property changes and events. Mouse down finds what lies under the pointer with HitTest and
 * stores it in dragging. Mouse move updates that item and raises its event. Mouse up ends the
 * drag, sorting or removing a dragged tab. Indents are kept in millimetres and converted with X
 * and Mm, while tab stops are kept and reported in pixels from the left edge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// A ruler in millimetres above the editor. The upper marker on the left is the first line's
    /// indent (LeftIndent), the lower one the other lines' indent (LeftHangingIndent, from the
    /// margin), the box under it moves both, the marker on the right is RightIndent (from the right
    /// edge). A click elsewhere adds a tab; a tab is dragged along, or off the ruler to remove it.
    /// Each drag raises the matching event after the property has changed.
    /// </summary>
    public class TextRuler : UserControl
    {
        public delegate void IndentChangedEventHandler(int NewValue);
        public delegate void BothIndentsChangedEventHandler(int LeftIndent, int HangIndent);
        public delegate void TabChangedEventHandler(TabEventArgs args);

        public class TabEventArgs : EventArgs
        {
            public int OldPosition, NewPosition;
        }

        public event BothIndentsChangedEventHandler BothLeftIndentsChanged;
        public event IndentChangedEventHandler LeftIndentChanging, LeftHangingIndentChanging, RightIndentChanging;
        public event TabChangedEventHandler TabAdded, TabChanged, TabRemoved;

        /// <summary>
        /// This is the item a drag moves. None means no drag is in progress.
        /// </summary>
        enum Part { None, Left, Hanging, Both, Right, Tab }

        readonly Bitmap upper = Properties.Resources.l_indet_pos_upper, lower = Properties.Resources.l_indent_pos_lower,
            right = Properties.Resources.r_indent_pos, tab = Properties.Resources.tab_pos, ruler = Properties.Resources.ruler1;
        /// <summary>
        /// Tab stops are stored in pixels and kept sorted, except while one is being dragged, so
        /// that draggedTab stays the index of the moved tab.
        /// </summary>
        readonly List<int> tabs = new List<int>();
        int leftIndent, hangingIndent, rightIndent;
        Part dragging;
        int draggedTab;

        public TextRuler()
        {
            DoubleBuffered = true;
            // The ruler is two marker heights tall. The upper half holds the first-line marker,
            // and the lower half holds the hanging, both and right markers and the tabs.
            Height = 2 * upper.Height;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                DotsPerMillimeter = g.DpiX / 25.4f;
        }

        public float DotsPerMillimeter { get; }

        /// <summary>
        /// In all three indent setters, negative values are clamped to 0 and every set repaints the
        /// ruler.
        /// </summary>
        public int LeftIndent { get { return leftIndent; } set { leftIndent = Math.Max(0, value); Invalidate(); } }
        public int LeftHangingIndent { get { return hangingIndent; } set { hangingIndent = Math.Max(0, value); Invalidate(); } }
        public int RightIndent { get { return rightIndent; } set { rightIndent = Math.Max(0, value); Invalidate(); } }

        public IEnumerable<int> TabPositionsInPixels { get { return tabs; } }

        public void SetTabPositionsInPixels(int[] positions)
        {
            tabs.Clear();
            tabs.AddRange(positions ?? new int[0]);
            Invalidate();
        }

        /// <summary>
        /// X truncates and Mm rounds. At 3.78 dots per mm, 10 mm draws at pixel 37, and pixel 37
        /// reads back as 10 mm. Mm never returns a negative value.
        /// </summary>
        int X(int mm) { return (int)(mm * DotsPerMillimeter); }
        int Mm(int x) { return Math.Max(0, (int)Math.Round(x / DotsPerMillimeter)); }

        Part HitTest(Point p)
        {
            // Order matters where items overlap. A marker wins over a tab, and in the lower half
            // the hanging marker wins over the right one.
            bool top = p.Y < Height / 2;
            if (top && Math.Abs(p.X - X(leftIndent)) <= upper.Width / 2) return Part.Left;
            // The lower marker is split in two. Its part above three quarters of the height moves
            // only the hanging indent, and the box below moves both indents.
            if (!top && Math.Abs(p.X - X(hangingIndent)) <= lower.Width / 2) return p.Y < Height * 3 / 4 ? Part.Hanging : Part.Both;
            if (!top && Math.Abs(p.X - (Width - X(rightIndent))) <= right.Width / 2) return Part.Right;
            // This sets draggedTab as a side effect, to -1 when no tab lies within half a tab
            // image of the pointer.
            draggedTab = tabs.FindIndex(t => Math.Abs(p.X - t) <= tab.Width / 2);
            return draggedTab >= 0 ? Part.Tab : Part.None;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            dragging = HitTest(e.Location);
            if (dragging == Part.None)
            {
                // A click on an empty part of the ruler adds a tab at the pointer. dragging stays
                // None, so the new tab moves only after it is pressed again.
                tabs.Add(e.X);
                tabs.Sort();
                Invalidate();
                TabAdded?.Invoke(new TabEventArgs { OldPosition = e.X, NewPosition = e.X });
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            switch (dragging)
            {
                case Part.Left:
                    LeftIndent = Mm(e.X);
                    LeftIndentChanging?.Invoke(leftIndent);
                    break;
                case Part.Hanging:
                    LeftHangingIndent = Mm(e.X);
                    LeftHangingIndentChanging?.Invoke(hangingIndent);
                    break;
                case Part.Both:
                    // Both indents move by the hanging marker's offset, limited so neither goes
                    // below 0. With left 2 and hanging 5, dragging to 0 gives moved -5, which is
                    // clamped to -2, leaving left 0 and hanging 3 with their 3 mm gap kept.
                    int moved = Mm(e.X) - hangingIndent;
                    moved = Math.Max(moved, -Math.Min(leftIndent, hangingIndent));
                    LeftIndent += moved;
                    LeftHangingIndent += moved;
                    BothLeftIndentsChanged?.Invoke(leftIndent, hangingIndent);
                    break;
                case Part.Right:
                    // RightIndent counts from the right edge, so the pointer's distance to that
                    // edge is what gets converted.
                    RightIndent = Mm(Width - e.X);
                    RightIndentChanging?.Invoke(rightIndent);
                    break;
                case Part.Tab:
                    int old = tabs[draggedTab];
                    // The tab is moved in place without re-sorting, so draggedTab keeps pointing
                    // at it until the mouse is released.
                    tabs[draggedTab] = Math.Max(0, e.X);
                    Invalidate();
                    TabChanged?.Invoke(new TabEventArgs { OldPosition = old, NewPosition = tabs[draggedTab] });
                    break;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragging == Part.Tab)
            {
                // A tab released above or below the control is removed. A tab released over the
                // ruler stays, and the list is sorted again.
                if (e.Y < 0 || e.Y > Height)
                {
                    int old = tabs[draggedTab];
                    tabs.RemoveAt(draggedTab);
                    Invalidate();
                    TabRemoved?.Invoke(new TabEventArgs { OldPosition = old, NewPosition = old });
                }
                else
                {
                    tabs.Sort();
                }
            }
            dragging = Part.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.DrawImage(ruler, ClientRectangle);
            int middle = Height / 2;
            for (int mm = 0; X(mm) < Width; mm++)
            {
                // Each 10 mm gets its centimetre number instead of a tick, with none at 0. Each 5
                // mm gets a 4-pixel tick and every other millimetre a 2-pixel tick, all centred on
                // the middle line.
                int length = mm % 10 == 0 ? 0 : mm % 5 == 0 ? 4 : 2;
                if (length == 0 && mm > 0)
                    TextRenderer.DrawText(g, (mm / 10).ToString(), Font, new Point(X(mm) - 4, middle - Font.Height / 2), ForeColor);
                else if (length > 0)
                    g.DrawLine(SystemPens.ControlDark, X(mm), middle - length / 2, X(mm), middle + length / 2);
            }
            // Tabs and the lower markers sit on the bottom edge and the first-line marker on the
            // top edge, each centred on its position.
            foreach (int t in tabs)
                g.DrawImage(tab, t - tab.Width / 2, Height - tab.Height);
            g.DrawImage(upper, X(leftIndent) - upper.Width / 2, 0);
            g.DrawImage(lower, X(hangingIndent) - lower.Width / 2, Height - lower.Height);
            g.DrawImage(right, Width - X(rightIndent) - right.Width / 2, Height - right.Height);
        }
    }
}
