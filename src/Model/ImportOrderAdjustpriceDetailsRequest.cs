/*
 * Asks for one adjust-price sheet's details, chosen by Id, from the label-printing endpoint that
 * GetApiName returns.
 */
namespace BalancePubLib.Model
{
    /// <summary>
    /// 采购订单查询明细
    /// </summary>
    public class ImportOrderAdjustpriceDetailsRequest : Request.ApiRequest
    {
        /// <summary>
        /// 销售单ID
        /// </summary>
        public long Id { get; set; }
        public override string GetApiName()
        {
            return "client/ClientPrintLabel/GetAdjustPriceDetail";
        }
    }
}
