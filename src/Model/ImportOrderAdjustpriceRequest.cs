/*
 * Paged query for adjust-price sheets, filtered by sheet number, a date range and an optional
 * approval date range.
 */
using System;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 进价调价单入参
    /// </summary>
    public class ImportOrderAdjustpriceRequest : Request.ApiRequest
    {
        /// <summary>
        /// PageNumber and PageSize are sent as given, and this class does not check their range.
        /// </summary>
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginDate { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndDate { get; set; }
        /// <summary>
        /// 审核开始时间
        /// </summary>
        public DateTime? ApproveBeginDate { get; set; }
        /// <summary>
        /// 审核结束时间
        /// </summary>
        public DateTime? ApproveEndDate { get; set; }

        /// <summary>
        /// SourceType is 1 unless the caller sets another value before sending.
        /// </summary>
        public int SourceType { get; set; } = 1;
        public override string GetApiName()
        {
            return "client/ClientPrintLabel/GetAdjustPrice";
        }
    }
}
