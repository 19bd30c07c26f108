using BalancePubLib.Model.Response;
using BalancePubLib.Enums;
using System.Collections.Generic;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 销售流水ModeL
    /// </summary>
    public class SaleFlow : ISale
    {
        /// <summary>
        /// Id
        /// </summary>
        [JsonIgnore]
        public long Id { get; set; }

        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// json中id
        /// </summary>
        public string HexId { get; set; }

        /// <summary>
        /// 行号
        /// </summary>
        public short RowNo { get; set; }

        /// <summary>
        /// 品项ID
        /// </summary>
        [JsonIgnore]
        public long ItemId { get; set; }

        /// <summary>
        /// 品牌ID
        /// </summary>
        public long BrandId { get; set; }

        /// <summary>
        /// 类别ID
        /// </summary>
        public long CategoryId { get; set; }

        /// <summary>
        /// 品项类别代码
        /// </summary>
        public string CategoryCode { get; set; }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public long VendorId { get; set; }

        /// <summary>
        /// 品项ID 16进制
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public string HexItemId { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal OriginalPrice { get; set; }

        /// <summary>
        /// 现价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public decimal? WeightQty { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 允许会员优惠
        /// </summary>
        public bool AllowMemberDiscount { get; set; }

        /// <summary>
        /// 允许其它促销优惠
        /// </summary>
        public bool AllowPromotion { get; set; }

        /// <summary>
        /// 允许手动折扣
        /// </summary>
        public bool AllowDiscount { get; set; }

        /// <summary>
        /// 允许手动赠送
        /// </summary>
        public bool AllowGive { get; set; }

        /// <summary>
        /// 允许改价
        /// </summary>
        public bool AllowChangePrice { get; set; }

        /// <summary>
        /// 手动折扣类型
        /// </summary>
        public PosDiscountType DiscountType { get; set; }

        /// <summary>
        /// 手动折扣类型1
        /// </summary>
        public PosDiscountType DiscountType1 { get; set; }


        /// <summary>
        /// 手动折扣单号
        /// </summary>
        public string DiscountSheetNo { get; set; }

        /// <summary>
        /// 手动赠送类型
        /// </summary>
        public GiftType GiftType { get; set; }

        /// <summary>
        /// 营业员ID
        /// </summary>
        public long? SalesmanId { get; set; }

        /// <summary>
        /// 时间卡ID
        /// </summary>
        public long? MemberTimesCardId { get; set; }

        /// <summary>
        /// 营业员占比
        /// </summary>
        public decimal? SalesmanAmt { get; set; }

        /// <summary>
        /// 退货数量
        /// </summary>
        public decimal? ReturnQty { get; set; }

        /// <summary>
        /// 押金数量
        /// </summary>
        public decimal? DepositQty { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 主表ID
        /// </summary>
        [JsonIgnore]
        public long MasterId { get; set; }

        /// <summary>
        /// 品项代码
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 品项名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 最低售价
        /// </summary>
        public decimal MinPrice { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string Specification { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 抵扣类型 0 不抵扣 1 按照比例 2 按照固定值
        /// </summary>
        public string DeductType { get; set; }
        /// <summary>
        /// 抵扣值  小于1 比例 大于1 固定值
        /// </summary>
        public decimal DeductValue { get; set; }

        /// <summary>
        /// 是否是库存管控
        /// </summary>
        public string IsStock { get; set; }

        /// <summary>
        /// 是否SN管理  是否启用序列号管理
        /// </summary>
        public string IsSerialNumberManagement { get; set; }

        /// <summary>
        /// 序列号 是否启用序列号管理  不为空表示已经录入
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// 品项类型  品项类型
        /// </summary>
        public string ItemType { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImagePath { get; set; }
        /// <summary>
        /// 品项类型
        /// </summary>
        public string SpecFlag { get; set; }
        /// <summary>
        /// No default is set, so a new line starts at zero.
        /// </summary>
        public decimal DecRate { get; set; }

        /// <summary>
        /// 组合明细
        /// </summary>
        [JsonIgnore]
        public List<ItemDetail> ItemDetails { get; set; }

        /// <summary>
        /// 组合明细总价格
        /// </summary>
        [JsonIgnore]
        public decimal ItemDetailsTotalPrice { get; set; }

        /// <summary>
        /// 参与积分
        /// </summary>
        public string IsScore { get; set; }

        /// <summary>
        /// 品项积分数值
        /// </summary>
        public int ScoreValue { get; set; }

        /// <summary>
        /// Explicit ISale member. The interface uses a non-nullable id while this class stores
        /// long?, so a missing salesman reads as 0 and a write always stores a value, never null.
        /// </summary>
        long ISale.SalesmanId
        {
            get { return SalesmanId ?? 0; }
            set { SalesmanId = value; }
        }

        /// <summary>
        /// Pass-through to the public property, so ISale callers and direct callers see the same
        /// value.
        /// </summary>
        PosDiscountType ISale.DiscountType
        {
            get { return DiscountType; }
            set { DiscountType = value; }
        }

        PosDiscountType ISale.DiscountType1
        {
            get { return DiscountType1; }
            set { DiscountType1 = value; }
        }

        GiftType ISale.GiftType
        {
            get { return GiftType; }
            set { GiftType = value; }
        }


        /// <summary>
        /// 克隆一行
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Shallow copy. The ItemDetails list is shared by the clone and the original, so
            // changing the list through one line changes it for both.
            return MemberwiseClone();
        }
        
        /// <summary>
        /// Builds a fresh line from an item and reads nothing from this instance. Id, RowNo and
        /// MasterId stay 0, and discount and gift types keep their defaults, for the caller to set.
        /// </summary>
        public ISale FromItem(Item entity, decimal qty)
        {
            // Price and OriginalPrice both start at SalePrice, and Amount = SalePrice × qty, e.g.
            // 12.50 × 0.8 = 10.00. HexItemId is the lower-case hex of Id, e.g. 255 gives "ff". A
            // null BrandId, VendorId or DeductValue becomes 0.
            return new SaleFlow()
            {
                ItemId = entity.Id,
                ItemCode =  entity.ItemCode,
                ItemName =   entity.ItemName,
                Specification =   entity.Specification,
                UnitName =   entity.UnitName,
                AllowMemberDiscount =  entity.AllowMemberDiscount,
                AllowPromotion =   entity.AllowPromotion,
                AllowChangePrice =  entity.AllowChangePrice,
                AllowDiscount =  entity.AllowDiscount,
                AllowGive =   entity.AllowGive,
                Qty = qty,
                Price =  entity.SalePrice,
                OriginalPrice =   entity.SalePrice,
                MinPrice =   entity.MinPrice,
                Amount =  entity.SalePrice * qty,
                HexItemId = string.Format("{0:x}", entity.Id),
                CategoryCode = entity.CategoryCode,
                BrandId =  entity.BrandId ?? 0,
                VendorId =   entity.VendorId ?? 0,
                IsStock = entity.IsStock.ToString(),
                IsSerialNumberManagement = entity.IsSerialNumberManagement.ToString(),
                IsScore = entity.IsScore,
                ScoreValue = entity.ScoreValue,
                ItemType = entity.ItemType.ToString(),
                ImagePath = entity.ImagePath,
                DeductType = entity.DeductType,
                DeductValue = entity.DeductValue ?? 0
            };
        }
       
    }
}
