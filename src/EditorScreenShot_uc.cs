using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Notes_Keeper.Properties;

namespace Notes_Keeper
{
    /// <summary>
    /// Options page for "save note as image": the image format (imageFormat with its extension
    /// imageFormatString), the name's text (imageText) and how the file is named
    /// (screenshowIndexName 0-4, in the order of the radio buttons). Each change is saved at once.
    /// </summary>
    public partial class EditorScreenShot_uc : UserControl
    {
        private static readonly ImageFormat[] formats = { ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Bmp, ImageFormat.Gif, ImageFormat.Tiff };
        private static readonly string[] extensions = { ".png", ".jpg", ".bmp", ".gif", ".tiff" };
        private readonly RadioButton[] naming;

        public EditorScreenShot_uc()
        {
            InitializeComponent();
            naming = new[] { textDate_rb, date_rb, textNumber_rb, number_rb, ask_rb };
            format_cmb.SelectedIndex = Math.Max(0, Array.IndexOf(formats, Settings.Default.imageFormat));
            imageText_txt.Text = Settings.Default.imageText;
            int index = Settings.Default.screenshowIndexName;
            if (index >= 0 && index < naming.Length)
            {
                naming[index].Checked = true;
            }
        }

        private void format_cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = format_cmb.SelectedIndex;
            if (!formats[i].Equals(Settings.Default.imageFormat) || Settings.Default.imageFormatString != extensions[i])
            {
                Settings.Default.imageFormat = formats[i];
                Settings.Default.imageFormatString = extensions[i];
                Settings.Default.Save();
            }
        }

        private void imageText_txt_TextChanged(object sender, EventArgs e)
        {
            if (Settings.Default.imageText != imageText_txt.Text)
            {
                Settings.Default.imageText = imageText_txt.Text;
                Settings.Default.Save();
            }
        }

        private void naming_rb_CheckedChanged(object sender, EventArgs e)
        {
            int index = Array.IndexOf(naming, sender);
            if (((RadioButton)sender).Checked && Settings.Default.screenshowIndexName != index)
            {
                Settings.Default.screenshowIndexName = index;
                Settings.Default.Save();
            }
        }
    }
}
