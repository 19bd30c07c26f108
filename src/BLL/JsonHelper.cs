/*
 * Forwards JSON text to Json.NET's JsonConvert.DeserializeObject<T> and returns its result
 * unchanged.
 */
using Newtonsoft.Json;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// JSON序列化帮助类
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// 反序列化，空字符串返回默认值
        /// </summary>
        public static T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
