using System.ComponentModel.DataAnnotations.Schema;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 客户端账户参数
    /// </summary>
    public class ClientParamAccount
    {
        /// <summary>
        /// 是否离线
        /// </summary>
        [NotMapped]
        public bool IsOffLine { get; set; }

        /// <summary>
        /// 在线登录状态
        /// </summary>
        [NotMapped]
        public OnlineLoginStatus OnlineLoginStatus { get; set; }

        /// <summary>
        /// 是否离线登录
        /// </summary>
        [NotMapped]
        public bool IsOffLineLogin { get; set; }

        /// <summary>
        /// 登录成功后是否已重新加载
        /// </summary>
        [NotMapped]
        public bool IsLoginSuccessReset { get; set; }

        /// <summary>
        /// 离线时长限制
        /// </summary>
        public int OffTimeLimit { get; set; }

        /// <summary>
        /// 上次登录门店
        /// </summary>
        public string LastLoginBranch { get; set; }

        /// <summary>
        /// 上次登录租户
        /// </summary>
        public string LastLoginTenant { get; set; }

        /// <summary>
        /// 离线时间
        /// </summary>
        public string OffLineTime { get; set; }

        /// <summary>
        /// 登录方式
        /// </summary>
        public PosLoginType LoginType { get; set; }

        /// <summary>
        /// 租户代码
        /// </summary>
        public string NormalTenantCode { get; set; }

        /// <summary>
        /// 操作员代码
        /// </summary>
        public string NormalOperatorCode { get; set; }

        /// <summary>
        /// 密码（已加密）
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 是否已付费
        /// </summary>
        public bool IsPayFor { get; set; }

        /// <summary>
        /// 服务是否过期
        /// </summary>
        public bool IsOutOfValidDate { get; set; }
    }
}
