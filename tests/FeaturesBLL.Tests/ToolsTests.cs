/*
 * Checks the Tools helpers with one fact per test. Each test compares a call's result with a value
 * built by hand or taken from the system clock and time zone. Parallel runs are switched off for
 * the whole assembly, so this file also governs the Operation and LogHelper tests.
 */
using System;
using System.Collections.Generic;
using FeaturesBLL.Tool;
using Xunit;

// ToDateTime's test changes the local time zone, so no test runs beside it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FeaturesBLL.Tests
{
    /// <summary>
    /// Tools 的测试。
    /// </summary>
    public class ToolsTests
    {
        [Fact]
        public void ToDateTimeGivesLocalTimeOfTimestamp()
        {
            // The first check uses the framework's own conversion in the current zone as the
            // reference.
            Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(86400).LocalDateTime, Tools.ToDateTime(86400));
            string zone = Environment.GetEnvironmentVariable("TZ");
            try
            {
                // 2024-07-01 00:00 UTC is 02:00 in Berlin's summer time, not 01:00 as in January 1970.
                Environment.SetEnvironmentVariable("TZ", "Europe/Berlin");
                // TimeZoneInfo caches the local zone, and clearing that cache makes the changed TZ
                // take effect.
                TimeZoneInfo.ClearCachedData();
                Assert.Equal(new DateTime(2024, 7, 1, 2, 0, 0), Tools.ToDateTime(1719792000));
            }
            finally
            {
                // This runs in finally, so the original zone comes back even after a failed
                // assertion. A null value removes TZ again, and clearing the cache drops the zone
                // set for the test.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void HumanReadableFilesizePicksUnit()
        {
            Assert.Equal("512B", Tools.HumanReadableFilesize(512));
            // 1536 bytes is 1.5 KB, so the expected "2KB" shows the size rounded to a whole number
            // with no decimals.
            Assert.Equal("2KB", Tools.HumanReadableFilesize(1536));
            Assert.Equal("3MB", Tools.HumanReadableFilesize(3 * 1024 * 1024));
        }

        [Fact]
        public void CastGivesAnonymousType()
        {
            object obj = new { Name = "a", Count = 2 };
            // The second argument only supplies the type. The result carries obj's Count of 2, not
            // the example's 0, and is typed so that value.Count compiles.
            var value = Tools.Cast(obj, new { Name = "", Count = 0 });
            Assert.Equal(2, value.Count);
        }

        [Fact]
        public void ObjectToMapLeavesOutNullProperties()
        {
            var map = Tools.ObjectToMap(new { Name = "a", Count = 2, Empty = (string)null });
            // Values come back as strings, so Count 2 becomes "2". The null property is absent,
            // not stored with a null value.
            Assert.Equal(new Dictionary<string, string> { { "Name", "a" }, { "Count", "2" } }, map);
        }

        [Fact]
        public void SqlNullReplacesOnlyNull()
        {
            // Null becomes a single space, not an empty string.
            Assert.Equal(" ", Tools.SqlNull(null));
            Assert.Equal("x", Tools.SqlNull("x"));
        }

        [Fact]
        public void GetIntTypeTellsInts()
        {
            Assert.True(Tools.GetIntType("42"));
            Assert.False(Tools.GetIntType("4.2"));
        }

        [Fact]
        public void HandleMovesCurrentYearBothWays()
        {
            // Handle offsets DateTime.Now's year by the argument in either direction and returns
            // the year as text.
            Assert.Equal((DateTime.Now.Year + 3).ToString(), Tools.Handle(3));
            Assert.Equal((DateTime.Now.Year - 2).ToString(), Tools.Handle(-2));
        }

        [Fact]
        public void StrToArrayDropsEmptyParts()
        {
            // Empty pieces between doubled separators and after the trailing one are dropped, so
            // "a,,b," gives two items.
            Assert.Equal(new[] { "a", "b" }, Tools.StrToArray("a,,b,", ","));
        }

        [Fact]
        public void StringformatKeepsShortTextAndCutsLongText()
        {
            // A 26-letter string is cut to its first 18 letters plus "...". A 10-character Chinese
            // string is cut to 9 characters, while 7 Chinese characters are kept whole.
            Assert.Equal("short", Tools.stringformat("short"));
            Assert.Equal("abcdefghijklmnopqr...", Tools.stringformat("abcdefghijklmnopqrstuvwxyz"));
            Assert.Equal("一二三四五六七八九...", Tools.stringformat("一二三四五六七八九十"));
            Assert.Equal("一二三四五六七", Tools.stringformat("一二三四五六七"));
        }

        [Fact]
        public void DelArraySameKeepsFirstOfEach()
        {
            // The output keeps the order of first occurrence: b, a, c, not sorted order.
            Assert.Equal(new[] { "b", "a", "c" }, Tools.DelArraySame(new[] { "b", "a", "b", "c", "a" }));
        }
    }
}
