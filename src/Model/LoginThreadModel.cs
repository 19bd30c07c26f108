using System.ComponentModel;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 登录线程模型
    /// </summary>
    public class LoginThreadModel
    {
        /// <summary>
        /// 商户
        /// </summary>
        [Description("商户")]
        public string TenantId { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        [Description("门店")]
        public string BranchId { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        [Description("密码")]
        public string Pwd { get; set; }
    }
}
