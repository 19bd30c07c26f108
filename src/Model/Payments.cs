namespace BalancePubLib.Model
{
    /// <summary>
    /// 支付方式
    /// </summary>
    public class Payments
    {
        /// <summary>
        /// id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 代码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 币种编号
        /// </summary>
        public long CurrencyId { get; set; }

        /// <summary>
        /// 币种代码
        /// </summary>
        public string CurrencyCode { get; set; }

        /// <summary>
        /// 币种名称
        /// </summary>
        public string CurrencyName { get; set; }

        /// <summary>
        /// 币种汇率
        /// </summary>
        public decimal CurrencyRate { get; set; }
        /// <summary>
        /// 支付类型
        /// </summary>
        public byte PaymentType { get; set; }

    }
}
