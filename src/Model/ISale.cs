using BalancePubLib.Model.Response;
using BalancePubLib.Enums;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 零售销售接口
    /// </summary>
    public interface ISale
    {
        /// <summary>
        /// 行号
        /// </summary>
        short RowNo { get; set; }
        /// <summary>
        /// 资料ID
        /// </summary>
        long ItemId { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        string ItemCode { get; set; }
        /// <summary>
        /// 分类ID
        /// </summary>
        long CategoryId { get; set; }
        /// <summary>
        /// 分类编码
        /// </summary>
        string CategoryCode { get; set; }
        /// <summary>
        /// 品牌ID
        /// </summary>
        long BrandId { get; set; }
        /// <summary>
        /// 供应商ID
        /// </summary>
        long VendorId { get; set; }
        /// <summary>
        /// 是否允许促销
        /// </summary>
        bool AllowPromotion { get; set; }
        /// <summary>
        /// 原始价
        /// </summary>
        decimal OriginalPrice { get; set; }
        /// <summary>
        /// 成交价
        /// </summary>
        decimal Price { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        decimal Qty { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        decimal Amount { get; set; }
        /// <summary>
        /// 折扣方式1
        /// </summary>
        PosDiscountType DiscountType { get; set; }
        /// <summary>
        /// 折扣方式2
        /// </summary>
        PosDiscountType DiscountType1 { get; set; }
        /// <summary>
        /// 优惠单号
        /// </summary>
        string DiscountSheetNo { get; set; }
        /// <summary>
        /// 是否赠品
        /// </summary>
        GiftType GiftType { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        string Memo { get; set; }
        /// <summary>
        /// 营业员ID
        /// </summary>
        long SalesmanId { get; set; }
        /// <summary>
        /// 拷贝实例
        /// </summary>
        /// <returns></returns>
        object Clone();
        /// <summary>
        /// Builds a sale line for the given item with quantity qty. It returns ISale, so each
        /// implementation decides which concrete line type is created.
        /// </summary>
        ISale FromItem(Item entity, decimal qty);
    }
}
