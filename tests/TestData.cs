/*
 * Gives each test its own empty folder under the temp directory and points Form1's data and icon
 * paths at it. It also writes an empty Errors log, and Dispose deletes the folder with everything
 * in it.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Notes_Keeper;

namespace Notes_Keeper.Tests
{
    /// <summary>A fresh Data folder for one test, set as the program's Form1.Data_Folder.</summary>
    public sealed class TestData : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "nk-tests", Guid.NewGuid().ToString("N"));

        public TestData()
        {
            Directory.CreateDirectory(Folder);
            Form1.Data_Folder = Folder;
            // This only names the Icons path and does not create the folder.
            Form1.Icons_Folder = Path.Combine(Folder, "Icons");
            new XDocument(new XElement("Errors")).Save(Path.Combine(Folder, "Log.xml"));
        }

        public string PathOf(string name) => Path.Combine(Folder, name);

        public void Dispose()
        {
            // An IOException on delete is swallowed, which leaves the folder behind instead of
            // failing the test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
