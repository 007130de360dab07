using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// Options page for the database root's password, opened by "Password" on the root node. A
    /// branch's password is read by its id (Helper.GetPasswordAsync, Helper.IsPasswordProtected),
    /// and the root's id is 0, so the root's password is kept the way a folder's is: in the note
    /// row with id 0 (passwordProtected = 1). That row has no parent (fid ''), so no branch lists
    /// it, and it exists only while the root is protected. When the root is protected, its notes
    /// load only after that password is given (Form1.GetNodesAtStartup).
    /// </summary>
    public partial class privacy_uc : UserControl
    {
        public privacy_uc()
        {
            InitializeComponent();
            ShowState();
        }

        /// <summary>The root's password, or null when the root is not protected.</summary>
        private static string StoredPassword()
        {
            using (var conn = new SQLiteConnection(Form1.connectionString, true))
            {
                conn.Open();
                using (var command = new SQLiteCommand("SELECT password FROM note WHERE id = 0 AND passwordProtected = 1", conn))
                {
                    object password = command.ExecuteScalar();
                    return password == null ? null : password.ToString();
                }
            }
        }

        private static void Execute(string sql, string password = null)
        {
            using (var conn = new SQLiteConnection(Form1.connectionString, true))
            {
                conn.Open();
                using (var command = new SQLiteCommand(sql, conn))
                {
                    if (password != null)
                    {
                        command.Parameters.AddWithValue("@pass", password);
                    }
                    command.ExecuteNonQuery();
                }
            }
        }

        private void ShowState()
        {
            try
            {
                bool isProtected = StoredPassword() != null;
                state_l.Text = isProtected
                    ? "The database's notes are shown only after its password is given."
                    : "The database's notes are shown without a password.";
                current_txt.Enabled = removeB.Enabled = isProtected;
                setB.Text = isProtected ? "Change password" : "Set password";
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Failed to read the database's password");
            }
            current_txt.Clear();
            new_txt.Clear();
        }

        /// <summary>
        /// A protected root's password must be given before it is changed or removed.
        /// </summary>
        private bool CurrentPasswordGiven()
        {
            string stored = StoredPassword();
            bool given = stored == null || current_txt.Text.Equals(stored, StringComparison.Ordinal);
            warning_l.Visible = !given;
            return given;
        }

        private void setB_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(new_txt.Text) || !CurrentPasswordGiven())
                {
                    return;
                }
                Execute("INSERT OR IGNORE INTO note (id, title, filetype, fid, tfid, position, created, modified) " +
                        "VALUES (0, '', 'folder', '', '', 0, datetime('now','localtime'), datetime('now','localtime'))");
                Execute("UPDATE note SET password = @pass, passwordProtected = 1 WHERE id = 0", new_txt.Text);
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Failed to set the database's password");
            }
            ShowState();
        }

        private void removeB_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CurrentPasswordGiven())
                {
                    return;
                }
                Execute("DELETE FROM note WHERE id = 0");
            }
            catch (Exception ex)
            {
                Error.Log(ex, "Failed to remove the database's password");
            }
            ShowState();
        }
    }
}
