/*
 * Writes timestamped log text to files under a Logs folder in the application's base directory,
 * creating the folders and files it needs. The level-based overload also echoes each entry to the
 * console in a colour per level, and splits entries into one file per level inside a folder for
 * each day. The two action/message overloads append multi-line blocks to one file per day, named
 * from the current clock or from a time the caller gives. TextAdditional appends a raw UTF-8 line
 * to any path and reports success as a bool instead of throwing. No state is kept between calls:
 * each call opens, writes and closes its own file.
 */
using System;
using System.IO;
using System.Text;

namespace FeaturesBLL.Tool
{
    /// <summary>
    /// 日志写入类。
    /// </summary>
    public static class LogHelper
    {
        /// <summary>
        /// 写入日志
        /// </summary>
        /// <param name="strMessage">文本内容</param>
        public static void WriteTextLog(LogType type, string action, string strMessage)
        {
            // This clock reading names the day's subfolder, so all levels written on the same day
            // share one folder under Logs.
            DateTime date = DateTime.Now;
            string DirPath = AppDomain.CurrentDomain.BaseDirectory + "Logs\\" + date.ToString("yyyy-MM-dd") + "\\"; //日志目录
            if (!Directory.Exists(DirPath))
            {
                Directory.CreateDirectory(DirPath);
            }
            string fileName;
            StringBuilder logText = new StringBuilder();
            logText.Append(DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss]"));
            // A null or empty action leaves out the Action part, so the line holds only the
            // bracketed time and the Message.
            if (!string.IsNullOrEmpty(action))
            {
                logText.Append(" Action:" + action);
            }
            logText.Append(" Message:" + strMessage);
            // The level picks both the file name and the console colour. Any value other than
            // normal or warning, including an undefined integer cast to LogType, falls to the
            // error branch.
            if (type == LogType.normal)
            {
                fileName = "normal";
                ConsoleSetColor(logText.ToString(), ConsoleColor.White);
            }
            else if (type == LogType.warning)
            {
                fileName = "warning";
                ConsoleSetColor(logText.ToString(), ConsoleColor.Yellow);
            }
            else
            {
                ConsoleSetColor(logText.ToString(), ConsoleColor.Red);
                fileName = "error";
            }
            string pathString = DirPath + fileName + ".txt";
            StreamWriter sw;
            // A missing file is created here and an existing one is appended to, so a level's
            // entries build up in order within the day.
            if (!System.IO.File.Exists(pathString)) //如果不存在则创建文件
            {
                sw = System.IO.File.CreateText(pathString);
            }
            else //如果存在则直接
            {
                sw = System.IO.File.AppendText(pathString);
            }
            sw.WriteLine(logText.ToString());
            // Closing flushes the text and releases the file so the next call can open it again.
            sw.Close();
        }

        /// <summary>
        /// 控制台字符颜色设置
        /// </summary>
        /// <param name="msg">输出文本</param>
        /// <param name="color">颜色</param>
        private static void ConsoleSetColor(string msg, ConsoleColor color)
        {
            // The colour is set but not restored, so later console output keeps it until something
            // else changes it.
            Console.ForegroundColor = color;
            Console.WriteLine(msg);
        }


        #region 写入日志
        /// <summary>
        /// 写入日志
        /// </summary>
        /// <param name="action">方法名称</param>
        /// <param name="strMessage">表示记录</param>
        public static void WriteTextLog(string action, string strMessage)
        {
            // Unlike the level-based overload, this writes nothing to the console and keeps every
            // entry of a day in one flat file named <date>.Log.txt directly under Logs.
            string DirPath = AppDomain.CurrentDomain.BaseDirectory + "Logs\\";
            if (!Directory.Exists(DirPath))
            {
                Directory.CreateDirectory(DirPath);
            }
            DateTime date = DateTime.Now;
            string pathString = DirPath + date.ToString("yyyy-MM-dd") + ".Log.txt";
            StringBuilder logText = new StringBuilder();
            // Each entry is a block of the time in the current culture's default format, the
            // action, the message and a dashed separator followed by a blank line; WriteLine adds
            // one more line break.
            logText.Append("Time:    " + date.ToString() + "\r\n");
            logText.Append("Action:  " + action + "\r\n");
            logText.Append("Message: " + strMessage + "\r\n");
            logText.Append("-----------------------------------------------------------" + "\r\n" + "\r\n");
            StreamWriter sw;
            if (!System.IO.File.Exists(pathString)) //如果不存在则创建文件
            {
                sw = System.IO.File.CreateText(pathString);
            }
            else //如果存在则直接
            {
                sw = System.IO.File.AppendText(pathString);
            }
            sw.WriteLine(logText.ToString());
            sw.Close();
        }

        /// <summary>
        /// 写入日志
        /// </summary>
        /// <param name="action">方法名称</param>
        /// <param name="strMessage">表示记录</param>
        public static void WriteTextLog(string action, string strMessage, DateTime time)
        {
            string DirPath = AppDomain.CurrentDomain.BaseDirectory + "Logs\\";
            if (!Directory.Exists(DirPath))
            {
                Directory.CreateDirectory(DirPath);
            }
            // The file name and the Time line both come from the given time, so an entry for an
            // earlier date goes into that date's file rather than today's.
            string pathString = DirPath + time.ToString("yyyy-MM-dd") + ".Log.txt";
            StringBuilder logText = new StringBuilder();
            logText.Append("Time:    " + time.ToString() + "\r\n");
            logText.Append("Action:  " + action + "\r\n");
            logText.Append("Message: " + strMessage + "\r\n");
            logText.Append("-----------------------------------------------------------" + "\r\n" + "\r\n");
            StreamWriter sw;
            if (!System.IO.File.Exists(pathString)) //如果不存在则创建文件
            {
                sw = System.IO.File.CreateText(pathString);
            }
            else //如果存在则直接
            {
                sw = System.IO.File.AppendText(pathString);
            }
            sw.WriteLine(logText.ToString());
            sw.Close();
        }

        /// <summary>
        /// 文本追加
        /// </summary>
        /// <param name="path">物理路径</param>
        /// <param name="text">文本</param>
        /// <returns></returns>
        public static bool TextAdditional(string path, string text)
        {
            FileStream fs = null;

            // Encoding.UTF8.GetBytes adds no byte order mark, and the appended CRLF ends the line.
            Encoding coding = Encoding.UTF8;
            byte[] bText = coding.GetBytes(text + "\r\n");
            try
            {
                // OpenWrite creates the file if it is absent and does not truncate it; moving
                // Position to Length turns the write into an append.
                fs = System.IO.File.OpenWrite(path);
                fs.Position = fs.Length;
                fs.Write(bText, 0, bText.Length);
                fs.Close();
                fs.Dispose();
                return true;
            }
            catch
            {
                // Any failure, such as a missing directory or a locked file, is reported as false
                // rather than thrown.
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Nested inside LogHelper, so callers write LogHelper.LogType. Only normal and warning
        /// have their own files; every other value is logged as error.
        /// </summary>
        public enum LogType
        {
            normal,
            warning,
            error
        }
    }
}
