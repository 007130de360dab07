using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Notes_Keeper.Properties;
using Xunit;

// Tests set the program's static Data folder and settings, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Notes_Keeper.Tests
{
    public class DialogsTests
    {
        /// <summary>Runs a dialog's private handler as its control would.</summary>
        static void Handle(object form, string handler, object sender = null) =>
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new[] { sender, EventArgs.Empty });

        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        [Fact]
        public void DateTimeFormListsTheSavedFormatsFirstThenTheStockOnes()
        {
            using (var data = new TestData())
            using (var form = new dateTime())
            {
                new XDocument(new XElement("Formats", new XElement("Format", "yyyy 'week'"))).Save(data.PathOf("DateFormats.xml"));
                Handle(form, "DateTime_Load");
                var list = Find<ListBox>(form, "listBox1");
                Assert.Equal(System.DateTime.Now.ToString("yyyy 'week'"), list.Items[0]);
                Assert.Equal(System.DateTime.Now.ToString("dd/MM/yyyy"), list.Items[1]);
                Assert.Equal(25, list.Items.Count);
            }
        }

        [Fact]
        public void DateTimeFormSavesATypedFormatAndHandsOnItsText()
        {
            using (var data = new TestData())
            using (var form = new dateTime())
            {
                new XDocument(new XElement("Formats")).Save(data.PathOf("DateFormats.xml"));
                Handle(form, "DateTime_Load");
                string inserted = null;
                form.fillFormat += text => inserted = text;
                Find<TextBox>(form, "format_txt").Text = "yyyy";
                Handle(form, "OkB_Click");
                Assert.Equal(System.DateTime.Now.ToString("yyyy"), inserted);
                Assert.Equal("yyyy", (string)XDocument.Load(data.PathOf("DateFormats.xml")).Root.Element("Format"));
            }
        }

        [Fact]
        public void GeneralPageWritesTheStartupShortcutAndReadsItsTargetBack()
        {
            using (var page = new General_uc())
            {
                page.CreateStartupShortcut();
                try
                {
                    string file = page.GetShortcutFile();
                    Assert.NotEqual("", file);
                    var target = page.GetType().GetMethod("getOriginalPath", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { file });
                    Assert.Equal(Application.ExecutablePath, target);
                }
                finally
                {
                    page.DeleteStartupShortcut();
                }
                Assert.Equal("", page.GetShortcutFile());
            }
        }

        [Fact]
        public void ColorsAlphaSliderReachesTheBackgroundColorSetting()
        {
            Color saved = Settings.Default.BackgroundColor;
            try
            {
                using (var form = new Colors())
                {
                    bool raised = false;
                    form.SetColors += () => raised = true;
                    var slider = Find<TrackBar>(form, "bgcS");
                    slider.Value = 100;
                    Handle(form, "bgcS_Scroll", slider);
                    Assert.Equal(Color.FromArgb(100, saved).ToArgb(), Settings.Default.BackgroundColor.ToArgb());
                    Assert.True(raised);
                }
            }
            finally
            {
                Settings.Default.BackgroundColor = saved;
            }
        }
    }
}
