/*
 * A user control for editing the default fore color, back color and font of new notes, kept in
 * Settings.Default. Load copies the stored values into the swatch labels, the font label and a
 * preview rich text box. Each browse button opens a dialog that starts on the current setting; on
 * OK it updates the preview, the swatch and the setting together. Double-clicking a swatch resets
 * that value to a fixed default. Setting a property raises PropertyChanged, which the
 * constructor's handler turns into an immediate Save, so there is no separate apply step.
 */
using Notes_Keeper.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Notes_Keeper
{
    public partial class DefaultNoteOptions_uc : UserControl
    {
        public DefaultNoteOptions_uc()
        {
            InitializeComponent();
            // Subscribes to an event stating whether the default values of the properties are changed.
            Settings.Default.PropertyChanged += Default_PropertyChanged;
        }
        /// <summary>
        /// Runs on every property assignment, so each confirmed dialog or double-click reset is
        /// written to disk at once.
        /// </summary>
        void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Settings.Default.Save();
        }

        /// <summary>
        /// If an earlier step throws, the later controls keep their designer values and the error
        /// is only logged.
        /// </summary>
        private void defaultNoteOptions_uc_Load(object sender, EventArgs e)
        {
            try
            {
                fontcolorl.BackColor = Settings.Default.defColor;
                defbackgroundcolorl.BackColor = Settings.Default.defBackColor;
                TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Font));
                // The Font type converter renders a font as text, such as "Tahoma, 12pt" for
                // Tahoma at 12 points.
                fontnamel.Text = converter.ConvertToString(Settings.Default.Font);
                richTextBox1.ForeColor = Properties.Settings.Default.defColor;
                richTextBox1.BackColor = Properties.Settings.Default.defBackColor;
                richTextBox1.Font = Properties.Settings.Default.Font;
            }
            catch (Exception ex)
            {
                Error.Log(ex, "");
            }
        }

        private void fontcolorB_Click(object sender, EventArgs e)
        {
            try
            {
                using (ColorDialog d = new ColorDialog())
                {
                    // The dialog opens on the stored color; Cancel leaves the preview, the swatch
                    // and the setting unchanged.
                    d.Color = Settings.Default.defColor;

                    if (d.ShowDialog() == DialogResult.OK)
                    {
                        richTextBox1.ForeColor = d.Color;
                        fontcolorl.BackColor = d.Color;
                        // Assigned last, so the save it triggers happens after the preview and the
                        // swatch show the new color.
                        Settings.Default.defColor = d.Color;
                    }
                }
            }
            catch (Exception ex)
            {
                Error.Log(ex, "");
            }
        }

        private void backgroundcolorB_Click(object sender, EventArgs e)
        {
            try
            {
                using (ColorDialog d = new ColorDialog())
                {
                    d.Color = Settings.Default.defBackColor;
                    if (d.ShowDialog() == DialogResult.OK)
                    {
                        richTextBox1.BackColor = d.Color;
                        defbackgroundcolorl.BackColor = d.Color;
                        Settings.Default.defBackColor = d.Color;
                    }
                }
            }
            catch (Exception ex)
            {
                Error.Log(ex, "");
            }
        }

        /// <summary>
        /// Follows the same steps as the color buttons, but the label shows the converter's text
        /// form of the font.
        /// </summary>
        private void deffontB_Click(object sender, EventArgs e)
        {
            try
            {
                using (FontDialog fontDlg = new FontDialog())
                {
                    fontDlg.Font = Settings.Default.Font;
                    if (fontDlg.ShowDialog() == DialogResult.OK)
                    {
                        richTextBox1.Font = fontDlg.Font;
                        TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Font));
                        fontnamel.Text = converter.ConvertToString(fontDlg.Font);
                        Settings.Default.Font = fontDlg.Font;
                    }
                }
            }
            catch (Exception ex)
            {
                Error.Log(ex, "");
            }
        }

        private void fontnamel_DoubleClick(object sender, EventArgs e)
        {
            // The Font(string, float) constructor measures in points, so this reset shows as
            // "Tahoma, 12pt".
            richTextBox1.Font = new Font("Tahoma", 12);
            TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Font));
            fontnamel.Text = converter.ConvertToString(new Font("Tahoma", 12));
            Settings.Default.Font = new Font("Tahoma", 12);
        }

        private void defbackgroundcolorl_DoubleClick(object sender, EventArgs e)
        {
            // Resets the preview, the swatch and the setting to white, with no dialog.
            richTextBox1.BackColor = Color.White;
            defbackgroundcolorl.BackColor = Color.White;
            Settings.Default.defBackColor = Color.White;
        }

        private void fontcolorl_DoubleClick(object sender, EventArgs e)
        {
            // Resets the fore color to black in the preview, the swatch and the setting.
            richTextBox1.ForeColor = Color.Black;
            fontcolorl.BackColor = Color.Black;
            Settings.Default.defColor = Color.Black;
        }
    }
}
