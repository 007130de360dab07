/*
 * Records exceptions by adding an entry at the top of Log.xml in the data folder, then shows the
 * user a warning box. Log calls WriteXML first, so the entry is saved even if the message box
 * fails. An exception inside Log is itself passed to WriteXML, and WriteXML reports its own
 * failures in a plain message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using static Notes_Keeper.Form1;
using System.Xml.Linq;

namespace Notes_Keeper
{
    class Error
    {
        public static void Log(Exception ex, string msg = null)
        {
            try
            {
                string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                WriteXML(ex, msg);
                StringBuilder sb = new StringBuilder();

                // A null msg appends nothing and leaves a leading "\n\n", which TrimStart removes
                // so only the exception text shows.
                sb.Append(msg);
                sb.Append("\n\n");
                sb.Append(ex.Message);
                MessageBox.Show(sb.ToString().TrimStart('\n',' '), "Notes Keeper " + version, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
            catch(Exception ex1)
            {
                WriteXML(ex1, "Error in Error class");
            }
        }

        public static void WriteXML(Exception ex, string msg)
        {
            try
            {
                string loc = Path.Combine(Data_Folder, "Log.xml");
                // Log.xml must already exist with a root element; if it is missing or malformed,
                // Load throws and the catch below shows the logging failure instead.
                XDocument xmlDoc = XDocument.Load(loc);
                XElement xeError = new XElement("Error",
                    new XElement("Date", DateTime.Now.ToLongDateString()),
                    new XElement("Time", DateTime.Now.ToLongTimeString()),
                    new XElement("Error_Message", ex.Message),
                    new XElement("Other_Message", msg),
                    new XElement("Trace", ex.StackTrace));
                // AddFirst keeps the newest error at the top of the root element.
                xmlDoc.Root.AddFirst(xeError);
                xmlDoc.Save(loc);
            }
            catch (Exception ex1)
            {
                MessageBox.Show("Logging failed:\n\n[ Message ]: " + ex1.Message + "\n\n[ StackTrace ]: " + ex1.StackTrace, Application.ProductName);
            }
        }
    }
}
