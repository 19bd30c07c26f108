/*
 * Flat item record holding codes, category, brand and vendor references, a set of price tiers,
 * flags and audit fields. Reference ids such as UnitId, CategoryId, BrandId and VendorId are
 * nullable. The price fields are plain decimals and start at zero. IsSerialNumberManagement is the
 * only member with logic: its getter forces the stored value to Y or N.
 */
using BalancePubLib.Enums;
using System;

namespace BalancePubLib.Model
{
    public class ItemEntity
    {
        public long Id { get; set; }

        public string ItemCode { get; set; }

        public string SelfCode { get; set; }

        public string ItemName { get; set; }

        public string ShortName { get; set; }

        public Nullable<long> UnitId { get; set; }

        public string UnitName { get; set; }

        public Nullable<long> CategoryId { get; set; }

        public string CategoryCode { get; set; }

        public string CategoryName { get; set; }


        public Nullable<long> BrandId { get; set; }

        public string BrandName { get; set; }

        public Nullable<long> VendorId { get; set; }

        public string VendorName { get; set; }

        public string Specification { get; set; }

        public string Mnemonic { get; set; }

        public string PinYin9Code { get; set; }

        public string FirstPinYin9Code { get; set; }

        public decimal PurcPrice { get; set; }

        public decimal SalePrice { get; set; }

        public decimal MinPrice { get; set; }

        public decimal VipPrice { get; set; }

        public decimal VipPrice2 { get; set; }

        public decimal VipPrice3 { get; set; }

        public decimal VipPrice4 { get; set; }

        public decimal VipPrice5 { get; set; }

        public decimal TradePrice { get; set; }

        public decimal TradePrice2 { get; set; }

        public decimal TradePrice3 { get; set; }

        public decimal TradePrice4 { get; set; }

        public decimal TradePrice5 { get; set; }

        public decimal DistributionPrice { get; set; }

        public string IsDiscount { get; set; }

        public string ItemType { get; set; }

        public string MeasureFlag { get; set; }

        public decimal PackFactor { get; set; }

        /// <summary>
        /// ValidityDays is a short, so its largest value is 32767.
        /// </summary>
        public short ValidityDays { get; set; }

        public string DeductType { get; set; }

        public Nullable<decimal> DeductValue { get; set; }

        public string IsStock { get; set; }

        /// <summary>
        /// The backing field starts at N, so a new entity reports no serial-number management.
        /// </summary>
        string m_isSerialNumberManagement = "N";

        public string IsSerialNumberManagement
        {
            get
            {
                // Any value other than exactly Y or N is replaced by N when read, for example
                // null, empty, a lowercase y, or Yes. The setter stores whatever it is given until
                // that read happens.
                if (string.IsNullOrEmpty(m_isSerialNumberManagement) || (m_isSerialNumberManagement != "Y" && m_isSerialNumberManagement != "N"))
                {
                    // The getter writes back to the field, so reading the property can change the
                    // stored state.
                    m_isSerialNumberManagement = "N";
                }
                return m_isSerialNumberManagement;
            }
            set
            {
                m_isSerialNumberManagement = value;
            }
        }

        public bool AllowMemberDiscount { get; set; }

        public bool IsJuicing { get; set; }

        public bool IsDailyClear { get; set; }

        public bool AllowPromotion { get; set; }

        public bool AllowDiscount { get; set; }

        /// <summary>
        /// 是否允许赠送
        /// </summary>
        public bool AllowGive { get; set; }

        public bool AllowChangePrice { get; set; }

        public string Status { get; set; }

        public string ImagePath { get; set; }

        public string Description { get; set; }

        public string IsScore { get; set; }

        public int ScoreValue { get; set; }

        public Nullable<System.DateTime> ProductionDate { get; set; }

        public string SerialNumber { get; set; }

        public decimal InitialStock { get; set; }

        public Nullable<short> PurchaseCycle { get; set; }

        public string Producer { get; set; }


        public string Level { get; set; }


        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// DeleteFlag is a bool and Status is a string. They are set separately, and nothing here
        /// keeps them consistent.
        /// </summary>
        public bool DeleteFlag { get; set; }

        public Nullable<long> ItemColorId { get; set; }

        public Nullable<long> ItemSizeId { get; set; }

        /// <summary>
        /// This Timestamp is a raw byte array, unlike the long Timestamp on ItemsEntityResponse.
        /// </summary>
        public byte[] Timestamp { get; set; }

        public Nullable<long> ItemStyleId { get; set; }


        public string Memo1 { get; set; }

        public string Memo2 { get; set; }

        public Nullable<System.DateTime> CreateDate { get; set; }

        public int UnifiedWay { get; set; }
    }
}
