/*
 * Drives the automatic-proxy tab of the main form. It adds proxies and bypass URLs, deletes one of
 * each, and saves them to proxy.pac in the Windows directory. It then reopens the form to check
 * that the lists are rebuilt from that file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static proxychange.Tests.Helpers;

namespace proxychange.Tests
{
    public class PacTests
    {
        [Fact]
        public void PacListsAreEditedSavedAndReadBackAtTheNextStart()
        {
            string pac = Path.Combine(Utilities.getWindowDirectory(), "proxy.pac");
            // The PAC file is deleted so the first open loads no earlier lists and the saved
            // content comes only from this test.
            File.Delete(pac);
            WriteList();
            using (MainForm form = Open())
            {
                Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
                Application.DoEvents();
                TextBox proxy = Get<TextBox>(form, "txtProxyAuto"), url = Get<TextBox>(form, "txtUrlNotUseProxyAuto");
                ListBox proxies = Get<ListBox>(form, "lstProxyAuto"), urls = Get<ListBox>(form, "lstUrlNotUseProxyAuto");
                proxy.Text = "a.example:8080";
                url.Text = "intranet.example/*";
                Click(form, "btnAddAuto");
                proxy.Text = "b.example:3128";
                url.Text = "mail.example/*";
                Click(form, "btnAddAuto");
                proxy.Text = " c.example:1 ";
                Click(form, "btnAddAuto");

                proxies.SelectedIndex = 2;
                // Selecting an entry copies it back into the text box already trimmed, so "
                // c.example:1 " was stored as "c.example:1".
                Assert.Equal("c.example:1", proxy.Text);
                Click(form, "deleteToolStripMenuItem");
                urls.SelectedIndex = 1;
                Assert.Equal("mail.example/*", url.Text);
                Click(form, "deleteToolStripMenuItem1");

                // Saving is expected to raise exactly one message box, "Success", which the test
                // answers with OK.
                Assert.Equal(new[] { "Success" }, Answer(DialogResult.OK, () => Click(form, "btnSaveEditAuto")));
            }
            // Each kept URL becomes a shExpMatch line returning DIRECT, and the proxies are joined
            // as "PROXY a; PROXY b".
            Assert.Equal("function FindProxyForURL(url, host) {\nif (shExpMatch(url,\"intranet.example/*\")) {return \"DIRECT\";}\nreturn \"PROXY a.example:8080; PROXY b.example:3128\";\n}",
                File.ReadAllText(pac));
            using (MainForm form = Open())
            {
                // The reloaded second entry is expected with two leading spaces, as read back from
                // the saved return line.
                Assert.Equal(new[] { "a.example:8080", "  b.example:3128" }, Get<ListBox>(form, "lstProxyAuto").Items.Cast<string>());
                Assert.Equal(new[] { "intranet.example/*" }, Get<ListBox>(form, "lstUrlNotUseProxyAuto").Items.Cast<string>());
            }
        }
    }
}
