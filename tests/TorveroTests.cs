/*
 * Checks that clsLog.Log, once TrPublic.AppPath points at a fresh temporary folder, writes a
 * "[Test] [hello]" entry into that folder's Log file named after today's date.
 */
using System;
using System.IO;
using Torvero;
using Xunit;

namespace SmartCheck.Tests
{
    public class TorveroTests
    {
        [Fact]
        public void Log_WritesTheDayFile()
        {
            string sDir = Path.Combine(Path.GetTempPath(), "trlog" + Guid.NewGuid().ToString("N"));
            // The folder name carries a new GUID, so no earlier run can have left a log file
            // there, and any matching text must come from this call.
            TrPublic.AppPath = sDir;
            clsLog.Log("Test", "hello");
            string sFile = Path.Combine(sDir, "Log", DateTime.Now.ToString("yyyy.MM.dd") + ".Log");
            Assert.Contains("[Test] [hello]", File.ReadAllText(sFile));
        }
    }
}
