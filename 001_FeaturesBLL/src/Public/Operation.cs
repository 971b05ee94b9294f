/*
 * Works with six-digit date text read as two-digit year, month and day, with the year always taken
 * as 20yy. Strings become DateTime values by prefixing "20". DateTime values become strings again
 * by splitting the default ToString text on a space and then on '/', keeping the last two digits
 * of the first part as the year and padding month and day through StrModify. The remaining methods
 * count days between two dates or within a month.
 */
using System;
using System.Globalization;

namespace FeaturesBLL.Public
{
    /// <summary>
    /// 运算类
    /// </summary>
    public class Operation
    {
        /// <summary>
        /// 根据月份日期补0
        /// </summary>
        /// <param name="str">月份日期</param>
        /// <returns>补0后的月份日期</returns>
        public string StrModify(string str)
        {
            // One-digit values gain a leading zero, so "7" becomes "07" while "12" is returned
            // unchanged; text that is not an integer makes Convert.ToInt32 throw.
            if (Convert.ToInt32(str) < 10)
            {
                return "0" + str;
            }
            else
            {
                return str;
            }
        }

        /// <summary>
        /// 查询某天的日期
        /// </summary>
        /// <param name="date">日期</param>
        /// <param name="figure">天数</param>
        /// <returns>天</returns>
        public string GetDate(string date, int figure)
        {
            string year = date.Substring(0, 2);
            string month = date.Substring(2, 2);
            string day = date.Substring(4, 2);
            string toDay = "";//其他日期
            string[] arr1;
            string[] arr2;

            // Example: "240131" with figure 1 builds "2024-01-31 0:00:00", which AddDays moves to
            // 1 February 2024.
            DateTime time = Convert.ToDateTime("20" + year + "-" + month + "-" + day + " 0:00:00");
            time = time.AddDays(figure);
            arr1 = time.ToString().Split(' ');
            arr2 = arr1[0].Split('/');
            // With a date part such as "2024/2/1", arr2 is {"2024","2","1"}, giving "24"+"02"+"01"
            // = "240201"; this needs the culture's short date to start with a four-digit year and
            // use '/'.
            toDay = arr2[0].Substring(2, 2) + StrModify(arr2[1]) + StrModify(arr2[2]);
            return toDay;
        }

        /// <summary>
        /// 查询某天的日期
        /// </summary>
        /// <param name="figure">天数</param>
        public string GetDate(int figure)
        {
            string toDay = "";
            string[] arr1;
            string[] arr2;

            // Uses local time, so 0 gives today and -1 gives yesterday by the machine's clock.
            DateTime now = DateTime.Now;
            now = now.AddDays(figure);
            arr1 = now.ToString().Split(' ');
            arr2 = arr1[0].Split('/');
            toDay = arr2[0].Substring(2, 2) + StrModify(arr2[1]) + StrModify(arr2[2]);
            return toDay;
        }

        /// <summary>
        /// 某天的日期
        /// </summary>
        /// <param name="figure">天数</param>
        public DateTime GetDateTime(int figure)
        {
            string[] arr1;
            string[] arr2;

            DateTime now = DateTime.Now;
            now = now.AddDays(figure);
            arr1 = now.ToString().Split(' ');
            arr2 = arr1[0].Split('/');
            // The six-digit text is read back as yyMMdd with the year taken as 20yy, so the result
            // is that day at midnight.
            DateTime time = DateTime.ParseExact("20" + arr2[0].Substring(2, 2) + StrModify(arr2[1]) + StrModify(arr2[2]), "yyyyMMdd", CultureInfo.InvariantCulture);
            return time;
        }

        /// <summary>
        /// 计算两个时间相差的天数
        /// </summary>
        public int GetDays(DateTime One, DateTime Two)
        {
            // Rebuilding each value from year, month and day drops the time of day, so the count
            // is whole calendar days, negative when Two is earlier; 23:00 on the 1st to 01:00 on
            // the 3rd gives 2.
            DateTime StartTime = Convert.ToDateTime(string.Format("{0}-{1}-{2}", One.Year, One.Month, One.Day));
            DateTime lastTime = Convert.ToDateTime(string.Format("{0}-{1}-{2}", Two.Year, Two.Month, Two.Day));
            int n = (lastTime - StartTime).Days;
            return n;
        }

        /// <summary>
        /// 获取时间月份总天数
        /// </summary>
        public int GetDateDay(string date)
        {
            string year = date.Substring(0, 2);
            string month = date.Substring(2, 2);
            string day = date.Substring(4, 2);

            DateTime time = Convert.ToDateTime("20" + year + "-" + month + "-" + day + " 0:00:00");
            // Only year and month matter, though the day must still be valid; "240215" yields 29.
            int n = DateTime.DaysInMonth(time.Year, time.Month);
            return n;
        }

        /// <summary>
        /// 相差天数
        /// </summary>
        public int DifferenceDay(string date, string Date)
        {
            string year = date.Substring(0, 2);
            string month = date.Substring(2, 2);
            string day = date.Substring(4, 2);

            string Year = Date.Substring(0, 2);
            string Month = Date.Substring(2, 2);
            string Day = Date.Substring(4, 2);
            DateTime time = Convert.ToDateTime("20" + year + "-" + month + "-" + day + " 0:00:00");
            DateTime Time = Convert.ToDateTime("20" + Year + "-" + Month + "-" + Day + " 0:00:00");
            // The first date minus the second: ("240301","240228") gives 2, since 2024 is a leap
            // year.
            int Num = (time - Time).Days;
            return Num;
        }
    }
}
