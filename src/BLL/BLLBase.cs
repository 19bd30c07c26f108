/*
 * Calls the server API and handles errors for business-logic subclasses. Each call runs inside
 * ExceptionHandle, which logs a failure and then swallows or rethrows it according to the
 * ExceptionHandleType flags. The main ApiCallExecute reads the shared
 * ClientUserContext.CurrentAccount state first. It skips the call when offline, waits while a
 * login is in progress, and calls DoApiCall only once the status reaches OnlineWithOutlineData or
 * above. DoApiCall stamps the request with values from ClientUserContext before passing it to
 * HttpHelper.Request. When no response comes back, a new T carrying a connection-failure message
 * is built in its place and isTimeOut is set.
 */
using System;
using System.Threading;
using BalancePubLib.Model;
using BalancePubLib.Model.Request;
using BalancePubLib.Common;
using System.Net;

namespace BalancePubLib.BLL
{
    public class BLLBase
    {
        #region 私有成员

        /// <summary>
        /// 异常消息显示深度
        /// </summary>
        protected enum ExceptionMessageDeepness
        {
            /// <summary>
            /// Logs only the exception's Message.
            /// </summary>
            OnlyMessage,
            /// <summary>
            /// Also logs the outer stack trace, and uses the inner exception's message in place of
            /// the outer one when there is an inner exception.
            /// </summary>
            StackTrace
        }

        /// <summary>
        /// 异常处理方式
        /// </summary>
        [Flags]
        protected enum ExceptionHandleType
        {
            None = 0,
            SendToCloud = 1,
            SaveLocalText = 2,
            /// <summary>
            /// ThrowOut is the only flag ExceptionHandle tests: when set, the exception is rethrown
            /// after logging. Flags combine bitwise, e.g. SaveLocalText | ThrowOut = 2 | 4 = 6.
            /// </summary>
            ThrowOut = 4
        }

        #endregion


        #region 服务器调用

        /// <summary>
        /// 调用服务器端接口，并进行异常处理
        /// </summary>
        /// <typeparam name="T">后台返回数据类型</typeparam>
        /// <param name="apiRequest">请求数据参数</param>
        /// <returns>服务器API返回的数据</returns>
        protected T ApiCallExecute<T>(ApiRequest apiRequest)
        {
            bool isTimeOut = false;
            // Passes timeout 0 and hasHandledCustomException true, so failures are logged and
            // swallowed rather than thrown, and the timeout flag is discarded.
            return ApiCallExecute<T>(apiRequest, 0, true, out isTimeOut);
        }

        /// <summary>
        /// 调用服务器端接口，并进行异常处理
        /// </summary>
        /// <typeparam name="T">后台返回数据类型</typeparam>
        /// <param name="apiRequest">请求数据参数</param>
        /// <param name="timeOut">接口超时时间 单位ms</param>
        /// <param name="hasHandledCustomException">自定义异常返回null 否则异常直接向外抛出</param>
        /// <param name="isTimeOut">out参数用于判断是否网络超时异常</param>
        /// <returns>服务器API返回的数据</returns>
        protected T ApiCallExecute<T>(ApiRequest apiRequest, int timeOut, bool hasHandledCustomException, out bool isTimeOut)
        {
            // default(T) is null for reference types, so response stays null whenever the call is
            // skipped or fails.
            T response = default(T);
            string apiAction = apiRequest.GetApiName();
            string errorMessage = string.Empty;
            // Anonymous methods cannot capture out parameters, so DoApiCall writes to this local
            // instead, and it is copied into isTimeOut after the handler returns.
            bool isTimeOutTemp = false;
            // With hasHandledCustomException false the handler also gets ThrowOut, so exceptions
            // from the call reach the caller and the fallback below is never run; with true they
            // are only logged.
            this.ExceptionHandle(delegate
            {
                // An offline account makes no server call; the fallback below then fills in the
                // response.
                if (ClientUserContext.CurrentAccount.IsOffLine)
                {
                    return;
                }

                // Relies on the enum's order: every status at or above OnlineWithOutlineData
                // counts as online.
                if (ClientUserContext.CurrentAccount.OnlineLoginStatus >= OnlineLoginStatus.OnlineWithOutlineData)
                {//用户此时是在线状态进行操作，实时调用API
                    response = this.DoApiCall<T>(apiRequest, timeOut, hasHandledCustomException, out isTimeOutTemp);
                }
                else if (ClientUserContext.CurrentAccount.OnlineLoginStatus == OnlineLoginStatus.LoggingIn)
                {
                    // i runs from 0 to 5, so the calling thread sleeps up to six times 3 s (18 s)
                    // while the login finishes, leaving the loop early once the status is no
                    // longer LoggingIn.
                    for (int i = 0; i <= 5; i++)///避免因网速问题导致接口访问一直切换离线状态
                    {
                        if (ClientUserContext.CurrentAccount.OnlineLoginStatus == OnlineLoginStatus.LoggingIn)
                        {
                            Thread.Sleep(3000);
                        }
                        else
                        {
                            break;
                        }
                    }

                    // If the login is still in progress, or ended below the online threshold, no
                    // call is made and the fallback applies.
                    if (ClientUserContext.CurrentAccount.OnlineLoginStatus >= OnlineLoginStatus.OnlineWithOutlineData)
                    {
                        response = this.DoApiCall<T>(apiRequest, timeOut, hasHandledCustomException, out isTimeOutTemp);
                    }
                }
            }, string.Format("访问接口 {0}", apiAction), hasHandledCustomException ? ExceptionHandleType.SaveLocalText : ExceptionHandleType.SaveLocalText | ExceptionHandleType.ThrowOut, ExceptionMessageDeepness.OnlyMessage, ref errorMessage);
            isTimeOut = isTimeOutTemp;
            // Reached after a skipped call, a swallowed exception or a null reply. For a value
            // type T, response is never null, so this block does not run.
            if (response == null)
            {
                this.ExceptionHandle(delegate
                {
                    // Needs a public parameterless constructor; if creation fails, the handler
                    // logs it and null is returned.
                    response = Activator.CreateInstance<T>();
                    errorMessage = !string.IsNullOrEmpty(errorMessage) ? errorMessage : "";
                    // Only types that have a Message property receive the connection-failure text.
                    if (typeof(T).GetProperty("Message") != null)
                    {
                        UtilHelper.SetFieldValue(response, "Message", "连接服务器失败，请稍后重试!");
                    }
                }, "创建对象" + typeof(T).Name);
                // Set on every fallback, including an offline skip, so true here does not by
                // itself mean a network timeout happened.
                isTimeOut = true;
            }


            return response;
        }

        /// <summary>
        /// 请求服务器端数据，并将其转化为指定类型的数据对象
        /// </summary>
        /// <typeparam name="T">返回数据类型</typeparam>
        /// <param name="apiRequest">请求参数</param>
        /// <param name="timeOut">接口超时时间 单位ms</param>
        /// <param name="hasHandledCustomException">自定义异常返回null 否则异常直接向外抛出</param>
        /// <param name="isTimeOut">out参数用于判断是否网络超时异常</param>
        /// <returns>返回对象值</returns>
        private T DoApiCall<T>(ApiRequest apiRequest, int timeOut, bool hasHandledCustomException, out bool isTimeOut)
        {
            isTimeOut = false;
            try
            {
                // Every call overwrites these request fields from the shared client context,
                // replacing anything the caller put there.
                apiRequest.AppName = ClientUserContext.APP_NAME;
                apiRequest.AppVersion = ClientUserContext.APP_VERSION;
                apiRequest.PKV = ClientUserContext.Current.ClientUtil.PKV();
                apiRequest.TenantCode = ClientUserContext.Current.ClientUtil.RequestTenantCode();
                apiRequest.SessionKey = ClientUserContext.Current.ClientUtil.RequestSessionKey();
                return HttpHelper.Request<T>(apiRequest.GetApiName(), apiRequest, timeOut, hasHandledCustomException, out isTimeOut);
            }
            catch (ApplicationException ex)
            {
                // Only an ApplicationException wrapping a WebException counts as a network
                // failure. isTimeOut is written through the out parameter before the rethrow, so
                // the caller's variable is already true when the exception arrives. Other
                // exceptions pass through untouched.
                if (ex.InnerException != null && ex.InnerException is WebException)
                {
                    isTimeOut = true;
                    WebException webEx = ex.InnerException as WebException;
                    ClientLogger.ErrorFormat("访问接口 {0} 发生网络异常：{1}", apiRequest.GetApiName(), webEx.Message);
                }
                throw ex;
            }
        }

        /// <summary>
        /// 调用服务器端接口的委托
        /// </summary>
        /// <typeparam name="T">后台返回数据类型</typeparam>
        /// <param name="apiRequest">请求数据参数</param>
        /// <returns>服务器API返回的数据</returns>
        protected delegate T ApiCall<T>(ApiRequest apiRequest);

        /// <summary>
        /// 调用服务器端接口，并进行异常处理
        /// </summary>
        /// <typeparam name="T">后台返回数据类型</typeparam>
        /// <param name="action">执行调用的匿名函数</param>
        /// <param name="apiRequest">请求数据参数</param>
        /// <param name="apiName">在后台执行的接口名称(仅用于描述和日志)</param>
        /// <param name="errorMessage">错误时用于显示的错误信息</param>
        /// <returns>服务器API返回的数据</returns>
        protected T ApiCallExecute<T>(ApiCall<T> action, ApiRequest apiRequest, string apiName, ref string errorMessage)
        {
            T response = default(T);
            this.ExceptionHandle(delegate
            {
                // Unlike DoApiCall, AppVersion is not set here and the online status is not
                // checked before the delegate runs.
                apiRequest.AppName = ClientUserContext.APP_NAME;
                apiRequest.PKV = ClientUserContext.Current.ClientUtil.PKV();
                apiRequest.TenantCode = ClientUserContext.Current.ClientUtil.RequestTenantCode();
                apiRequest.SessionKey = ClientUserContext.Current.ClientUtil.RequestSessionKey();
                // Any exception from the delegate is logged and swallowed (SaveLocalText only),
                // leaving response at default(T) and errorMessage holding the exception's message.
                response = action(apiRequest);

            }, string.Format("访问接口 {0}", apiName)
        , ExceptionHandleType.SaveLocalText
        , ExceptionMessageDeepness.OnlyMessage, ref errorMessage);

            return response;
        }

        #endregion

        #region 其他

        /// <summary>
        /// 异常处理，支持无返回值的匿名函数
        /// </summary>
        /// <param name="action">要处理的匿名函数</param>
        /// <param name="operName">操作名称，用于异常时显示</param>
        /// <returns>是否执行正常</returns>
        protected bool ExceptionHandle(Action action, string operName)
        {
            string errorMessage = "";
            // Logs the message only and never rethrows; the caller learns of a failure only from
            // the false return.
            return this.ExceptionHandle(action, operName, ExceptionHandleType.SaveLocalText, ExceptionMessageDeepness.OnlyMessage, ref errorMessage);
        }

        /// <summary>
        /// 异常处理，支持无返回值的匿名函数
        /// </summary>
        /// <param name="action">要处理的匿名函数</param>
        /// <param name="operName">操作名称，用于异常时显示</param>
        ///<param name="displayMessage">显示异常错误消息</param>
        /// <returns>是否执行正常</returns>
        protected bool ExceptionHandle(Action action, string operName, ref string displayMessage)
        {
            return this.ExceptionHandle(action, operName, ExceptionHandleType.SaveLocalText, ExceptionMessageDeepness.OnlyMessage, ref displayMessage);
        }

        /// <summary>
        /// 异常处理，支持无返回值的匿名函数
        /// </summary>
        /// <param name="action">要处理的匿名函数</param>
        /// <param name="operName">操作名称，用于异常时显示</param>
        /// <param name="handleType">错误处理方式</param>
        /// <param name="messageDeepness">异常信息处理深度</param>
        ///<param name="displayMessage">显示异常错误消息</param>
        /// <returns>是否执行正常</returns>
        protected bool ExceptionHandle(Action action, string operName, ExceptionHandleType handleType, ExceptionMessageDeepness messageDeepness, ref string displayMessage)
        {
            // Returns true only when action completes. Any caught exception sets displayMessage to
            // its Message and returns false, unless ThrowOut rethrows it.
            try
            {
                action();
                return true;
            }
            catch (OutOfMemoryException ex1)
            {
                // OutOfMemoryException is caught first and is never rethrown, even when ThrowOut
                // is set.
                ClientLogger.ErrorFormat("{0}异常 - \r\n\t异常信息：{1}", operName, ex1.Message);
                displayMessage = ex1.Message;
            }
            catch (Exception ex2)
            {
                // Logging happens for every other caught exception, whatever the handleType flags
                // hold.
                if (messageDeepness == ExceptionMessageDeepness.StackTrace)
                    ClientLogger.ErrorFormat("{0}异常 - \r\n\t{1}异常信息：{2}\r\n\t错误堆栈：{3}", operName, ex2.InnerException != null ? "子" : "", (ex2.InnerException ?? ex2).Message, ex2.StackTrace);
                else if (messageDeepness == ExceptionMessageDeepness.OnlyMessage)
                    ClientLogger.ErrorFormat("{0}异常 - \r\n\t异常信息：{1}", operName, ex2.Message);

                displayMessage = ex2.Message;
                // throw; rethrows the same exception object and keeps its original stack trace.
                if ((handleType & ExceptionHandleType.ThrowOut) == ExceptionHandleType.ThrowOut)
                    throw;
            }
            return false;
        }

        #endregion
    }
}
