/*
 * Searches the notes database and lists the matches in a grid that background workers build. Only
 * the newest request may fill the grid. RunSearch turns the typed text into note ids, or hands
 * "fav:%" to the favourites worker. ShowLast10 asks for the ten newest notes by a date column, and
 * both paths go through Fill. Opening a note, favourites, password lookup and visibility are
 * passed to the owner through events, and each grid row carries a TagNode in its Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Ookii.Dialogs;

namespace Notes_Keeper
{
    /// <summary>
    /// The search over all notes. A word finds notes by title and text, "tag:NAME" the notes with
    /// that tag and "fav:%" the favourites; the last created or modified items are a click away.
    /// Opening a result hands its id to the main window, after its password for a protected one.
    /// Closing only hides the window, which the main window keeps for the whole run.
    /// </summary>
    public class SearchForm : Form
    {
        public delegate void Callback(long id);
        public event Callback Find;
        public delegate void Exit();
        /// <summary>
        /// Declared new, this event hides Form.Close, so the name Close on a SearchForm refers to
        /// this event.
        /// </summary>
        public new event Exit Close;
        public delegate void VisibleCallback(bool visible);
        public event VisibleCallback IsVisible;
        public delegate bool CallbackBool(long id);
        /// <summary>
        /// rowMenu_Opening asks IsInFavorites, and favMenuItem_Click calls one of the other two
        /// without reading its result.
        /// </summary>
        public event CallbackBool IsInFavorites, SetAsFavorite, RemoveFromFavorite;
        public delegate Task<string> CallbackString(long id);
        public event CallbackString GetPasswordAsync;

        TextBox search_txt;
        Button search_btn;
        ToolStrip toolStrip1;
        DataGridView dataGridView1;
        ImageList imageList1;
        StatusStrip statusStrip1;
        ToolStripStatusLabel rowsL;
        ContextMenuStrip rowMenu;
        ToolStripMenuItem openMenuItem, favMenuItem;
        /// <summary>Counts the searches, so that only the newest one fills the grid.</summary>
        int searchNumber;

        public SearchForm()
        {
            InitializeComponent();
        }

        public void SetSearchWord(string word)
        {
            search_txt.Text = word;
            RunSearch();
        }

        private void InitializeComponent()
        {
            imageList1 = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            imageList1.Images.Add(Properties.Resources.Folder_16px);
            imageList1.Images.Add(Properties.Resources.Note_16);

            search_txt = new TextBox { Name = "search_txt", Dock = DockStyle.Fill };
            search_btn = new Button { Text = "Search", Dock = DockStyle.Right, Width = 80 };
            search_btn.Click += (s, e) => RunSearch();
            var searchPanel = new Panel { Dock = DockStyle.Top, Height = 30, Padding = new Padding(3) };
            searchPanel.Controls.Add(search_txt);
            searchPanel.Controls.Add(search_btn);

            toolStrip1 = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            toolStrip1.Items.Add("Last 10 created", null, (s, e) => ShowLast10("created"));
            toolStrip1.Items.Add("Last 10 modified", null, (s, e) => ShowLast10("modified"));
            toolStrip1.Items.Add("Favorites", null, (s, e) => SetSearchWord("fav:%"));

            openMenuItem = new ToolStripMenuItem("Open", null, (s, e) => OpenSelected());
            favMenuItem = new ToolStripMenuItem("Add to favorites", null, favMenuItem_Click);
            rowMenu = new ContextMenuStrip();
            rowMenu.Items.AddRange(new ToolStripItem[] { openMenuItem, favMenuItem });
            rowMenu.Opening += rowMenu_Opening;

            dataGridView1 = new DataGridView
            {
                Name = "dataGridView1", Dock = DockStyle.Fill, ReadOnly = true, RowHeadersVisible = false,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, ContextMenuStrip = rowMenu, BackgroundColor = SystemColors.Window
            };
            dataGridView1.Columns.Add(new DataGridViewImageColumn { HeaderText = "", FillWeight = 8 });
            dataGridView1.Columns.Add("title", "Title");
            dataGridView1.Columns.Add("folder", "Folder");
            dataGridView1.Columns.Add("created", "Created");
            dataGridView1.Columns.Add("modified", "Modified");
            dataGridView1.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) OpenSelected(); };
            dataGridView1.KeyDown += dataGridView1_KeyDown;

            rowsL = new ToolStripStatusLabel { Name = "rowsL" };
            statusStrip1 = new StatusStrip();
            statusStrip1.Items.Add(rowsL);

            Controls.Add(dataGridView1);
            Controls.Add(toolStrip1);
            Controls.Add(searchPanel);
            Controls.Add(statusStrip1);
            AcceptButton = search_btn;
            Text = "Search notes";
            ClientSize = new Size(640, 400);
            StartPosition = FormStartPosition.CenterScreen;
            VisibleChanged += (s, e) => IsVisible?.Invoke(Visible);
            FormClosing += SearchForm_FormClosing;
        }

        private void RunSearch()
        {
            string word = search_txt.Text.Trim();
            if (word.Length == 0)
            {
                // Raising the counter here means that a search still running finds its number
                // stale and leaves the cleared grid alone.
                searchNumber++;
                dataGridView1.Rows.Clear();
                rowsL.Text = "Type a word to search for.";
                return;
            }
            // The text must match exactly once trimmed, so "fav:%" gets the favourites worker and
            // its own empty message.
            if (word == "fav:%")
            {
                Fill(new ShowFav(search_txt, imageList1), "No favorites yet.");
                return;
            }
            var ids = new List<long>();
            try
            {
                using (var conn = new SQLiteConnection(Form1.connectionString, true))
                {
                    conn.Open();
                    using (var command = new SQLiteCommand(conn))
                    {
                        // Tags are kept as ";tag1;;tag2;" (a tag's rename drops the outer ';').
                        if (word.StartsWith("tag:", StringComparison.OrdinalIgnoreCase))
                        {
                            command.CommandText = "select id from note where ';' || tags || ';' like @tag";
                            // Wrapping both sides in ';' makes every tag match. For example,
                            // "tag:b" against tags "a;;b" compares ";a;;b;" with "%;b;%" and finds
                            // it.
                            command.Parameters.AddWithValue("@tag", "%;" + word.Substring(4) + ";%");
                        }
                        else
                        {
                            command.CommandText = "select id from note where title like @word or txt like @word";
                            command.Parameters.AddWithValue("@word", "%" + word + "%");
                        }
                        using (SQLiteDataReader reader = command.ExecuteReader())
                            while (reader.Read())
                                ids.Add(Convert.ToInt64(reader["id"]));
                    }
                }
            }
            catch (Exception ex)
            {
                rowsL.Text = "";
                Error.Log(ex, "Failed to search for " + word);
                return;
            }
            // The ids are gathered first and then passed to the worker as a single id list sorted
            // by title.
            Fill(new FilterLast10("select * from note where id in (" + string.Join(",", ids) + ") order by upper(title)", imageList1),
                "Nothing found for \"" + word + "\".");
        }

        private void ShowLast10(string column)
        {
            search_txt.Clear();
            // The column is always "created" or "modified", given by the toolbar buttons, and
            // notes with fid -1 are left out.
            Fill(new FilterLast10("select * from note where fid <> -1 order by " + column + " desc limit 10", imageList1), "No notes yet.");
        }

        /// <summary>Runs the worker that builds the rows and shows them when it is done.</summary>
        private void Fill(BackgroundWorker worker, string whenEmpty)
        {
            // Each call takes a new number. If search 3 finishes after search 4 has started, 3 !=
            // 4 and its rows are dropped. The workers must return a List<DataGridViewRow> as their
            // Result.
            int number = ++searchNumber;
            rowsL.Text = "Searching...";
            worker.RunWorkerCompleted += (s, e) =>
            {
                if (number == searchNumber)
                {
                    var rows = (List<DataGridViewRow>)e.Result;
                    dataGridView1.Rows.Clear();
                    dataGridView1.Rows.AddRange(rows.ToArray());
                    rowsL.Text = rows.Count == 0 ? whenEmpty : rows.Count + (rows.Count == 1 ? " item" : " items");
                }
                // Superseded workers are disposed too.
                worker.Dispose();
            };
            worker.RunWorkerAsync();
        }

        internal async void OpenSelected()
        {
            if (dataGridView1.CurrentRow == null)
                return;
            // The cast relies on the workers putting a TagNode into every row's Tag.
            var tag = (TagNode)dataGridView1.CurrentRow.Tag;
            if (tag.isPasswordProtected)
            {
                string password = GetPasswordAsync == null ? null : await GetPasswordAsync(tag.Id);
                using (var input = new InputDialog { MainInstruction = "Note's password", WindowTitle = "Notes Keeper", UsePasswordMasking = true })
                {
                    if (input.ShowDialog(this) != DialogResult.OK)
                        return;
                    if (input.Input != password)
                    {
                        MessageBox.Show(this, "Wrong password.", "Notes Keeper");
                        return;
                    }
                }
            }
            Find?.Invoke(tag.Id);
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Handled keeps the grid from moving to the next row before the note opens.
                e.Handled = true;
                OpenSelected();
            }
        }

        private void rowMenu_Opening(object sender, CancelEventArgs e)
        {
            if (dataGridView1.CurrentRow == null)
            {
                e.Cancel = true;
                return;
            }
            bool fav = IsInFavorites?.Invoke(((TagNode)dataGridView1.CurrentRow.Tag).Id) ?? false;
            favMenuItem.Text = fav ? "Remove from favorites" : "Add to favorites";
            // The state is kept in Tag so the click knows which way to switch, and a missing
            // handler counts as not a favourite.
            favMenuItem.Tag = fav;
        }

        private void favMenuItem_Click(object sender, EventArgs e)
        {
            long id = ((TagNode)dataGridView1.CurrentRow.Tag).Id;
            if ((bool)favMenuItem.Tag)
                RemoveFromFavorite?.Invoke(id);
            else
                SetAsFavorite?.Invoke(id);
            // The favourites list runs again so the change shows at once.
            if (search_txt.Text.Trim() == "fav:%")
                RunSearch();
        }

        private void SearchForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user hides the form. Other reasons, such as the application
            // ending, let it close for real.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                Close?.Invoke();
            }
        }
    }
}
