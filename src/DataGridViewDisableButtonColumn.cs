namespace Notes_Keeper
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    /// <summary>
    /// Represents a <see cref="DataGridViewColumn"/> of button cells that can be disabled.
    /// </summary>
    public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridViewDisableButtonColumn"/> class.
        /// </summary>
        public DataGridViewDisableButtonColumn()
        {
            // Rows of this column clone this template, so each of their cells is a
            // DataGridViewDisableButtonCell.
            this.CellTemplate = new DataGridViewDisableButtonCell();
        }
    }

    /// <summary>
    /// Represents a button cell that can be disabled.
    /// </summary>
    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {
        /// <summary>
        /// Read only by Paint; the constructor sets it to true by default.
        /// </summary>
        private bool enabledValue;

        /// <summary>
        /// Determines whether the button is enabled or not.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.enabledValue;
            }

            set
            {
                // An unchanged value skips the repaint.
                if (this.enabledValue != value)
                {
                    this.enabledValue = value;

                    // Refresh programmatically
                    if (this.DataGridView != null)
                    {
                        // A template or clone that is not yet in a grid has no DataGridView, so it
                        // is repainted only once it is attached.
                        this.DataGridView.InvalidateCell(this);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a complete copy of the current <see cref="DataGridViewDisableButtonCell"/>.
        /// </summary>
        public override object Clone()
        {
            // Without copying Enabled, a clone would take the constructor's true, so cells made
            // from a disabled template would paint as enabled.
            DataGridViewDisableButtonCell dataGridViewCell = (DataGridViewDisableButtonCell)base.Clone();

            // If you have a custom property, copy it here.
            dataGridViewCell.Enabled = this.Enabled;

            return dataGridViewCell;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridViewDisableButtonCell"/> class.
        /// </summary>
        public DataGridViewDisableButtonCell()
        {
            this.enabledValue = true;
        }

        /// <summary>
        /// Code for custom paint. It determines respect to the <c>Enabled</c> property.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (this.enabledValue)
            {
                // The button cell is enabled, so let the base class handle the painting.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
            else
            {
                // The button cell is disabled, so paint it directly.
                using (BufferedGraphics result = BufferedGraphicsManager.Current.Allocate(graphics, cellBounds))
                {
                    // Each part is drawn only when the grid asks for it in paintParts.
                    if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
                    {
                        // Draw background
                        using (SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor))
                        {
                            result.Graphics.FillRectangle(cellBackground, cellBounds);
                        }
                    }

                    if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                    {
                        // Draw borders
                        this.PaintBorder(result.Graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
                    }

                    // Shrink the cell by its borders: X and Y hold the left and top widths, and
                    // Width and Height hold the sums of both sides. A 100 by 22 cell with 1 pixel
                    // borders gives a 98 by 20 button at offset 1, 1.
                    Rectangle buttonArea = cellBounds;
                    Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
                    buttonArea.X += buttonAdjustment.X;
                    buttonArea.Y += buttonAdjustment.Y;
                    buttonArea.Height -= buttonAdjustment.Height;
                    buttonArea.Width -= buttonAdjustment.Width;

                    // Then Draw the button part.
                    ButtonRenderer.DrawButton(result.Graphics, buttonArea, PushButtonState.Disabled);

                    // Draw the text of the button, if any.
                    // The grid passes the text in: a shared row's cell has no row index of its own.
                    string formatValue = formattedValue as string;
                    // A null or non-string formatted value leaves the button without text.
                    if (formatValue != null)
                    {
                        // The text uses the grid's font, not cellStyle.Font.
                        // PreserveGraphicsTranslateTransform keeps the text aligned with any
                        // translation on the buffer's graphics.
                        TextRenderer.DrawText(result.Graphics, formatValue, this.DataGridView.Font, buttonArea, SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsTranslateTransform);
                    }

                    // Everything above was drawn to the buffer, so nothing shows on screen until
                    // it is rendered to the target graphics.
                    result.Render();
                }
            }
        }
    }
}
