/*
 * Checks that images and form resources are built into the assembly: a 16-pixel-wide bitmap, an
 * icon, the ExportToDB form icon, and a Date_uc label text.
 */
using System.Resources;
using Xunit;

namespace Notes_Keeper.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void ProgramArtAndFormResourcesAreEmbedded()
        {
            Assert.Equal(16, Properties.Resources.Bold_16.Width);
            Assert.NotNull(Properties.Resources.Lock_Lock_icon);
            var asm = typeof(Form1).Assembly;
            // "$this.Icon" is the key the Windows Forms designer uses for a form's own icon.
            Assert.NotNull(new ResourceManager("Notes_Keeper.ExportToDB", asm).GetObject("$this.Icon"));
            Assert.Contains("yyyy", new ResourceManager("Notes_Keeper.Date_uc", asm).GetString("label2.Text"));
        }
    }
}
