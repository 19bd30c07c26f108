using System.ComponentModel;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 标记码类型
    /// </summary>
    public enum CodeFlagTypeEnum
    {
        /// <summary>
        /// 13位金额码
        /// </summary>
        [Description("13位金额码")]
        Amount,
        /// <summary>
        /// 13位重量码
        /// </summary>
        [Description("13位重量码")]
        Weight,
        /// <summary>
        /// 18位条码（金额+重量）
        /// </summary>
        [Description("18位条码(金额+重量)")]
        AmountAndWeight,
    }
}
