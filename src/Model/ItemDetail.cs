using Newtonsoft.Json;

namespace BalancePubLib.Model
{
    /// <summary>
    /// One component of a set item. ItemId and ItemCode name the set, DetailItemId and
    /// DetailItemCode the component, and Qty says how many of that component the set holds.
    /// </summary>
    public class ItemDetail
    {
        public long Id { get; set; }
        /// <summary>
        /// 套餐的商品的编码
        /// </summary>
        public long ItemId { get; set; }
        /// <summary>
        /// 套餐的商品的自编码
        /// </summary>
        public string ItemCode { get; set; }
        /// <summary>
        /// 子商品ID
        /// </summary>
        public long DetailItemId { get; set; }
        /// <summary>
        /// 子商品编码
        /// </summary>
        public string DetailItemCode { get; set; }
        /// <summary>
        /// 明细数量
        /// </summary>
        public decimal Qty { get; set; }
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal SalePrice { get; set; }
        /// <summary>
        /// 管理库存
        /// </summary>
        public string IsStock { get; set; }
        /// <summary>
        /// 管理序列号
        /// </summary>
        public string IsSerialNumberManagement { get; set; }
        [JsonIgnore]
        /// <summary>
        /// 作废状态
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 转化比率
        /// </summary>
        public decimal ConversionRetio { get; set; }
    }
}
