/*
 * Item master data downloaded in batches. Each response has item records, counts, a batch
 * timestamp and the IDs of items deleted on the server. There are two shapes.
 * DownLoadToolItemsResponse uses the slimmer DownLoadToolItemInfoDto, which has no prices.
 * DownLoadToolItemsTempResponse uses the full Item model, which includes prices. Both have the
 * same counters and deletion list, so code that reads those fields can treat either shape the same
 * way.
 */
using System;
using System.Collections.Generic;

namespace BalancePubLib.Model.Response
{
    public class DownLoadToolItemsResponse : ApiResponse
    {
        /// <summary>
        /// 返回信息中的返回户可用MIS门店档案数 id big 
        /// </summary>
        public int Total { get; set; }
        public int Count { get; set; }


        /// <summary>
        /// 商品列表
        /// </summary>
        public List<DownLoadToolItemInfoDto> Items { get; set; }

        /// <summary>
        /// The batch timestamp is a long, not a DateTime.
        /// </summary>
        public long Timestamp { get; set; }

        /// <summary>
        /// 删除掉的商品ID的集合
        /// </summary>
        public List<long> DeletedItemIds { get; set; }
    }

    /// <summary>
    /// This has the same envelope as DownLoadToolItemsResponse, but its items are full Item
    /// records. Those also carry price, vendor, stock and tax fields.
    /// </summary>
    public class DownLoadToolItemsTempResponse : ApiResponse
    {
        /// <summary>
        /// 返回信息中的返回户可用MIS门店档案数 id big 
        /// </summary>
        public int Total { get; set; }
        public int Count { get; set; }


        /// <summary>
        /// 商品列表
        /// </summary>
        public List<BalancePubLib.Model.Response.Item> Items { get; set; }

        public long Timestamp { get; set; }

        /// <summary>
        /// 删除掉的商品ID的集合
        /// </summary>
        public List<long> DeletedItemIds { get; set; }
    }

    /// <summary>
    /// An item record with no price fields. The addendum DTO has the prices, plus a MasterId that
    /// is documented as the item record ID.
    /// </summary>
    public class DownLoadToolItemInfoDto
    {
        public long Id { get; set; }

        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public string ShortName { get; set; }

        public string SelfCode { get; set; }



        /// <summary>
        /// The unit, category, brand and vendor IDs are nullable, so an item may lack any of these
        /// links.
        /// </summary>
        public long? UnitId { get; set; }

        public string UnitCode { get; set; }

        public string UnitName { get; set; }



        /// <summary>
        /// 商品分类ID
        /// </summary>
        public long? CategoryId { get; set; }

        public string CategoryCode { get; set; }

        public string CategoryName { get; set; }



        public long? BrandId { get; set; }

        public string BrandCode { get; set; }

        public string BrandName { get; set; }



        public long? VendorId { get; set; }


        public string Specification { get; set; }



        public string Mnemonic { get; set; }

        public int MoreFeature { get; set; }

        public string ItemType { get; set; }

        /// <summary>
        /// 有效期天数
        /// </summary>
        public short ValidityDays { get; set; }

        /// <summary>
        /// PackFactor is a plain decimal, so a missing value reads as 0. Guard against this before
        /// dividing by it.
        /// </summary>
        public decimal PackFactor { get; set; }

        public string IsStock { get; set; }

        public string MeasureFlag { get; set; }

        public string ImagePath { get; set; }

        public string Description { get; set; }


        public DateTime? ProductionDate { get; set; }

        public string Producer { get; set; }

        public string Level { get; set; }


        /// <summary>
        /// DeleteFlag marks a single record, while DeletedItemIds on the response lists removed
        /// items by ID. Either one can signal a deletion.
        /// </summary>
        public bool DeleteFlag { get; set; }

        /// <summary>
        /// UpdateTime is not nullable, so a record without it reads as DateTime.MinValue.
        /// </summary>
        public DateTime UpdateTime { get; set; }


        public long? ItemColorId { get; set; }


        public long? ItemSizeId { get; set; }


        public long? ItemStyleId { get; set; }


        /// <summary>
        /// Sale and purchase tax rates are nullable. A missing rate is null, not 0.
        /// </summary>
        public decimal? SaleTax { get; set; }


        public decimal? PurchaseTax { get; set; }


        /// <summary>
        /// 经营方式：1进销模式 2联营模式 3代销模式 4经销模式
        /// </summary>
        public byte BusinessWay { get; set; }

        public long RowTimestamp { get; set; }

        /// <summary>
        /// 创建日期，跟数据库保持一致
        /// </summary>
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// UnifiedWay is a raw byte. The meanings of 0, 1 and 2 are listed in the Item model's
        /// comment.
        /// </summary>
        public byte UnifiedWay { get; set; }

        /// <summary>
        /// IsScore and IsSerialNumberManagement stay strings here. The Item model reads the latter
        /// as Y or N and falls back to N.
        /// </summary>
        public string IsScore { get; set; }

        public string IsSerialNumberManagement { get; set; }

        /// <summary>
        /// The permission and feature flags below are real booleans, unlike the Y/N strings above.
        /// </summary>
        public bool AllowPromotion { get; set; }

        public bool AllowChangePrice { get; set; }

        public bool AllowDiscount { get; set; }

        public bool AllowGive { get; set; }

        public bool AllowMemberDiscount { get; set; }

        public bool IsJuicing { get; set; }

        public bool IsDailyClear { get; set; }

        public bool IsFresh { get; set; }

        public string PinYin9Code { get; set; }

        public string FirstPinYin9Code { get; set; }


    }
}
