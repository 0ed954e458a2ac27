using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace proxychange.Tests
{
    static class Helpers
    {
        public static string Beside(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static string Entry(int id, string name, string http)
        {
            return "<Proxy><id>" + id + "</id><name>" + name + "</name><httpProxy>" + http + "</httpProxy><useProxyForAllProtocol>yes</useProxyForAllProtocol>"
                + "<sslProxy>" + http + "</sslProxy><ftpProxy>" + http + "</ftpProxy><gopherProxy>" + http + "</gopherProxy><socksProxy>" + http + "</socksProxy>"
                + "<addressNotUseProxy>localhost</addressNotUseProxy></Proxy>";
        }

        public static void WriteList(params string[] entries)
        {
            File.WriteAllText(Beside("ProxyList.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<ProxyList>" + string.Join("", entries) + "</ProxyList>");
        }

        /// <summary>Points the roaming application data folder at a new folder holding one Firefox profile; returns its prefs.js.</summary>
        public static string Profile(string prefs)
        {
            string data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string profile = Path.Combine(data, "Mozilla", "Firefox", "Profiles", "test.default");
            Directory.CreateDirectory(profile);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", data);
            File.WriteAllText(Path.Combine(profile, "prefs.js"), prefs);
            return Path.Combine(profile, "prefs.js");
        }

        public static void KillAll(string name)
        {
            foreach (Process process in Process.GetProcessesByName(name))
            {
                process.Kill();
                process.WaitForExit(5000);
            }
        }

        public static MainForm Open(string argument = "")
        {
            MainForm form = new MainForm(argument);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void Click(object owner, string field)
        {
            object item = Get<object>(owner, field);
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Runs the action, answering each message box it opens; returns their texts.</summary>
        public static List<string> Answer(DialogResult answer, Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (box.GetType().Name != "MessageBoxForm" || !box.Visible || box.DialogResult != DialogResult.None)
                        continue;
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }
    }
}
