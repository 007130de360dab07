using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Notes_Keeper.Properties;

namespace Notes_Keeper
{
    static partial class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Directory.CreateDirectory(Form1.Data_Folder);
            Directory.CreateDirectory(Form1.Icons_Folder);

            // A file given on the command line opens alone in FileEditor.
            if (args.Length > 0)
            {
                Application.Run(new FileEditor(args));
                return;
            }

            // The running instance writes its process id here and watches the file; a second
            // start touches it, which shows the running window (WM_SHOWME), and ends.
            string instanceFile = Path.Combine(Form1.Data_Folder, "instance");
            if (Settings.Default.oneInstance && IsRunning(instanceFile))
            {
                File.SetLastWriteTimeUtc(instanceFile, System.DateTime.UtcNow);
                return;
            }
            File.WriteAllText(instanceFile, Process.GetCurrentProcess().Id.ToString());

            Form1 form = new Form1();
            // The instance is given up as the window closes, before a restart starts the next copy.
            form.FormClosing += (sender, e) => { if (!e.Cancel) File.Delete(instanceFile); };
            using (var watcher = new FileSystemWatcher(Form1.Data_Folder, "instance") { NotifyFilter = NotifyFilters.LastWrite })
            {
                watcher.Changed += (sender, e) => form.BeginInvoke(new Action(() => form.ShowInstance()));
                watcher.EnableRaisingEvents = true;
                Application.Run(form);
            }
        }

        /// <summary>True when the process whose id the instance file holds is still running.</summary>
        static bool IsRunning(string instanceFile)
        {
            try
            {
                int id = int.Parse(File.ReadAllText(instanceFile));
                return id != Process.GetCurrentProcess().Id && !Process.GetProcessById(id).HasExited;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
