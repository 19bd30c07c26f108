using System;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// RabbitMQ接收数据处理
    /// </summary>
    public class RabbitReceiveHandleViewModel
    {
        /// <summary>
        /// 绑定关键key
        /// </summary>
        public string BindRouteKey { get; set; }
        /// <summary>
        /// 处理函数
        /// </summary>
        public Func<string, bool> DataHandleFunc { get; set; }
        /// <summary>
        /// 处理函数
        /// </summary>
        public System.Action HandleRabbitMsg { get; set; }
    }
}
