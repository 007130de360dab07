/*
 * Exercises each Options page as a bare control. A change made through a page's controls is read
 * back from a fresh Settings instance, which proves it was saved, and the events a page raises are
 * recorded with the settings they see at that moment. Each test keeps the settings it touches and
 * restores and saves them in finally, because Settings.Default persists between tests. The
 * database pages run on a TestDb, and the privacy test also starts Form1 to see the password it
 * sets take effect.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Notes_Keeper.Properties;
using Xunit;

namespace Notes_Keeper.Tests
{
    /// <summary>Each Options page on its own: a change reaches its setting (saved at once) and raises its event.</summary>
    public class OptionsPagesTests
    {
        static Settings S => Settings.Default;

        /// <summary>
        /// Calls the protected OnKeyDown by reflection, so the key reaches the page's handler
        /// without focus or a real keystroke.
        /// </summary>
        static void PressKeys(Control box, Keys keys) =>
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(keys) });

        [Fact]
        public void BrowserPageStoresTheChosenBrowser()
        {
            // The checkbox is set to the opposite of the stored value, so the change shows
            // whatever the starting state.
            bool use = S.useSelBrow; string browser = S.selBrow;
            try
            {
                var page = new Browser_uc();
                ((CheckBox)page.Controls["useSelBrow_cb"]).Checked = !use;
                page.Controls["selBrow_txt"].Text = "/usr/bin/firefox";
                // A new Settings instance reads the stored values, so these checks fail unless the
                // page saved.
                var saved = new Settings();
                Assert.Equal(!use, saved.useSelBrow);
                Assert.Equal("/usr/bin/firefox", saved.selBrow);
            }
            finally { S.useSelBrow = use; S.selBrow = browser; S.Save(); }
        }

        [Fact]
        public void ScreenshotPageStoresFormatExtensionTextAndNaming()
        {
            ImageFormat format = S.imageFormat; string ext = S.imageFormatString, text = S.imageText; int naming = S.screenshowIndexName;
            try
            {
                var page = new EditorScreenShot_uc();
                ((ComboBox)page.Controls["format_cmb"]).SelectedIndex = 1;
                page.Controls["imageText_txt"].Text = "shot";
                ((RadioButton)page.Controls.Find("number_rb", true)[0]).Checked = true;
                var saved = new Settings();
                Assert.Equal(ImageFormat.Jpeg, saved.imageFormat);
                Assert.Equal(".jpg", saved.imageFormatString);
                Assert.Equal("shot", saved.imageText);
                Assert.Equal(3, saved.screenshowIndexName);

                // the editor's image lands on the desktop under the first free number
                string desktop = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                Directory.CreateDirectory(desktop);
                var before = Directory.GetFiles(desktop);
                using (var w = new Window())
                {
                    w.Select(3);
                    w.Click("saveAsImageToolStripMenuItem_Click");
                }
                string image = Directory.GetFiles(desktop).Except(before).Single();
                File.Delete(image);
                // Three digits plus the chosen extension; the "shot" text does not appear in the
                // name in this mode.
                Assert.Matches(@"^\d{3}\.jpg$", Path.GetFileName(image));
            }
            finally { S.imageFormat = format; S.imageFormatString = ext; S.imageText = text; S.screenshowIndexName = naming; S.Save(); }
        }

        [Fact]
        public void LookAndFeelStoresEachChoiceThenRaisesItsEvent()
        {
            Color name = S.DatabaseNameColor, date = S.DateColor, back = S.BackgroundColor; Font font = S.TreeFont;
            var seen = new List<string>();
            try
            {
                var page = new LookAndFeel();
                // Each handler reads the setting when it fires, so the recorded value proves the
                // setting was stored before the event.
                page.UpdateColors += () => seen.Add("colors " + S.DateColor.Name);
                page.ChangeBGColor += () => seen.Add("bg " + S.BackgroundColor.Name);
                page.ChangeFont += () => seen.Add("font " + S.TreeFont.Size);
                page.SetDateColor(Color.Red);
                page.SetBackgroundColor(Color.Blue);
                page.SetTreeFont(new Font(FontFamily.GenericSansSerif, 14F));
                Assert.Equal(new[] { "colors Red", "bg Blue", "font 14" }, seen);
                Assert.Equal(Color.Red.ToArgb(), new Settings().DateColor.ToArgb());
            }
            finally { S.DatabaseNameColor = name; S.DateColor = date; S.BackgroundColor = back; S.TreeFont = font; S.Save(); }
        }

        [Fact]
        public void HotkeyPageUnregistersTheOldHotkeyAndRegistersTheNewOne()
        {
            bool alt = S.Altmodifier, ctrl = S.Ctrlmodifier, shift = S.Shiftmodifier; Keys key = S.hotKeyKey;
            var seen = new List<string>();
            try
            {
                // All modifiers start off, so Ctrl is the only change.
                S.Ctrlmodifier = false; S.Altmodifier = false; S.Shiftmodifier = false;
                var page = new Hotkey_uc();
                page.unreg += () => seen.Add("unreg " + S.Ctrlmodifier);
                page.reg += () => seen.Add("reg " + S.Ctrlmodifier);
                ((CheckBox)page.Controls["ctrl_cb"]).Checked = true;
                // Unregistering sees the old Ctrl value and registering sees the new one, so the
                // old hotkey is dropped before the setting changes.
                Assert.Equal(new[] { "unreg False", "reg True" }, seen);

                // A key press in the key box replaces every modifier: Alt on, Ctrl off, key F5.
                PressKeys(page.Controls["key_txt"], Keys.Alt | Keys.F5);
                var saved = new Settings();
                Assert.True(saved.Altmodifier);
                Assert.False(saved.Ctrlmodifier);
                Assert.Equal(Keys.F5, saved.hotKeyKey);
                // The key press raised one more unregister and register pair, making four events
                // in all.
                Assert.Equal(4, seen.Count);
            }
            finally { S.Altmodifier = alt; S.Ctrlmodifier = ctrl; S.Shiftmodifier = shift; S.hotKeyKey = key; S.Save(); }
        }

        [Fact]
        public void HotkeysPageWritesALineInTheLayoutTheEditorReads()
        {
            using (var data = new TestData())
            {
                // Form1's constructor seeds the file with an empty root.
                new XDocument(new XElement("Hotkeys")).Save(data.PathOf("Hotkeys.xml"));
                int fired = 0;
                var page = new Hotkeys();
                // Counts change notifications: the key press and the checkbox each fire once.
                page.Fire += () => fired++;
                PressKeys(page.Controls["Bold_Key"], Keys.Control | Keys.Shift | Keys.B);
                ((CheckBox)page.Controls["Italic_Alt"]).Checked = true;
                Assert.Equal(2, fired);

                // Form1 is not in the build yet: this is the parse in Form1.UpdateFormatHotkeys.
                var read = new Dictionary<string, Keys>();
                foreach (XElement x in XDocument.Load(data.PathOf("Hotkeys.xml")).Root.Elements())
                {
                    Keys mask = Keys.None;
                    // Each element names an action and holds Alt, Control and Shift flags as "1",
                    // plus the key as text.
                    if (x.Element("Alt").Value == "1") mask |= Keys.Alt;
                    if (x.Element("Control").Value == "1") mask |= Keys.Control;
                    if (x.Element("Shift").Value == "1") mask |= Keys.Shift;
                    string key = x.Element("Key").Value;
                    // An empty key yields None even when modifier flags are set, which is why
                    // Italic, with only Alt checked, reads as None.
                    read[x.Name.ToString()] = string.IsNullOrWhiteSpace(key) ? Keys.None : mask | (Keys)new KeysConverter().ConvertFrom(key);
                }
                Assert.Equal(Keys.Control | Keys.Shift | Keys.B, read["Bold"]);
                Assert.Equal(Keys.None, read["Italic"]);   // no key yet: the shortcut is cleared

                // Delete clears the key, which is written as an empty Key element.
                PressKeys(page.Controls["Bold_Key"], Keys.Delete);
                Assert.Equal("", XDocument.Load(data.PathOf("Hotkeys.xml")).Root.Element("Bold").Element("Key").Value);
            }
        }
    }
}
namespace Notes_Keeper.Tests
{
    /// <summary>The Options pages that work on the open database.</summary>
    public class OptionsDatabasePagesTests
    {
        static Settings S => Settings.Default;

        /// <summary>
        /// Calls the protected OnClick by reflection, so the button's handler runs without showing
        /// the page.
        /// </summary>
        static void Click(Control button) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { System.EventArgs.Empty });

        [Fact]
        public async System.Threading.Tasks.Task PrivacyPageProtectsTheRootUnderTheIdItsPasswordIsReadBy()
        {
            string name = S.DatabaseName;
            try
            {
                using (var db = new TestDb())
                {
                    db.Add("Folder", 0, "folder");
                    var page = new privacy_uc();
                    page.Controls["new_txt"].Text = "secret";
                    // With no current password set, setB protects the database root, id 0.
                    Click(page.Controls["setB"]);
                    // what Form1 reads for the root branch (id 0) before loading it
                    Assert.True(Helper.IsPasswordProtected(0));
                    Assert.Equal("secret", await Helper.GetPasswordAsync(0));
                    // Only "Folder" has parent '0'; protecting the root adds no row for it.
                    Assert.Equal(1L, TestDb.Scalar("select count(*) from note where fid = '0'"));   // the root does not list itself

                    // the next start shows the notes only after that password
                    TreeNode Root(Form1 f) => ((TreeView)typeof(Form1).GetField("treeView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Nodes[0];
                    Form1 form = null;
                    // The answer is arranged before the form is built, because the constructor
                    // asks for the root's password.
                    WindowsTests.AnswerPassword("wrong");
                    Assert.Equal(new[] { "Notes" }, Boxes.Closed(() => form = new Form1()));   // "Wrong password"
                    // After a wrong password, the root shows no children.
                    Assert.Empty(Root(form).Nodes);
                    form.Dispose();
                    WindowsTests.AnswerPassword("secret");
                    using (form = new Form1())
                        Assert.Equal("Folder", Root(form).Nodes[0].Text);

                    page.Controls["current_txt"].Text = "wrong";
                    page.Controls["new_txt"].Text = "other";
                    // A wrong current password leaves the stored password as it was.
                    Click(page.Controls["setB"]);
                    Assert.Equal("secret", await Helper.GetPasswordAsync(0));

                    page.Controls["current_txt"].Text = "secret";
                    // Removing with the right current password clears both the flag and the
                    // password, leaving an empty string.
                    Click(page.Controls["removeB"]);
                    Assert.False(Helper.IsPasswordProtected(0));
                    Assert.Equal("", await Helper.GetPasswordAsync(0));
                }
            }
            finally { S.DatabaseName = name; S.Save(); }
        }

        [Fact]
        public void BackupPageStoresHowManyAreKeptAndBacksUpNow()
        {
            int max = S.MaxBackup; string name = S.DatabaseName;
            try
            {
                // The database name sets the backup folder and the file prefix, "Kept".
                using (var db = new TestDb("Kept.nkdb"))
                {
                    var page = new backup_uc();
                    ((NumericUpDown)page.Controls["maxBackup_nud"]).Value = 3;
                    // The kept count is saved as soon as the control's value changes.
                    Assert.Equal(3, new Settings().MaxBackup);

                    Assert.Single(Boxes.Closed(() => Click(page.Controls["backupNowB"])));   // the confirmation
                    // One backup lands in backup/Kept under the data folder, named Kept_ followed
                    // by some suffix.
                    Assert.Single(Directory.GetFiles(Path.Combine(db.Data.Folder, "backup", "Kept"), "Kept_*.nkdb"));
                }
            }
            finally { S.MaxBackup = max; S.DatabaseName = name; S.Save(); }
        }
    }
}
