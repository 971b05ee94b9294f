/*
 * Checks LogHelper's file output. Each test writes a fresh GUID message, then reads the file it
 * expects under the app's Logs folder and looks for the formatted entry. The unique message lets a
 * check pass even when the file already holds older entries. Paths for the current day are built
 * from DateTime.Now at read time.
 */
using System;
using System.IO;
using FeaturesBLL.Tool;
using Xunit;

namespace FeaturesBLL.Tests
{
    /// <summary>
    /// LogHelper 的测试，放在一个类中，以免两个测试同时写一个文件。
    /// </summary>
    public class LogHelperTests
    {
        /// <summary>
        /// The tests expect LogHelper to write under this folder of the app base directory, not
        /// under the working directory.
        /// </summary>
        private static readonly string LogDir = AppDomain.CurrentDomain.BaseDirectory + "Logs\\";

        [Theory]
        [InlineData(LogHelper.LogType.normal, "normal")]
        [InlineData(LogHelper.LogType.warning, "warning")]
        [InlineData(LogHelper.LogType.error, "error")]
        public void WriteTextLogPutsEachLevelInItsOwnFile(LogHelper.LogType type, string file)
        {
            string message = Guid.NewGuid().ToString();
            LogHelper.WriteTextLog(type, "Level", message);

            // Each level goes to a file named after that level, inside a folder for the day. The
            // plain overloads instead write one .Log.txt file per day directly in Logs.
            string path = LogDir + DateTime.Now.ToString("yyyy-MM-dd") + "\\" + file + ".txt";
            Assert.Contains(" Action:Level Message:" + message, File.ReadAllText(path));
        }

        [Fact]
        public void WriteTextLogWritesTodaysLogFile()
        {
            string message = Guid.NewGuid().ToString();
            LogHelper.WriteTextLog("Today", message);

            string text = File.ReadAllText(LogDir + DateTime.Now.ToString("yyyy-MM-dd") + ".Log.txt");
            // Labels are padded to one width and lines are joined by CRLF.
            Assert.Contains("Action:  Today\r\nMessage: " + message, text);
        }

        [Fact]
        public void WriteTextLogWithTimeWritesThatDaysFile()
        {
            string message = Guid.NewGuid().ToString();
            DateTime time = new DateTime(2001, 2, 3, 4, 5, 6);
            LogHelper.WriteTextLog("Past", message, time);

            // A supplied time picks the file by that time's date, not by today's date.
            string text = File.ReadAllText(LogDir + "2001-02-03.Log.txt");
            // The expected text formats the time with DateTime's default ToString, so it matches
            // whatever culture the logger and the test share.
            Assert.Contains("Time:    " + time + "\r\nAction:  Past\r\nMessage: " + message, text);
        }

        [Fact]
        public void TextAdditionalAppendsOrReturnsFalse()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "first\r\n");

            Assert.True(LogHelper.TextAdditional(path, "second"));
            Assert.Equal("first\r\nsecond\r\n", File.ReadAllText(path));
            // Combining parts under a file path gives a directory that cannot exist.
            // TextAdditional must report false here rather than throw.
            Assert.False(LogHelper.TextAdditional(Path.Combine(path, "missing", "x.txt"), "text"));
            File.Delete(path);
        }
    }
}
