using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Notes_Keeper
{
    public partial class export : Form
    {
        private static byte[] bytes = Encoding.ASCII.GetBytes("PLACEHLD");

        public export(bool FromList, TreeView tree, DataGridView list)
        {
            InitializeComponent();
            this.FromList = FromList;
            this.list = list;
            this.tree = tree;

        }
        public static string Encrypt(string originalString)
        {
            if (String.IsNullOrEmpty(originalString))
            {
                throw new ArgumentNullException
                       ("The string which needs to be encrypted can not be null.");
            }
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream,
                cryptoProvider.CreateEncryptor(bytes, bytes), CryptoStreamMode.Write);
            StreamWriter writer = new StreamWriter(cryptoStream);
            writer.Write(originalString);
            writer.Flush();
            cryptoStream.FlushFinalBlock();
            writer.Flush();
            return Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

        }

        /// <summary>
        /// Method to decrypt a Base64 encrypted string
        /// </summary>
        /// <param name="cryptedString">cryptedString</param>
        /// <returns>returns the Decrypted string.</returns>
        public static string Decrypt(string cryptedString)
        {
            if (String.IsNullOrEmpty(cryptedString))
            {
                throw new ArgumentNullException
                   ("The string which needs to be decrypted can not be null.");
            }
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream
                    (Convert.FromBase64String(cryptedString));
            CryptoStream cryptoStream = new CryptoStream(memoryStream,
                cryptoProvider.CreateDecryptor(bytes, bytes), CryptoStreamMode.Read);
            StreamReader reader = new StreamReader(cryptoStream);
            return reader.ReadToEnd();
        }

        private volatile SQLiteConnection m_dbConnection;
        private bool FromList;
      
        private DataGridView list;

        private void ExportFromList()
        {
            
              try
            {
    
                foreach (DataGridViewRow row in list.SelectedRows)
                {
                    int id = Convert.ToInt32( row.Cells[0].Value);
                    if (!IsFolder(id.ToString()))
                    {
                        string locationWithFile = string.Empty;
                       
                        string filename = row.Cells[2].Value.ToString();

                        if (txt_rb.Checked == true)
                        {
                            locationWithFile = desfolder_txt.Text + "\\" + filename + ".txt";
                        }
                        else if (rtf_rb.Checked == true) { locationWithFile = desfolder_txt.Text + "\\" + filename + ".rtf"; }
                        else if (pdf_rb.Checked == true) { locationWithFile = desfolder_txt.Text + "\\" + filename + ".pdf"; }
                        else if (nkdb_rb.Checked == true) { locationWithFile = desfolder_txt.Text + "\\" + filename + ".nkdb"; }
                        using (FileStream stream = new FileStream(locationWithFile, FileMode.Create))
                        {
                            bool PwdProtected = (row.DefaultCellStyle.ForeColor == System.Drawing.Color.Red);

                            using (StreamWriter mStreamWriter = new StreamWriter(stream))
                            {
                                string noteData = string.Empty;
                                if (txt_rb.Checked == true)
                                {
                                    if (PwdProtected)
                                    {
                                        noteData = "Note is password protected, can't be exported";
                                        mStreamWriter.Write(noteData + mStreamWriter.NewLine);
                                    }
                                    else
                                    {
                                        noteData = getNote(id, "text_note");
                                        mStreamWriter.Write(noteData + mStreamWriter.NewLine);
                                    }
                                }
                                else if (rtf_rb.Checked == true)
                                {
                                    if (PwdProtected)
                                    {
                                        noteData = "Note is password protected, can't be exported";
                                        mStreamWriter.Write(noteData + mStreamWriter.NewLine);
                                    }
                                    else
                                    {

                                        noteData = getNote(id, "note");
                                        mStreamWriter.Write(noteData + mStreamWriter.NewLine);
                                    }
                                }
                            }
                        }
                    }
                }
                 MessageBox.Show("Note(s) saved to " + desfolder_txt.Text, "Notes Keeper");
                  this.Dispose();
               }
              catch (Exception ex)
              {
                  Error.ErrorLog(ex, "Export failed");
              }
        }

        private void ExportFromTree()
        {
            try
            {
                if (!IsFolder(tree.SelectedNode.Tag.ToString()))
                {
                    string locationWithFile = string.Empty;

                    string filename = tree.SelectedNode.Text;

                    if (txt_rb.Checked == true)
                    {
                        locationWithFile = desfolder_txt.Text + "\\" + filename + ".txt";
                    }
                    else if (rtf_rb.Checked == true) { locationWithFile = desfolder_txt.Text + "\\" + filename + ".rtf"; }
                    else if (pdf_rb.Checked == true) { locationWithFile = desfolder_txt.Text + "\\" + filename + ".pdf"; }
                    else if (nkdb_rb.Checked == true) { locationWithFile = desfolder_txt.Text + "\\" + filename + ".nkdb"; }

                    using (FileStream stream = new FileStream(locationWithFile, FileMode.Create))
                    {
                        using (StreamWriter mStreamWriter = new StreamWriter(stream))
                        {
                            int id = Convert.ToInt32(tree.SelectedNode.Tag);
                            string noteData = string.Empty;
                            if (txt_rb.Checked == true)
                            {
                                noteData = getNote(id, "text_note");
                                mStreamWriter.Write(noteData + mStreamWriter.NewLine);
                            }
                            else if (rtf_rb.Checked == true)
                            {
                                noteData = getNote(id, "note");
                                mStreamWriter.Write(noteData + mStreamWriter.NewLine);
                            }

                        }
                    }

                }
                MessageBox.Show("Note saved to " + desfolder_txt.Text, "Notes Keeper");
                this.Dispose();
             }
              catch (Exception ex)
           {
               Error.ErrorLog(ex, "Export failed from the tree");
           }
        }
        private string getNote(int id, string rownote)
        {
            
            string note = null;
        try
        {
            using ( m_dbConnection = new SQLiteConnection(Form1.sql_path))
            {

                        m_dbConnection.Open();

                        using (SQLiteCommand mCommand = new SQLiteCommand("select " + rownote + " from note where id = @id", m_dbConnection))
                { 

                mCommand.CommandType = CommandType.Text;
                mCommand.Parameters.AddWithValue("@id", id);
            using (SQLiteDataReader reader = mCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    note = reader[rownote].ToString();
                }
            }
                }
                    }
            }
            catch(Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error at getting the note");
            }
            return note;
        }

        private bool IsFolder(string id)
        {
            bool isfolder = false;
            if (id == "0" || id == "-1")
            {
                isfolder = true;
            }

            try
            {
                using (m_dbConnection = new SQLiteConnection(Form1.sql_path))
                {
                    m_dbConnection.Open();

                    using (SQLiteCommand mCommand = new SQLiteCommand("SELECT * from note WHERE id = @id", m_dbConnection))
                    {
                        mCommand.CommandType = CommandType.Text;
                        mCommand.Parameters.AddWithValue("@id", id);
                        using (SQLiteDataReader reader = mCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (reader["filetype"].ToString() == "folder") { isfolder = true; }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Error.ErrorLog(err, "");
            }
            return isfolder;
        }

        

        private void exportB_Click(object sender, EventArgs e)
        {
           if(FromList)
            {
                this.ExportFromList();
            }
            else
            {
                this.ExportFromTree();
            }
        }

        private TreeView tree;

        private void selectfolderB_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fld = new FolderBrowserDialog();
            fld.Description = "Select where to save the exported file(s)";
            if(fld.ShowDialog() == DialogResult.OK)
            {
                desfolder_txt.Text = fld.SelectedPath;
            }
        }

        private void export_Load(object sender, EventArgs e)
        {
            desfolder_txt.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        }
    }
}
