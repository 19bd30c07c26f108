using SissCloud.WebApi.Client.Common.Request;

namespace BalancePubLib.Model
{
    /// <summary>
    /// Request for promotion plans. It can select by Ids, or page with StartId and RequestCount.
    /// </summary>
    public class PubPlansRequest : DownloadRequest 
    {
        public override string GetApiName()
        {
            return @"client/clientitems/PubPlans";
        }
        /// <summary>
        /// 数组
        /// </summary>
        public int[] Ids { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int RequestCount { get; set; }
   
        /// <summary>
        /// 起始ID
        /// </summary>
        public int StartId { get; set; }
    }
    
}
