/*
 * A paged query for stock-in sheet headers. It can be filtered by branch, sheet number, status,
 * transaction status and an approval date range.
 */
using BalancePubLib.Model.Request;
using System;

namespace BalancePubLib.Model.Purchase
{
    public class GetStockSheetListRequest : ApiRequest
    {
        public int PageNumber { get; set; }

        public int PageSize { get; set; }

        public string BranchId { get; set; }

        public string TransNo { get; set; }
        public string Status { get; set; }

        public string TransStatus { get; set; }

        /// <summary>
        /// Both approval bounds are nullable, so either end of the date range can be left open.
        /// </summary>
        public DateTime? ApproveBeginDate { get; set; }

        public DateTime? ApproveEndDate { get; set; }

        public override string GetApiName()
        {
            return "client/ClientPurchaseIn/GetStockSheetList";
        }
    }
}
