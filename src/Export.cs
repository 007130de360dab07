/*
 * Exports notes to .txt, .rtf or .html files in a folder the user picks, from one of three
 * sources: the selected rows of a grid, the selected tree node, or an open rich text box. The
 * constructor used decides the source by setting one flag and storing the control, and
 * exportB_Click later dispatches on that flag. Grid and tree exports read the note body from the
 * SQLite note table through getNote, while the rich text box export reads the box directly. HTML
 * output converts RTF through RtfPipe, so the HTML option is shown only when RtfPipe.dll sits
 * beside the executable.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using RtfPipe;
using System.Text;

namespace Notes_Keeper
{
    public partial class Export : Form
    {
        /// <summary>
        /// Each constructor sets exactly one of these flags, so exportB_Click reaches exactly one
        /// export path.
        /// </summary>
        bool fromList = false, fromTree = false, fromRTB = false;
        DataGridView list;
        TreeView tree;
        RichTextBox RTB;
        string title;

        /// <summary>
        /// Shared by Encrypt and Decrypt and passed as both the DES key and the IV, so its ASCII
        /// bytes must come to the 8 bytes DES requires.
        /// </summary>
        static byte[] key = ASCIIEncoding.ASCII.GetBytes("KEY_HERE");

        #region Constructor

        /// <summary>
        /// Overrides the designer's label3 visibility: with RtfPipe.dll absent the HTML option is
        /// hidden and the warning label shown instead.
        /// </summary>
        public Export(DataGridView list)
        {
            InitializeComponent();
            fromList = true;
            this.list = list;

            bool exists = File.Exists(Path.Combine(Application.StartupPath, "RtfPipe.dll"));
            html_rb.Visible = exists;
            label3.Visible = !exists;
        }

        public Export(TreeView tree)
        {
            InitializeComponent();
            fromTree = true;
            this.tree = tree;

            bool exists = File.Exists(Path.Combine(Application.StartupPath, "RtfPipe.dll"));
            html_rb.Visible = exists;
            label3.Visible = !exists;
        }

        public Export(RichTextBox note, string title)
        {
            InitializeComponent();
            fromRTB = true;
            this.RTB = note;
            this.title = title;

            bool exists = File.Exists(Path.Combine(Application.StartupPath, "RtfPipe.dll"));
            html_rb.Visible = exists;
            label3.Visible = !exists;
        }

        #endregion

        #region Export Function

        /// <summary>
        /// FileMode.Create overwrites any existing file of the same name, and WriteLine adds a line
        /// break after the note. The message names the folder, not the file, so a multi-row list
        /// export shows one box per note.
        /// </summary>
        private void ExportText(string filePath, string note)
        {
            // Create a file to write to.
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.WriteLine(note);
                    sw.Flush();
                }
            }

            MessageBox.Show("Note(s) saved to " + desfolder_txt.Text, "Notes Keeper");            
        }

        private void ExportRtf(string filePath, string note)
        {
            // Create a file to write to.
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.WriteLine(note);
                    sw.Flush();
                }
            }

            MessageBox.Show("Note(s) saved to " + desfolder_txt.Text, "Notes Keeper");
        }

        /// <summary>
        /// Same write as ExportText but with a singular message; the html string is already
        /// converted by the caller.
        /// </summary>
        private void ExportHtml(string filePath, string html)
        {
            // Create a file to write to.
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.WriteLine(html);
                    sw.Flush();
                }
            }

            MessageBox.Show("Note saved to " + desfolder_txt.Text, "Notes Keeper");
        }

        /// <summary>
        /// Writes the string's UTF-8 bytes through a DES encryptor (CBC with PKCS7 padding by
        /// default) and returns the ciphertext as Base64. For example, a 3-character ASCII string
        /// becomes 3 bytes, pads to one 8-byte block and encodes to 12 Base64 characters; an 8-byte
        /// input pads to 16 bytes, giving 24 characters.
        /// </summary>
        public static string Encrypt(string originalString)
        {
            if (string.IsNullOrEmpty(originalString))
            {
                throw new ArgumentNullException
                       ("The string which needs to be encrypted can not be null.");
            }

            using (DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider())
            using (MemoryStream memoryStream = new MemoryStream())
            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoProvider.CreateEncryptor(key, key),
            CryptoStreamMode.Write))
            using (StreamWriter writer = new StreamWriter(cryptoStream))
            {
                // The first Flush pushes buffered characters into the crypto stream;
                // FlushFinalBlock then writes the padded last block, without which the tail of the
                // text would be missing from memoryStream.
                writer.Write(originalString);
                writer.Flush();
                cryptoStream.FlushFinalBlock();
                writer.Flush();
                // GetBuffer avoids a copy, and the Length bound drops the buffer's unused spare
                // capacity.
                return Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
            }
        }

        /// <summary>
        /// Reverses Encrypt with the same key and IV; input that is not valid Base64 throws before
        /// any decryption happens.
        /// </summary>
        public static string Decrypt(string cryptedString)
        {
            if (string.IsNullOrEmpty(cryptedString))
            {
                throw new ArgumentNullException
                   ("The string which needs to be decrypted can not be null.");
            }

            using (DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider())
            using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(cryptedString)))
            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoProvider.CreateDecryptor(key, key),
            CryptoStreamMode.Read))
            using (StreamReader reader = new StreamReader(cryptoStream))
            {
                return reader.ReadToEnd();
            }
        }

        #endregion

        /// <summary>
        /// Exports each selected row as its own file, named from the row's second cell. Only rows
        /// whose TagNode FileType is "file" or empty are exported; other rows are skipped silently.
        /// </summary>
        private void ExportFromList()
        {
            try
            {
                foreach (DataGridViewRow item in list.SelectedRows)
                {
                    // The row Tag must be a TagNode; any other type throws and is caught below.
                    long id = ((TagNode)item.Tag).Id;
                    string fileType = ((TagNode)item.Tag).FileType;

                    if(fileType == "file" || fileType == "")
                    {
                        // TXT File
                        if (txt_rb.Checked)
                        {
                            string filePath = string.Empty;
                            string currentNote = item.Cells[1].Value.ToString();
                            filePath = Path.Combine(desfolder_txt.Text,  currentNote + ".txt");
                            string noteValue = getNote(id, "txt");

                            ExportText(filePath, noteValue);
                            continue;
                        }
                        // RTF File
                        else if (rtf_rb.Checked)
                        {
                            string filePath = string.Empty;
                            string currentNote = item.Cells[1].Value.ToString();
                            filePath = Path.Combine(desfolder_txt.Text,  currentNote + ".rtf");
                            string noteValue = getNote(id, "rtf");

                            ExportRtf(filePath, noteValue);
                            continue;
                        }
                        // Pdf File
                        else if (pdf_rb.Checked)
                        {
                            string filePath = string.Empty;
                            string currentNote = item.Cells[1].Value.ToString();
                            filePath = Path.Combine(desfolder_txt.Text, currentNote + ".pdf");
                        }
                        // Html File
                        else if(html_rb.Checked)
                        {
                            string filePath = string.Empty;
                            string currentNote = item.Cells[1].Value.ToString();
                            filePath = Path.Combine(desfolder_txt.Text, currentNote + ".html");
                            string noteValue = getNote(id, "rtf");

                            // The HTML is built from the stored RTF column, not the plain text
                            // one, so formatting is kept.
                            string noteValueHtml = RtfPipe.Rtf.ToHtml(noteValue);

                            ExportHtml(filePath, noteValueHtml);
                            continue;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // An exception from any row ends the loop, so rows after the failing one are not
                // exported, and the failure is only logged.
                Error.Log(ex, "Export from list failed");
            }
        }

        /// <summary>
        /// Exports only the currently selected node; a null SelectedNode throws and lands in the
        /// catch below.
        /// </summary>
        private void ExportFromTree()
        {
            try
            {
                string fileType = ((TagNode)tree.SelectedNode.Tag).FileType;
                long id =   ((TagNode)tree.SelectedNode.Tag).Id;

                if(fileType == "file" || fileType == "")
                {
                    // TXT File
                    string filePath = string.Empty;

                    if (txt_rb.Checked)
                    {
                        
                        // Folder and name are joined with a literal backslash here, while the HTML
                        // branch uses Path.Combine.
                        filePath = desfolder_txt.Text + "\\" + tree.SelectedNode.Text + ".txt";
                        string noteValue = getNote(id, "txt");

                        ExportText(filePath, noteValue);
                        return;
                    }
                    // RTF File
                    else if (rtf_rb.Checked)
                    {
                        filePath = desfolder_txt.Text + "\\" + tree.SelectedNode.Text + ".rtf";
                        string noteValue = getNote(id, "rtf");

                        ExportRtf(filePath, noteValue);
                        return;
                    }
                    // Pdf File
                    else if (pdf_rb.Checked)
                    {
                        filePath = desfolder_txt.Text + "\\" + tree.SelectedNode.Text + ".pdf";
                    }
                    // Html File
                    else if(html_rb.Checked)
                    {
                        filePath = Path.Combine(desfolder_txt.Text, tree.SelectedNode.Text + ".html");
                        string noteValue = getNote(id, "rtf");

                        string noteValueHtml = RtfPipe.Rtf.ToHtml(noteValue);

                        ExportHtml(filePath, noteValueHtml);
                    }
                }
                
            }
            catch(Exception ex)
            {
                Error.Log(ex, "Export from tree failed");
            }
        }

        /// <summary>
        /// Takes content straight from the rich text box instead of the database, so unsaved edits
        /// are included; the file name comes from the title passed to the constructor.
        /// </summary>
        private void ExportFromNote()
        {
            try
            {
                // TXT File
                string filePath = string.Empty;

                if (txt_rb.Checked)
                {
                    filePath = Path.Combine(desfolder_txt.Text, this.title + ".txt");
                    // Text gives the plain characters without formatting, while Rtf below gives
                    // the full RTF markup.
                    string noteValue = RTB.Text;

                    ExportText(filePath, noteValue);
                    return;
                }
                // RTF File
                else if (rtf_rb.Checked)
                {
                    filePath = Path.Combine(desfolder_txt.Text, this.title + ".rtf");
                    string noteValue = RTB.Rtf;

                    ExportRtf(filePath, noteValue);
                    return;
                }
                // Pdf File
                else if (pdf_rb.Checked)
                {
                    filePath = Path.Combine(desfolder_txt.Text, this.title + ".pdf");
                }
                // Html File
                else if (html_rb.Checked)
                {
                    filePath = Path.Combine(desfolder_txt.Text, this.title + ".html");
                    string noteValue = RTB.Rtf;

                    string noteValueHtml = RtfPipe.Rtf.ToHtml(noteValue);

                    ExportHtml(filePath, noteValueHtml);
                }
            }
            catch(Exception ex)
            {
                Error.Log(ex, "Export from note failed");
            }
        }

        // Gets note
        private string getNote(long id, string columnName)
        {
            // Stays null when no row matches the id.
            string note = null;

            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Form1.connectionString, true))
                {
                    conn.Open();

                    using (SQLiteCommand comm = new SQLiteCommand("select " + columnName + " from note where id = @id", conn))
                    {
                        comm.Parameters.AddWithValue("@id", id);

                        using (SQLiteDataReader dataReader = comm.ExecuteReader())
                        {
                            // If more than one row matched, the last row read wins.
                            while (dataReader.Read())
                            {
                                note = dataReader[columnName].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user and then rethrown, so the export method's catch
                // also logs it.
                MessageBox.Show(ex.Message, "Error at getting the note");
                throw;
            }

            return note;
        }

        /// <summary>
        /// DialogResult is set even when the export failed and was only logged, which closes the
        /// form when it is shown modally.
        /// </summary>
        private void exportB_Click(object sender, EventArgs e)
        {
            if (fromList)
            {
                ExportFromList();
            }
            else if (fromTree)
            {
                ExportFromTree();
            }
            else if (fromRTB)
            {
                ExportFromNote();
            }

            DialogResult = DialogResult.OK;
        }

        private void selectfolderB_Click(object sender, EventArgs e)
        {
            // CenterWinDialog wraps the folder dialog for as long as it is open, and is disposed
            // right after.
            using (CenterWinDialog cwd = new CenterWinDialog(this))
            {
                using (FolderBrowserDialog fb = new FolderBrowserDialog())
                {
                    fb.Description = "Select where to save the exported file(s)";

                    if (fb.ShowDialog() == DialogResult.OK)
                    {
                        // Setting the text raises TextChanged, which re-checks whether the export
                        // button may be enabled.
                        desfolder_txt.Text = fb.SelectedPath;
                    }
                }
            }
        }

        /// <summary>
        /// Filling in the Desktop path raises TextChanged, which enables the export button that the
        /// designer leaves disabled.
        /// </summary>
        private void export_Load(object sender, EventArgs e)
        {
            // default
            desfolder_txt.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        }

        /// <summary>
        /// Export stays possible only while the box holds an existing directory; an empty or partly
        /// typed path disables the button.
        /// </summary>
        private void desfolder_txt_TextChanged(object sender, EventArgs e)
        {
            this.exportB.Enabled = Directory.Exists(desfolder_txt.Text);
        }
    }
}
