using System;
using System.IO;
using System.Linq;
using Xunit;
using static proxychange.Tests.Helpers;

namespace proxychange.Tests
{
    public class FFPreferencesTests
    {
        [Fact]
        public void PrefsPresentAreReplacedInPlaceAndMissingOnesAppended()
        {
            string prefs = Profile("user_pref(\"network.proxy.http\",\" old.example\");\nuser_pref(\"browser.startup.page\", 3);\nuser_pref(\"network.proxy.http_port\", 1);");
            Assert.True(FFPreferences.setProxy("proxy.example:8080", "localhost;intranet.example"));
            string[] lines = File.ReadAllText(prefs).Split('\n');
            Assert.Equal("user_pref(\"network.proxy.http\",\" proxy.example\");", lines[0]);
            Assert.Equal("user_pref(\"browser.startup.page\", 3);", lines[1]);
            Assert.Equal("user_pref(\"network.proxy.http_port\", 8080);", lines[2]);
            Assert.Equal(new[] {
                "user_pref(\"network.proxy.ssl\",\"proxy.example\");",
                "user_pref(\"network.proxy.ssl_port\", 8080);",
                "user_pref(\"network.proxy.ftp\",\"proxy.example\");",
                "user_pref(\"network.proxy.ftp_port\", 8080);",
                "user_pref(\"network.proxy.gopher\",\" proxy.example\");",
                "user_pref(\"network.proxy.gopher_port\", 8080);",
                "user_pref(\"network.proxy.socks\",\" proxy.example\");",
                "user_pref(\"network.proxy.socks_port\", 8080);",
                "user_pref(\"network.proxy.share_proxy_settings\", true);",
                "user_pref(\"network.proxy.no_proxies_on\",\" localhost,intranet.example\");",
                "user_pref(\"network.proxy.type\", 1);" }, lines.Skip(3));
        }

        [Fact]
        public void EveryLineAfterABlankLineIsCheckedAndBlankLinesGo()
        {
            string prefs = Profile("// Mozilla User Preferences\n\nuser_pref(\"network.proxy.http\",\" old.example\");\n\n\nuser_pref(\"network.proxy.type\", 0);\n");
            FFPreferences.setProxy("proxy.example:8080", "");
            string[] lines = File.ReadAllText(prefs).Split('\n');
            Assert.Equal("user_pref(\"network.proxy.http\",\" proxy.example\");", lines[1]);
            Assert.Equal("user_pref(\"network.proxy.type\", 1);", lines[2]);
            Assert.DoesNotContain("", lines);
            Assert.Single(lines, line => line.Contains("\"network.proxy.http\""));
            Assert.Single(lines, line => line.Contains("\"network.proxy.type\""));
        }

        [Fact]
        public void NoProxyTurnsTheProxyOffAndBlanksTheHosts()
        {
            string prefs = Profile("user_pref(\"network.proxy.http\",\" old.example\");\nuser_pref(\"network.proxy.type\", 1);");
            Assert.True(FFPreferences.noProxy());
            Assert.StartsWith("user_pref(\"network.proxy.http\",\" \");\nuser_pref(\"network.proxy.type\", 0);", File.ReadAllText(prefs));
        }

        [Fact]
        public void PacModeTouchesOnlyTypeAndAutoconfigUrl()
        {
            string before = "user_pref(\"network.proxy.http\",\" old.example\");\nuser_pref(\"network.proxy.autoconfig_url\",\" http://old.example/proxy.pac\");\nuser_pref(\"network.proxy.type\", 1);";
            string prefs = Profile(before);
            Assert.True(FFPreferences.setPacFile("http://pac.example/proxy.pac"));
            Assert.Equal(before.Replace("http://old.example", "http://pac.example").Replace("type\", 1", "type\", 2"), File.ReadAllText(prefs));
        }

        [Fact]
        public void NoProfileOrTwoProfilesRaiseTheirMessages()
        {
            string prefs = Profile("");
            string profiles = Path.GetDirectoryName(Path.GetDirectoryName(prefs));
            Directory.CreateDirectory(Path.Combine(profiles, "second.default"));
            Assert.Equal("There are too many folders contain the default settings found.",
                Assert.Throws<Exception>(() => FFPreferences.noProxy()).Message);
            Directory.Delete(profiles, true);
            Directory.CreateDirectory(profiles);
            Assert.Equal("Could not find the directory containing the default settings.",
                Assert.Throws<Exception>(() => FFPreferences.noProxy()).Message);
        }
    }
}
