/*
 * Runs the point-of-sale login flow. ShankeHands asks the platform for session material and host
 * addresses and writes them into ClientUserContext, HttpHelper and ApiAddress. LoginRequest then
 * logs in online, or offline against a locally stored password hash that can be confirmed by the
 * server when it does not match. A successful login fills the shared state held by
 * ClientUserContext, SqlLiteHelper and GloabConfig and persists the account and host parameters.
 * LoginRequest needs HttpHelper.WebApiHost before it builds its request, taken either from stored
 * host parameters or from a handshake. After login the class fetches client info and server date,
 * remote system settings for scales and Android devices, platform messages and a minimum tool
 * version, and deletes log files more than 30 days old.
 */
using System;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using BalancePubLib.Model.Request;
using BalancePubLib.Model;
using BalancePubLib.Model.Response;
using BalancePubLib.Enums;
using static BalancePubLib.DAL.SqlLiteDal;
using BalancePubLib.Common;
using System.Collections.Generic;
using BalancePubLib.BLL;
using System.Windows.Forms;
using System.Web.Security;
using System.Linq.Expressions;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// 登录业务类
    /// </summary>
    public class LoginBLL
    {
        /// <summary>
        /// 登录握手
        /// </summary>
        /// <param name="tenantCode"></param>
        /// <param name="operatorCode"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public ShakeHandsResponse ShankeHands(string tenantCode, string operatorCode, ref string errorMessage)
        {
            // Stays null if the delegate throws before the request returns; the final return then
            // substitutes a response that carries the error text.
            ShakeHandsResponse result = null;
            FuncHelper.ExceptionHandle(() =>
            {
                ShakeHandsRequest request = new ShakeHandsRequest();
                // The tenant and operator codes are joined with a tab and encrypted as one value,
                // sent together with the client's PKV.
                request.PKV = ClientUserContext.Current.ClientUtil.PKV();
                request.TenantCode = ClientUserContext.Current.ClientUtil.Encrypt(tenantCode + "\t" + operatorCode);
                // The handshake goes to the platform address rather than HttpHelper.WebApiHost,
                // because LoginRequest calls this only when WebApiHost is still empty.
                result = HttpHelper.RequestToPlateform<ShakeHandsResponse>(ClientUserContext.CurrentHost.PlatformApiAddress + request.GetApiName(), request);
                if (result != null)
                {
                    // The shakehands value is handed to the client util, then blanked on the
                    // returned object so the response no longer carries it.
                    if (result.Shakehands != null)
                        ClientUserContext.Current.ClientUtil.SetShakehands(result.Shakehands);
                    result.Shakehands = string.Empty;

                    HostParam hostInfo = ClientUserContext.CurrentHost;

                    // RabbitPushServer arrives encrypted; the decrypted text is split on tabs into
                    // server, user name and password, so "a\tb\tc" fills all three. Fewer than
                    // three parts leaves the existing push settings unchanged.
                    if (!string.IsNullOrEmpty(result.RabbitPushServer))
                    {
                        string newrabbitPushServer = ClientUserContext.Current.ClientUtil.TripleDESDecrypt(result.RabbitPushServer);
                        if (!string.IsNullOrEmpty(newrabbitPushServer))
                        {
                            string[] newrabbitPushServers = newrabbitPushServer.Split('\t');
                            if (newrabbitPushServers.Length >= 3)
                            {
                                hostInfo.RabbitPushServer = newrabbitPushServers[0];
                                hostInfo.PushServerUserName = newrabbitPushServers[1];
                                hostInfo.PushServerPassword = newrabbitPushServers[2];
                            }
                        }
                    }
                    // These two are copied even when empty. PassportAddress, below, falls back to
                    // ApiAddress.PRIORITY_PASSPORT_ADDRESS when LoginHostName is empty.
                    hostInfo.ShakehandsBackApiAddress = result.HostName;
                    hostInfo.ShakehandsPassportAddress = result.LoginHostName;

                    if (!string.IsNullOrEmpty(result.LoginHostName))
                    {
                        hostInfo.PassportAddress = result.LoginHostName;
                    }
                    else
                    {
                        hostInfo.PassportAddress = ApiAddress.PRIORITY_PASSPORT_ADDRESS;
                    }

                    // The promotion mode is reset to General on every handshake that returns a
                    // response, before the product type is checked.
                    ClientUserContext.ProductPromotionMode = ProductPromotionMode.General;
                    // Each listed ProductType picks an app-settings key whose URL replaces both
                    // HttpHelper.WebApiHost and ApiAddress.PRIORITY_BACK_API_ADDRESS; any other
                    // type keeps the current hosts. A missing key yields null from AppSettings,
                    // and that null is assigned.
                    if (result.ProductType == "14")
                    {
                        //易零售云
                        string url = System.Configuration.ConfigurationManager.AppSettings["BackApiAddress_RetailCloud"];
                        HttpHelper.WebApiHost = url;
                        ApiAddress.PRIORITY_BACK_API_ADDRESS = url;
                    }
                    else if (result.ProductType == "40")
                    {
                        //40收银
                        string url = System.Configuration.ConfigurationManager.AppSettings["BackApiAddress_LS40"];
                        HttpHelper.WebApiHost = url;
                        ApiAddress.PRIORITY_BACK_API_ADDRESS = url;
                    }
                    else if (result.ProductType == "42")
                    {
                        //42收银
                        string url = System.Configuration.ConfigurationManager.AppSettings["BackApiAddress_LS42"];
                        HttpHelper.WebApiHost = url;
                        ApiAddress.PRIORITY_BACK_API_ADDRESS = url;
                    }
                }
            }, "登录前握手", ref errorMessage);
            // Callers never receive null; on failure the substitute response holds the handled
            // error message in Message.
            return result ?? new ShakeHandsResponse() { Message = errorMessage };
        }
        /// <summary>
        /// 登录（网络请求）
        /// </summary>
        /// <returns></returns>
        private LoginResponse ExcuteOnLineLogin(LoginRequest request)
        {
            bool isError = false;
            // Uses a 45-second timeout. The isError flag is not passed back, so LoginRequest
            // judges the outcome only from the response: null, Code 1 or a non-positive TenantId.
            return HttpHelper.Request<LoginResponse>(request.GetApiName(), request, timeout: 45 * 1000, getCodeMessage: true, isError: out isError);
        }
        /// <summary>
        /// 转换密文密码
        /// </summary>
        public string GetEncryptPasswordForMD5(string clearTextPasswords)
        {
            // Accepts two forms. A value starting with "[encrypt]" has every occurrence of that
            // marker removed and is AES-decrypted. Any other value is salted and MD5-hashed into a
            // hex string. Null or empty input, or any exception, returns "", which
            // UpdateLocalPassword treats as failure.
            try
            {
                if (!string.IsNullOrEmpty(clearTextPasswords))
                {
                    if (clearTextPasswords.StartsWith("[encrypt]"))
                    {
                        return EncryptHelper.DecryptAes(clearTextPasswords.Replace("[encrypt]", ""));
                    }
                    else
                    {
                        // HashPasswordForStoringInConfigFile returns uppercase hex, and
                        // GetOffLineOperatorData later compares against it with exact,
                        // case-sensitive equality.
                        return FormsAuthentication.HashPasswordForStoringInConfigFile(clearTextPasswords + "YOUR_PASSWORD_SALT", "MD5");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("MD5加密引发异常：{0}", (ex.InnerException ?? ex).Message);
            }
            return "";
        }
        /// <summary>
        /// 更新本地账号密码
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="branchId"></param>
        /// <param name="operatorCode"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool UpdateLocalPassword(long tenantId, long branchId, string operatorCode, string password)
        {
            try
            {
                // An empty result, from empty input or a hashing error, returns false before the
                // database is touched.
                password = GetEncryptPasswordForMD5(password);
                if (string.IsNullOrEmpty(password))
                {
                    return false;
                }
                // Stores the transformed value, not the argument, so offline checks compare like
                // with like.
                SqlLiteHelper.ChangeOperatorPassword(tenantId, branchId, operatorCode, password);
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("更新本地密码引发异常：{0}", (ex.InnerException ?? ex).Message);
            }
            return false;
        }
        /// <summary>
        /// 清除录
        /// </summary>
        /// <param name="tenantCode"></param>
        /// <param name="operatorCode"></param>
        public void Delete(string tenantCode, string operatorCode)
        {
            // LoginRequest calls this when the login response reports an abnormal operator state.
            SqlLiteHelper.Delete(tenantCode, operatorCode);
        }
        /// <summary>
        /// 获取本地离线数据
        /// </summary>
        /// <returns></returns>
        public LoginResponse GetOffLineOperatorData(PosLoginType loginType, long tenantId, long branchId, string loginCode, string password)
        {
            // An unknown operator and a wrong password end in the same ApplicationException text,
            // so the caller cannot tell the two apart.
            Operator entity = SqlLiteHelper.GetOperatorData(tenantId, branchId, loginCode, "");
            if (entity != null)
            {
                // The entered password goes through the same transform used when the password was
                // stored, then is compared for exact equality with the row's Password.
                bool isCheckSuccessed = ((GetEncryptPasswordForMD5(password) ?? "").Equals(entity.Password));
                if (!isCheckSuccessed)
                {
                    // If the local hash does not match, the server is asked instead, but only when
                    // FuncHelper.TestLocalConnection passes. Any exception is logged and leaves
                    // the check failed.
                    try
                    {
                        //校验云端密码
                        if (FuncHelper.TestLocalConnection())
                        {
                            // The token is "tenantId|operatorId|password|ticks", for example
                            // "5|9|<password>|<ticks>". It is encrypted, prefixed with PKV and
                            // "|", then Base64-encoded from UTF-8 and sent as the k query value.
                            // The ticks make each token differ.
                            string token = string.Format("{0}|{1}|{2}|{3}", entity.TenantId, entity.Id, password, DateTime.Now.Ticks);
                            token = string.Format("{0}|{1}", ClientUserContext.Current.ClientUtil.PKV(), ClientUserContext.Current.ClientUtil.Encrypt(token));
                            token = Convert.ToBase64String(Encoding.UTF8.GetBytes(token));
                            object data = HttpHelper.Get<object>(HttpHelper.WebApiHost + "client/clientsystem/anonymouscheckuserInfo?k=" + token);
                            // Only a result equal to boolean true counts as a match; null or any
                            // other value, a string "true" included, fails.
                            isCheckSuccessed = ((data != null ? data.Equals(true) : false));
                            if (isCheckSuccessed)
                            {
                                // A server-confirmed password rewrites the local hash, so the next
                                // offline login passes locally; the bool result is not checked.
                                UpdateLocalPassword(entity.TenantId, entity.BranchId, entity.Code, password);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.WriteErrorLog("校验云端密码发生异常：{0}", ex.Message);
                    }
                }
                // Reached after both checks; a failed local check with no connection or a negative
                // server answer ends here.
                if (!isCheckSuccessed)
                {
                    throw new ApplicationException("用户不存在或密码错误!");
                }
                // These static properties are set before the response is built, the same way
                // LoginRequest sets them after an online login.
                SqlLiteHelper.TenantId = entity.TenantId;
                SqlLiteHelper.BranchId = entity.BranchId;

                LoginResponse response = new LoginResponse();
                response.TenantId = entity.TenantId;
                response.TenantCode = entity.TenantCode;
                // The tenant and branch names are read from the LoginResponse that LoginRequest
                // persists with SetAsync after each login, not from the operator row.
                response.TenantName = ClientUserContext.Get<LoginResponse, string>(f => f.TenantName);
                response.BranchId = entity.BranchId;
                response.BranchCode = entity.BranchCode;
                response.BranchName = ClientUserContext.Get<LoginResponse, string>(f => f.BranchName);
                response.OperatorId = entity.Id;
                response.OperatorCode = entity.Code;
                response.OperatorName = entity.Name;
                // The stored numeric value is cast to a character code, so a value of 89 yields
                // "Y".
                response.IsCashier = ((char)entity.IsCashier).ToString();
                response.PosGrant = entity.PosGrant;
                response.DiscountLimit = (short)entity.DiscountLimit;
                response.IsOutOfValidDate = false;
                // Code 0 and IsOutOfValidDate false let this response pass LoginRequest's Code 1
                // and validity checks.
                response.Code = 0;//离线登录时获取Code码
                response.ValidDate = SqlLiteHelper.GetSysParm("ValidDate");//离线登录时获取ValidDate码
                return response;
            }
            throw new ApplicationException("用户不存在或密码错误!");
        }
        /// <summary>
        /// 登录请求
        /// </summary>
        public LoginResultModel LoginRequest(PosLoginType loginType, string tenantCode, long operatorId, string operatorCode, string password, bool lineState = true, string offLineReset = "")
        {
            // ExceptionHandle reports through its bool whether the delegate finished without an
            // exception and fills message otherwise; Success and Message below mirror both.
            string message = "";
            LoginResultModel loginResult = new LoginResultModel();
            if (FuncHelper.ExceptionHandle(delegate
            {
                // With no API host yet, empty BackApiAddress and PassportAddress are loaded from
                // the persisted HostParam before BackApiAddress becomes WebApiHost.
                if (string.IsNullOrEmpty(HttpHelper.WebApiHost))
                {
                    if (string.IsNullOrEmpty(ClientUserContext.CurrentHost.BackApiAddress))
                        ClientUserContext.CurrentHost.BackApiAddress = ClientUserContext.Get<HostParam, string>(f => f.BackApiAddress, true);
                    if (string.IsNullOrEmpty(ClientUserContext.CurrentHost.PassportAddress))
                        ClientUserContext.CurrentHost.PassportAddress = ClientUserContext.Get<HostParam, string>(f => f.PassportAddress, true);
                    HttpHelper.WebApiHost = ClientUserContext.CurrentHost.BackApiAddress;
                }

                string errorMessage = string.Empty;
                ShakeHandsResponse shakeHandsResult = null;
                // Still empty means nothing was stored, so a handshake must supply the host. A
                // non-zero Code aborts with the handshake's message, or a default text when that
                // is empty.
                if (string.IsNullOrEmpty(HttpHelper.WebApiHost))
                {
                    shakeHandsResult = this.ShankeHands(tenantCode, operatorCode, ref errorMessage);
                    if (shakeHandsResult.Code != 0)
                        throw new ApplicationException(string.IsNullOrEmpty(errorMessage) ? "获取地址配置异常" : errorMessage);
                    HttpHelper.WebApiHost = ClientUserContext.CurrentHost.BackApiAddress;
                }

                // The operator code is set on the client util before the request is built, and set
                // again from the server's response after login.
                ClientCloudUtil client = ClientUserContext.Current.ClientUtil;
                client.SetOperatorCode(operatorCode);
                LoginRequest request = new LoginRequest();
                request.AppName = ClientUserContext.APP_NAME;
                request.PKV = client.PKV();
                request.SessionKey = client.RequestShakehands();
                request.TenantCode = client.RequestTenantCode();
                // A USER login sends "Y" plus operatorId in lowercase hex, so 255 becomes "Yff";
                // other types send "N" plus the operator code. Both are encrypted.
                request.OperatorCode = client.Encrypt((loginType == PosLoginType.USER ? "Y" + string.Format("{0:x}", operatorId) : "N" + operatorCode));
                // A password starting with "{№" is taken as already encrypted: the two-character
                // marker is stripped and the rest sent unchanged. Such passwords also skip the
                // local password update after an online login.
                request.Password = password.StartsWith("{№") ? password.Substring(2) : client.Encrypt(password);
                request.HardwareIdentification = FuncHelper.GetRegistryMachine();
                request.IsPosValidate = 1;
                request.IsToolLogin = true;

                LoginResponse response = null;
                // Offline mode needs a local tenant and branch for this login. Without them it
                // handshakes if needed and logs in online, setting lineState true so the
                // online-only steps below also run.
                if (lineState)
                {
                    response = ExcuteOnLineLogin(request);
                }
                else
                {
                    long tenantId = 0, branchId = 0;
                    //获取本地租户与门店ID
                    TenantBranchInfoModel tenantBranch = SqlLiteHelper.GetTenantBranchInfo(tenantCode, operatorCode, loginType);
                    if (tenantBranch != null)
                    {
                        tenantId = tenantBranch.TenantId;
                        branchId = tenantBranch.BranchId;
                    }
                    if (tenantId <= 0 || branchId <= 0)
                    {
                        //登录前没有握手过，1、进行握手；2、握手不成功，登录不成功
                        //没有本地记录，2、握手不成功，不管在线离线都不成功
                        if (shakeHandsResult == null)
                            shakeHandsResult = this.ShankeHands(tenantCode, operatorCode, ref errorMessage);
                        // Reached after a handshake either earlier in this call or just above; a
                        // null or non-zero result aborts the login, so offline login without a
                        // local record never succeeds offline.
                        if (shakeHandsResult == null || shakeHandsResult.Code != 0)
                            throw new ApplicationException(string.IsNullOrEmpty(errorMessage) ? "登录发生异常（#C1）" : errorMessage);
                        lineState = true;
                        response = ExcuteOnLineLogin(request);
                    }
                    else
                    {
                        //本地离线登录
                        response = GetOffLineOperatorData(loginType, tenantId, branchId, operatorCode, password);
                    }
                }
                // AbnormalType and IsOutOfValidDate are copied before any error check, so they
                // reach the caller even when the login then fails.
                if (response != null)
                {
                    loginResult.AbnormalType = response.AbnormalType;
                    loginResult.IsOutOfValidDate = response.IsOutOfValidDate;

                    // Function grants in the shared context are replaced only when the response
                    // carries them.
                    if (response.FunctionGrants != null)
                    {
                        ClientUserContext.Current.FunctionGrants = response.FunctionGrants;
                    }
                }

                // Any abnormal type above UnKnown deletes the local record for this tenant and
                // operator. This happens before the error checks, so it runs even when the login
                // goes on to fail.
                if (loginResult.AbnormalType > ClientOperatorAbnormal.UnKnown)
                {
                    this.Delete(tenantCode, operatorCode);
                }
                // Code 1 with a message surfaces the server's text. Code 1 without a message falls
                // through to the TenantId check.
                if (response != null && response.Code == 1 && !string.IsNullOrEmpty(response.Message))
                {
                    throw new ApplicationException(response.Message);
                }
                if (response == null || response.TenantId <= 0)
                {
                    throw new ApplicationException("登录发生异常，请稍后重试（#C2）！");
                }
                // From here the response is known to be non-null with a positive TenantId. Tenant,
                // branch and user are written to shared static state.
                SqlLiteHelper.TenantId = response.TenantId;
                SqlLiteHelper.BranchId = response.BranchId;

                ClientUserContext.Current.User = response;
                client.SetOperatorCode(response.OperatorCode);

                // Only online logins install the tenant key and login code, and a rejection by
                // either aborts the whole login. The plain password is then stored through
                // UpdateLocalPassword so later offline logins can check it.
                if (lineState)
                {
                    if (!client.SetUserKey(response.TenantKey))
                    {
                        throw new ApplicationException("通讯出错(在SetUserKey时异常),请重试!");
                    }
                    if (!client.SetCheckCode(response.LoginCode))
                    {
                        throw new ApplicationException("通讯出错(在SetCheckCode时异常),请重试!");
                    }
                    if (!password.StartsWith("{№"))
                    {
                        UpdateLocalPassword(response.TenantId, response.BranchId, response.OperatorCode, password);//password必须是加密后的帐号密码
                    }
                }
                client.SetBranchCode(response.BranchCode);
                client.SetOperatorCode(response.OperatorCode);

                // The account is reloaded from storage before its status and fields are changed
                // below.
                ClientUserContext.Current.Account = ClientUserContext.Get<ClientParamAccount>(true);
                //登录成功
                if (lineState) ClientUserContext.CurrentAccount.OnlineLoginStatus = OnlineLoginStatus.Successed;

                // The response is always non-null here, so tenantCode takes the response's code.
                // That value feeds LastLoginTenant, NormalTenantCode and the login log.
                tenantCode = response != null ? response.TenantCode : tenantCode;
                GloabConfig.BranchId = response.BranchId.ToString();
                GloabConfig.TenantNo = response.TenantCode;
                GloabConfig.TenantId = response.TenantId.ToString();
                // A branch different from the last persisted login branch, or no branch stored at
                // all, wipes local data and resets the refresh time, Model and incremental
                // download timestamp to starting values. Failures are only logged, and login
                // continues.
                if (response.BranchId.ToString() != ClientUserContext.Get<ClientParamAccount, string>(f => f.LastLoginBranch, true))
                {
                    try
                    {
                        SqlLiteHelper.DeleteData();
                        SIIniFile.SetLocalSysParam("Settings", "LastRefreshTime", "1995-02-05 00:00:00", GloabConfig.IniFilePath);
                        GloabConfig.Model = 1;
                        ClientUserContext.Set<ClientParamIncrementalDownload, string>(f => f.TimeStamp, "0", true);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.WriteErrorLog("删除本地表失败：{0}", ex.Message);
                    }
                }
                // LastLoginBranch comes from SqlLiteHelper.BranchId, which was set from the
                // response above.
                ClientUserContext.SetAsync<ClientParamAccount, string>(f => f.LastLoginTenant, tenantCode, true);
                ClientUserContext.SetAsync<ClientParamAccount, string>(f => f.LastLoginBranch, SqlLiteHelper.BranchId.ToString(), true);

                // OffLineTime is cleared only when the reloaded account shows a successful online
                // login, as set above for online logins.
                if (ClientUserContext.CurrentAccount.OnlineLoginStatus == OnlineLoginStatus.Successed)
                {
                    ClientUserContext.SetAsync<ClientParamAccount, string>(f => f.OffLineTime, "", true);
                }

                ClientUserContext.SetAsync<LoginResponse>(response);

                var account = ClientUserContext.CurrentAccount;
                account.LoginType = loginType;
                account.NormalTenantCode = tenantCode;
                account.NormalOperatorCode = operatorCode;
                // Stores the value sent to the server, meaning the encrypted password or the
                // stripped "{№" form, not the plain text.
                account.Password = request.Password;
                account.IsPayFor = true;
                account.IsOutOfValidDate = response.IsOutOfValidDate;
                ClientUserContext.SetAsync<ClientParamAccount>(account, true);

                // BackApiAddress is always persisted; PassportAddress only when it is non-empty,
                // so an empty value never overwrites a stored one.
                ClientUserContext.SetAsync<HostParam, string>(f => f.BackApiAddress, ClientUserContext.CurrentHost.BackApiAddress, true);
                if (!string.IsNullOrEmpty(ClientUserContext.CurrentHost.PassportAddress))
                    ClientUserContext.SetAsync<HostParam, string>(f => f.PassportAddress, ClientUserContext.CurrentHost.PassportAddress, true);

                SqlLiteHelper.AddLoginLogAsync(tenantCode, operatorCode, loginType);
            }, "用户登录", ref message))
            {
                loginResult.Success = true;
            }
            else
            {
                loginResult.Success = false;
            }
            loginResult.Message = message;
            return loginResult;
        }
        /// <summary>
        /// 获取门店配置
        /// </summary>
        /// <returns></returns>
        public bool GetClientInfo(ref DateTime serverDate, ref string errorMessage, string androidClientGuid = "")
        {
            //客户端ID
            string clientID = string.Empty;
            // The client ID is the Android GUID when one is given; otherwise it is the machine
            // identifier from the registry.
            if (!string.IsNullOrEmpty(androidClientGuid))
                clientID = androidClientGuid;
            else
                clientID = FuncHelper.GetRegistryMachine();

            ClientInfoResponse result = new ClientInfoResponse();
            // The server is queried unless this is an offline login without a successful online
            // status. In that case result stays an empty ClientInfoResponse filled only from local
            // values.
            if (!ClientUserContext.CurrentAccount.IsOffLineLogin || ClientUserContext.CurrentAccount.OnlineLoginStatus == OnlineLoginStatus.Successed)
            {
                bool isError;
                string hostname = Dns.GetHostName();
                result = HttpHelper.ApiCallExecute<ClientInfoResponse>(new ClientInfoRequest() { GUID = clientID, ClientName = hostname, IsPosValidate = 1 }, 0, true, out isError);
                // Returns false with the server's message only for Code 1 without isError. Every
                // other outcome continues to local filling.
                if (!isError && result != null && result.Code == 1)
                {
                    errorMessage = result != null ? result.Message : "";
                    return false;
                }
            }
            // The private overload fills OffTimeLimit, and any missing date, time and client code,
            // from local values.
            GetClientInfo(result);

            ClientUserContext.SetAsync<ClientParamSale, string>(f => f.ClientCode, result.ClientCode);
            DateTime parsedTime = DateTime.Now;
            // BillDate and Time are joined with a space, for example a "yyyy-MM-dd" date and an
            // "HH:mm:ss" time. A value that does not parse throws rather than returning false.
            if (!DateTime.TryParse(result.BillDate + " " + result.Time, out parsedTime))
                throw new ApplicationException("服务端日期错误，请重试登录！");
            // Runs after ClientCode has been queued with SetAsync and before the server date is
            // handed back.
            ClientUserContext.SetSyncCommit();
            serverDate = parsedTime;
            return true;
        }
        /// <summary>
        /// 删除1个月前的本地数据库和日志文件
        /// </summary>
        public void DeleteDataMonthAgo()
        {
            DeleteDataBaseMonthAgo();
            DeleteLogMonthAgo();
            LogHelper.WriteInfoLog("删除一个月前的数据库数据和日志文件");
        }

        /// <summary>
        /// 删除1个月前的本地数据库的数据
        /// </summary>
        private void DeleteDataBaseMonthAgo()
        {
            SqlLiteHelper.DeleteDataMonthAgo();
        }
        /// <summary>
        /// 删除1个月前的日志文件
        /// </summary>
        private void DeleteLogMonthAgo()
        {
            // Only files directly in the Log folder under the startup path are checked, not
            // subfolders. An error from f.Delete, such as a locked file, propagates to the caller.
            string logDirectory = Application.StartupPath + "\\Log";

            if (Directory.Exists(logDirectory))
            {
                DirectoryInfo dir = new System.IO.DirectoryInfo(logDirectory);
                foreach (FileInfo f in dir.GetFiles())
                {
                    DateTime dt = f.CreationTime;

                    // Age is measured from CreationTime: a file 31 days old gives TotalDays 31 and
                    // is deleted, while one exactly 30.0 days old is kept.
                    if ((DateTime.Now - dt).TotalDays > 30)
                    {
                        f.Delete();
                    }
                }
            }
        }
        /// <summary>
        /// 获取本地门店配置
        /// </summary>
        /// <param name="res"></param>
        private void GetClientInfo(ClientInfoResponse res)
        {
            // With this format the first 10 characters are the date and everything from index 11
            // is the time, which skips the separating space.
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // OffTimeLimit always comes from the current account, overwriting any value the server
            // sent.
            res.OffTimeLimit = ClientUserContext.CurrentAccount.OffTimeLimit.ToString();
            // Date and time are both replaced only when BillDate is empty; a server BillDate keeps
            // the server Time as it is.
            if (string.IsNullOrEmpty(res.BillDate))
            {
                res.BillDate = now.Substring(0, 10);
                res.Time = now.Substring(11);
            }
            string clientCode = ClientUserContext.Current.Sale.ClientCode;
            // The client code saved in the sale parameters is used only when the response has
            // none.
            if (string.IsNullOrEmpty(res.ClientCode))
                res.ClientCode = clientCode;
        }

        /// <summary>
        /// 获取消息推送
        /// </summary>
        /// <returns></returns>
        public MessageManagerResponse GetRotationChart()
        {
            // The platform address and API name are read before the request fields are filled.
            MessageManagerRequest messageManagerRequest = new MessageManagerRequest();
            string platformApiAddress = ClientUserContext.CurrentHost.PlatformApiAddress;
            string requestApi = messageManagerRequest.GetApiName();

            messageManagerRequest.ReleaseRang = 4;
            messageManagerRequest.MsgBelong = 1;
            messageManagerRequest.MsgShowType = 2;
            messageManagerRequest.LimitRang = new int[] { 1 };
            messageManagerRequest.Timestamp = RandomHelper.GetTimestamp();
            messageManagerRequest.Nonce = RandomHelper.GetGuidstr("N");
            // The signature is computed over the model's dictionary, so Timestamp, Nonce and the
            // filter fields must be set before this line; anything changed afterwards would not be
            // covered.
            messageManagerRequest.Msg_Signature = RandomHelper.CreateSign(messageManagerRequest.GetDicByModel(), RandomHelper.PUBLC_KEY, true);

            var result = HttpHelper.RequestToPlateform<dynamic>(platformApiAddress + requestApi, messageManagerRequest, timeout: 50 * 1000);
            // The dynamic result's data member is turned into a string and deserialized. A null
            // result or null data passes an empty string instead.
            return JsonHelper.DeserializeObject<MessageManagerResponse>((string)((result == null || result.data == null) ? "" : Convert.ToString(result.data)));
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        public void GetSystemParamRemote()
        {
            // The request carries the app name, PKV, tenant code and session key from the client
            // util, so login must already have set up the client.
            SettingRequest request = new SettingRequest();
            request.AppName = ClientUserContext.APP_NAME;
            request.PKV = ClientUserContext.Current.ClientUtil.PKV();
            request.TenantCode = ClientUserContext.Current.ClientUtil.RequestTenantCode();
            request.SessionKey = ClientUserContext.Current.ClientUtil.RequestSessionKey();

            SettingResponse response = MainFrmBLL.apiHelper.GetSysParams(request);
            // Only Code 0 is processed. An exception while applying the settings is logged, and
            // settings written before it stay in effect.
            if (response != null && response.Code == 0)
            {
                try
                {
                    List<ScaleSetting> androidSettings = new List<ScaleSetting>();
                    List<ScaleSetting> scaleSettings = new List<ScaleSetting>();
                    // The known codes below update ClientUserContext fields and queue entries for
                    // the scale list, the Android list or both; unknown codes are ignored.
                    if (response.Settings != null && response.Settings.Count > 0)
                    {
                        response.Settings.ForEach(x =>
                        {
                            switch (x.Code)
                            {
                                case "bs_isSpecialDownstream":
                                    // "1" enables the setting; any other value disables it. The
                                    // raw value is also written to the local INI file.
                                    GloabConfig.IsUseSpecialPrice = x.Value == "1" ? true : false;
                                    SIIniFile.SetLocalSysParam("Settings", "IsUseSpecialPrice", x.Value, GloabConfig.IniFilePath);
                                    break;
                                case "DOWN_BlanceWeightBarcodeType":
                                    // A non-numeric value leaves the context field unchanged, but
                                    // the raw value is still queued for the scale list.
                                    if (int.TryParse(x.Value, out int barcodeType)) ClientUserContext.Current.DOWN_BlanceWeightBarcodeType = barcodeType;
                                    scaleSettings.Add(new ScaleSetting { Code = "DOWN_BlanceWeightBarcodeType", Value = x.Value});
                                    break;
                                case "DOWN_PosPluBarcode":
                                    ClientUserContext.Current.DOWN_PosPluBarcode = x.Value;
                                    scaleSettings.Add(new ScaleSetting { Code = "DOWN_PosPluBarcode", Value = x.Value });
                                    break;
                                case "DOWN_PluFreshNo":
                                    if (int.TryParse(x.Value, out int freshNo)) ClientUserContext.Current.DOWN_PluFreshNo = freshNo;
                                    // Some scale settings are stored under a different code than
                                    // the one received; this one goes in as pos_plu_freshno.
                                    scaleSettings.Add(new ScaleSetting { Code = "pos_plu_freshno", Value = x.Value });
                                    break;
                                case "DOWN_PluFreshAmtFlag":
                                    ClientUserContext.Current.DOWN_PluFreshAmtFlag = x.Value;
                                    scaleSettings.Add(new ScaleSetting { Code = "pos_plu_freshamt", Value = x.Value });
                                    break;
                                case "DOWN_PosPluFreshQty":
                                    ClientUserContext.Current.DOWN_PosPluFreshQty = x.Value;
                                    scaleSettings.Add(new ScaleSetting { Code = "pos_plu_freshqty", Value = x.Value });
                                    break;
                                case "DOWN_PosPluFreshCount":
                                    ClientUserContext.Current.DOWN_PosPluFreshCount = x.Value;
                                    scaleSettings.Add(new ScaleSetting { Code = "pos_plu_freshqty_js", Value = x.Value });
                                    break;
                                case "DOWN_PluFreshEan13Chk":
                                    // Only "Y" sets the flag; any other value clears it.
                                    ClientUserContext.Current.DOWN_PluFreshEan13Chk = x.Value == "Y" ? true : false;
                                    scaleSettings.Add(new ScaleSetting { Code = "DOWN_PluFreshEan13Chk", Value = x.Value });
                                    break;
                                case "AliPayApp_Id":
                                    androidSettings.Add(new ScaleSetting { Code = "AliPayApp_Id", Value = x.Value });
                                    break;
                                case "AlipayConfig":
                                    List<string> alipayconfig = new List<string>();
                                    if (!string.IsNullOrWhiteSpace(x.Value))
                                    {
                                        // The value is Base64 of UTF-32 text split on "|". An
                                        // invalid Base64 string throws FormatException, which
                                        // skips every remaining setting.
                                        alipayconfig = Encoding.UTF32.GetString(Convert.FromBase64String(x.Value)).Split('|').ToList();
                                    }
                                    // More than six parts are needed. Parts 4 and 5 become the
                                    // public and private keys, and AliPayUseAuthoriza is "0" when
                                    // either is non-empty and "1" when both are empty.
                                    if (alipayconfig.Count > 6)
                                    {
                                        androidSettings.Add(new ScaleSetting { Code = "AliPayUseAuthoriza", Value = ((!string.IsNullOrEmpty(alipayconfig[4]) || !string.IsNullOrEmpty(alipayconfig[5])) ? "0" : "1") });
                                        androidSettings.Add(new ScaleSetting { Code = "AliPayPublicKey", Value = alipayconfig[4] });
                                        androidSettings.Add(new ScaleSetting { Code = "AliPayPrivateKey", Value = alipayconfig[5] });
                                    }
                                    break;
                                case "wx_sub_mch_id":
                                    androidSettings.Add(new ScaleSetting { Code = "wx_sub_mch_id", Value = x.Value });
                                    break;
                                case "wx_app_id":
                                    androidSettings.Add(new ScaleSetting { Code = "wx_app_id", Value = x.Value });
                                    break;
                                case "wx_mch_id":
                                    androidSettings.Add(new ScaleSetting { Code = "wx_mch_id", Value = x.Value });
                                    break;
                                case "WxPayMd5Key":
                                    androidSettings.Add(new ScaleSetting { Code = "WxPayMd5Key", Value = x.Value });
                                    break;
                                case "EvmetorPayCode":
                                    androidSettings.Add(new ScaleSetting { Code = "EvmetorPayCode", Value = x.Value });
                                    break;
                            }
                        });
                        // Runs only when Settings had entries. Without the UseCloudScaleParams
                        // grant, the scale parameters are reloaded from storage and then
                        // overwritten by the downloaded DOWN_ values when DOWN_PosPluBarcode is
                        // set; otherwise the tenant's stored barcode rules for the branch are
                        // deleted.
                        if (!ClientUserContext.Current.FunctionGrants.Contains("UseCloudScaleParams"))
                        {
                            ClientUserContext.Current.ScaleElectronic = ClientUserContext.Get<ScaleElectronicParam>();
                            if (!string.IsNullOrEmpty(ClientUserContext.Current.DOWN_PosPluBarcode))
                            {
                                // The numeric barcode type is cast straight to the enum without a
                                // range check.
                                ClientUserContext.CurrentScaleElectronic.BlanceWeightBarcodeType = (PosBlanceWeightBarcodeTypeEnum)ClientUserContext.Current.DOWN_BlanceWeightBarcodeType;
                                ClientUserContext.CurrentScaleElectronic.PosPluBarcode = ClientUserContext.Current.DOWN_PosPluBarcode;
                                ClientUserContext.CurrentScaleElectronic.PluFreshNo = ClientUserContext.Current.DOWN_PluFreshNo.ToString();
                                ClientUserContext.CurrentScaleElectronic.PluFreshAmtFlag = ClientUserContext.Current.DOWN_PluFreshAmtFlag;
                                ClientUserContext.CurrentScaleElectronic.PosPluFreshQty = ClientUserContext.Current.DOWN_PosPluFreshQty;
                                ClientUserContext.CurrentScaleElectronic.PosPluFreshCount = ClientUserContext.Current.DOWN_PosPluFreshCount;
                                ClientUserContext.CurrentScaleElectronic.PluFreshEan13Chk = ClientUserContext.Current.DOWN_PluFreshEan13Chk;
                            }
                            else
                            {
                                SqlLiteHelper.DeleteScaleInformations(ClientUserContext.Current.User.TenantCode, ClientUserContext.Current.User.BranchId);//删除条码规则
                            }
                        }
                    }
                    // Promotion plan settings are copied as they are into the Android list.
                    if (response.PromotionPlanSettings != null && response.PromotionPlanSettings.Count > 0)
                    {
                        response.PromotionPlanSettings.ForEach(x =>
                        {
                            androidSettings.Add(new ScaleSetting { Code = x.sys_var_id, Value = x.sys_var_value });
                        });
                    }
                    if (response.BarcodeScaleSetting != null)
                    {
                        androidSettings.Add(new ScaleSetting { Code = "AndroidBarcode_BarCodeType", Value = response.BarcodeScaleSetting.BarCodeType.ToString() });
                        androidSettings.Add(new ScaleSetting { Code = "AndroidBarcode_RecCode", Value = response.BarcodeScaleSetting.RecCode.ToString() });
                        androidSettings.Add(new ScaleSetting { Code = "AndroidBarcode_WeightAccuracy", Value = response.BarcodeScaleSetting.WeightAccuracy.ToString() });
                        androidSettings.Add(new ScaleSetting { Code = "AndroidBarcode_AmountAccuracy", Value = response.BarcodeScaleSetting.AmountAccuracy.ToString() });
                        androidSettings.Add(new ScaleSetting { Code = "AndroidBarcode_CountAccuracy", Value = response.BarcodeScaleSetting.CountAccuracy.ToString() });
                    }
                    // Android takes precedence: on Android only the Android list is written, and
                    // the scale list is written only for ElectronicScale2 tools that are not
                    // Android. Each list is queued with SetSysParmAsync and committed once.
                    if (GloabConfig.IsAndroid && androidSettings.Count > 0)
                    {
                        foreach (var androidSetting in androidSettings)
                        {
                            SqlLiteHelper.SetSysParmAsync(androidSetting.Code, androidSetting.Value);
                        }
                        SqlLiteHelper.LayzingCommit();
                    }
                    else if (GloabConfig.ToolType == ToolType.ElectronicScale2 && scaleSettings.Count > 0)
                    {
                        foreach (var elecSetting in scaleSettings)
                        {
                            SqlLiteHelper.SetSysParmAsync(elecSetting.Code, elecSetting.Value);
                        }
                        SqlLiteHelper.LayzingCommit();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteErrorLog("获取设置异常：" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 获取工具最低版本
        /// </summary>
        /// <param name="toolType"></param>
        /// <returns></returns>
        public string ToolLowestVersion(ToolType toolType)
        {
            bool isError;
            ToolLowestVersionRequest request = new ToolLowestVersionRequest() { ToolType = toolType };
            ToolLowestVersionResponse result = HttpHelper.ApiCallExecute<ToolLowestVersionResponse>(request, 0, true, out isError);
            // Returns an empty string for a null response or any non-zero Code.
            return (result != null && result.Code == 0) ? result.LowestVersion : string.Empty;
        }
    }
}
