using System;

namespace BalancePubLib.Model
{
    /// <summary>
    /// One card-terminal payment record. Serial, merchant, terminal and reference numbers are
    /// strings, so leading zeros are kept.
    /// </summary>
    public class PosFlow
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public string SerialNum { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string CardNum { get; set; }
        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal PayMoney { get; set; }
        /// <summary>
        /// 付款时间
        /// </summary>
        public DateTime TradingDate { get; set; }
        /// <summary>
        /// 商户号
        /// </summary>
        public string MerchantNum { get; set; }
        /// <summary>
        /// 终端号
        /// </summary>
        public string TerminalNum { get; set; }
        /// <summary>
        /// 交易参考号
        /// </summary>
        public string ReferenceNum { get; set; }

    }
}
