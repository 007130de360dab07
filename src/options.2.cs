using System;
using System.Windows.Forms;

namespace Notes_Keeper
{
    public partial class options : Form
    {

        /// <summary>
        /// Passes the general page's wrap switch on to the caller unchanged.
        /// </summary>
        public delegate void Toggle(bool tR);
        public event Toggle textWrap;

        public delegate void checkDatabase();
        public event checkDatabase check;


        public delegate void CallBack();
        public event CallBack reg;
        public event CallBack unreg;




        /// <summary>
        /// Page shown on load. 0 opens the general page and 4 opens the privacy page. Any other
        /// value leaves the right panel empty until a button is clicked.
        /// </summary>
        private int index;
        public options(int index = 0)
        {
            InitializeComponent();
            this.index = index;
        }



        private void options_Load(object sender, EventArgs e)
        {
            if (index == 0)
            {
                ActiveControl = genB;

                general_uc currentControl = new general_uc();

                currentControl.SwitchTR += new general_uc.toggle(_currentControl_SwitchTR);


                // Nothing is cleared here, because the panel starts with no controls.
                panel1.Controls.Add(currentControl);
                ActiveControl = genB;
            }
            else if (index == 4)
            {
               
                ActiveControl = privacyB;
                panel1.Controls.Clear();

                UserControl currentControl = new privacy_uc();


                panel1.Controls.Add(currentControl);

            }
        }

        private void _currentControl_SwitchTR(bool textToggle)
        {
                // Raised without a null check, so the caller must subscribe to textWrap before the
                // general page can fire SwitchTR.
                textWrap(textToggle);
          
        }



        private void browserB_Click(object sender, EventArgs e)
        {

            panel1.Controls.Clear();


            UserControl currentControl = new browser_uc();


            panel1.Controls.Add(currentControl);

        }

        private void datetimeB_Click(object sender, EventArgs e)
        {
           

            panel1.Controls.Clear();

            UserControl currentControl = new date_uc();


            panel1.Controls.Add(currentControl);

    

        }

        private void genB_Click(object sender, EventArgs e)
        {
           

            // Each switch builds a new page, so the handler is attached once per instance and no
            // page keeps its state after another is shown.
            panel1.Controls.Clear();

            general_uc currentControl = new general_uc();

            currentControl.SwitchTR += new general_uc.toggle(_currentControl_SwitchTR);


            panel1.Controls.Add(currentControl);

            

        }

        private void newNoteB_Click(object sender, EventArgs e)
        {
       

            panel1.Controls.Clear();

            UserControl currentControl = new defaultNoteOptions_uc();


            panel1.Controls.Add(currentControl);

            
        }

        private void privacyB_Click(object sender, EventArgs e)
        {
           

            panel1.Controls.Clear();

            UserControl currentControl = new privacy_uc();


            panel1.Controls.Add(currentControl);


        }

        private void screenshotB_Click(object sender, EventArgs e)
        {
        

            panel1.Controls.Clear();

            UserControl currentControl = new editorScrrenShot();


            panel1.Controls.Add(currentControl);

      
        }

        private void lookandfeelB_Click(object sender, EventArgs e)
        {
           
            panel1.Controls.Clear();

            UserControl currentControl = new lookAndFeel();


            panel1.Controls.Add(currentControl);

           

        }

        private void databaseB_Click(object sender, EventArgs e)
        {
         

            panel1.Controls.Clear();

            database_uc currentControl = new database_uc();

            currentControl.check += new database_uc.checkDatabase(_currentControl_check);


            panel1.Controls.Add(currentControl);

           
        }

        private void _currentControl_check()
        {
            // Raised directly, so a check subscriber must exist before the database page fires its
            // own check.
            check();

           
        }

        private void hotkeyB_Click(object sender, EventArgs e)
        {
      

            panel1.Controls.Clear();

            hotkey_uc currentControl = new hotkey_uc();

            currentControl.reg += new hotkey_uc.CallBack(Hk_reg);
            currentControl.unreg += new hotkey_uc.CallBack(Hk_unreg);


            panel1.Controls.Add(currentControl);

   
        }

        private void Hk_unreg()
        {
            // Both reg and unreg are raised directly, so the caller needs handlers for each before
            // opening the hotkey page.
            unreg();
        }

        private void Hk_reg()
        {
            reg();
        }

        private void backupB_Click(object sender, EventArgs e)
        {
            UserControl currentControl = new backup();
            panel1.Controls.Clear();
            panel1.Controls.Add(currentControl);
        }
    }
}
