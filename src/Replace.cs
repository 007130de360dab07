using System;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// The find and replace window of an editor. It holds the search term and options and asks its
    /// owner to search through FindNext, FindPrevious and replace; the owner answers through point
    /// (where the next search starts) and status (the message shown at the bottom).
    /// </summary>
    public partial class Replace : Form
    {
        public delegate void CallBack(Replace form, int start, string key, bool matchCase, bool wholeWord, bool wrapped = false);
        public delegate void ReplaceCallBack(string old_word, string new_word, bool matchCase, bool wholeWord);

        public event CallBack FindNext, FindPrevious;
        public event ReplaceCallBack replace;

        /// <summary>Where the next search starts (next) or ends (previous).</summary>
        public int point { get; set; }

        public string status
        {
            get { return statusL.Text; }
            set { statusL.Text = value; }
        }

        public Replace(RichTextBox richTextBox)
        {
            InitializeComponent();
            // A selection on one line is the term to look for.
            if (richTextBox.SelectedText.Length > 0 && !richTextBox.SelectedText.Contains("\n"))
                find_txt.Text = richTextBox.SelectedText;
        }

        /// <summary>Searches the key at once, as if typed and Find next pressed.</summary>
        public void FireUp(string key)
        {
            find_txt.Text = key;
            findNextB_Click(this, EventArgs.Empty);
        }

        private void findNextB_Click(object sender, EventArgs e)
        {
            status = string.Empty;
            if (find_txt.Text.Length > 0)
                FindNext?.Invoke(this, point, find_txt.Text, matchCaseC.Checked, wholeWordC.Checked);
        }

        private void findPreviousB_Click(object sender, EventArgs e)
        {
            status = string.Empty;
            if (find_txt.Text.Length > 0)
                FindPrevious?.Invoke(this, point, find_txt.Text, matchCaseC.Checked, wholeWordC.Checked);
        }

        private void replaceAllB_Click(object sender, EventArgs e)
        {
            if (find_txt.Text.Length > 0)
                replace?.Invoke(find_txt.Text, replace_txt.Text, matchCaseC.Checked, wholeWordC.Checked);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
