using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static proxychange.Tests.Helpers;

namespace proxychange.Tests
{
    public class ApplyTests
    {
        static RegistryKey InternetSettings()
        {
            return Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", true);
        }

        [Fact]
        public void ApplyNowSetsTheBrowsersAndTheDownloadManagerAndRestartsFirefox()
        {
            string prefs = Profile("// Mozilla User Preferences\nuser_pref(\"network.proxy.type\", 0);\n");
            InternetSettings().SetValue("AutoConfigURL", "file://c:/windows/proxy.pac");
            WriteList(Entry(7, "office", "proxy.example:8080"), Entry(8, "home", "home.example:3128"));
            KillAll("firefox");
            Process firefox = Process.Start("firefox.exe");
            try
            {
                using (MainForm form = Open())
                {
                    CheckedListBox list = Get<CheckedListBox>(form, "ckListProxies");
                    list.SetItemChecked(0, true);
                    list.SelectedIndex = 1;
                    Assert.Equal(new[] { "Do you want to restart FireFox now?" }, Answer(DialogResult.Yes, () => Click(form, "btnApply")));

                    Assert.Equal("Applied successfully !", Get<ToolStripStatusLabel>(form, "lblStatus").Text);
                    Assert.Equal(new[] { 1 }, list.CheckedIndices.Cast<int>());
                }
                RegistryKey ie = InternetSettings();
                Assert.Equal(1, ie.GetValue("ProxyEnable"));
                Assert.Equal("home.example:3128", ie.GetValue("ProxyServer"));
                Assert.Equal("localhost", ie.GetValue("ProxyOverride"));
                Assert.Null(ie.GetValue("AutoConfigURL"));
                RegistryKey idm = Registry.CurrentUser.OpenSubKey("Software\\DownloadManager");
                Assert.Equal(1, idm.GetValue("UseHttpProxy"));
                Assert.Equal("home.example", idm.GetValue("HttpsProxy"));
                Assert.Equal("3128", idm.GetValue("FtpPort"));
                string text = File.ReadAllText(prefs);
                Assert.Contains("user_pref(\"network.proxy.http\",\" home.example\");", text);
                Assert.Contains("user_pref(\"network.proxy.socks_port\", 3128);", text);
                Assert.Contains("user_pref(\"network.proxy.type\", 1);", text);
                Assert.Equal("// Mozilla User Preferences\nuser_pref(\"network.proxy.type\", 0);\n", File.ReadAllText(Path.Combine(Path.GetDirectoryName(prefs), "prefs_bak.js")));
                Assert.True(firefox.WaitForExit(5000));
                Assert.Single(Process.GetProcessesByName("firefox"));
            }
            finally
            {
                KillAll("firefox");
            }
        }

        [Fact]
        public void ApplyNowFromTheListMenuAppliesTheSelectedEntry()
        {
            Profile("");
            KillAll("firefox");
            WriteList(Entry(7, "office", "proxy.example:8080"));
            using (MainForm form = Open())
            {
                Get<CheckedListBox>(form, "ckListProxies").SelectedIndex = 0;
                Click(form, "applyNowToolStripMenuItem");
                Assert.Equal("Applied successfully !", Get<ToolStripStatusLabel>(form, "lblStatus").Text);
            }
            Assert.Equal("proxy.example:8080", InternetSettings().GetValue("ProxyServer"));
        }

        [Fact]
        public void EntrySavedWithABlankHttpBoxTurnsTheProxyOffInAllThree()
        {
            string prefs = Profile("user_pref(\"network.proxy.type\", 1);");
            KillAll("firefox");
            InternetSettings().SetValue("ProxyEnable", 1);
            Registry.CurrentUser.OpenSubKey("Software\\DownloadManager", true).SetValue("UseHttpProxy", 1);
            WriteList(Entry(7, "none", ":"));
            using (MainForm form = Open())
            {
                Get<CheckedListBox>(form, "ckListProxies").SelectedIndex = 0;
                Click(form, "btnApply");
            }
            Assert.Equal(0, InternetSettings().GetValue("ProxyEnable"));
            Assert.Equal(0, Registry.CurrentUser.OpenSubKey("Software\\DownloadManager").GetValue("UseHttpProxy"));
            Assert.Contains("user_pref(\"network.proxy.type\", 0);", File.ReadAllText(prefs));
        }

        [Fact]
        public void UsingThePacFileSetsAutoConfigAndRestartsBothBrowsers()
        {
            string prefs = Profile("user_pref(\"network.proxy.type\", 1);\n");
            InternetSettings().SetValue("ProxyEnable", 1);
            KillAll("firefox");
            KillAll("iexplore");
            Process explorer = Process.Start("iexplore.exe");
            Process firefox = Process.Start("firefox.exe");
            try
            {
                WriteList();
                using (MainForm form = Open())
                {
                    Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
                    Application.DoEvents();
                    Assert.Equal(new[] { "Do you want to restart InternetExplorer now?", "Do you want to restart FireFox now?" },
                        Answer(DialogResult.Yes, () => Click(form, "btnUsingAuto")));
                    Assert.Equal("Apply PAC setting success !", Get<ToolStripStatusLabel>(form, "lblStatus").Text);
                }
                string pac = Path.Combine(Utilities.getWindowDirectory(), "proxy.pac");
                Assert.Equal("file://" + pac, InternetSettings().GetValue("AutoConfigURL"));
                Assert.Equal(0, InternetSettings().GetValue("ProxyEnable"));
                Assert.Equal("user_pref(\"network.proxy.type\", 2);\nuser_pref(\"network.proxy.autoconfig_url\",\" file:///" + pac + "\");", File.ReadAllText(prefs));
                Assert.True(explorer.WaitForExit(5000) && firefox.WaitForExit(5000));
                Assert.Single(Process.GetProcessesByName("iexplore"));
                Assert.Single(Process.GetProcessesByName("firefox"));
            }
            finally
            {
                KillAll("firefox");
                KillAll("iexplore");
            }
        }

        [Fact]
        public void DownloadManagerNotInstalledGivesFalse()
        {
            Registry.CurrentUser.DeleteSubKeyTree("Software\\DownloadManager", false);
            try
            {
                Assert.False(IDMPrefrences.setProxyForIDM(new Proxy { httpProxy = "proxy.example:8080", useProxy = true }));
            }
            finally
            {
                Registry.CurrentUser.CreateSubKey("Software\\DownloadManager").Close();
            }
        }
    }
}
