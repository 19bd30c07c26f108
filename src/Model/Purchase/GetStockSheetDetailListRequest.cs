/*
 * Requests the detail rows of one stock-in sheet, chosen by MasterId, from the purchase-in
 * detail-list endpoint.
 */
using BalancePubLib.Model.Request;

namespace BalancePubLib.Model.Purchase
{
    public class GetStockSheetDetailListRequest : ApiRequest
    {
        public long MasterId { get; set; }

        public override string GetApiName()
        {
            return "client/ClientPurchaseIn/GetStockSheetDetailList";
        }
    }
}
