using System.Collections.Generic;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 接收信息的参数
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class RabbitMsgModel<T>
    {
        /// <summary>
        /// 推送的类型
        /// </summary>
        public int PushDataType { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string Operator { get; set; }
        /// <summary>
        /// 实体Id
        /// </summary>
        public long[] EntityId { get; set; }
        /// <summary>
        /// 实体集合
        /// </summary>
        public List<T> EntityList { get; set; }

        /// <summary>
        /// 其它信息
        /// </summary>
        public object Data { get; set; }
    }
}
