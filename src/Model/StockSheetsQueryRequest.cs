/*
 * A paged query for purchase sheets. It can be filtered by sheet number, transaction type, date
 * range, vendor, staff IDs, amount range and status.
 */
using BalancePubLib.Model.Request;

namespace BalancePubLib.Model
{
    public class StockSheetsQueryRequest : ApiRequest
    {
        public StockSheetsQueryRequest()
        {
            // TransNo starts as "All" instead of null, so callers only need to set it to narrow
            // the query.
            TransNo = "All";
        }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public string TransNo { get; set; }
        public string SheetNo { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public long? VendorId { get; set; }
        public long? WorkerId { get; set; }
        public long? ApproverId { get; set; }
        public long? OperId { get; set; }
        /// <summary>
        /// MinAmount and MaxAmount are nullable, so either end of the amount range can be left
        /// open.
        /// </summary>
        public decimal? MinAmount { get; set; }
        public decimal? MaxAmount { get; set; }
        public string Status { get; set; }
    }
}
