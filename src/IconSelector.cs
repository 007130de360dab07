/*
 * Shows the images in Icons_Folder as 32 by 32 thumbnails in a list keyed by file name, and
 * reports the choice through events. Apply gets the full path of the chosen file, ClearIcon asks
 * for the icon to be removed, and SaveIcon is asked to copy an imported file. The form itself
 * reads the note table only to find which file to select first.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// Picks the icon of a tree item among the images in Icons_Folder, imports a new one there
    /// (SaveIcon copies it) or clears the item's icon. The item's present icon is selected first.
    /// </summary>
    public class IconSelector : Form
    {
        public delegate void Callback(string path);
        public event Callback SaveIcon, Apply;
        public delegate void ClearCallback();
        public event ClearCallback ClearIcon;

        ListView icons_lv;
        ImageList icons;
        Button import_btn, apply_btn, clear_btn;

        public IconSelector(long id)
        {
            InitializeComponent();
            string current = null;
            try
            {
                using (var conn = new SQLiteConnection(Form1.connectionString, true))
                {
                    conn.Open();
                    using (var command = new SQLiteCommand("select icon from note where id = @id", conn))
                    {
                        command.Parameters.AddWithValue("@id", id);
                        // The as cast gives null when no row matches or the column is NULL, and
                        // then no item is selected.
                        current = command.ExecuteScalar() as string;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed read is logged and the list still loads, with nothing selected.
                Error.WriteXML(ex, "Failed to read the icon of item " + id);
            }
            LoadIcons(current);
        }

        /// <summary>
        /// The list is added before the button panel so the filled list keeps clear of the panel
        /// docked at the bottom. Apply is enabled only while exactly one item is selected, and
        /// activating an item applies it.
        /// </summary>
        private void InitializeComponent()
        {
            icons = new ImageList { ImageSize = new Size(32, 32), ColorDepth = ColorDepth.Depth32Bit };
            icons_lv = new ListView { Name = "icons_lv", Dock = DockStyle.Fill, LargeImageList = icons, MultiSelect = false, HideSelection = false };
            icons_lv.ItemActivate += apply_btn_Click;
            icons_lv.SelectedIndexChanged += (s, e) => apply_btn.Enabled = icons_lv.SelectedItems.Count == 1;
            import_btn = new Button { Text = "Import...", Location = new Point(8, 6) };
            clear_btn = new Button { Text = "Clear icon", Location = new Point(89, 6) };
            apply_btn = new Button { Name = "apply_btn", Text = "Apply", Enabled = false, Location = new Point(170, 6) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(251, 6) };
            import_btn.Click += import_btn_Click;
            clear_btn.Click += (s, e) => { ClearIcon?.Invoke(); DialogResult = DialogResult.OK; };
            apply_btn.Click += apply_btn_Click;
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.AddRange(new Control[] { import_btn, clear_btn, apply_btn, cancel });
            Controls.Add(icons_lv);
            Controls.Add(buttons);
            CancelButton = cancel;
            Text = "Select an icon";
            ClientSize = new Size(340, 300);
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void LoadIcons(string select)
        {
            icons_lv.Items.Clear();
            icons.Images.Clear();
            Directory.CreateDirectory(Form1.Icons_Folder);
            foreach (string file in Directory.GetFiles(Form1.Icons_Folder))
            {
                string name = Path.GetFileName(file);
                try
                {
                    // The file is drawn into a new bitmap and the loaded image is disposed, so the
                    // thumbnail does not keep the file open.
                    using (var image = Image.FromFile(file))
                        icons.Images.Add(name, new Bitmap(image, icons.ImageSize));
                }
                catch (Exception)
                {
                    continue;   // not an image
                }
                var item = icons_lv.Items.Add(name, name, name);
                // Matching ignores case, so a stored Star.PNG selects star.png.
                item.Selected = string.Equals(name, select, StringComparison.OrdinalIgnoreCase);
            }
        }

        private void import_btn_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Images|*.png;*.ico;*.bmp;*.jpg;*.jpeg;*.gif|All files|*.*" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Import(dialog.FileName);
        }

        internal void Import(string path)
        {
            try
            {
                // Only IOException is caught; any other exception from the handler leaves this
                // method before the list reloads.
                SaveIcon?.Invoke(path);
            }
            catch (IOException ex)
            {
                // Also when an icon of that name is already there: it is then selected.
                Error.WriteXML(ex, "Failed to import the icon " + path);
            }
            LoadIcons(Path.GetFileName(path));
        }

        private void apply_btn_Click(object sender, EventArgs e)
        {
            if (icons_lv.SelectedItems.Count != 1)
                return;
            // The item's Name is the file name given as key in LoadIcons.
            Apply?.Invoke(Path.Combine(Form1.Icons_Folder, icons_lv.SelectedItems[0].Name));
            DialogResult = DialogResult.OK;
        }
    }
}
