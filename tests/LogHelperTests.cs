using System;
using System.IO;
using Xunit;
using static proxychange.Tests.Helpers;

namespace proxychange.Tests
{
    public class LogHelperTests
    {
        [Fact]
        public void LogGoesIntoErrorLogBesideTheExeWithTheTime()
        {
            string stamp = DateTime.Now.ToString("dd:MM:yyyy");
            logHelper.logTransaction("proxy list unreadable");
            string log = File.ReadAllText(Beside("error.log"));
            Assert.Contains(stamp, log);
            Assert.Contains("proxy list unreadable", log);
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
