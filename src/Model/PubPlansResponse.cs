/*
 * Shapes downloaded promotion plans as plain auto-property classes with no logic.
 * PubPlansResponseModel holds a list of PubPlanSheets. Each sheet carries a header with validity
 * dates, week, VIP type, approval and stop data, rule number, amounts, time window and flags. It
 * also holds five child lists: rule parameter rows, item range rows, send rows, gift item info and
 * gift vouchers. These types fix only names, CLR types and nullability; nothing here validates or
 * converts a value.
 */
using BalancePubLib.Model.Response;
using System;
using System.Collections.Generic;

namespace BalancePubLib.Model
{
    /// <summary>
    /// Declares no members of its own, so it behaves exactly as ApiResponse.
    /// </summary>
    public class PubPlansResponse : ApiResponse
    {
       
    }

    /// <summary>
    /// On a new instance PlanSheets is null rather than empty, so iterating it without a check
    /// throws.
    /// </summary>
    public class PubPlansResponseModel
    {
        public List<PubPlanSheets> PlanSheets { get; set; }
        
    }

    public class PubPlanSheets
    {
        public long Id { get; set; }
        public long TenantId { get; set; }
        public string PlanNo { get; set; }
        public string PlanName { get; set; }
        public string PlanMemo { get; set; }
        /// <summary>
        /// Non-nullable, so an unset begin or end date reads as DateTime.MinValue.
        /// </summary>
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Week { get; set; }
        public string VipType { get; set; }
        public DateTime OperDate { get; set; }
        public long OperId { get; set; }
        /// <summary>
        /// The approval and stop fields are nullable while OperDate and OperId are not, so an
        /// absent approval or stop can be told apart from 0 or DateTime.MinValue.
        /// </summary>
        public long? ApproveOperId { get; set; }
        public DateTime? ApproveDate { get; set; }
        public DateTime? StopDate { get; set; }
        public long? StopOperId { get; set; }
        public string ApproveFlag { get; set; }
        public string RuleNo { get; set; }
        public string RangeFlag { get; set; }
        public long OperBranchId { get; set; }
        public string MultipleFlag { get; set; }
        public decimal Amt { get; set; }
        public decimal ExAmt { get; set; }
        /// <summary>
        /// The time window stays as strings; nothing here parses TimeBegin or TimeEnd or compares
        /// them.
        /// </summary>
        public string IsTime { get; set; }
        public string TimeBegin { get; set; }
        public string TimeEnd { get; set; }
        public string CardLimit { get; set; }
        public string CrossFlag { get; set; }
        public decimal SalePrice { get; set; }
        public decimal ExAmt1 { get; set; }
        public string GiftType { get; set; }
        public string SectDis { get; set; }
        public string OverNodis { get; set; }
        /// <summary>
        /// EtGiveQty is the only nullable amount on the sheet; Amt, ExAmt, SalePrice and ExAmt1
        /// default to 0.
        /// </summary>
        public decimal? EtGiveQty { get; set; }
        public string OrgiCond { get; set; }
        public string OrgiCompute { get; set; }
        public string Other1 { get; set; }
        public string Other2 { get; set; }
        public string Other3 { get; set; }
        public string IsVipDay { get; set; }
        public string VipDayList { get; set; }
        public string IsSpecDay { get; set; }
        public string SpecDayType { get; set; }
        public string SpecValidType { get; set; }
        /// <summary>
        /// All five child lists start as null on a new sheet.
        /// </summary>
        public List<PubPlanDetails> Details { get; set; }
        public List<PubPlanDetailBs> DetailBs { get; set; }
        public List<PubPlanSendexts> Sendexts { get; set; }
        public List<GiftItemInfos> GiftItemInfos { get; set; }
        public List<GiftVoucherss> GiftVoucherss { get; set; }
    }

    /// <summary>
    /// RulePara and RuleVal are both kept as text, and nothing here parses them into numbers.
    /// </summary>
    public class PubPlanDetails
    {
        public long Id { get; set; }
        public long MasterId { get; set; }
        public int RowNo { get; set; }
        public string RulePara { get; set; }
        public string RuleVal { get; set; }
    }
    /// <summary>
    /// Value, ExtValue, LimitQty, GroupNo and NewJointRate are nullable decimals, so each can be
    /// absent independently; BeginTime and EndTime are strings.
    /// </summary>
    public class PubPlanDetailBs
    {
        public long Id { get; set; }
        public long TenantId { get; set; }
        public long MasterId { get; set; }
        public int RowNo { get; set; }
        public string RangeFlag { get; set; }
        public long ItemId { get; set; }
        public string ItemCode { get; set; }
        public decimal? Value { get; set; }
        public decimal? ExtValue { get; set; }
        public decimal? LimitQty { get; set; }
        public decimal? GroupNo { get; set; }
        public string BeginTime { get; set; }
        public string EndTime { get; set; }
        public decimal? NewJointRate { get; set; }
        public string Other2 { get; set; }
        public string Other3 { get; set; }
        public string Memo { get; set; }

        
    }

    /// <summary>
    /// Unlike the other child rows it has no Id or MasterId; Qty, Amt, ValidDay and both validity
    /// dates are nullable.
    /// </summary>
    public class PubPlanSendexts {
        public int RowNo { get; set; }
        public string ItemFlag { get; set; }
        public long ItemId { get; set; }
        public string ItemCode { get; set; }
        public decimal? Qty { get; set; }
        public decimal? Amt { get; set; }
        public string ValidDayMode { get; set; }
        public int? ValidDay { get; set; }
        public DateTime? ValidBeginDate { get; set; }
        public DateTime? ValidEndDate { get; set; }
    }

    /// <summary>
    /// SalePrice is non-nullable, so a missing price reads as 0.
    /// </summary>
    public class GiftItemInfos
    {
        public long Id { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string Categorycode { get; set; }
        public string BrandName { get; set; }
        public string Specification { get; set; }
        public decimal SalePrice { get; set; }
        public string SelfCode { get; set; }
        public string BrandCode { get; set; }
    }
    /// <summary>
    /// Holds only an id, code and name for each voucher.
    /// </summary>
    public class GiftVoucherss
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
