using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static proxychange.Tests.Helpers;

namespace proxychange.Tests
{
    public class LogHelperTests
    {
        [Fact]
        public void LogGoesIntoErrorLogBesideTheExeWithTheTime()
        {
            DateTime before = DateTime.Now;
            logHelper.logTransaction("proxy list unreadable");
            string log = File.ReadAllText(Beside("error.log"));
            Assert.Contains(" \n proxy list unreadable", log);
            // A 24-hour clock: at 14:05 the entry reads 14:05, not 02:05.
            Assert.True(log.Contains(before.ToString("dd:MM:yyyy HH:mm")) || log.Contains(DateTime.Now.ToString("dd:MM:yyyy HH:mm")));
        }

        [Fact]
        public void LogPast100MegabytesIsRenamedBesideItAndANewOneBegun()
        {
            using (FileStream big = File.Create(Beside("error.log")))
                big.SetLength(101L * 1048576);
            foreach (string old in Directory.GetFiles(Application.StartupPath, "error_*.log"))
                File.Delete(old);
            logHelper.logTransaction("after rotation");
            string backup = Assert.Single(Directory.GetFiles(Application.StartupPath, "error_*.log"));
            Assert.Equal(101L * 1048576, new FileInfo(backup).Length);
            File.Delete(backup);
            Assert.Contains("after rotation", File.ReadAllText(Beside("error.log")));
            Assert.True(new FileInfo(Beside("error.log")).Length < 1000);
        }

        [Fact]
        public void FileSizeIsGivenInTheLargestUnitReached()
        {
            Assert.Equal(2m, logHelper.GetFileSize(2147483648L));
            Assert.Equal(1.5m, logHelper.GetFileSize(1572864L));
            Assert.Equal(2.5m, logHelper.GetFileSize(2560L));
            Assert.Equal(1000m, logHelper.GetFileSize(1000L));
            Assert.Equal(0m, logHelper.GetFileSize(-5L));
        }
    }
}
