/*
 * Packs a client error report into a DevLogRequest and posts it to the backend API, swallowing
 * exceptions so a report never throws into its caller. SendToCloud takes identity fields from the
 * current client context. When no session key is available, it builds one locally. It then adds
 * best-effort machine diagnostics and sends through a static ApiHelper that is created on first
 * use and shared by later calls.
 */
using BalancePubLib.Model;
using SissCloud.Client.Common;
using SissCloud.WebApi.Client.Common.Models;
using SissCloud.WebApi.Client.Common.Request;
using SissCloud.WebApi.Client.Common.Response;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BalancePubLib.BLL
{
    public class ErrorHandleApi:ApiService
    {
        /// <summary>
        /// 上传错误日志到服务器
        /// </summary>
        /// <param name="handleEntity"></param>
        private static void SendToCloud(SendCloudViewModel handleEntity)
        {
            // Everything runs inside a catch-all, so a failed report is dropped silently: no
            // exception leaves this method and nothing is retried here.
            try
            {
                // Content is three lines joined by \r\n. The first is the form, which is empty
                // when FormInfo is null. The second is the error message. The third is a stack
                // line, added only when ErrorTarget is non-empty; without a target the text ends
                // in a bare line break.
                DevLogRequest reqParameters = new DevLogRequest()
                {
                    AppName = ClientUserContext.APP_NAME,
                    PKV = ClientUserContext.Current.ClientUtil.PKV(),
                    FunctionName = handleEntity.MethodInfo,
                    Content = string.Format("窗体：{0}\r\n错误信息：{1}\r\n{2}",
                                        handleEntity.FormInfo ?? "",
                                        handleEntity.ErrorMessage,
                                        !string.IsNullOrEmpty(handleEntity.ErrorTarget) ? string.Format("错误堆栈：{0}", handleEntity.ErrorTarget) : ""),
                    Description = handleEntity.CustomerDescription,
                    Level = handleEntity.Level,
                    AppVersion = ClientUserContext.APP_VERSION
                };

                try
                {
                    // If RequestTenantCode throws, the session-key call is skipped as well and
                    // both fields stay unset, which sends control into the fallback below.
                    reqParameters.TenantCode = ClientUserContext.Current.ClientUtil.RequestTenantCode();
                    reqParameters.SessionKey = ClientUserContext.Current.ClientUtil.RequestSessionKey();
                }
                catch { }
                // Covers a failed or empty lookup above. The tenant code comes from the last
                // login, or the fixed code when there is none, and a session key is built locally.
                if (!reqParameters.SessionKey.HasValue())
                {
                    try
                    {
                        var lastLoginTenant = ClientUserContext.Get<ClientParamAccount, string>(f => f.LastLoginTenant,true);
                        if (lastLoginTenant.HasValue())
                        {
                            reqParameters.TenantCode = lastLoginTenant;
                        }
                        else
                        {
                            reqParameters.TenantCode = "00000000";
                        }
                        // The plaintext is the tenant code, a tab, then local time as yyyy-MM-dd
                        // HH:mm:ss; e.g. tenant T01 gives T01\t followed by the timestamp.
                        reqParameters.SessionKey = ClientUserContext.Current.ClientUtil.Encrypt(reqParameters.TenantCode + "\t" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    catch { }
                }

                // Diagnostics are filled in this order. The first call that throws leaves its own
                // field and every later one unset, but the report is still sent.
                try
                {
                    reqParameters.OSVersion = ComputeHelper.GetOSVersion();
                    reqParameters.MemorySize = ComputeHelper.GetPhisicalMemory();
                    reqParameters.AvailableMemory = ComputeHelper.GetAvailableMemory();
                    reqParameters.Cpu = ComputeHelper.GetCpuName();
                    reqParameters.CpuUtilizationPercentage = ComputeHelper.GetCpuUtilizationPercentage();
                }
                catch { }

                // Assigned on every call, so the URL below always uses the current host's backend
                // address.
                HttpHelper.WebApiHost = ClientUserContext.CurrentHost.BackApiAddress;
                if (_apiHelper == null)
                {
                    _apiHelper = new ApiHelper(ClientUserContext.Current.User.TenantId.ToString());
                }
               // Plain concatenation: no separator is inserted between the host and the relative
               // API name.
               string api = HttpHelper.WebApiHost + reqParameters.GetApiName();
               _apiHelper.Request<ApiResponse>(Api.common_request, api, reqParameters, true);
            }
            catch { }
        }
        /// <summary>
        /// Created on the first upload that has a current user; until then an upload fails inside
        /// SendToCloud and a later one tries again.
        /// </summary>
        private static ApiHelper _apiHelper;

        private static readonly Queue _offlineErrorEntityQueue = new Queue();
        private static bool _offlineErrorEntityQueueIsConsuming = false;
    }
}
