/*
 * Sends JSON requests over HttpWebRequest and decodes the reply as JSON, or returns the raw bytes
 * when the caller asks for byte[]. Request, RequestToPlateform and Get all end in Send and differ
 * in the address they build, the timeout and getCodeMessage. Request joins WebApiHost with a
 * relative name and swallows connection errors. RequestToPlateform and Get take a full address and
 * throw an ApplicationException on any WebException. ApiCallExecute only forwards to the BLLBase
 * implementation through a new instance.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using BalancePubLib.Model.Request;
using Newtonsoft.Json;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// 接口请求：请求参数以JSON提交，返回JSON
    /// </summary>
    public class HttpHelper : BLLBase
    {
        /// <summary>
        /// 默认超时时间（毫秒）
        /// </summary>
        private const int DefaultTimeout = 30 * 1000;

        /// <summary>
        /// 后台接口地址
        /// </summary>
        public static string WebApiHost { get; set; }

        /// <summary>
        /// 请求后台接口
        /// </summary>
        /// <typeparam name="T">返回类型，byte[]时返回原始数据</typeparam>
        /// <param name="apiName">接口名称（相对于WebApiHost）</param>
        /// <param name="request">请求参数</param>
        /// <param name="timeout">超时时间（毫秒），0为默认</param>
        /// <param name="getCodeMessage">true时连接异常返回默认值、服务端错误返回其Code/Message；false时抛出异常</param>
        /// <param name="isError">是否发生网络异常</param>
        public static T Request<T>(string apiName, ApiRequest request, int timeout, bool getCodeMessage, out bool isError)
        {
            return Send<T>(WebApiHost + apiName, "POST", JsonConvert.SerializeObject(request), timeout, getCodeMessage, out isError);
        }

        /// <summary>
        /// 请求后台接口（连接异常返回默认值）
        /// </summary>
        public static T Request<T>(string apiName, ApiRequest request)
        {
            bool isError;
            // A timeout of 0 selects DefaultTimeout in Send, and true means a connection failure
            // yields default(T) with isError set instead of an exception.
            return Request<T>(apiName, request, 0, true, out isError);
        }

        /// <summary>
        /// 请求平台接口
        /// </summary>
        /// <param name="url">完整地址</param>
        public static T RequestToPlateform<T>(string url, object request, int timeout = DefaultTimeout)
        {
            bool isError;
            return Send<T>(url, "POST", JsonConvert.SerializeObject(request), timeout, false, out isError);
        }

        /// <summary>
        /// GET请求
        /// </summary>
        /// <param name="url">完整地址</param>
        public static T Get<T>(string url)
        {
            bool isError;
            // A null body makes Send skip the request stream, since HttpWebRequest refuses a body
            // on a GET.
            return Send<T>(url, "GET", null, 0, false, out isError);
        }

        /// <summary>
        /// 调用后台接口，并进行离线判断和异常处理（同 BLLBase.ApiCallExecute）
        /// </summary>
        public static new T ApiCallExecute<T>(ApiRequest request, int timeout, bool hasHandledCustomException, out bool isError)
        {
            // The static method hides the inherited ApiCallExecute; BLLBase's version is reached
            // through a new instance and the private wrapper below, because a static member cannot
            // call base directly.
            return new HttpHelper().BaseApiCallExecute<T>(request, timeout, hasHandledCustomException, out isError);
        }

        private T BaseApiCallExecute<T>(ApiRequest request, int timeout, bool hasHandledCustomException, out bool isError)
        {
            return base.ApiCallExecute<T>(request, timeout, hasHandledCustomException, out isError);
        }

        private static T Send<T>(string url, string method, string json, int timeout, bool getCodeMessage, out bool isError)
        {
            isError = false;
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = method;
            // A zero or negative timeout falls back to 30 000 ms, and the same value also bounds
            // reads and writes on the stream.
            webRequest.Timeout = timeout > 0 ? timeout : DefaultTimeout;
            webRequest.ReadWriteTimeout = webRequest.Timeout;
            try
            {
                if (json != null)
                {
                    byte[] body = Encoding.UTF8.GetBytes(json);
                    webRequest.ContentType = "application/json; charset=utf-8";
                    webRequest.ContentLength = body.Length;
                    using (Stream stream = webRequest.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }
                using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                {
                    return ReadResponse<T>(webResponse);
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse errorResponse = ex.Response as HttpWebResponse;
                // With getCodeMessage true, a server reply that carries an error status such as
                // 500 is still read and decoded as T, so the caller sees the server's own code and
                // message.
                if (errorResponse != null && getCodeMessage)
                {
                    //服务端返回的错误信息
                    using (errorResponse)
                    {
                        return ReadResponse<T>(errorResponse);
                    }
                }
                // isError is true only when no response came back at all, that is, for a
                // network-level failure rather than an HTTP error status.
                isError = errorResponse == null;
                LogHelper.WriteErrorLog("访问接口 {0} 异常：{1}", url, ex.Message);
                if (getCodeMessage)
                {
                    return default(T);
                }
                // Reached whenever getCodeMessage is false, whether or not the server replied.
                throw new ApplicationException("与服务器的连接失败，请稍后重试！", ex);
            }
        }

        private static T ReadResponse<T>(HttpWebResponse webResponse)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                webResponse.GetResponseStream().CopyTo(memory);
                byte[] data = memory.ToArray();
                // For T = byte[] the body is returned undecoded. Anything else is read as UTF-8
                // JSON, and a JSON error propagates unchanged because Send catches only
                // WebException.
                if (typeof(T) == typeof(byte[]))
                {
                    return (T)(object)data;
                }
                return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(data));
            }
        }
    }
}
