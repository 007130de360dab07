using System;
using System.Windows.Forms;
using System.Data.SQLite;

namespace Notes_Keeper
{
    public partial class notepassword : Form
    {
        public delegate void Callback(string password, TreeNode node);
        public event Callback updatePasswordBox;

        public delegate void Call(string passwordprotected, string password);
        public event Call updatepasswordBoxText;

        string title, id;
        volatile SQLiteConnection m_dbConnection;
        string openedFolder;
        string passwordprotected;
        string password;
        TreeNode node;

        public notepassword(string title, string id, string passwordprotected, TreeNode node)
        {
            InitializeComponent();
            this.node = node;
            
            //if node is a folder, which would have a value of 0 or -1 in the Tag property
            if (IsFolder(node.Tag.ToString()))
            {
                openedFolder = node.Text;
            }
            else
            {
                openedFolder = node.Parent.Text;
            }

            //withing the app, when it says notes, notes are call folder root.
            if (openedFolder == "Root")
            {
                openedFolder = "note";
            }
            this.title = title;
            this.Text = title + "'s Password";
            this.id = id;
            
            if (passwordprotected == "0")
            {
                deleterb.Enabled = false;
                changerb.Enabled = false;
                addrb.Enabled = true;
            }
            else if (passwordprotected == "1")
            {
                addrb.Enabled = false;
                deleterb.Enabled = true;
                changerb.Enabled = true;
            }
            else
            {
                //if the column passwordProtected of the table contains other valyes than 0 or 1, that includes a textual value.
                deleterb.Enabled = false;
                changerb.Enabled = false;
                addrb.Enabled = true;
            }

        }

        /** this will control the button apply programmatically, where there are conditions involved to enable the button apply or disable it.
         * the button will be enabled if and only if the conditions are meet
         * otherwise the button will be disabled (not clickable) 
         */
        private void ToggelApplyButton()
        {
            if (deleterb.Checked)
            {
                if (!string.IsNullOrWhiteSpace(current_txt.Text)) { applyB.Enabled = true; }
                else { applyB.Enabled = false; }
            }
            else if (changerb.Checked)
            {
                if (!string.IsNullOrWhiteSpace(current_txt.Text) && !string.IsNullOrWhiteSpace(new_txt.Text))
                { applyB.Enabled = true; }
                else { applyB.Enabled = false; }
            }
            else if (addrb.Checked)
            {
                if (!string.IsNullOrWhiteSpace(new_txt.Text)) { applyB.Enabled = true; }
                else { applyB.Enabled = false; }
            }
        }

        /**this get the password using the id of the note
         */
        private string GetPassword(string id)
        {
            string pass = string.Empty;
            try
            {
                using (m_dbConnection = new SQLiteConnection(Form1.sql_path))
                {
                
                    m_dbConnection.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand("SELECT password from note WHERE id = @id", m_dbConnection))
                    {
                        cmd.Parameters.AddWithValue("@id", id);
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                pass = reader["password"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Error(ex);
            }


            return pass;
        }

        private bool IsFolder(string id)
        {
            bool folder = false;
            if (id == "0" || id == "-1")
            {
                folder = true;
            }
            try
            {
                using (m_dbConnection = new SQLiteConnection(Form1.sql_path))
                {
                    m_dbConnection.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand("SELECT * from note WHERE id = @id", m_dbConnection))
                    {
                        cmd.Parameters.AddWithValue("@id", id);
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (reader["filetype"].ToString() == "folder")
                                {
                                    folder = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Error(ex);
            }

            return folder;
        }

        private void Error(Exception ex)
        {
            MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace, "Notes Keeper", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void cancelB_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void applyB_Click(object sender, EventArgs e)
        {
            // for when you chose to remove password on the current note
            if (deleterb.Checked)
            {
                if (GetPassword(id) == current_txt.Text)
                {
                    removePassword();
                    updatePasswordBox(password, node);
                    updatepasswordBoxText(passwordprotected, password);
                    
                }
                else
                {
                    DialogResult = DialogResult.None;

                }
            }

            // for when you chose to change password on the current note
            else if (changerb.Checked)
            {
                if (GetPassword(id) != current_txt.Text)
                {
                    DialogResult = DialogResult.None;
                }
                else if (!string.IsNullOrWhiteSpace(new_txt.Text))
                {
                    update_password(new_txt.Text);
                    updatePasswordBox(password, node);
                    updatepasswordBoxText(passwordprotected, password);
                }
            }

            // for when you chose to add a password on an unprotected note
            else if (addrb.Checked)
            {
                if (!string.IsNullOrWhiteSpace(new_txt.Text))
                {
                    update_password(new_txt.Text);
                    updatePasswordBox(password, node);
                    updatepasswordBoxText(passwordprotected, password);
                }
            }
        }

        private void update_password(string newpass)
        {
            try
            {
                using (m_dbConnection = new SQLiteConnection(Form1.sql_path))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand updatecmd = new SQLiteCommand("UPDATE note SET password = @password, passwordProtected = '1' where id = @id", m_dbConnection))
                    {
                        updatecmd.Parameters.AddWithValue("@password", newpass);
                        updatecmd.Parameters.AddWithValue("@id", id);
                        updatecmd.ExecuteNonQuery();
                        password = newpass;
                        passwordprotected = "1";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Updating the password");
            }
        }

        private void removePassword()
        {
            try
            {
                using (m_dbConnection = new SQLiteConnection(Form1.sql_path))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand updatecmd = new SQLiteCommand("UPDATE note SET password = @password, passwordProtected = '0' where id = @id", m_dbConnection))
                    {
                        updatecmd.Parameters.AddWithValue("@password", string.Empty);
                        updatecmd.Parameters.AddWithValue("@id", id);
                        updatecmd.ExecuteNonQuery();
                        password = string.Empty;
                        passwordprotected = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Deleting the password");
            }
        }

        private void deleterb_CheckedChanged(object sender, EventArgs e)
        {
            label2.Visible = false;
            new_txt.Visible = false;
            shownewB.Visible = false;
        }

        private void changerb_CheckedChanged(object sender, EventArgs e)
        {
            label2.Visible = true;
            new_txt.Visible = true;
            shownewB.Visible = true;
        }

        private void addrb_CheckedChanged(object sender, EventArgs e)
        {
            label1.Visible = false;
            current_txt.Visible = false;
            showcurrB.Visible = false;
        }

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

        private void current_txt_TextChanged(object sender, EventArgs e)
        {
            ToggelApplyButton();
        }

        private void notepassword_Load(object sender, EventArgs e)
        {

        }

        private void new_txt_TextChanged(object sender, EventArgs e)
        {
            ToggelApplyButton();
        }
    }
}
