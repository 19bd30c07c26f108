using System.Collections.Generic;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 商品返回结果
    /// </summary>
    public class ItemsEntityResponse : Response.ApiResponse
    {
        /// <summary>
        /// 总数量
        /// </summary>
        public int Total { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 商品
        /// </summary>
        public List<ItemEntity> Items { get; set; }
        /// <summary>
        /// A long here, unlike the byte array in ItemEntity.Timestamp on each item.
        /// </summary>
        public long Timestamp { get; set; }

        public bool IsAdd { get; set; }
    }
}
