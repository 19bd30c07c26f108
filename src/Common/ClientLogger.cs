/*
 * Appends timestamped entries to per-day text files in a Log folder under the application base
 * directory. InfoFormat, LoggerFormat and ErrorFormat each pass a type name to ExcuteWrite, and
 * that name becomes part of the file name, so each type gets its own file per day. One static lock
 * serializes every write in the process, and an exception while writing is caught inside
 * ExcuteWrite instead of reaching the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace BalancePubLib.Common
{
    public class ClientLogger
    {
        /// <summary>
        /// Built with a backslash separator, so paths follow the Windows layout; the value is fixed
        /// once, when the class is first used.
        /// </summary>
        internal readonly static string _path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\Log";
        readonly static object _lockObj = new object();

        /// <summary>
        /// 信息日志记录
        /// </summary>
        /// <param name="message">主体</param>
        /// <param name="parms">参数</param>
        /// <returns></returns>
        public static bool InfoFormat(string message, params object[] parms)
        {
            return ExcuteWrite("Info", message, parms);
        }

        /// <summary>
        /// 信息日志记录(带类型)
        /// </summary>
        /// <param name="type">日志记录类型</param>
        /// <param name="message">主体</param>
        /// <param name="parms">参数</param>
        /// <returns></returns>
        public static bool LoggerFormat(string type, string message, params object[] parms)
        {
            // The type string goes straight into the file name, so it must contain only characters
            // that are valid in a file name.
            return ExcuteWrite(type, message, parms);
        }


        /// <summary>
        /// 异常日志记录
        /// </summary>
        /// <param name="message">主体</param>
        /// <param name="parms">参数</param>
        /// <returns></returns>
        public static bool ErrorFormat(string message, params object[] parms)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("---------------------------------------------------------").AppendLine();
            builder.AppendFormat("{0} 错误记录：", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            builder.Append(message).AppendLine();
            builder.Append("---------------------------------------------------------");

            // Error entries go to their own daily file, named with the Error type.
            return ExcuteWrite("Error", message, parms);
        }

        private static bool ExcuteWrite(string type, string message, params object[] parms)
        {
            // A null or empty message writes nothing and returns false; every other path through
            // this method returns true.
            if (string.IsNullOrEmpty(message))
            {
                return false;
            }
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                lock (_lockObj)
                {
                    string path = _path;
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    // The file name is the current date plus the type, so type Info gives
                    // Log\yyyyMMdd.Info.txt with that day's digits. FileMode.Append creates the
                    // file when it is missing and writes at its end.
                    fs = new FileStream(String.Format("{0}\\{1}.{2}.txt", _path, DateTime.Now.ToString("yyyyMMdd"), type), FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs, Encoding.GetEncoding("UTF-8"));
                    sw.WriteLine("---------------------------------------------------------");
                    sw.WriteLine("日志记录: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    // Formatting happens only when parameters are given, so a message with literal
                    // braces and no parameters is written unchanged.
                    if (parms != null && parms.Length > 0)
                    {
                        message = string.Format(message, parms);
                    }
                    sw.WriteLine(message);
                    sw.WriteLine("---------------------------------------------------------");
                    sw.Flush();
                    sw.Close();
                    fs.Close();
                }
            }
            catch
            {
                // Closing here releases the file handle after a failure, so the next write can
                // open the same file.
                if (sw != null) { sw.Close(); }
                if (fs != null) { fs.Close(); }
            }
            return true;
        }
    }
}
