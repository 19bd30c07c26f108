namespace BalancePubLib.Model
{
    /// <summary>
    /// Promotion sheet header, returned in ImportOrderPromotionResponse.List and
    /// ImportOrderPromotionDetailsResponse.Info. All dates stay strings and are not parsed in this
    /// class.
    /// </summary>
    public class PromotionSheet
    {
        /// <summary>
        /// 促销单ID
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 门店名
        /// </summary>
        public string BranchName { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 变量名 = "采购单状态"
        /// 单据状态
        /// </summary>
        public string OrderState { get; set; }
        /// <summary>
        /// 单据日期
        /// </summary>
        public string BillDate { get; set; }
        /// <summary>
        /// 活动开始日期
        /// </summary>
        public string FromDate { get; set; }
        /// <summary>
        /// 活动结束日期
        /// </summary>
        public string ToDate { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string CreatorName { get; set; }
        /// <summary>
        /// 活动名称
        /// </summary>
        public string Subject { get; set; }
        /// <summary>
        /// 变量名 = "促销方式"
        /// 促销方式
        /// </summary>
        public string PromotionMode { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public string ApproveDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

    }
}
