using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// Prints the text of richTextBox in its font, wrapped to the margins and split into pages, with
    /// the page setup, print and preview dialogs. The page setup is kept for the later prints.
    /// </summary>
    class richTextBoxPrintClass
    {
        public RichTextBox richTextBox { get; set; }

        internal readonly PrintDocument Document = new PrintDocument();
        string text;
        int printed;

        public richTextBoxPrintClass()
        {
            Document.BeginPrint += (s, e) => { text = richTextBox.Text; printed = 0; };
            Document.PrintPage += PrintPage;
        }

        void PrintPage(object sender, PrintPageEventArgs e)
        {
            using (var format = new StringFormat(StringFormatFlags.LineLimit))
            using (var brush = new SolidBrush(richTextBox.ForeColor))
            {
                string rest = text.Substring(printed);
                e.Graphics.MeasureString(rest, richTextBox.Font, e.MarginBounds.Size, format, out int chars, out int lines);
                // A page too small for one line still takes a character, so printing ends.
                chars = Math.Max(1, chars);
                e.Graphics.DrawString(rest.Substring(0, Math.Min(chars, rest.Length)), richTextBox.Font, brush, e.MarginBounds, format);
                printed += chars;
            }
            e.HasMorePages = printed < text.Length;
        }

        public void ShowPrintDlg()
        {
            Show(() =>
            {
                using (var dialog = new PrintDialog { Document = Document, UseEXDialog = true })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                        Document.Print();
                }
            });
        }

        public void ShowPageSetupDlg()
        {
            Show(() =>
            {
                using (var dialog = new PageSetupDialog { Document = Document })
                    dialog.ShowDialog();
            });
        }

        public void ShowPagePreviewDlg()
        {
            Show(() =>
            {
                using (var dialog = new PrintPreviewDialog { Document = Document })
                    dialog.ShowDialog();
            });
        }

        /// <summary>A machine with no printer can neither print nor lay out a page; it says so.</summary>
        static void Show(Action dialog)
        {
            try
            {
                dialog();
            }
            catch (InvalidPrinterException ex)
            {
                MessageBox.Show(ex.Message, "Print", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
