using System.Collections.Generic;

namespace BalancePubLib.Model
{
    /// <summary>
    /// POS路基库存(根据门店idss)
    /// </summary>
    public class GetItemTockListRequest : Request.ApiRequest
    {
        /// <summary>
        /// 商品明细
        /// </summary>
        public List<long> ItemIds { get; set; }
        /// <summary>
        /// 获取API名称
        /// </summary>
        /// <returns></returns>
        public override string GetApiName()
        {
            // Relative API path for stock quantities of the items listed in ItemIds; it carries no
            // host part.
            return "client/ClientItems/GetStockQtyByItemIds";
        }
    }
}
