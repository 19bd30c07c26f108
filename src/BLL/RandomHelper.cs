/*
 * Produces the pieces of a signed platform request: a Unix timestamp in seconds, a GUID string in
 * the requested format, and an MD5 signature over the sorted parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BalancePubLib.Common;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// 平台请求签名帮助类
    /// </summary>
    public static class RandomHelper
    {
        /// <summary>
        /// 签名公钥（同 GParam.PUBLC_KEY）
        /// </summary>
        public static readonly string PUBLC_KEY = GParam.PUBLC_KEY;

        /// <summary>
        /// 当前Unix时间戳（秒）
        /// </summary>
        public static string GetTimestamp()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
        }

        /// <summary>
        /// 随机字符串
        /// </summary>
        public static string GetGuidstr(string format)
        {
            return Guid.NewGuid().ToString(format);
        }

        /// <summary>
        /// 签名：按名称排序的 key=value 以&amp;连接，末尾加 key=公钥，取MD5
        /// </summary>
        /// <param name="toUpper">是否转为大写</param>
        public static string CreateSign(SortedDictionary<string, string> model, string key, bool toUpper)
        {
            // Empty or null values are left out and the pairs follow the dictionary's key order;
            // for example, {a:"1", b:"", c:"3"} with key K gives "a=1&c=3&key=K" before hashing.
            string signSource = string.Join("&", model.Where(f => !string.IsNullOrEmpty(f.Value)).Select(f => f.Key + "=" + f.Value)) + "&key=" + key;
            string sign = EncryptHelper.MD5Encrypt(signSource);
            return toUpper ? sign.ToUpper() : sign;
        }
    }
}
