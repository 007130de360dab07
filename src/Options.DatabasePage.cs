/*
 * Clicking databaseB swaps panel1's contents for a new database_uc and forwards that control's
 * check event out through this form's own check event.
 */
using System;
using System.Windows.Forms;

namespace Notes_Keeper
{
    public partial class Options : Form
    {
        public delegate void checkDatabase();
        public event checkDatabase check;

        private void databaseB_Click(object sender, EventArgs e)
        {
         

            panel1.Controls.Clear();

            database_uc currentControl = new database_uc();

            // Each click builds a fresh control, so the handler is attached anew every time.
            currentControl.check += new database_uc.checkDatabase(_currentControl_check);


            panel1.Controls.Add(currentControl);

           
        }

        private void _currentControl_check()
        {
            check();

           
        }

        private System.Windows.Forms.Button databaseB;
    }
}
