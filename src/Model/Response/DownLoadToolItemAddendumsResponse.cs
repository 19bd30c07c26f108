/*
 * A batch of per-branch item addenda downloaded from the server. It carries counts, a branch code
 * and a timestamp with the entries. Each entry gives the item's codes, price tiers, score,
 * deduction settings and main vendor. An entry links to its item record through MasterId.
 */
using System.Collections.Generic;

namespace BalancePubLib.Model.Response
{
    public class DownLoadToolItemAddendumsResponse : ApiResponse
    {
        /// <summary>
        /// 返回信息中的返回户可用MIS门店档案数 id big 
        /// </summary>
        public int Total { get; set; }
        public int Count { get; set; }

        /// <summary>
        /// 商品列表
        /// </summary>
        public List<DownLoadToolItemAddendumsDto> ItemAddendums { get; set; }
        /// <summary>
        /// The branch code tells which branch these addenda belong to.
        /// </summary>
        public string BranchCode { get; set; }
        public long Timestamp { get; set; }
    }

    public class DownLoadToolItemAddendumsDto
    {
        public long Id { get; set; }

        /// <summary>
        /// 物品档案ID
        /// </summary>
        public long MasterId { get; set; }

        public string SelfCode { get; set; }

        public string ShortName { get; set; }

        public decimal PurcPrice { get; set; }

        public decimal SalePrice { get; set; }

        public decimal MinPrice { get; set; }

        public decimal VipPrice { get; set; }

        /// <summary>
        /// Only the first member price and the first trade price are required. Tiers 2 to 5 are
        /// nullable and may be missing.
        /// </summary>
        public decimal? VipPrice2 { get; set; }

        public decimal? VipPrice3 { get; set; }

        public decimal? VipPrice4 { get; set; }

        public decimal? VipPrice5 { get; set; }

        public decimal TradePrice { get; set; }

        public decimal? TradePrice2 { get; set; }

        public decimal? TradePrice3 { get; set; }

        public decimal? TradePrice4 { get; set; }

        public decimal? TradePrice5 { get; set; }

        public string Status { get; set; }
        
        public string OrgStatus { get; set; }

        /// <summary>
        /// 商品积分
        /// </summary>
        public int ScoreValue { get; set; }

        public decimal? NewJointRate { get; set; }

        /// <summary>
        /// DeductType is a string code. DeductValue is nullable, so an entry can name a type and
        /// still have no value.
        /// </summary>
        public string DeductType { get; set; }

        public decimal? DeductValue { get; set; }

        /// <summary>
        /// DistributionPrice is a plain decimal, so an entry without it reads as 0.
        /// </summary>
        public decimal DistributionPrice { get; set; }

        /// <summary>
        /// The main vendor is optional for each branch, so this can be null.
        /// </summary>
        public long? BranchMainVendorId { get; set; }


        public long RowTimestamp { get; set; }
    }
}
