using System.ComponentModel;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 商品模型
    /// </summary>
    public class ItemInfoModel
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        [Description("商品ID")]
        public int Id { get; set; }
        /// <summary>
        /// 货号
        /// </summary>
        [Description("货号")]
        public string ItemNo { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        [Description("商品名称")]
        public string ItemName { get; set; }
        /// <summary>
        /// 称内码
        /// </summary>
        [Description("称内码")]
        public string ItemScaleNo { get; set; }
        /// <summary>
        /// 计价方式
        /// </summary>
        [Description("计价方式")]
        public string ItemCountType { get; set; }

        /// <summary>
        /// 零售价(销售价)
        /// </summary>
        [Description("零售价")]
        public decimal ItemPrice { get; set; }
        /// <summary>
        /// 自编码
        /// </summary>
        [Description("自编码")]
        public string ItemSelfCode { get; set; }
        /// <summary>
        /// 助记码
        /// </summary>
        [Description("助记码")]
        public string ItemMnemonic { get; set; }
        /// <summary>
        /// 有效期
        /// </summary>
        [Description("有效期")]
        public int ItemValidDate { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        [Description("单位")]
        public string ItemUint { get; set; }

        /// <summary>
        /// 类别
        /// </summary>
        [Description("类别")]
        public string ItemClsNo { get; set; }

        /// <summary>
        /// 部门
        /// </summary>
        [Description("部门")]
        public string ItemDepartmentNo { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        [Description("是否选中")]
        public bool IsCheck { get; set; }

        /// <summary>
        /// 是否允许促销
        /// </summary>
        [Description("是否允许促销")]
        public bool AllowPromotion { get; set; }
        /// <summary>
        /// 是否允许打折
        /// </summary>
        [Description("是否允许打折")]
        public bool AllowDiscount { get; set; }
        /// <summary>
        /// 是否允许改价
        /// </summary>
        [Description("是否允许改价")]
        public bool AllowChangePrice { get; set; }
        /// <summary>
        /// 特价开始日期
        /// </summary>
        [Description("特价开始日期")]
        public string SpecialPriceBeginDate { get; set; }
        /// <summary>
        /// 特价结束日期
        /// </summary>
        [Description("特价结束日期")]
        public string SpecialPriceEndDate { get; set; }
        /// <summary>
        /// 特价
        /// </summary>
        [Description("特价")]
        public decimal SpecialPrice { get; set; }
    }
}
