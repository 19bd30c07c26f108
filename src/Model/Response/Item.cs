using BalancePubLib.Model.Request;

using System;


namespace BalancePubLib.Model.Response
{
    /// <summary>
    /// 商品基础信息
    /// </summary>
    public class Item
    {
        /// <summary>
        /// 物品ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemCode { get; set; }
        /// <summary>
        /// 商品条码
        /// </summary>
        public string SelfCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 商品简称
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// 商品单位ID
        /// </summary>
        public long? UnitId { get; set; }
        /// <summary>
        /// 商品单位编码
        /// </summary>
        public string UnitCode { get; set; }
        /// <summary>
        /// 商品单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 商品类别ID
        /// </summary>
        public long? CategoryId { get; set; }
        /// <summary>
        /// 商品类别编码
        /// </summary>
        public string CategoryCode { get; set; }
        /// <summary>
        /// 商品类别名称
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// 商品品牌ID
        /// </summary>
        public long? BrandId { get; set; }
        /// <summary>
        /// 商品品牌编码
        /// </summary>
        public string BrandCode { get; set; }

        /// <summary>
        /// 商品品牌名称
        /// </summary>
        public string BrandName { get; set; }

        /// <summary>
        /// 商品供应链ID
        /// </summary>
        public long? VendorId { get; set; }

        /// <summary>
        /// 供应链编码
        /// </summary>
        public string VendorCode { get; set; }

        /// <summary>
        /// 供应链名称
        /// </summary>
        public string VendorName { get; set; }

        /// <summary>
        /// 规格型号
        /// </summary>
        public string Specification { get; set; }

        /// <summary>
        /// 助记码
        /// </summary>
        public string Mnemonic { get; set; }

        public string PinYin9Code { get; set; }

        public string FirstPinYin9Code { get; set; }

        /// <summary>
        /// 采购价
        /// </summary>
        public decimal PurcPrice { get; set; }
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal SalePrice { get; set; }

        /// <summary>
        /// 最低售价
        /// </summary>
        public decimal MinPrice { get; set; }

        /// <summary>
        /// 会员价
        /// </summary>
        public decimal VipPrice { get; set; }

        /// <summary>
        /// The extra VIP and trade prices are non-nullable here, so a missing value reads as 0.
        /// </summary>
        public decimal VipPrice2 { get; set; }

        public decimal VipPrice3 { get; set; }

        public decimal VipPrice4 { get; set; }

        public decimal VipPrice5 { get; set; }


        /// <summary>
        /// 批发价
        /// </summary>
        public decimal TradePrice { get; set; }
        public decimal TradePrice2 { get; set; }

        public decimal TradePrice3 { get; set; }

        public decimal TradePrice4 { get; set; }

        public decimal TradePrice5 { get; set; }

        /// <summary>
        /// DistributionPrice is the price used for distribution.
        /// </summary>
        public decimal DistributionPrice { get; set; }

        public string IsDiscount { get; set; }

        /// <summary>
        /// 是否生鲜
        /// </summary>
        public bool IsFresh { get; set; }

        /// <summary>
        /// 物品类型
        /// </summary>
        public string ItemType { get; set; }

        /// <summary>
        /// 度量单位
        /// </summary>
        public string MeasureFlag { get; set; }

        /// <summary>
        /// 包装因子
        /// </summary>
        public decimal PackFactor { get; set; }

        /// <summary>
        /// 有效期天数
        /// </summary>
        public short ValidityDays { get; set; }

        /// <summary>
        /// 扣率类型
        /// </summary>
        public string DeductType { get; set; }


        /// <summary>
        /// 扣率值
        /// </summary>
        public decimal? DeductValue { get; set; }

        /// <summary>
        /// 是否管理库存：Y、N
        /// </summary>
        public string IsStock { get; set; }

        /// <summary>
        /// The field starts at "N", so a new item reads as not serial-managed.
        /// </summary>
        private string m_isSerialNumberManagement = "N";

        /// <summary>
        /// Reads only ever return "Y" or "N".
        /// </summary>
        public string IsSerialNumberManagement
        {
            get
            {
                // Null, empty or any other value is changed to "N" on read and stored back, so the
                // setter may take anything.
                if (string.IsNullOrEmpty(m_isSerialNumberManagement) || m_isSerialNumberManagement != "Y" && m_isSerialNumberManagement != "N")
                {
                    m_isSerialNumberManagement = "N";
                }
                return m_isSerialNumberManagement;
            }

            set
            {
                // The setter does no checking; correction happens on the next read.
                this.m_isSerialNumberManagement = value;
            }
        }

        /// <summary>
        /// 允许参加会员指定的让利
        /// </summary>
        public bool AllowMemberDiscount { get; set; }

        /// <summary>
        /// 是否允许进榨汁机
        /// </summary>
        public bool IsJuicing { get; set; }

        /// <summary>
        /// 是否允许每日清机
        /// </summary>
        public bool IsDailyClear { get; set; }

        /// <summary>
        /// 允许促销
        /// </summary>
        public bool AllowPromotion { get; set; }

        /// <summary>
        /// 允许折扣
        /// </summary>
        public bool AllowDiscount { get; set; }

        /// <summary>
        /// 允许赠送
        /// </summary>
        public bool AllowGive { get; set; }

        /// <summary>
        /// 允许改价
        /// </summary>
        public bool AllowChangePrice { get; set; }

        /// <summary>
        /// 商品状态，I、可用 F、停用
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 商品图片路径
        /// </summary>
        public string ImagePath { get; set; }

        /// <summary>
        /// 商品的详细描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 判断是否支持积分 N不支持 Y支持
        /// </summary>
        public string IsScore { get; set; }

        /// <summary>
        /// 商品积分
        /// </summary>
        public int ScoreValue { get; set; }

        /// <summary>
        /// 生产日期
        /// </summary>
        public DateTime? ProductionDate { get; set; }

        /// <summary>
        /// 序列号管理
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// 初始库存
        /// </summary>
        public decimal InitialStock { get; set; }

        /// <summary>
        /// 补货周期
        /// </summary>
        public short? PurchaseCycle { get; set; }

        /// <summary>
        /// 生产商
        /// </summary>
        public string Producer { get; set; }

        /// <summary>
        /// 等级
        /// </summary>
        public string Level { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 删除标志
        /// </summary>
        public bool DeleteFlag { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public long? ItemColorId { get; set; }

        /// <summary>
        /// 尺码
        /// </summary>
        public long? ItemSizeId { get; set; }

        /// <summary>
        /// 样式
        /// </summary>
        public long? ItemStyleId { get; set; }

        /// <summary>
        /// RowTimestamp is the change stamp used for incremental sync.
        /// </summary>
        public long RowTimestamp { get; set; }

        /// <summary>
        /// Free text fields with no fixed meaning in this model.
        /// </summary>
        public string Memo1 { get; set; }

        public string Memo2 { get; set; }

        /// <summary>
        /// 销项
        /// </summary>
        public decimal? SaleTax { get; set; }

        /// <summary>
        /// 进项 
        /// </summary>
        public decimal? PurchaseTax { get; set; }

        /// <summary>
        /// 经营方式：1进销模式 2联营模式 3代销模式 4经销模式
        /// </summary>
        public byte BusinessWay { get; set; }

        /// <summary>
        /// 叠加率
        /// </summary>
        public decimal? NewJointRate { get; set; }

        /// <summary>
        /// 建档日期，跟数据库保持一致
        /// </summary>
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// 统一方式 0:只将商品统一到总部 1:只将商品统一到当前连锁 2:将商品统一到当前连锁以及加盟店
        /// </summary>
        public byte UnifiedWay { get; set; }

    }
}
