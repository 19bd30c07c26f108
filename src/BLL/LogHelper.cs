/*
 * Routes error and info messages to ClientLogger and builds the path of the current day's info log
 * file.
 */
using System;
using BalancePubLib.Common;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// 日志记录，写入ClientLogger的日志文件
    /// </summary>
    public static class LogHelper
    {
        /// <summary>
        /// 异常日志记录
        /// </summary>
        public static void WriteErrorLog(string message)
        {
            ClientLogger.ErrorFormat(message);
        }

        /// <summary>
        /// 异常日志记录(带参数)
        /// </summary>
        public static void WriteErrorLog(string format, params object[] args)
        {
            // The args fill the {0}, {1} placeholders in format before the text reaches
            // ClientLogger.
            ClientLogger.ErrorFormat(format, args);
        }

        /// <summary>
        /// 信息日志记录
        /// </summary>
        public static void WriteInfoLog(string message)
        {
            ClientLogger.InfoFormat(message);
        }

        /// <summary>
        /// 当天下载信息（信息日志）文件路径
        /// </summary>
        public static string GetDownloadInfoPath()
        {
            // The file name is the current date as yyyyMMdd followed by .Info.txt, joined to
            // ClientLogger._path with a backslash.
            return string.Format("{0}\\{1}.Info.txt", ClientLogger._path, DateTime.Now.ToString("yyyyMMdd"));
        }
    }
}
