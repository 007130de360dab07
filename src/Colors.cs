/*
 * Lets the user choose colours for the main window, tree, menu, database name and date/time text,
 * and an alpha value for the two background colours. Each colour lives in
 * Properties.Settings.Default, and a PictureBox swatch mirrors it. Load copies the settings into
 * the swatches and sliders. After that, the "Set" buttons, the swatch double-clicks, the sliders
 * and "Reset all" each write the setting and the swatch together, then raise SetColors so
 * subscribers can reapply the settings. The sync checkbox stores its flag and raises
 * updateBackColor when it is cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Notes_Keeper
{
    public partial class Colors : Form
    {
        /// <summary>
        /// Parameterless signature shared by both events; subscribers get no arguments and must
        /// read the new values from Properties.Settings.Default themselves.
        /// </summary>
        public delegate void setColors();
        /// <summary>
        /// SetColors follows every colour or alpha change made in this form; updateBackColor is
        /// raised only when the sync checkbox is unchecked.
        /// </summary>
        public event setColors SetColors, updateBackColor;
        public Colors()
        {
            InitializeComponent();
        }

        private void Colors_Load(object sender, EventArgs e)
        {
            //Color
            bgcP.BackColor = Properties.Settings.Default.BackgroundColor;
            // Sliders run 0 to 255, the same range as Color.A, so the stored alpha maps straight
            // onto a slider position. Assigning Value in code does not raise Scroll, so loading
            // does not write the settings back.
            bgcS.Value = Properties.Settings.Default.BackgroundColor.A;
            fgcP.BackColor = Properties.Settings.Default.ForegroundColor;

            //Tree
            tbgcP.BackColor = Properties.Settings.Default.TreeBGColor;
            tfgcP.BackColor = Properties.Settings.Default.TreeFGColor;

            //Menu
            mbgcP.BackColor = Properties.Settings.Default.MenuBGColor;
            // Same alpha-to-slider mapping as the main background, here for the menu background.
            mbgcS.Value = Properties.Settings.Default.MenuBGColor.A;
            mfgcP.BackColor = Properties.Settings.Default.MenuFGColor;
            tlcP.BackColor = Properties.Settings.Default.TreeLineColor;

            //Others
            dcP.BackColor = Properties.Settings.Default.DatabaseNameColor;
            dtcP.BackColor = Properties.Settings.Default.DateColor;
            // Setting Checked raises CheckedChanged whenever the stored flag differs from the
            // current state. That handler only writes the same flag back, and it stays quiet
            // because the box ends up checked.
            synccolor_cb.Checked = Properties.Settings.Default.syncbgColorWithNote;
        }

        /// <summary>
        /// Opens a colour dialog seeded with co. It returns the picked colour on OK and co
        /// unchanged on cancel, so callers detect a cancel by comparing the result with their
        /// input. Only the database-name and date handlers use it.
        /// </summary>
        private Color SelectColor(Color co)
        {
            using (var cd = new ColorDialog())
            {
                cd.Color = co;
                cd.AllowFullOpen = true;
                cd.FullOpen = true;
                cd.AnyColor = true;
                cd.SolidColorOnly = false;
                // The dialog is disposed by the using block after its colour has been read.
                return cd.ShowDialog() == DialogResult.OK ? cd.Color : co;
            }
        }

        private void bgcB_Click(object sender, EventArgs e)
        {
            using (var cd = new ColorDialog())
            {
                cd.Color = bgcP.BackColor;
                cd.AnyColor = true;
                cd.AllowFullOpen = true;
                cd.FullOpen = true;
                DialogResult result = cd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The picked colour keeps the transparency set with the slider.
                    Properties.Settings.Default.BackgroundColor = bgcP.BackColor = Color.FromArgb(bgcS.Value, cd.Color);
                    SetColors?.Invoke();
                }
            }
        }

        private void fgcB_Click(object sender, EventArgs e)
        {
            using (var cd = new ColorDialog())
            {
                cd.Color = fgcP.BackColor;
                cd.AnyColor = true;
                cd.AllowFullOpen = true;
                cd.FullOpen = true;
                DialogResult result = cd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Foreground colours have no slider, so the dialog's opaque colour is stored
                    // as is.
                    Properties.Settings.Default.ForegroundColor = cd.Color;
                    fgcP.BackColor = Properties.Settings.Default.ForegroundColor;
                    SetColors?.Invoke();
                }
            }
        }

        private void tbgcB_Click(object sender, EventArgs e)
        {
            using (var cd = new ColorDialog())
            {
                cd.Color = tbgcP.BackColor;
                cd.AnyColor = true;
                cd.AllowFullOpen = true;
                cd.FullOpen = true;
                DialogResult result = cd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The tree colours have no slider, so the colour is stored as the dialog
                    // returns it.
                    Properties.Settings.Default.TreeBGColor = cd.Color;
                    tbgcP.BackColor = Properties.Settings.Default.TreeBGColor;
                    SetColors?.Invoke();
                }
            }
        }

        private void tfgcB_Click(object sender, EventArgs e)
        {
            using (var cd = new ColorDialog())
            {
                cd.Color = tfgcP.BackColor;
                cd.AnyColor = true;
                cd.AllowFullOpen = true;
                cd.FullOpen = true;
                DialogResult result = cd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Properties.Settings.Default.TreeFGColor = cd.Color;
                    tfgcP.BackColor = Properties.Settings.Default.TreeFGColor;
                    SetColors?.Invoke();
                }
            }
        }

        private void mbgcB_Click(object sender, EventArgs e)
        {
            using (var cd = new ColorDialog())
            {
                cd.Color = mbgcP.BackColor;
                cd.AnyColor = true;
                cd.AllowFullOpen = true;
                cd.FullOpen = true;
                DialogResult result = cd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Menu background alpha comes from mbgcS, as the main background's does from
                    // bgcS.
                    Properties.Settings.Default.MenuBGColor = mbgcP.BackColor = Color.FromArgb(mbgcS.Value, cd.Color);
                    SetColors?.Invoke();
                }
            }
        }

        private void mfgcB_Click(object sender, EventArgs e)
        {
            using (var cd = new ColorDialog())
            {
                cd.Color = mfgcP.BackColor;
                cd.AnyColor = true;
                cd.AllowFullOpen = true;
                cd.FullOpen = true;
                DialogResult result = cd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Properties.Settings.Default.MenuFGColor = cd.Color;
                    mfgcP.BackColor = Properties.Settings.Default.MenuFGColor;
                    SetColors?.Invoke();
                }
            }
        }

        private void bgcS_Scroll(object sender, EventArgs e)
        {
            // Only the alpha changes and RGB is kept from the stored colour. For example, slider
            // 100 with stored (255, 30, 30, 30) gives (100, 30, 30, 30).
            Properties.Settings.Default.BackgroundColor = Color.FromArgb(((System.Windows.Forms.TrackBar)sender).Value, Properties.Settings.Default.BackgroundColor);
            bgcP.BackColor = Properties.Settings.Default.BackgroundColor;
            SetColors?.Invoke();
        }

        private void mbgcS_Scroll(object sender, EventArgs e)
        {
            // The swatch is computed first and then copied into the setting, so both hold the same
            // value before SetColors is raised.
            mbgcP.BackColor = Color.FromArgb(((System.Windows.Forms.TrackBar)sender).Value, Properties.Settings.Default.MenuBGColor);
            Properties.Settings.Default.MenuBGColor = mbgcP.BackColor;
            SetColors?.Invoke();
        }

        private void tlcB_Click(object sender, EventArgs e)
        {
            using (var cd = new ColorDialog())
            {
                cd.Color = tlcP.BackColor;
                cd.AnyColor = true;
                cd.AllowFullOpen = true;
                cd.FullOpen = true;
                DialogResult result = cd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Properties.Settings.Default.TreeLineColor = cd.Color;
                    tlcP.BackColor = Properties.Settings.Default.TreeLineColor;
                    SetColors?.Invoke();
                }
            }
        }

        private void resetAllB_Click(object sender, EventArgs e)
        {
            // The default button is Button2 (No), so pressing Enter does not reset anything.
            if (MessageBox.Show("Are you sure you want to reset all the colors to its origin?", "Colors", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Each line writes the setting and the swatch in one chained assignment so the two
                // cannot drift apart.
                Properties.Settings.Default.BackgroundColor = bgcP.BackColor = System.Drawing.SystemColors.Control;
                // The sliders are moved to the reset colours' alpha so a later Scroll or "Set"
                // click builds on the new colour, not the old transparency.
                bgcS.Value = Properties.Settings.Default.BackgroundColor.A;
                Properties.Settings.Default.ForegroundColor = fgcP.BackColor = System.Drawing.SystemColors.ControlText;
                Properties.Settings.Default.TreeBGColor = tbgcP.BackColor = System.Drawing.SystemColors.Window;
                Properties.Settings.Default.TreeFGColor = tfgcP.BackColor = System.Drawing.SystemColors.WindowText;
                Properties.Settings.Default.TreeLineColor = tlcP.BackColor = System.Drawing.Color.Black;
                Properties.Settings.Default.MenuBGColor = mbgcP.BackColor = System.Drawing.SystemColors.Control;
                mbgcS.Value = Properties.Settings.Default.MenuBGColor.A;
                Properties.Settings.Default.MenuFGColor = mfgcP.BackColor = System.Drawing.SystemColors.ControlText;
                Properties.Settings.Default.DatabaseNameColor = dcP.BackColor = System.Drawing.SystemColors.ControlText;
                Properties.Settings.Default.DateColor = dtcP.BackColor = System.Drawing.SystemColors.ControlText;
                // A single notification follows the whole batch instead of one per colour.
                SetColors?.Invoke();
            }
        }

        /// <summary>
        /// Double-clicking a swatch restores only that colour's default. The value matches what
        /// "Reset all" uses for the same item.
        /// </summary>
        private void bgcP_DoubleClick(object sender, EventArgs e)
        {
            Properties.Settings.Default.BackgroundColor = bgcP.BackColor = System.Drawing.SystemColors.Control;
            // The slider is resynced here too; otherwise the next "Set" would reapply the old
            // alpha.
            bgcS.Value = Properties.Settings.Default.BackgroundColor.A;
            SetColors?.Invoke();
        }

        private void fgcP_DoubleClick(object sender, EventArgs e)
        {
            fgcP.BackColor = Properties.Settings.Default.ForegroundColor = System.Drawing.SystemColors.ControlText;
            SetColors?.Invoke();
        }

        private void tbgcP_DoubleClick(object sender, EventArgs e)
        {
            tbgcP.BackColor = Properties.Settings.Default.TreeBGColor = System.Drawing.SystemColors.Window;
            SetColors?.Invoke();
        }

        private void tfgcP_DoubleClick(object sender, EventArgs e)
        {
            tfgcP.BackColor = Properties.Settings.Default.TreeFGColor = System.Drawing.SystemColors.WindowText;
            SetColors?.Invoke();
        }

        private void tlcP_DoubleClick(object sender, EventArgs e)
        {
            tlcP.BackColor = Properties.Settings.Default.TreeLineColor = System.Drawing.Color.Black;
            SetColors?.Invoke();
        }

        private void mbgcP_DoubleClick(object sender, EventArgs e)
        {
            mbgcP.BackColor = Properties.Settings.Default.MenuBGColor = System.Drawing.SystemColors.Control;
            // Keeps mbgcS in step with the reset menu background, as bgcP_DoubleClick does for
            // bgcS.
            mbgcS.Value = Properties.Settings.Default.MenuBGColor.A;
            SetColors?.Invoke();
        }

        private void mfgcP_DoubleClick(object sender, EventArgs e)
        {
            mfgcP.BackColor = Properties.Settings.Default.MenuFGColor = System.Drawing.SystemColors.ControlText;
            SetColors?.Invoke();
        }

        private void dcB_Click(object sender, EventArgs e)
        {
            Color c = Properties.Settings.Default.DatabaseNameColor;
            // If the dialog is cancelled, tmp equals c, so nothing is written and no event is
            // raised.
            Color tmp = SelectColor(c);
            if (c != tmp)
            {
                Properties.Settings.Default.DatabaseNameColor = dcP.BackColor = tmp;
                SetColors?.Invoke();
            }
        }

        private void dtcB_Click(object sender, EventArgs e)
        {
            Color c = Properties.Settings.Default.DateColor;
            // Same cancel check as dcB_Click, applied to the date colour.
            Color tmp = SelectColor(c);
            if (c != tmp)
            {
                Properties.Settings.Default.DateColor = dtcP.BackColor = tmp;
                SetColors?.Invoke();
            }
        }

        private void dcP_DoubleClick(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackColor = Properties.Settings.Default.DatabaseNameColor = System.Drawing.SystemColors.ControlText;
            SetColors?.Invoke();
        }

        private void dtcP_DoubleClick(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackColor = Properties.Settings.Default.DateColor = System.Drawing.SystemColors.ControlText;
            SetColors?.Invoke();
        }

        private void synccolor_cb_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is stored on every toggle. When the box is checked, no event is raised from
            // here.
            Properties.Settings.Default.syncbgColorWithNote = synccolor_cb.Checked;
            // Unchecking raises updateBackColor so a subscriber can restore the main background
            // once it is no longer synced with the note.
            if (!((CheckBox)sender).Checked)
                updateBackColor?.Invoke();
        }
    }
}
