using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Notes_Keeper.Tests
{
    public class WindowsTests
    {
        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>Runs the window messages (a worker's completion comes through them) until done.</summary>
        static void Pump(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        [Fact]
        public void UpdateCheckTellsOfANewerVersionOnlyAtTheSite()
        {
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string prefix = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();
            Version current = typeof(CheckForUpdate).Assembly.GetName().Version;
            string page = null;
            string site = CheckForUpdate.Site;
            using (var server = new HttpListener())
            using (var icon = new NotifyIcon())
            {
                server.Prefixes.Add(prefix);
                server.Start();
                Task.Run(() =>
                {
                    while (server.IsListening)
                    {
                        var context = server.GetContext();
                        byte[] body = Encoding.UTF8.GetBytes("<p>Latest version: " + page + "</p>");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                CheckForUpdate.Site = prefix + "notes-keeper.html";
                try
                {
                    var label = new ToolStripStatusLabel("Notes Keeper " + current);
                    void Check()
                    {
                        using (var worker = new CheckForUpdate(true, icon, label))
                        {
                            bool done = false;
                            worker.RunWorkerCompleted += (s, e) => done = true;
                            // Completion on the thread pool: this thread runs no message loop.
                            var context = SynchronizationContext.Current;
                            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
                            worker.RunWorkerAsync();
                            SynchronizationContext.SetSynchronizationContext(context);
                            Pump(() => done);
                        }
                    }
                    page = current.ToString();
                    Check();
                    Assert.Equal("Notes Keeper " + current, label.Text);
                    Assert.Equal("", icon.BalloonTipText);

                    page = new Version(current.Major, current.Minor + 1, 0, 0).ToString();
                    Check();
                    Assert.Contains(page + " is available", label.Text);
                    Assert.Contains(page, icon.BalloonTipText);
                }
                finally
                {
                    CheckForUpdate.Site = site;
                    server.Stop();
                }
            }
        }

        [Fact]
        public void StatisticsShowTheCountsOfTheNote()
        {
            using (var form = new StatisticsForm("2", "11", "3", "Shopping", "1/2/2026 10:00", "1/3/2026 11:00"))
            {
                var list = form.Controls.OfType<ListView>().Single();
                var shown = list.Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
                Assert.Equal("2", shown["Lines"]);
                Assert.Equal("11", shown["Characters"]);
                Assert.Equal("3", shown["Words"]);
                Assert.Equal("1/3/2026 11:00", shown["Modified"]);
            }
        }

        [Fact]
        public void CreateTableHandsOnRowsColumnsAndFit()
        {
            using (var form = new CreateTableForm())
            {
                Find<NumericUpDown>(form, "rows_num").Value = 3;
                Find<NumericUpDown>(form, "columns_num").Value = 4;
                Find<CheckBox>(form, "autosize_chk").Checked = true;
                var got = new int[0];
                bool fit = false;
                form.InsertTable += (rows, columns, autoSize) => { got = new[] { rows, columns }; fit = autoSize; };
                form.Show();
                Find<Button>(form, "insert_btn").PerformClick();
                Assert.Equal(new[] { 3, 4 }, got);
                Assert.True(fit);
            }
        }

        [Fact]
        public void ConfirmPasswordAllowsOkOnlyForTwoEqualPasswords()
        {
            using (var form = new ConfirmPasswordBox())
            {
                var ok = Find<Button>(form, "ok_btn");
                Find<TextBox>(form, "pass_txt").Text = "secret";
                Assert.False(ok.Enabled);
                Find<TextBox>(form, "confirm_txt").Text = "secreT";
                Assert.False(ok.Enabled);
                Find<TextBox>(form, "confirm_txt").Text = "secret";
                Assert.True(ok.Enabled);
                Assert.Equal("secret", form.Password);
            }
        }
    }
}
