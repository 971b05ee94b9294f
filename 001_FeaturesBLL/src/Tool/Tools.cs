/*
 * Static helpers that convert and format values: Unix seconds to a local DateTime, byte counts to
 * unit strings, objects to name/value dictionaries, splitting and truncating strings, and removing
 * duplicate strings while keeping their order. Each method works only on its own arguments with no
 * shared state, except that ToDateTime uses the local time zone and Handle reads the system clock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FeaturesBLL.Tool
{
    /// <summary>
    /// 小工具
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// 时间戳转为C#格式时间
        /// </summary>
        /// <param name="TimeStamps">Unix时间戳格式</param>
        /// <returns>C#格式时间</returns>
        public static DateTime ToDateTime(long TimeStamps)
        {
            // Unix timestamp is seconds past epoch
            DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Appending seven zeros multiplies the seconds by 10,000,000, the number of
            // 100-nanosecond ticks in a second; for example 1 becomes 10000000 ticks, one second
            // after the epoch.
            long lTime = long.Parse(TimeStamps + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            // The UTC result is converted to the machine's local time zone before it is returned.
            return dtStart.Add(toNow).ToLocalTime();
        }

        /// <summary>
        /// 利用更个数的单位对文件的尺寸进行处理
        /// </summary>
        /// <param name="size">size为文件的尺寸</param>
        /// <returns>返回经过转换的文件尺寸</returns>
        public static string HumanReadableFilesize(double size)
        {
            string[] units = new string[] { "B", "KB", "MB", "GB", "TB", "PB" };
            double mod = 1024.0;
            int i = 0;
            // Divides by 1024 until the value is under 1024, counting the steps to pick the unit.
            // For example 1536 becomes 1.5 with i = 1, then Math.Round rounds half to even to give
            // 2, returning "2KB".
            while (size >= mod)
            {
                size /= mod;
                i++;
            }
            return Math.Round(size) + units[i];
        }

        /// <summary>
        /// 转换扩行
        /// </summary>
        /// <typeparam name="T">泛型类型</typeparam>
        /// <param name="obj">数据源</param>
        /// <param name="type">匿名类对象</param>
        /// <returns>转换后结果</returns>
        public static T Cast<T>(object obj, T type)
        {
            // The second argument is never read; it only lets the compiler infer T, for instance
            // from a sample anonymous object. The cast throws InvalidCastException if obj is not a
            // T.
            return (T)obj;
        }

        /// <summary>
        /// 对象转字典
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>字典</returns>
        public static Dictionary<string, string> ObjectToMap(Object obj)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            // GetType throws NullReferenceException when obj is null.
            Type t = obj.GetType();
            PropertyInfo[] pi = t.GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (PropertyInfo p in pi)
            {
                MethodInfo mi = p.GetGetMethod();
                if (mi != null && mi.IsPublic)
                {
                    // Properties whose getter returns null are left out of the map; the rest are
                    // stored as ToString text under the property name. The getter runs twice, once
                    // for the check and once for the value.
                    if (mi.Invoke(obj, new Object[] { }) != null)
                    {
                        map.Add(p.Name, mi.Invoke(obj, new Object[] { }).ToString());
                    }
                }
            }
            return map;
        }

        /// <summary>
        /// Sql Null处理
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object SqlNull(object obj)
        {
            // Null becomes a single-space string; any other value, including an empty string or
            // DBNull, is returned unchanged.
            if (obj == null)
            {
                return " ";
            }
            else
            {
                return obj;
            }
        }

        /// <summary>
        /// 判断给定字符串是否可以转为整数类型
        /// </summary>
        /// <param name="vl"></param>
        /// <returns></returns>
        public static bool GetIntType(string vl)
        {
            int val;
            // True only when the text parses as a 32-bit int under the current culture; null,
            // empty, decimal and out-of-range text all give false.
            return int.TryParse(vl, out val);
        }

        /// <summary>
        /// 年份处理
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public static string Handle(int year = 0)
        {
            int Year = 0;
            // Both branches give the current year plus year: year = 3 adds 3, year = -2 subtracts
            // 2, and the default 0 returns the current year.
            if (year > 0)
            {
                Year = DateTime.Now.Year + year;
            }
            else
            {
                Year = DateTime.Now.Year - Math.Abs(year);
            }

            return Year.ToString();

        }

        /// <summary>
        /// 字符串转换为数组
        /// </summary>
        /// <param name="str">要转换的字符串</param>
        /// <param name="separator">分割符</param>
        /// <returns></returns>
        public static string[] StrToArray(string str, string separator)
        {
            // Empty pieces are dropped, so "a,,b," split on "," gives {"a","b"}, and an empty
            // input gives an empty array.
            string[] res = str.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            return res;

        }

        /// <summary>
        /// 控件字符串过长
        /// </summary>
        /// <param name="str">要处理的字符串</param>
        /// <param name="n">控制位置</param>
        /// <returns></returns>
        public static string stringformat(string str, int n = 18)
        {
            // The string is returned unchanged when its weighted width is at most n; otherwise it
            // is cut and "..." is added.
            string tempStr = string.Empty;
            int tempCount = 0;
            // This check counts as the loop does: 2 for characters in the range tested below, 1 for
            // all others.
            if (str.Length + str.Count(c => (c >= 19968) && (c <= 40869)) <= n)
                return str;
            else
            {
                char[] stringChar = str.ToCharArray();

                // Characters are added while the running width is below n, so a 2-width character
                // added at width n-1 ends the cut at n+1. For example, n = 4 and "abcdef" keeps
                // "abcd" and returns "abcd...".
                for (int i = 0; (i < stringChar.Length) && (tempCount < n); i++)
                {
                    if ((stringChar[i] >= 19968) && (stringChar[i] <= 40869))
                    {
                        tempStr += stringChar[i].ToString();

                        tempCount = tempCount + 2;
                    }
                    else
                    {
                        tempStr += stringChar[i].ToString();
                        tempCount++;
                    }
                }
                return tempStr + "...";
            }
        }

        /// <summary>
        /// 删除数组中重复值
        /// </summary>
        /// <param name="TempArray"></param>
        /// <returns></returns>
        public static string[] DelArraySame(string[] TempArray)
        {
            // Contains does a linear Equals search, so the first occurrence of each value keeps
            // its position: {"a","b","a"} gives {"a","b"}, and repeated nulls are kept once.
            ArrayList temp = new ArrayList();
            for (int i = 0; i < TempArray.Length; i++)
            {
                if (!temp.Contains(TempArray[i]))
                {
                    temp.Add(TempArray[i]);
                }
            }

            // Passing typeof(string) makes ToArray build a real string[], so the cast succeeds.
            string[] back = (string[])temp.ToArray(typeof(string));
            return back;
        }
    }
}
