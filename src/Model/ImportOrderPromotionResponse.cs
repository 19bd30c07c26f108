using System.Collections.Generic;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 采购订单查询响应参数类
    /// </summary>
    public class ImportOrderPromotionResponse : Response.ApiResponse
    {
        /// <summary>
        /// 总数量
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// Filled by the service, independently of TotalCount and of the size of List.
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 订单数据
        /// </summary>
        public List<PromotionSheet> List { get; set; }
    }
}
