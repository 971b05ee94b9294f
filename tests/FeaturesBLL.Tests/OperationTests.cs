/*
 * Pins Operation's arithmetic on yyMMdd date codes: zero padding, shifting codes or today by a
 * number of days, month lengths and day gaps. The constructor sets zh-CN, and xUnit builds a new
 * instance for every test method, so each test runs under that culture.
 */
using System;
using System.Globalization;
using FeaturesBLL.Public;
using Xunit;

namespace FeaturesBLL.Tests
{
    /// <summary>
    /// Operation 的测试；Operation 按 zh-CN 的年/月/日格式读日期。
    /// </summary>
    public class OperationTests
    {
        private readonly Operation operation = new Operation();

        public OperationTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("zh-CN");
        }

        [Fact]
        public void StrModifyPadsOnlyBelowTen()
        {
            Assert.Equal("05", operation.StrModify("5"));
            Assert.Equal("10", operation.StrModify("10"));
            Assert.Equal("12", operation.StrModify("12"));
        }

        [Fact]
        public void GetDateMovesCodeAcrossMonthAndYearEnds()
        {
            // The cases cross a year end in both directions and the end of a leap-year February.
            Assert.Equal("250101", operation.GetDate("241231", 1));
            Assert.Equal("240301", operation.GetDate("240228", 2));
            Assert.Equal("241231", operation.GetDate("250101", -1));
        }

        [Fact]
        public void GetDateFromTodayGivesCodeOfThatDay()
        {
            Assert.Equal(DateTime.Today.AddDays(-3).ToString("yyMMdd"), operation.GetDate(-3));
        }

        [Fact]
        public void GetDateTimeGivesDayAtMidnightAcrossMonth()
        {
            // The days left in this month plus two always land in the next month. For example, on
            // the 30th of a 31-day month this is 31 - 30 + 2 = 3 days. DateTime.Today carries no
            // time, so the expected value is midnight.
            int days = DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month) - DateTime.Today.Day + 2;
            Assert.Equal(DateTime.Today.AddDays(days), operation.GetDateTime(days));
        }

        [Fact]
        public void GetDaysIgnoresTimeOfDay()
        {
            // These two times are only two hours apart but count as one day, so GetDays compares
            // calendar dates, not elapsed time.
            Assert.Equal(1, operation.GetDays(new DateTime(2024, 3, 1, 23, 0, 0), new DateTime(2024, 3, 2, 1, 0, 0)));
        }

        [Fact]
        public void GetDateDayGivesDaysInCodesMonth()
        {
            // A code in a leap-year February gives 29.
            Assert.Equal(29, operation.GetDateDay("240215"));
        }

        [Fact]
        public void DifferenceDayCountsFromSecondCodeToFirst()
        {
            // Putting the later code first gives a positive count: 10 - 1 = 9.
            Assert.Equal(9, operation.DifferenceDay("240310", "240301"));
        }
    }
}
