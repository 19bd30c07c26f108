using System.Collections.Generic;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 进货价调价单返回结果
    /// </summary>
    public class ImportOrderAdjustpriceResponse : Response.ApiResponse
    {
        /// <summary>
        /// 查询出来批号单数量
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// Filled by the service, independently of TotalCount and of the size of List.
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 批号单
        /// </summary>
        public List<PurchaseSheet> List { get; set; }
    }
}
