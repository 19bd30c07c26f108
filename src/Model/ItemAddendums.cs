namespace BalancePubLib.Model
{
    /// <summary>
    /// Per-branch price record for the item named by MasterId. SalePrice, VipPrice and TradePrice
    /// are always present, but price levels 2 to 5 are nullable and may be absent. In ItemEntity
    /// every level is a non-null decimal.
    /// </summary>
    public class ItemAddendums
    {
        public long Id { get; set; }
        public long TenantId { get; set; }
        public long BranchId { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public long MasterId { get; set; }
        /// <summary>
        /// 自编码
        /// </summary>
        public string SelfCode { get; set; }
        /// <summary>
        /// 简称
        /// </summary>
        public string ShortName { get; set; }
        /// <summary>
        /// 商品状态
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 进货价
        /// </summary>
        public decimal PurcPrice { get; set; }
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal SalePrice { get; set; }
        /// <summary>
        /// 最低价
        /// </summary>
        public decimal MinPrice { get; set; }
        /// <summary>
        /// 会员价
        /// </summary>
        public decimal VipPrice { get; set; }
        /// <summary>
        /// 会员价2
        /// </summary>
        public decimal? VipPrice2 { get; set; }
        /// <summary>
        /// 会员价3
        /// </summary>
        public decimal? VipPrice3 { get; set; }
        /// <summary>
        /// 会员价4
        /// </summary>
        public decimal? VipPrice4 { get; set; }
        /// <summary>
        /// 会员价5
        /// </summary>
        public decimal? VipPrice5 { get; set; }
        /// <summary>
        /// 采购价
        /// </summary>
        public decimal TradePrice { get; set; }
        /// <summary>
        /// 采购价2
        /// </summary>
        public decimal? TradePrice2 { get; set; }
        /// <summary>
        /// 采购价3
        /// </summary>
        public decimal? TradePrice3 { get; set; }
        /// <summary>
        /// 采购价4
        /// </summary>
        public decimal? TradePrice4 { get; set; }
        /// <summary>
        /// 采购价5
        /// </summary>
        public decimal? TradePrice5 { get; set; }
    }
}
