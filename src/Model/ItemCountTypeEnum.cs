using System.ComponentModel;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 商品计算方式
    /// </summary>
    public enum ItemCountTypeEnum
    {
        /// <summary>
        /// 计重
        /// </summary>
        [Description("计重")]
        CountWeight = 0,
        /// <summary>
        /// 计数
        /// </summary>
        [Description("计数")]
        CountNo = 1,
    }
}
