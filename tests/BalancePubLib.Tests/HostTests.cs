/*
 * Checks three host helpers against the real runtime environment: ClientCloudUtil's key handling,
 * the daily log files in the base directory's Log folder, and FuncHelper's exception wrapper and
 * machine id. The log test reads the files straight from disk, so it depends on the process base
 * directory and on the current day's file names.
 */
using System;
using System.IO;
using System.Text;
using BalancePubLib.BLL;
using BalancePubLib.Common;
using Xunit;

namespace BalancePubLib.Tests
{
    public class HostTests
    {
        [Fact]
        public void ClientCloudUtil_GivesPkvAndKeepsThePlaceholderKey()
        {
            var util = new ClientCloudUtil();
            Assert.False(string.IsNullOrEmpty(util.PKV()));
            // TripleDES 的密钥是隐藏的占位符，不是有效的Base64
            Assert.Throws<FormatException>(() => util.TripleDESDecrypt("AAAA"));
        }

        [Fact]
        public void Logs_GoToTheDailyFiles()
        {
            // A fresh GUID marker lets the Contains checks find only this run's lines, even if the
            // day's files already hold lines from earlier runs.
            var marker = Guid.NewGuid().ToString("N");
            LogHelper.WriteErrorLog("下载异常：{0}", marker);
            // The braces must come out unchanged, so the single-argument WriteInfoLog is expected
            // not to treat its text as a format string.
            LogHelper.WriteInfoLog("信息 " + marker + " {不格式化}");
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            string day = DateTime.Now.ToString("yyyyMMdd");
            Assert.Contains("下载异常：" + marker, File.ReadAllText(Path.Combine(folder, day + ".Error.txt"), Encoding.UTF8));
            Assert.Contains("信息 " + marker + " {不格式化}", File.ReadAllText(Path.Combine(folder, day + ".Info.txt"), Encoding.UTF8));
            Assert.False(ClientLogger.InfoFormat(""));
        }

        [Fact]
        public void FuncHelper_HandlesExceptionsAndKeepsTheMachineId()
        {
            string message = "";
            Assert.True(FuncHelper.ExceptionHandle(() => { }, "无异常", ref message));
            // Both an ApplicationException and any other exception give false, and each time the
            // exception's Message is copied into the ref string.
            Assert.False(FuncHelper.ExceptionHandle(() => throw new ApplicationException("提示用户"), "业务", ref message));
            Assert.Equal("提示用户", message);
            Assert.False(FuncHelper.ExceptionHandle(() => throw new InvalidOperationException("内部"), "操作", ref message));
            Assert.Equal("内部", message);

            string machine = FuncHelper.GetRegistryMachine();
            // The id must be 32 lowercase hex characters, and a second call within the process
            // must return the same value.
            Assert.Matches("^[0-9a-f]{32}$", machine);
            Assert.Equal(machine, FuncHelper.GetRegistryMachine());
        }
    }
}
