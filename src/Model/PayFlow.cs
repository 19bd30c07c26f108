namespace BalancePubLib.Model
{
    /// <summary>
    /// 支付流水ModeL
    /// </summary>
    public class PayFlow
    {
        /// <summary>
        /// 数据id
        /// </summary>
        [JsonIgnore]
        public long MasterId { get; set; }

        /// <summary>
        /// 行号
        /// </summary>
        public short RowNo { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public byte PayFlag { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal PayAmt { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        public decimal PayScore { get; set; }
        /// <summary>
        /// 会员id
        /// </summary>
        public long? PayMemberId { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public string PayCardNo { get; set; }

        /// <summary>
        /// 对应券单号
        /// </summary>
        public string PayOrderNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 支付方式id
        /// </summary>
        public long PaymentId { get; set; }

        /// <summary>
        /// 币种id
        /// </summary>
        public long CurrencyId { get; set; }

        /// <summary>
        /// 币种汇率
        /// </summary>
        public decimal CurrencyRate { get; set; }

        /// <summary>
        /// 支付方式代码
        /// </summary>
        public string PaymentCode { get; set; }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string PaymentName { get; set; }

        /// <summary>
        /// 币种代码
        /// </summary>
        public string CurrencyCode { get; set; }

        /// <summary>
        /// 币种名称
        /// </summary>
        public string CurrencyName { get; set; }

        /// <summary>
        ///卡类型
        /// </summary>
        public string PayCardType { get; set; }
    }
}
