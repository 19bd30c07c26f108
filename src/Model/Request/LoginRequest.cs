namespace BalancePubLib.Model.Request
{
    /// <summary>
    /// 登录请求
    /// </summary>
    public class LoginRequest : ApiRequest
    {
        public override string GetApiName()
        {
            return "client/clientsystem/login";
        }

        /// <summary>
        /// 操作员（已加密）
        /// </summary>
        public string OperatorCode { get; set; }

        /// <summary>
        /// 密码（已加密）
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 机器编码
        /// </summary>
        public string HardwareIdentification { get; set; }

        /// <summary>
        /// 是否校验POS
        /// </summary>
        public int IsPosValidate { get; set; }

        /// <summary>
        /// 是否工具登录
        /// </summary>
        public bool IsToolLogin { get; set; }
    }

    /// <summary>
    /// 获取门店配置请求
    /// </summary>
    public class ClientInfoRequest : ApiRequest
    {
        public override string GetApiName()
        {
            return "client/clientsystem/clientinfo";
        }

        /// <summary>
        /// 客户端ID
        /// </summary>
        public string GUID { get; set; }

        /// <summary>
        /// 计算机名
        /// </summary>
        public string ClientName { get; set; }

        /// <summary>
        /// 是否校验POS
        /// </summary>
        public int IsPosValidate { get; set; }
    }

    /// <summary>
    /// 获取工具最低版本请求
    /// </summary>
    public class ToolLowestVersionRequest : ApiRequest
    {
        public override string GetApiName()
        {
            return "client/clientsystem/toollowestversion";
        }

        /// <summary>
        /// 工具类型
        /// </summary>
        public Enums.ToolType ToolType { get; set; }
    }
}
