/*
 * Lets the user pick a date/time string, all built from the current time. On load, each item in
 * the list is turned into a formatted timestamp, and four standard forms are added. Double-click
 * or OK passes the chosen text to fillFormat and closes the dialog with OK. Cancel disposes the
 * form.
 */
using System;
using System.Windows.Forms;

namespace Notes_Keeper
{
    public partial class dateTime : Form
    {

        private void listBox1_DoubleClick(object sender, EventArgs e) {
            // Double-clicking an item takes the same path as pressing OK.
            fillFormat((string)((ListBox)sender).SelectedItem);
            this.DialogResult = DialogResult.OK;
        }
        private void dateTime_Load(object sender, EventArgs e) {
            for (int i = 0; i < listBox1.Items.Count; i++) {
                // Each item is used as a format string and replaced by its result, so an item
                // "HH:mm" becomes something like "14:05".
                listBox1.Items[i] = DateTime.Now.ToString(listBox1.Items[i].ToString());
            }
            listBox1.Items.Add(DateTime.Now.ToShortDateString());
            listBox1.Items.Add(DateTime.Now.ToShortTimeString());
            listBox1.Items.Add(DateTime.Now.ToLongDateString());
            listBox1.Items.Add(DateTime.Now.ToLongTimeString());
            // The four items added above keep the list non-empty, so Items[0] exists here.
            listBox1.SelectedItem = listBox1.Items[0];
        }
        /// <summary>
        /// Cancel disposes the form without setting a DialogResult.
        /// </summary>
        private void cancelB_Click(object sender, EventArgs e) { Dispose(); }
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e) {
            // OK is enabled only while an item is selected.
            if(listBox1.SelectedItem != null) { okB.Enabled = true; return; }
            okB.Enabled = false;
        }
        private void okB_Click(object sender, EventArgs e) {
            fillFormat(listBox1.SelectedItem.ToString());
            this.DialogResult = DialogResult.OK;
        }
    }
}
