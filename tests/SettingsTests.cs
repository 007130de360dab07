/*
 * Checks that a fresh Settings instance reads back what Save wrote, and that settings never set
 * keep their defaults. The per-user config file is deleted first, so the test starts the way a
 * first launch does. The finally block saves the earlier database name and black as the default
 * colour again.
 */
using System.Configuration;
using System.Drawing;
using System.IO;
using Notes_Keeper.Properties;
using Xunit;

namespace Notes_Keeper.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsReadBackInANewInstanceWithUnchangedOnesKept()
        {
            string file = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
            if (File.Exists(file))
                File.Delete(file);   // a first start: nothing saved yet
            var first = new Settings();
            string name = first.DatabaseName;
            try
            {
                first.DatabaseName = "Saved.nkdb";
                first.defColor = Color.Red;
                first.Save();

                var next = new Settings();   // loads from the saved file, as the next start does
                Assert.Equal("Saved.nkdb", next.DatabaseName);
                // Colours are compared by ARGB because Color equality also weighs whether and how
                // a colour is named, so a read-back red could differ from Color.Red.
                Assert.Equal(Color.Red.ToArgb(), next.defColor.ToArgb());
                Assert.Equal(".png", next.imageFormatString);
                Assert.Equal(SystemColors.Window.ToArgb(), next.TreeBGColor.ToArgb());
            }
            finally
            {
                first.DatabaseName = name;
                first.defColor = Color.Black;
                first.Save();
            }
        }
    }
}
