using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Notes_Keeper
{
    static partial class Program
    {
        /// <summary>
        /// This client's identity in multi-user mode: the opened table's sn and an entry of
        /// UsersXMLFile.
        /// </summary>
        public static readonly string SN = Environment.MachineName + "\\" + Environment.UserName;

        /// <summary>
        /// The clients that use the Data folder's database; Helper.RemoveSNFromXMLFile takes this
        /// client out of it on exit.
        /// </summary>
        public static string UsersXMLFile => Path.Combine(Form1.Data_Folder, "Users.xml");

        /// <summary>
        /// Lists this client in UsersXMLFile, creating the file when it is missing.
        /// </summary>
        public static void AddSNToXMLFile()
        {
            try
            {
                XDocument xdoc = File.Exists(UsersXMLFile) ? XDocument.Load(UsersXMLFile) : new XDocument(new XElement("Users"));
                if (!xdoc.Root.Elements().Any(e => e.Value == SN))
                    xdoc.Root.Add(new XElement("User", SN));
                xdoc.Save(UsersXMLFile);
            }
            catch (Exception ex)
            {
                Error.Log(ex);
            }
        }
    }
}
