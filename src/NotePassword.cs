/*
 * A dialog that adds, changes or removes the password of one row in the SQLite note table. The
 * constructor enables the radio buttons from the note's flag, and each text edit re-checks whether
 * Apply may be pressed. Apply asks its owner for the stored password through GetPasswordAsync,
 * checks the typed input for the chosen mode, starts the database write and reports the flag and
 * tree node back through updatePasswordBox. A mismatch shows a red warning for three seconds and
 * leaves the dialog open.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Notes_Keeper
{
    public partial class NotePassword : Form
    {
        private string title;
        private long id;
        /// <summary>
        /// Flag text as given by the caller, "1" for protected; the update and remove methods
        /// overwrite it once their query has run.
        /// </summary>
        private string passwordprotected;
        private TreeNode node;

        /// <summary>
        /// Raised after a successful apply with the flag value and the node passed to the
        /// constructor, so the owner can refresh its tree.
        /// </summary>
        public event Callback updatePasswordBox;
        /// <summary>
        /// The subscriber returns the stored password for a note id; Apply awaits it before any
        /// comparison.
        /// </summary>
        public event CallbackString GetPasswordAsync;

        public delegate void Callback(string passwordProtected, TreeNode node);
        public delegate Task<string> CallbackString(long id);

        public NotePassword(string title, long id, string passwordprotected, TreeNode node)
        {
            InitializeComponent();

            this.node = node;
            this.passwordprotected = passwordprotected;
            this.title = title;
            this.Text = title + "'s Password";
            this.id = id;
            // Any value other than "1", including null, gets the same layout as "0": only adding a
            // password is allowed.
            if (passwordprotected == "0")
            {
                delete_rb.Enabled = false;
                change_rb.Enabled = false;
                add_rb.Enabled = true;
            }
            else if (passwordprotected == "1")
            {
                add_rb.Enabled = false;
                delete_rb.Enabled = true;
                change_rb.Enabled = true;
            }
            else
            {
                delete_rb.Enabled = false;
                change_rb.Enabled = false;
                add_rb.Enabled = true;
            }
        }

        /// <summary>
        /// Enables Apply only when every field the checked mode reads holds non-whitespace text:
        /// delete reads current_txt alone, change and add read both boxes. With no radio checked
        /// Apply keeps its last state, which starts disabled. Radio changes do not call this, only
        /// text edits do.
        /// </summary>
        private void ToggleApplyButton()
        {
            if (delete_rb.Checked)
            {
                if (String.IsNullOrWhiteSpace(current_txt.Text))
                {
                    applyB.Enabled = false;
                }
                else
                {
                    applyB.Enabled = true;
                }
            }
            else if (change_rb.Checked)
            {
                if (String.IsNullOrWhiteSpace(current_txt.Text) || String.IsNullOrWhiteSpace(new_txt.Text))
                {
                    applyB.Enabled = false;
                }
                else
                {
                    applyB.Enabled = true;
                }
            }
            else if (add_rb.Checked)
            {
                // In add mode current_txt holds the repeated new password; addrb_CheckedChanged
                // relabels it. For example "abc" in new_txt and "   " in current_txt keeps Apply
                // disabled.
                if (String.IsNullOrWhiteSpace(current_txt.Text) || String.IsNullOrWhiteSpace(new_txt.Text))
                {
                    applyB.Enabled = false;
                }
                else
                {
                    applyB.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Stores newpass for the row with this id and sets its flag to '1', using its own
        /// connection for each call. Errors are shown in a message box titled with the id instead
        /// of being thrown, and because the method is async void no caller can await it.
        /// </summary>
        private async void update_passwordAsync(string newpass)
        {
            try
            {
                using (var m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (var command = new SQLiteCommand(m_dbConnection))
                    {
                        // Values go in as parameters, so quotes inside a password become part of
                        // the stored text rather than the SQL.
                        command.CommandText = "UPDATE note SET password = @newPass, passwordProtected = '1' where id = @id";
                        command.Parameters.Add("@newPass", DbType.String).Value = newpass;
                        command.Parameters.Add("@id", DbType.Int64).Value = id;
                        await command.ExecuteNonQueryAsync();
                        //to be used to update the tree context menu
                        passwordprotected = "1";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Failed to Update the password for id = " + id);
            }
        }

        /// <summary>
        /// Clears the stored password to null and sets the flag to 0 for this id; errors are
        /// reported the same way as in update_passwordAsync.
        /// </summary>
        private async void removePasswordAsync()
        {
            try
            {
                using (var m_dbConnection = new SQLiteConnection(Form1.connectionString, true))
                {
                    m_dbConnection.Open();
                    using (var command = new SQLiteCommand(m_dbConnection))
                    {
                        command.CommandText = "UPDATE note SET password = @pass, passwordProtected = 0 where id = @id";
                        command.Parameters.AddWithValue("@pass", null);
                        command.Parameters.Add("@id", DbType.Int64).Value = id;
                        await command.ExecuteNonQueryAsync();
                        //to be used to update the tree context menu
                        passwordprotected = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Failed to delete the password for id = " + id);
            }
        }

        /// <summary>
        /// Closes the dialog by disposing it, so the form cannot be shown again afterwards.
        /// </summary>
        private void cancelB_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Dispatches on the checked radio button; delete and change compare the input with the
        /// stored password, while add compares the two entry boxes with each other.
        /// </summary>
        private async void applyB_Click(object sender, EventArgs e)
        {

            // Fetched once before the mode check; the add branch does not use it.
            string origpass = await GetPasswordAsync?.Invoke(id);

            if (delete_rb.Checked)
            {
                //check if input is correct first

                if (current_txt.Text.Equals(origpass, StringComparison.Ordinal))
                {
                    // Not awaited, so the callback and DialogResult below run while the write may
                    // still be in progress.
                    removePasswordAsync();
                    updatePasswordBox?.Invoke(passwordprotected, node);

                    // Setting OK closes a dialog that was shown modally.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    //show warning
                    warningL.Visible = true;
                    // The handler yields during the three-second delay, so the form stays
                    // responsive while the warning is visible.
                    await Task.Delay(3000);
                    warningL.Visible = false;
                    // None keeps the dialog open so the user can retry.
                    DialogResult = DialogResult.None;
                }
            }
            else if (change_rb.Checked)
            {
                string currpass = current_txt.Text;
                string newpass = new_txt.Text;

                // Ordinal comparison is case-sensitive: "Abc" does not match a stored "abc".
                if (currpass.Equals(origpass, StringComparison.Ordinal))
                {
                    update_passwordAsync(newpass);
                    updatePasswordBox?.Invoke(passwordprotected, node);
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    warningL.Visible = true;
                    await Task.Delay(3000);
                    warningL.Visible = false;
                    DialogResult = DialogResult.None;
                }
            }
            else if (add_rb.Checked)
            {
                string currpass = current_txt.Text;
                string newpass = new_txt.Text;

                // Both boxes must hold exactly the same text; for example "pass1" and "pass1 " do
                // not match.
                if (currpass.Equals(newpass, StringComparison.Ordinal))
                {
                    update_passwordAsync(new_txt.Text);
                    updatePasswordBox?.Invoke(passwordprotected, node);
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    warningL.Visible = true;
                    await Task.Delay(3000);
                    warningL.Visible = false;
                    DialogResult = DialogResult.None;
                }
            }
        }

        /// <summary>
        /// CheckedChanged also fires when this button is unchecked, so it hides the new-password
        /// row in both cases.
        /// </summary>
        private void deleterb_CheckedChanged(object sender, EventArgs e)
        {
            label2.Visible = false;
            new_txt.Visible = false;
            shownewB.Visible = false;
        }

        /// <summary>
        /// Restores the current-password wording that add mode replaces and shows the new-password
        /// row again.
        /// </summary>
        private void changerb_CheckedChanged(object sender, EventArgs e)
        {
            label1.Text = "Current Password:";
            current_txt.WaterMarkText = "Current Password";
            label2.Visible = true;
            new_txt.Visible = true;
            shownewB.Visible = true;
        }

        /// <summary>
        /// Turns the current-password box into a confirmation box; the visibility of the
        /// new-password row is left as it is.
        /// </summary>
        private void addrb_CheckedChanged(object sender, EventArgs e)
        {
            label1.Text = "New password again:";
            current_txt.WaterMarkText = "Re-enter the password again";
        }

        /// <summary>
        /// Toggles masking of the current field, and the button text follows the state.
        /// </summary>
        private void showcurrB_Click(object sender, EventArgs e)
        {
            if (current_txt.UseSystemPasswordChar)
            {
                current_txt.UseSystemPasswordChar = false;
                showcurrB.Text = "hide password";
            }
            else
            {
                current_txt.UseSystemPasswordChar = true;
                showcurrB.Text = "show password";
            }
        }

        private void shownewB_Click(object sender, EventArgs e)
        {
            if (new_txt.UseSystemPasswordChar)
            {
                new_txt.UseSystemPasswordChar = false;
                shownewB.Text = "hide password";
            }
            else
            {
                new_txt.UseSystemPasswordChar = true;
                shownewB.Text = "show password";
            }
        }

        /// <summary>
        /// Each edit re-evaluates Apply for the checked mode.
        /// </summary>
        private void current_txt_TextChanged(object sender, EventArgs e)
        {
            ToggleApplyButton();
        }

        private void notepassword_Load(object sender, EventArgs e)
        {

        }

        private void new_txt_TextChanged(object sender, EventArgs e)
        {
            ToggleApplyButton();
        }

    }
}
