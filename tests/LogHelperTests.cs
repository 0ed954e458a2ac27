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
    }
}
