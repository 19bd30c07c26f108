namespace BalancePubLib.Model.Request
{
    /// <summary>
    /// 接口请求参数基类
    /// </summary>
    public class ApiRequest : IRequest
    {
        /// <summary>
        /// 接口名称（相对于接口地址）
        /// </summary>
        public virtual string GetApiName()
        {
            return string.Empty;
        }

        /// <summary>
        /// app标识
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// app版本
        /// </summary>
        public string AppVersion { get; set; }

        /// <summary>
        /// 设备标识
        /// </summary>
        public string PKV { get; set; }

        /// <summary>
        /// 租户代码
        /// </summary>
        public string TenantCode { get; set; }

        /// <summary>
        /// 会话Key
        /// </summary>
        public string SessionKey { get; set; }
    }
}
