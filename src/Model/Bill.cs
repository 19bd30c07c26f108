#region

using Newtonsoft.Json;
using System.Collections.Generic;

#endregion

namespace BalancePubLib.Model
{
    /// <summary>
    /// Sales bill sent as JSON; the numeric ids marked JsonIgnore travel only in their hex string
    /// form.
    /// </summary>
    public class Bill
    {
        /// <summary>
        /// Serialized form of the bill id; there is no numeric id property on this class.
        /// </summary>
        public string HexId { get; set; }

        public string BillNo { get; set; }

        public string ClientCode { get; set; }

        /// <summary>
        /// 1零售销售，2批发销售
        /// </summary>
        public byte SaleWay { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleMoney { get; set; }

        /// <summary>
        /// 会员id
        /// </summary>
        [JsonIgnore]
        public long? MemberId { get; set; }

        /// <summary>
        /// 会员Id
        /// </summary>
        public string HexMemberId { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string MemberCode { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string MemberName { get; set; }

        /// <summary>
        /// 会员卡剩余金额
        /// </summary>
        public decimal RemainScore { get; set; }

        /// <summary>
        /// 会员储值余额
        /// </summary>
        public decimal? SavingRemainAmt { get; set; }

        /// <summary>
        /// 老数据时间点
        /// </summary>
        [JsonIgnore]
        public long? SourceBillId { get; set; }
        /// <summary>
        /// Serialized pair for SourceBillId, which is JsonIgnore and never sent.
        /// </summary>
        public string SourceHexId { get; set; }
        public string SourceBillNo { get; set; }

        /// <summary>
        /// 微商城小票号
        /// </summary>
        public string WechatMallSheetNo { get; set; }

        /// <summary>
        /// 外卖系统的小票号
        /// </summary>
        public string TakeOutSheetNo { get; set; }

        /// <summary>
        /// 送货联系人
        /// </summary>
        public string Contacts { get; set; }

        /// <summary>
        /// 送货联系电话
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 送货地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Numeric operator id, unlike MemberId and SourceBillId, is serialized as is.
        /// </summary>
        public long OperatorId { get; set; }
        public string OperatorCode { get; set; }

        public string SalemanCode { get; set; }
        /// <summary>
        /// 营业员名称
        /// </summary>
        public string SalemanName { get; set; }

        /// <summary>
        /// 各个业态的单据标识，如餐饮、美容等
        /// </summary>
        public string SaleTag { get; set; }

        /// <summary>
        /// 当前系统单据的业务时间
        /// </summary>
        public string OperDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 销售流水
        /// </summary>
        public List<SaleFlow> SaleFlows { get; set; }

        /// <summary>
        /// 支付流水
        /// </summary>
        public List<PayFlow> PayFlows { get; set; }

        /// <summary>
        /// 银行卡刷卡流水
        /// </summary>
        public List<PosFlow> PosFlows { get; set; }

        /// <summary>
        /// 是否累积积分
        /// </summary>
        public string IsCountScore { get; set; }

        /// <summary>
        /// Sent as a plain string; nothing in this class checks or fills it.
        /// </summary>
        public string OpenID { get; set; }

        /// <summary>
        /// 租户名称
        /// </summary>
        public string TenantName { get; set; }

        /// <summary>
        /// 班次号
        /// </summary>
        public string ShiftNo { get; set; }

        /// <summary>
        /// 真实日期
        /// </summary>
        public string RealDate { get; set; }

        /// <summary>
        /// 会员离线码
        /// </summary>
		public string MemberOfflineCode { get; set; }
        /// <summary>
        /// 会员分类ID
        /// </summary>
        public long MemberCategoryId { get; set; }
        /// <summary>
        /// Nullable, so an absent score serializes as null rather than zero.
        /// </summary>
        public decimal? MemberScore { get; set; }
    }
}
