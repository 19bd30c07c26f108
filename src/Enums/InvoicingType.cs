using System.ComponentModel;

namespace BalancePubLib.Enums
{
    /// <summary>
    /// 小票开票类型
    /// </summary>
    public enum InvoicingType
    {
        /// <summary>
        /// 开票
        /// </summary>
        [Description("开票")]
        Invoicing = 0,
        /// <summary>
        /// 不开票
        /// </summary>
        [Description("不开票")]
        NotInvoicing = 1,
        /// <summary>
        /// 整单不开票
        /// </summary>
        [Description("整单不开票")]
        FullOrderNotInvoicing = 2,
    }
}
