using System;
using System.IO;
using System.Windows.Forms;

namespace Notes_Keeper
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Directory.CreateDirectory(Form1.Data_Folder);
            Application.Run(new Form1());
        }
    }
}
