/*
 * Static helpers for the client. ExceptionHandle runs a delegate and turns an exception into a log
 * entry plus a message for display, returning false instead of throwing. Other members read or
 * create a machine identifier under HKEY_LOCAL_MACHINE, ask WinINet whether a modem or LAN
 * connection exists, count toolbar menu clicks per tenant per day in a local SQLite table, compare
 * dotted version strings and start an executable if it exists. The menu-click methods read the
 * tenant from ClientUserContext.Current.User, so a user must be set before they are called.
 */
using Newtonsoft.Json;
using BalancePubLib.Model;
using BalancePubLib.Model.Request;
using BalancePubLib.Model.Response;
using BalancePubLib.Enums;
using BalancePubLib.DAL;
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Data.SQLite;
using Microsoft.Win32;
using System.Net.NetworkInformation;

namespace BalancePubLib.BLL
{
    public class FuncHelper
    {
        #region 处理异常
        /// <summary>
        /// 处理异常
        /// </summary>
        /// <param name="action"></param>
        /// <param name="operName"></param>
        /// <returns></returns>
        public static bool ExceptionHandle(System.Action action, string operName)
        {
            string displayMessage = "";
            // Logs only the operation name and the exception text. The display text lands in a
            // local variable and is dropped.
            return ExceptionHandle(action, operName, ExceptionHandleType.SaveLocalText, ExceptionMessageDeepness.OnlyMessage, null, ref displayMessage);
        }
        /// <summary>
        /// 处理异常
        /// </summary>
        /// <param name="action"></param>
        /// <param name="operName"></param>
        /// <param name="displayMessage"></param>
        /// <returns></returns>
        public static bool ExceptionHandle(System.Action action, string operName, ref string displayMessage)
        {
            return ExceptionHandle(action, operName, ExceptionHandleType.SaveLocalText, ExceptionMessageDeepness.OnlyMessage, null, ref displayMessage);
        }
        /// <summary>
        /// 注册表机器编码
        /// </summary>
        public static string GetRegistryMachine()
        {
            // Never returns null. The registry value is created on the first call and reused
            // afterwards.
            return GetGuid() ?? "";
        }

        private static string GetGuid()
        {
            var keyPath = @"SOFTWARE\JALVINO\td365";
            RegistryKey rootkey = Microsoft.Win32.Registry.LocalMachine;
            // The key is opened writable because the value may be created or rewritten below, and
            // the key itself is created when missing. Both steps need write access to
            // HKEY_LOCAL_MACHINE.
            RegistryKey folderKey = rootkey.OpenSubKey(keyPath, true);
            if (folderKey == null)
            {
                folderKey = rootkey.CreateSubKey(keyPath);
            }

            // A missing value reads as the default "" and is handled like an empty one.
            var machineguid = folderKey.GetValue("GUID", "").ToString();
            if (string.IsNullOrEmpty(machineguid))
            {
                // A new identifier is 32 hex digits, which is Guid's default format without its
                // four dashes. It is stored so that later calls return the same id.
                machineguid = Guid.NewGuid().ToString().Replace("-", "");
                folderKey.SetValue("GUID", machineguid, RegistryValueKind.String);
            }
            else
            {
                // A stored value that contains dashes is rewritten without them, so every caller
                // gets the dashless form.
                if (machineguid.IndexOf('-') >= 0)
                {
                    machineguid = machineguid.Replace("-", "");
                    folderKey.SetValue("GUID", machineguid, RegistryValueKind.String);
                }
            }
            folderKey.Close();

            return machineguid ?? "";
        }
        /// <summary>
        /// 异常处理
        /// </summary>
        /// <param name="action"></param>
        /// <param name="operName">异常操作简要描述</param>
        /// <param name="handleType"></param>
        /// <param name="messageDeepness">异常日志显示深度</param>
        /// <returns></returns>
        public static bool ExceptionHandle(System.Action action, string operName, ExceptionHandleType handleType, ExceptionMessageDeepness messageDeepness, PosSendCloudTagEnum? sendTag, ref string displayMessage)
        {
            // Returns true only when the action finishes. Every caught exception leads to false
            // with displayMessage set. The OutOfMemoryException clause always logs the stack
            // trace, whatever messageDeepness says.
            try
            {
                //调用委托
                action();
                return true;
            }
            catch (OutOfMemoryException outOfMemoryEx)
            {

                LogHelper.WriteErrorLog(operName + "异常 - \r\n\t" + (outOfMemoryEx.InnerException != null ? "子" : "") + "异常信息：" + (outOfMemoryEx.InnerException ?? outOfMemoryEx).Message + "\r\n\t错误堆栈：" + outOfMemoryEx.StackTrace);
                displayMessage = outOfMemoryEx.Message;
            }
            catch (ApplicationException appEx)
            {
                // An ApplicationException only sets the text to show; nothing is written to the
                // log.
                displayMessage = appEx.Message;
            }
            catch (Exception ex)
            {
                // Only one level of InnerException is unwrapped. If A wraps B, which wraps C, then
                // logging and the WebException check both use B.
                Exception innerEx = ex.InnerException ?? ex;
                string message = string.Format("{0}异常 - \r\n\t{1}异常信息：{2}\r\n\t错误堆栈：{3}", operName, (ex.InnerException != null ? "子" : ""), (ex.InnerException ?? ex).Message, ex.StackTrace);
                if (messageDeepness == ExceptionMessageDeepness.StackTrace)
                {
                    LogHelper.WriteErrorLog(message);
                }
                else if (messageDeepness == ExceptionMessageDeepness.OnlyMessage)
                {
                    LogHelper.WriteErrorLog("{0}异常 - \r\n\t异常信息：{1}", operName, innerEx.Message);
                }
                //Web请求异常
                WebException webEx = innerEx as WebException;
                if (webEx != null)
                {
                    // A WebException with ProtocolError status gets a fixed connection-failure
                    // text. The other cases show ex.Message, the outer exception's text, even
                    // though innerEx was used for logging.
                    if (webEx.Status == WebExceptionStatus.ProtocolError)
                    {
                        displayMessage = "与服务器的连接失败，请稍后重试(#10)！";
                    }
                    else
                    {
                        displayMessage = ex.Message;
                    }
                }
                else
                {
                    displayMessage = ex.Message;
                }

            }
            return false;
        }
        #endregion

        #region 网络
        [DllImport("winInet.dll")]
        private static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);

        private const int INTERNET_CONNECTION_MODEM = 1;
        private const int INTERNET_CONNECTION_LAN = 2;

        /// <summary>
        /// 检测是否连接网络
        /// </summary>
        /// <returns></returns> 
        public static bool TestLocalConnection()
        {
            // Receives the connection flags, where bit 1 marks a modem and bit 2 a LAN. If the API
            // reports a connection but neither bit is set, as with flags 4, the method returns
            // false.
            var description = 0;
            // 描述了本地系统的连接方式。
            if (!InternetGetConnectedState(ref description, 0))
            {
                // 如果没有连接到 Internet
                return false;
            }
            // Modem 连接 Internet
            if ((description & INTERNET_CONNECTION_MODEM) != 0)
            {
                return true;
            }
            // LAN 连接 Internet
            if ((description & INTERNET_CONNECTION_LAN) != 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 顶部工具条
        /// <summary>
        /// Keeps one row per tenant, menu and day. If the newest row's FirstClickDate is today,
        /// that row's ClickCount is raised and its LastClickDate and Remark are overwritten;
        /// otherwise a new row with ClickCount 1 is inserted.
        /// </summary>
        public static void InsertOrUpdateLocalMenuClick(MenuClickEnum menu, string remark)
        {
                #region 更新本地记录
                string strSql = string.Empty;
                DateTime now = DateTime.Now;
                long tenantId = ClientUserContext.Current.User.TenantId;

                DateTime? firClickDt = GetCurrentDayFirstClickDate(menu);
                int menuId = (int)menu;

                if (firClickDt != null)
                {
                    // Comparing the .Date values ignores the time of day, so a difference of 0
                    // days means the latest row belongs to today.
                    if ((now.Date - firClickDt.Value.Date).TotalDays == 0)
                    {
                        //计算当前的起止结束时间
                        DateTime StartDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd ") + "00:00:00");
                        DateTime EndDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd ") + "23:59:59");

                        // The StartDate and EndDate bounds limit the update to today's row,
                        // leaving rows from earlier days for the same tenant and menu untouched.
                        strSql = "update PosMenuClickStatistics set ClickCount=ClickCount+1,LastClickDate=@LastClickDate,Remark=@Remark where TenantId=@TenantId and MenuId=@MenuId and firstclickdate>=@StartDate and lastclickdate<=@EndDate";
                        var dbParms = new SQLiteParameter[]
                        {
                        new SQLiteParameter("@LastClickDate",now),
                        new SQLiteParameter("@TenantId",tenantId),
                        new SQLiteParameter("@MenuId",menuId),
                        new SQLiteParameter("@StartDate",StartDate),
                        new SQLiteParameter("@EndDate",EndDate),
                        new SQLiteParameter("@Remark",remark),
                        };
                        SqlLiteDal.ExecuteSql(strSql, dbParms);
                        return;
                    }
                }

                // MenuName comes from the enum's description and is written only when a row is
                // inserted.
                var menuName = UtilHelper.GetEnumDescription(menu);
                strSql = @" insert into PosMenuClickStatistics(MenuId,MenuName,TenantId,ClickCount,FirstClickDate,LastClickDate,Remark) values(@MenuId,@MenuName,@TenantId,1,@FirstClickDate,@LastClickDate,@Remark)";
                var dbParms1 = new SQLiteParameter[]
                {
                new SQLiteParameter("@MenuId",menuId),
                new SQLiteParameter("@MenuName",menuName),
                new SQLiteParameter("@TenantId",tenantId),
                new SQLiteParameter("@FirstClickDate",now),
                new SQLiteParameter("@LastClickDate",now),
                new SQLiteParameter("@Remark",remark)
                };
                SqlLiteDal.ExecuteSql(strSql, dbParms1);
                #endregion
        }

        /// <summary>
        /// 获取当天第一次点击时间
        /// </summary>
        /// <param name="menuClickEnum"></param>
        /// <returns></returns>
        private static DateTime? GetCurrentDayFirstClickDate(MenuClickEnum menuClickEnum)
        {
            DateTime dt;
            int menuId = (int)menuClickEnum;
            long tenantId = ClientUserContext.Current.User.TenantId;
            // Sorted newest first, so the first value read is the latest day recorded for this
            // tenant and menu.
            var strSql = @"select (FirstClickDate) from PosMenuClickStatistics where TenantId = @TenantId and MenuId = @MenuId order by FirstClickDate desc";
            var dbParms = new SQLiteParameter[]
            {
            new SQLiteParameter("@TenantId",tenantId),
            new SQLiteParameter("@MenuId",menuId),
            };
            var result = SqlLiteDal.GetSingle(strSql, dbParms);
            if (result == null)
                return null;

            // A stored value that DateTime.TryParse cannot read gives null, which makes the caller
            // insert a new row.
            if (DateTime.TryParse(result.ToString(), out dt))
                return dt;

            return null;
        }
        #endregion

        #region 版本号比较
        /// <summary>
        /// 版本号对比
        /// </summary>
        /// <param name="ver1">需对比的版本号</param>
        /// <param name="ver2">作为比较的版本号</param>
        /// <returns>
        /// -1：ver1版本更小; 0，相等; 1：ver1版本更大
        /// </returns>
        public static int CompareVersion(string ver1, string ver2)
        {
            // Parts are compared as integers from left to right, so "1.2.10" against "1.2.9"
            // returns 1 at the third part. A part that is not an integer in either string returns
            // -1.
            var parts1 = ver1.Split('.');
            var parts2 = ver2.Split('.');
            for (var i = 0; i < parts1.Length; i++)
            {
                // ver1 still has parts after ver2 has run out, so ver1 counts as larger: "1.2.0"
                // against "1.2" returns 1.
                if (i >= parts2.Length)
                    return 1;
                int number1 = 0, number2 = 0;
                if (!int.TryParse(parts1[i], out number1) || !int.TryParse(parts2[i], out number2))
                    return -1;
                if (number1 > number2)
                    return 1;
                if (number1 < number2)
                    return -1;
            }
            // When all shared parts are equal, the shorter string is smaller, so "1.2" against
            // "1.2.0" returns -1 rather than 0.
            return parts1.Length < parts2.Length ? -1 : 0;
        }
        #endregion

        /// <summary>
        /// 启动其他的应用
        /// </summary>
        /// <param name="exePath"></param>
        public static void StartProcess(string exePath)
        {
            // A missing path does nothing and raises no error. The Process object is not returned,
            // so the caller cannot wait on the started program.
            if (File.Exists(exePath))
            {
                var proc = new Process();
                var start = new ProcessStartInfo(exePath);
                start.CreateNoWindow = true;
                proc.StartInfo = start;//设置要启动的应用程序
                proc.Start();//启动
            }
        }

        /// <summary>
        /// ExceptionHandle takes this as a parameter, and its short overloads pass SaveLocalText.
        /// </summary>
        public enum ExceptionHandleType : int
        {
            None = 0,
            SendToCloud = 1,
            SaveLocalText = 2,
            ThrowOut = 4,
        }

        /// <summary>
        /// Sets the log detail in ExceptionHandle's general catch clause: StackTrace logs the
        /// formatted message with the stack, and OnlyMessage logs the operation name and exception
        /// text.
        /// </summary>
        public enum ExceptionMessageDeepness : int
        {
            OnlyMessage = 0,
            StackTrace = 1,
        }
    }
}
