/*
 * Builds a grid of shortcut editors in code, one row per formatting action, filled from
 * Hotkeys.xml, which is loaded once into doc. Every control in a row carries the action name in
 * Tag and a Name made of the action plus the part, and that is how the handlers find the row's
 * other controls. A checkbox click or a key pressed in a row's box leads to Save, which rebuilds
 * that action's element from the row, writes the whole document and raises Fire.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Notes_Keeper
{
    /// <summary>
    /// Options page for the editor's formatting shortcuts, kept in Data\Hotkeys.xml: under the root
    /// &lt;Hotkeys&gt; one element per action (Bold, Underline, Italic, Strikeout, UpperCase,
    /// LowerCase, DateTime) holding &lt;Control&gt;, &lt;Shift&gt;, &lt;Alt&gt; ("1" when held,
    /// else "0") and &lt;Key&gt; (KeysConverter text; empty for no shortcut), the layout
    /// UpdateFormatHotkeys reads. Each change is written at once, then Fire is raised.
    /// </summary>
    public partial class Hotkeys : UserControl
    {
        public event CallBack Fire;
        public delegate void CallBack();

        /// <summary>
        /// These arrays are read by index: actions[i] and captions[i] belong to the same row, and
        /// parts gives both the column order and the child element names.
        /// </summary>
        private static readonly string[] actions = { "Bold", "Underline", "Italic", "Strikeout", "UpperCase", "LowerCase", "DateTime" };
        private static readonly string[] captions = { "Bold", "Underline", "Italic", "Strikeout", "UPPER CASE", "lower case", "Date and time" };
        private static readonly string[] parts = { "Control", "Shift", "Alt" };
        private readonly KeysConverter kc = new KeysConverter();
        private readonly string path = Path.Combine(Form1.Data_Folder, "Hotkeys.xml");
        private readonly XDocument doc;
        // True while the boxes are filled by code, so only whole changes are written.
        private bool filling = true;

        public Hotkeys()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Font = new Font("Segoe UI", 8.25F);
            Name = "Hotkeys";
            Size = new Size(637, 512);
            for (int p = 0; p < parts.Length; p++)
            {
                Controls.Add(new Label { Text = parts[p], AutoSize = true, Location = new Point(150 + 70 * p, 12) });
            }
            Controls.Add(new Label { Text = "Key (press it in the box)", AutoSize = true, Location = new Point(360, 12) });

            // Hotkeys.xml must already exist with a root element; every later Save writes this
            // in-memory copy back in full.
            doc = XDocument.Load(path);
            for (int i = 0; i < actions.Length; i++)
            {
                string action = actions[i];
                // Rows are 28 pixels apart from 36, so the seventh action, DateTime, sits at y =
                // 36 + 6 * 28 = 204.
                int y = 36 + 28 * i;
                XElement saved = doc.Root.Element(action);
                Controls.Add(new Label { Text = captions[i], AutoSize = true, Location = new Point(12, y + 3) });
                for (int p = 0; p < parts.Length; p++)
                {
                    var box = new CheckBox { Name = action + "_" + parts[p], Tag = action, AutoSize = true, Location = new Point(158 + 70 * p, y + 2) };
                    // A missing action or part element leaves the box unchecked, and the handler
                    // is attached only after this value is set.
                    box.Checked = saved?.Element(parts[p])?.Value == "1";
                    box.CheckedChanged += part_CheckedChanged;
                    Controls.Add(box);
                }
                var key = new TextBox { Name = action + "_Key", Tag = action, ReadOnly = true, Location = new Point(360, y), Size = new Size(120, 22) };
                key.Text = saved?.Element("Key")?.Value ?? string.Empty;
                key.KeyDown += key_KeyDown;
                Controls.Add(key);
            }
            filling = false;
            ResumeLayout(false);
            PerformLayout();
        }

        private void part_CheckedChanged(object sender, EventArgs e)
        {
            if (!filling)
            {
                Save((string)((Control)sender).Tag);
            }
        }

        /// <summary>
        /// The combination pressed in the box becomes the shortcut; Delete or Backspace alone
        /// clears it.
        /// </summary>
        private void key_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            // A modifier pressed alone is ignored, so holding Ctrl before B waits for the B and
            // then records Ctrl+B.
            if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Menu)
            {
                return;
            }
            string action = (string)((Control)sender).Tag;
            // With filling set, the three checkbox changes below do not each call Save on a
            // half-updated row; one Save follows. For Ctrl+Shift+B this checks Control and Shift,
            // unchecks Alt and shows B.
            filling = true;
            ((CheckBox)Controls[action + "_Control"]).Checked = e.Control;
            ((CheckBox)Controls[action + "_Shift"]).Checked = e.Shift;
            ((CheckBox)Controls[action + "_Alt"]).Checked = e.Alt;
            // Delete or Backspace with a modifier held is stored as an ordinary shortcut.
            bool clear = e.Modifiers == Keys.None && (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back);
            ((Control)sender).Text = clear ? string.Empty : kc.ConvertToString(e.KeyCode);
            filling = false;
            Save(action);
        }

        private void Save(string action)
        {
            XElement line = doc.Root.Element(action);
            if (line == null)
            {
                line = new XElement(action);
                doc.Root.Add(line);
            }
            // RemoveNodes drops the old children, so the element is rebuilt as Control, Shift,
            // Alt, Key in that order each time.
            line.RemoveNodes();
            foreach (string part in parts)
            {
                line.Add(new XElement(part, ((CheckBox)Controls[action + "_" + part]).Checked ? "1" : "0"));
            }
            line.Add(new XElement("Key", Controls[action + "_Key"].Text));
            // The file is written before Fire, so a listener that reloads Hotkeys.xml sees this
            // change.
            doc.Save(path);
            Fire?.Invoke();
        }
    }
}
