using System;
using BalancePubLib.Enums;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 促销单列表模型
    /// </summary>
    public class ImportOrderPromotionModel
    {
        /// <summary>
        /// Row model with the same fields as PromotionSheet, plus Index, which PromotionSheet
        /// lacks. Both use a string Id, so values copy across without conversion.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 促销单Id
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
        /// 变量名 = "单据状态"
        /// 单据状态
        /// </summary>
        public string OrderState { get; set; }
        /// <summary>
        /// 单据日期
        /// </summary>
        public string BillDate { get; set; }
        /// <summary>
        /// 促销开始日期
        /// </summary>
        public string FromDate { get; set; }
        /// <summary>
        /// 促销结束日期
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
