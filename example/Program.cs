/*
 * Shifts a yyMMdd date code by a day count taken from the command line, using Operation, and
 * prints the new code, the length of the input's month and the gap between the two codes. It then
 * logs the sum and echoes the new code inside a WebBaseResponse. Missing or non-integer arguments
 * print usage and exit with 1.
 */
using System;
using System.Globalization;
using FeaturesBLL.Public;
using FeaturesBLL.Tool;
using Models.Http;

namespace Example
{
    /// <summary>
    /// 示例：以调用方的身份使用两个部分
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            CultureInfo.CurrentCulture = new CultureInfo("zh-CN");
            // The length check runs first, so args[1] is read only when it exists.
            if (args.Length < 2 || !Tools.GetIntType(args[1]))
            {
                Console.WriteLine("Usage: dotnet run --project example -- CODE DAYS (CODE yyMMdd, DAYS a whole number)");
                return 1;
            }
            Operation operation = new Operation();
            string code = operation.GetDate(args[0], int.Parse(args[1]));
            Console.WriteLine("Code " + args[1] + " days on: " + code);
            Console.WriteLine("Days in the month of " + args[0] + ": " + operation.GetDateDay(args[0]));
            // DifferenceDay counts from its second code to its first, so this prints DAYS again.
            Console.WriteLine("Days from " + args[0] + " to " + code + ": " + operation.DifferenceDay(code, args[0]));
            LogHelper.WriteTextLog("Example", args[0] + " + " + args[1] + " days = " + code);
            WebBaseResponse response = new WebBaseResponse { Result = true, Message = "OK", Content = code };
            Console.WriteLine("Response: Result=" + response.Result + ", Message=" + response.Message + ", Content=" + response.Content);
            return 0;
        }
    }
}
