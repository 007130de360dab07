/*
 * Lists the rows of the opened table, each note's title beside the client that holds it, and
 * deletes the selected rows when asked. LoadOpened fills the list when the form is built, on
 * Refresh and after every close attempt. close_btn_Click picks each row to delete from the item's
 * Tag, which holds the note id, and from its second column, which holds the sn.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// Multi-user mode: the notes that the clients hold open (table opened), with a way to close
    /// one that a client left open, e.g. after a crash.
    /// </summary>
    public class OpenedNotesForm : Form
    {
        ListView opened_lv;
        Button close_btn;

        public OpenedNotesForm()
        {
            InitializeComponent();
            LoadOpened();
        }

        private void InitializeComponent()
        {
            opened_lv = new ListView { Name = "opened_lv", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            opened_lv.Columns.Add("Note", 220);
            opened_lv.Columns.Add("Opened by", 180);
            close_btn = new Button { Name = "close_btn", Text = "Mark as closed", Location = new Point(8, 6), Width = 110 };
            close_btn.Click += close_btn_Click;
            var refresh = new Button { Text = "Refresh", Location = new Point(124, 6) };
            refresh.Click += (s, e) => LoadOpened();
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(330, 6) };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.AddRange(new Control[] { close_btn, refresh, ok });
            Controls.Add(opened_lv);
            Controls.Add(buttons);
            AcceptButton = CancelButton = ok;
            Text = "Opened notes";
            ClientSize = new Size(414, 260);
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void LoadOpened()
        {
            opened_lv.Items.Clear();
            try
            {
                using (var conn = new SQLiteConnection(Form1.connectionString, true))
                {
                    conn.Open();
                    // The left join keeps an opened row whose note no longer exists, and its title
                    // reads as an empty string.
                    using (var command = new SQLiteCommand("select opened.id, opened.sn, note.title from opened left join note using(id) order by upper(note.title)", conn))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            var item = opened_lv.Items.Add(reader["title"].ToString());
                            item.SubItems.Add(reader["sn"].ToString());
                            item.Tag = Convert.ToInt64(reader["id"]);
                        }
                }
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Failed to list the opened notes");
            }
        }

        private void close_btn_Click(object sender, EventArgs e)
        {
            try
            {
                using (var conn = new SQLiteConnection(Form1.connectionString, true))
                {
                    conn.Open();
                    foreach (ListViewItem item in opened_lv.SelectedItems)
                        using (var command = new SQLiteCommand("delete from opened where id = @id and sn = @sn", conn))
                        {
                            command.Parameters.AddWithValue("@id", (long)item.Tag);
                            // Matching sn as well as id leaves alone the row of any other client
                            // that holds the same note.
                            command.Parameters.AddWithValue("@sn", item.SubItems[1].Text);
                            command.ExecuteNonQuery();
                        }
                }
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Failed to mark the note as closed");
            }
            // The list reloads even after a failed delete, so it shows what the table now holds.
            LoadOpened();
        }
    }
}
