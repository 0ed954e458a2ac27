/*
 * Tests the options dialog, the startup effects of setting.inf and the INFHelper ini routines
 * against real files and the current user's registry. The first two tests rewrite setting.inf
 * beside the executable before they start, so neither depends on what an earlier test left there.
 * The third test works on its own temporary file. The startup test opens the main form several
 * times, and each open is expected to act on whatever setting.inf holds at that moment.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static proxychange.Tests.Helpers;

namespace proxychange.Tests
{
    public class OptionTests
    {
        [Fact]
        public void OptionDialogShowsAndWritesBackSettingInf()
        {
            // The file has no "show window at startup" key, and the dialog is expected to show the
            // hide checkbox unchecked when that key is absent.
            File.WriteAllText(Beside("setting.inf"), "[Change Proxy Setting]\nversion=1.0\ncreate shortcut indesktop=no\nauto startup=yes\n");
            using (frmOption dialog = new frmOption())
            {
                dialog.Show();
                Assert.False(Get<CheckBox>(dialog, "ckCreateShortcut").Checked);
                Assert.True(Get<CheckBox>(dialog, "ckAutoStartup").Checked);
                Assert.False(Get<CheckBox>(dialog, "ckHideWindowWhenStartup").Checked);
                Get<CheckBox>(dialog, "ckCreateShortcut").Checked = true;
                Get<CheckBox>(dialog, "ckHideWindowWhenStartup").Checked = true;
                // Closing writes the settings back. The existing keys are expected to change in
                // place and keep their order, while the new key is appended after "auto startup".
                Click(dialog, "btnClose");
            }
            Assert.Equal("[Change Proxy Setting]\nversion=1.0\ncreate shortcut indesktop=yes\nauto startup=yes\nshow window at startup=yes\n",
                File.ReadAllText(Beside("setting.inf")));
        }

        [Fact]
        public void StartMakesTheShortcutAndTheRunEntryAsSettingInfSays()
        {
            // The shortcut is deleted first, so the later read can only see a file that this start
            // created.
            string shortcut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "proxychange 1.0RC1.lnk");
            File.Delete(shortcut);
            File.WriteAllText(Beside("setting.inf"), "[Change Proxy Setting]\ncreate shortcut indesktop=yes\nauto startup=yes\nshow window at startup=yes\n");
            WriteList();
            // Opening and disposing the main form is enough to apply the settings.
            Open().Dispose();
            Assert.Contains("TargetPath=" + Application.StartupPath + "\\proxychange.exe", File.ReadAllText(shortcut));
            RegistryKey run = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
            // The test expects "show window at startup=yes" to give the "-quiet" argument, and
            // "no" to give the bare path.
            Assert.Equal(Application.StartupPath + "\\proxychange.exe -quiet", run.GetValue("proxychange"));

            File.WriteAllText(Beside("setting.inf"), "[Change Proxy Setting]\ncreate shortcut indesktop=no\nauto startup=yes\nshow window at startup=no\n");
            Open().Dispose();
            Assert.Equal(Application.StartupPath + "\\proxychange.exe", Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run").GetValue("proxychange"));

            File.WriteAllText(Beside("setting.inf"), "[Change Proxy Setting]\nauto startup=no\n");
            Open().Dispose();
            // With "auto startup=no", the Run value must be gone. GetValue returns null for a
            // missing value.
            Assert.Null(Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run").GetValue("proxychange"));
        }

        [Fact]
        public void IniKeysAndSectionsAreListedAndMatchWhateverTheirCase()
        {
            string ini = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The text has spaces around "=", a blank line and an empty section, to check trimming
            // and empty results.
            File.WriteAllText(ini, "[Change Proxy Setting]\nversion = 1.0\nauto startup=yes\n\n[Empty]\n[Other]\nkey=value\n");
            Assert.Equal(new[] { "Change Proxy Setting", "Empty", "Other" }, INFHelper.GetCategories(ini));
            Assert.Equal(new[] { "version", "auto startup" }, INFHelper.GetKeys(ini, "Change Proxy Setting"));
            Assert.Empty(INFHelper.GetKeys(ini, "Empty"));
            // The section and key are matched regardless of case, so "VERSION" finds "version =
            // 1.0" and returns the trimmed "1.0".
            Assert.Equal("1.0", INFHelper.GetIniFileString(ini, "change proxy setting", "VERSION", ""));
            Assert.Equal("none", INFHelper.GetIniFileString(ini, "Other", "missing", "none"));

            INFHelper.WritePrivateProfileString("other", "KEY", "changed", ini);
            INFHelper.WritePrivateProfileString("New", "added", "1", ini);
            // The existing key is matched regardless of case, but its line is rewritten with the
            // caller's spelling "KEY". The unknown section "New" is appended at the end.
            Assert.Equal("[Change Proxy Setting]\nversion = 1.0\nauto startup=yes\n\n[Empty]\n[Other]\nKEY=changed\n[New]\nadded=1\n", File.ReadAllText(ini));
        }
    }
}
