/*
 * Shows six name and value rows for a note in a two-column list, inside a fixed dialog whose
 * single OK button both accepts and cancels.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// The statistics of a note, counted by the caller: lines, characters, words, its title and
    /// when it was created and last modified.
    /// </summary>
    public class StatisticsForm : Form
    {
        ListView stats;

        public StatisticsForm(string lines, string length, string words, string title, string created, string modified)
        {
            InitializeComponent();
            Text = "Statistics - " + title;
            // The values arrive as strings that are already formatted. Each pair becomes one row,
            // with the first cell under Name and the second under Value.
            string[][] rows = {
                new[] { "Title", title }, new[] { "Lines", lines }, new[] { "Characters", length },
                new[] { "Words", words }, new[] { "Created", created }, new[] { "Modified", modified } };
            foreach (string[] row in rows)
                stats.Items.Add(new ListViewItem(row));
        }

        private void InitializeComponent()
        {
            stats = new ListView { View = View.Details, Dock = DockStyle.Fill, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None };
            stats.Columns.Add("Name", 100);
            stats.Columns.Add("Value", 200);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(stats);
            Controls.Add(ok);
            AcceptButton = CancelButton = ok;
            ClientSize = new Size(320, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
