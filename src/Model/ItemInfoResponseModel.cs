namespace BalancePubLib.Model
{
    /// <summary>
    /// Item record for scale transfer, listed under ItemInfos.TransferScaleItemList. Its ids are
    /// int, while ItemEntity uses long for the same kinds of ids.
    /// </summary>
    public class ItemInfoResponseModel
    {
        public int TenantId
        {
            get;
            set;
        }
        public int ItemId
        {
            get;
            set;
        }
        public int WorkerId
        {
            get;
            set;
        }
        public string WorkerDate
        {
            get;
            set;
        }
        /// <summary>
        /// 商品ID
        /// </summary>
        public int Id
        {
            get;
            set;
        }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string Code
        {
            get;
            set;
        }
        /// <summary>
        /// 自编码
        /// </summary>
        public string SelfCode
        {
            get;
            set;
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 简称
        /// </summary>
        public string ShortName
        {
            get;
            set;
        }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName
        {
            get;
            set;
        }
        /// <summary>
        /// 类别ID
        /// </summary>
        public int CategoryId
        {
            get;
            set;
        }
        /// <summary>
        /// 类别编码
        /// </summary>
        public string CategoryCode
        {
            get;
            set;
        }
        /// <summary>
        /// 类别名称
        /// </summary>
        public string CategoryName
        {
            get;
            set;
        }
        /// <summary>
        /// 品牌ID
        /// </summary>
        public int BrandId
        {
            get;
            set;
        }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string BrandName
        {
            get;
            set;
        }
        /// <summary>
        /// 供应商ID
        /// </summary>
        public int VendorId
        {
            get;
            set;
        }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string VendorName
        {
            get;
            set;
        }
        /// <summary>
        /// 助记码
        /// </summary>
        public string Mnemonic
        {
            get;
            set;
        }
        /// <summary>
        /// 拼音9码
        /// </summary>
        public string PinYin9Code
        {
            get;
            set;
        }
        /// <summary>
        /// 规格型号
        /// </summary>
        public string Specification
        {
            get;
            set;
        }
        /// <summary>
        /// 首拼9码,98首字符匹配
        /// </summary>
        public string FirstPinYin9Code
        {
            get;
            set;
        }
        /// <summary>
        /// 进货价
        /// </summary>
        public decimal PurcPrice
        {
            get;
            set;
        }
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal SalePrice
        {
            get;
            set;
        }
        /// <summary>
        /// 会员价
        /// </summary>
        public decimal VipPrice
        {
            get;
            set;
        }
        /// <summary>
        /// 核算方式
        /// </summary>
        public string MeasureFlag
        {
            get;
            set;
        }
        /// <summary>
        /// 有效天数
        /// </summary>
        public int ValidityDays
        {
            get;
            set;
        }

        /// <summary>
        /// 是否按辅助商品条码零散称重(Y/N)
        /// </summary>
        public string ScaleCodeFlag
        {
            // As a string it accepts any value. Unlike ItemEntity.IsSerialNumberManagement,
            // nothing here restricts it to "Y" or "N".
            get;
            set;
        }
        /// <summary>
        /// 换算系数
        /// </summary>
        public string PackFactor
        {
            // A string here, while ItemEntity.PackFactor is a decimal, so copying between them
            // needs parsing.
            get;
            set;
        }
        /// <summary>
        /// 特价
        /// </summary>
        public decimal SpecialPrice
        {
            get;
            set;
        }
        /// <summary>
        /// 是否允许促销
        /// </summary>
        public bool AllowPromotion
        {
            get;
            set;
        }
        /// <summary>
        /// 是否允许打折
        /// </summary>
        public bool AllowDiscount
        {
            get;
            set;
        }
        /// <summary>
        /// 是否允许改价
        /// </summary>
        public bool AllowChangePrice
        {
            get;
            set;
        }
        /// <summary>
        /// 特价开始日期
        /// </summary>
        public string SpecialPriceBeginDate
        {
            // The special price dates stay strings; nothing in this model parses them or checks
            // their order.
            get;
            set;
        }
        /// <summary>
        /// 特价结束日期
        /// </summary>
        public string SpecialPriceEndDate
        {
            get;
            set;
        }
    }
}
