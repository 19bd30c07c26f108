/*
 * Builds the platform message-list request. GetApiName gives the relative path
 * "message/messagelist", and the properties carry the filters plus Timestamp, Nonce and the
 * signature. GetDicByModel turns every public property except Msg_Signature, inherited ones
 * included, into a name-sorted string map for signing.
 */
using System.Collections.Generic;
using System.Linq;

namespace BalancePubLib.Model.Request
{
    /// <summary>
    /// 平台消息推送请求（相对于平台地址）
    /// </summary>
    public class MessageManagerRequest : ApiRequest
    {
        public override string GetApiName()
        {
            return "message/messagelist";
        }

        /// <summary>
        /// 发布范围
        /// </summary>
        public int ReleaseRang { get; set; }

        /// <summary>
        /// 消息归属
        /// </summary>
        public int MsgBelong { get; set; }

        /// <summary>
        /// 显示方式
        /// </summary>
        public int MsgShowType { get; set; }

        /// <summary>
        /// 限制范围
        /// </summary>
        public int[] LimitRang { get; set; }

        public string Timestamp { get; set; }

        public string Nonce { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        public string Msg_Signature { get; set; }

        /// <summary>
        /// 参与签名的字段（不含签名本身和空值），按名称排序
        /// </summary>
        public SortedDictionary<string, string> GetDicByModel()
        {
            // Ordinal sorting compares raw characters, so the order does not depend on culture and
            // uppercase sorts before lowercase, e.g. "LimitRang" before "MsgBelong" before
            // "Nonce".
            var dic = new SortedDictionary<string, string>(System.StringComparer.Ordinal);
            foreach (var property in GetType().GetProperties().Where(f => f.Name != nameof(Msg_Signature)))
            {
                var value = property.GetValue(this, null);
                // Null properties, such as an unset Nonce or LimitRang, are left out. Int
                // properties are never null, so a zero ReleaseRang still enters as "0".
                if (value == null)
                {
                    continue;
                }
                // Arrays are joined with commas: LimitRang {1, 2, 3} gives "1,2,3", and an empty
                // array gives an empty string that stays in the map.
                dic[property.Name] = value is int[] array ? string.Join(",", array) : value.ToString();
            }
            return dic;
        }
    }
}
