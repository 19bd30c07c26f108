/*
 * The handshake result. It holds an identity string, the host names to use, a push server address,
 * activation and account-binding flags, an agreement link, and registration details.
 */
using BalancePubLib.Model.Response;

namespace BalancePubLib.Model
{
    public class ShakeHandsResponse : ApiResponse
    {
        /// <summary>
        /// 身份标识
        /// </summary>
        public string Shakehands { get; set; }

        /// <summary>
        /// 主机名
        /// </summary>
        public string HostName { get; set; }
        /// <summary>
        /// 登录主机名
        /// </summary>
        public string LoginHostName { get; set; }
        /// <summary>
        /// The push server address, given as a plain string.
        /// </summary>
        public string RabbitPushServer { get; set; }
        /// <summary>
        /// 操作员标识
        /// </summary>
        public string HexOperatorId { get; set; }

        /// <summary>
        /// 是否需要激活
        /// </summary>
        public bool IsNeedActivated { get; set; }

        /// <summary>
        /// 是否在使用客户端绑定的微信帐号
        /// </summary>
        public bool IsBindAccountExists { get; set; }
        public string AgreementUrl { get; set; }
        /// <summary>
        /// RegisterType is nullable, so it may be absent from the response.
        /// </summary>
        public short? RegisterType { get; set; }
        public string ProductType { get; set; }
    }
}
