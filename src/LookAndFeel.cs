/*
 * Shows the saved colours as swatch labels and the tree font as text, lets the user change them
 * through the standard colour and font dialogs, and stores each change in Settings.Default. Each
 * button handler updates its swatch or text first and passes the value to a Set method, which
 * assigns the setting, saves, and raises the event for that kind of change; the two text colours
 * share UpdateColors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Notes_Keeper.Properties;

namespace Notes_Keeper
{
    /// <summary>
    /// Options page for the main window's look: the database-name and date colours (UpdateColors),
    /// the background colour (ChangeBGColor) and the tree's font (ChangeFont). Each choice is saved
    /// at once and then raised, so the listener reads the new value.
    /// </summary>
    public partial class LookAndFeel : UserControl
    {
        public event CallBack UpdateColors;
        public event CallBack ChangeFont;
        public event CallBack ChangeBGColor;
        public delegate void CallBack();

        public LookAndFeel()
        {
            InitializeComponent();
            dbNameColorl.BackColor = Settings.Default.DatabaseNameColor;
            dateColorl.BackColor = Settings.Default.DateColor;
            bgColorl.BackColor = Settings.Default.BackgroundColor;
            // The font is shown as the text of its type converter, the same form the font button
            // writes.
            treeFontl.Text = TypeDescriptor.GetConverter(typeof(Font)).ConvertToString(Settings.Default.TreeFont);
        }

        /// <summary>
        /// On cancel the swatch keeps its colour and false is returned, so nothing is saved; on OK
        /// the swatch takes the new colour, which callers read back to store.
        /// </summary>
        private static bool PickColor(Label swatch)
        {
            using (ColorDialog d = new ColorDialog())
            {
                d.Color = swatch.BackColor;
                if (d.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                swatch.BackColor = d.Color;
                return true;
            }
        }

        private void dbNameColorB_Click(object sender, EventArgs e)
        {
            if (PickColor(dbNameColorl))
            {
                SetDatabaseNameColor(dbNameColorl.BackColor);
            }
        }

        private void dateColorB_Click(object sender, EventArgs e)
        {
            if (PickColor(dateColorl))
            {
                SetDateColor(dateColorl.BackColor);
            }
        }

        private void bgColorB_Click(object sender, EventArgs e)
        {
            if (PickColor(bgColorl))
            {
                SetBackgroundColor(bgColorl.BackColor);
            }
        }

        private void treeFontB_Click(object sender, EventArgs e)
        {
            using (FontDialog d = new FontDialog())
            {
                // The dialog starts from the saved font rather than from the label text.
                d.Font = Settings.Default.TreeFont;
                if (d.ShowDialog() == DialogResult.OK)
                {
                    treeFontl.Text = TypeDescriptor.GetConverter(typeof(Font)).ConvertToString(d.Font);
                    SetTreeFont(d.Font);
                }
            }
        }

        /// <summary>
        /// These setters are internal, so a colour or font can also be applied without a dialog;
        /// the setting is saved before the event, so it is stored even if a handler throws.
        /// </summary>
        internal void SetDatabaseNameColor(Color color)
        {
            Settings.Default.DatabaseNameColor = color;
            Settings.Default.Save();
            UpdateColors?.Invoke();
        }

        internal void SetDateColor(Color color)
        {
            Settings.Default.DateColor = color;
            Settings.Default.Save();
            UpdateColors?.Invoke();
        }

        internal void SetBackgroundColor(Color color)
        {
            Settings.Default.BackgroundColor = color;
            Settings.Default.Save();
            ChangeBGColor?.Invoke();
        }

        internal void SetTreeFont(Font font)
        {
            Settings.Default.TreeFont = font;
            Settings.Default.Save();
            ChangeFont?.Invoke();
        }
    }
}
