using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static proxychange.Tests.Helpers;

namespace proxychange.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartListsTheProxiesOfProxyListXml()
        {
            WriteList(Entry(7, "office", "proxy.example:8080"), Entry(8, "home", "home.example:3128"));
            using (MainForm form = Open())
            {
                Assert.Equal("Proxy changer", form.Text);
                Assert.Equal(new[] { "office", "home" }, Get<CheckedListBox>(form, "ckListProxies").Items.Cast<object>().Select(o => o.ToString()));
            }
        }

        [Fact]
        public void StartWithoutProxyListSaysReinstallAndStillOpens()
        {
            File.Delete(Beside("ProxyList.xml"));
            MainForm form = null;
            var texts = Answer(DialogResult.OK, () => form = Open());
            Assert.Contains("File configuration is not found. Please reinstall", texts);
            Assert.True(form.Visible);
            form.Dispose();
        }

        [Fact]
        public void QuietStartHidesTheWindowAndShowsTheTrayIcon()
        {
            WriteList();
            using (MainForm form = Open("-quiet"))
            {
                Assert.False(form.Visible);
                Assert.True(Get<NotifyIcon>(form, "myNotify").Visible);
            }
        }

        [Fact]
        public void SelectingAnEntryFillsTheFields()
        {
            WriteList(Entry(7, "office", "proxy.example:8080"), Entry(8, "broken", "nocolon"));
            using (MainForm form = Open())
            {
                CheckedListBox list = Get<CheckedListBox>(form, "ckListProxies");
                list.SelectedIndex = 0;
                Assert.Equal("office", Get<TextBox>(form, "txtNameProxy").Text);
                Assert.Equal("proxy.example", Get<TextBox>(form, "txtHttpProxy").Text);
                Assert.Equal("8080", Get<TextBox>(form, "txtSOCKSPort").Text);
                Assert.True(Get<CheckBox>(form, "ckUseForAll").Checked);
                Assert.Equal("localhost", Get<TextBox>(form, "txtAddressNotUseProxy").Text);

                list.SelectedIndex = 1;
                Assert.Equal("No information.", Get<ToolStripStatusLabel>(form, "lblStatus").Text);
                Assert.Equal("", Get<TextBox>(form, "txtHttpProxy").Text);
            }
        }

        [Fact]
        public void AddNewAndSaveAppendsTheEntryWithTheNextId()
        {
            WriteList(Entry(7, "office", "proxy.example:8080"));
            using (MainForm form = Open())
            {
                Click(form, "addNewToolStripMenuItem");
                Get<TextBox>(form, "txtNameProxy").Text = "home";
                Get<TextBox>(form, "txtHttpProxy").Text = "home.example";
                Get<TextBox>(form, "txtHttpPort").Text = "3128";
                Click(form, "btnSave");

                Assert.Equal("Saved sucessfull.", Get<ToolStripStatusLabel>(form, "lblStatus").Text);
                Assert.Equal(2, Get<CheckedListBox>(form, "ckListProxies").Items.Count);
                XmlDocument xml = new XmlDocument();
                xml.Load(Beside("ProxyList.xml"));
                XmlNode added = xml.SelectSingleNode("/ProxyList/Proxy[2]");
                Assert.Equal("8", added["id"].InnerText);
                Assert.Equal("home", added["name"].InnerText);
                Assert.Equal("home.example:3128", added["ftpProxy"].InnerText);

                Assert.Equal(new[] { "No data to save" }, Answer(DialogResult.OK, () => Click(form, "btnSave")));

                Click(form, "addNewToolStripMenuItem");
                Get<TextBox>(form, "txtNameProxy").Text = "spare";
                Click(form, "btnSave");
                xml.Load(Beside("ProxyList.xml"));
                Assert.Equal("9", xml.SelectSingleNode("/ProxyList/Proxy[3]/id").InnerText);
            }
        }

        [Fact]
        public void RemoveTakesTheEntryOutOfTheListAndProxyListXml()
        {
            WriteList(Entry(7, "office", "proxy.example:8080"), Entry(8, "home", "home.example:3128"), Entry(9, "spare", "spare.example:1"));
            using (MainForm form = Open())
            {
                Get<CheckedListBox>(form, "ckListProxies").SelectedIndex = 1;
                Click(form, "removeToolStripMenuItem");
            }
            using (MainForm form = Open())
                Assert.Equal(new[] { "office", "spare" }, Get<CheckedListBox>(form, "ckListProxies").Items.Cast<object>().Select(o => o.ToString()));
        }

        [Fact]
        public void HelpChmLiesBesideTheExe()
        {
            string chm = Path.Combine(Path.GetDirectoryName(new Uri(typeof(MainForm).Assembly.CodeBase).LocalPath), "help.chm");
            Assert.Equal("ITSF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(chm), 0, 4));
        }

        [Fact]
        public void TrayHidesRestoresAndExits()
        {
            WriteList();
            MainForm form = Open();
            Click(form, "btnHideWindow");
            Assert.False(form.Visible);

            NotifyIcon tray = Get<NotifyIcon>(form, "myNotify");
            typeof(NotifyIcon).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tray, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
            Assert.True(form.Visible);
            Assert.Equal(FormWindowState.Normal, form.WindowState);

            Click(form, "btnHideWindow");
            Assert.False(form.Visible);
            Click(form, "restoreWindowMenuSystemTray");
            Assert.True(form.Visible);

            Click(form, "exitMenuSystemTray");
            Assert.True(form.IsDisposed);

            form = Open();
            Click(form, "exitToolStripMenuItem");
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void AboutAndWhatIsThisShowTheirMessages()
        {
            WriteList();
            using (MainForm form = Open())
            {
                Assert.Contains("Copyright", Answer(DialogResult.OK, () => Click(form, "aboutToolStripMenuItem"))[0]);
                Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
                Application.DoEvents();
                Assert.StartsWith("A proxy auto-config (PAC) file", Answer(DialogResult.OK, () => Click(form, "btnWhat"))[0]);
            }
        }
    }
}
