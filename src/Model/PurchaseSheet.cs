namespace BalancePubLib.Model
{
    /// <summary>
    /// 进价调价单
    /// </summary>
    public class PurchaseSheet
    {
        /// <summary>
        /// 批号表ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 门点店名称
        /// </summary>
        public string BranchName { get; set; }
        /// <summary>
        /// 变量名 = "单据状态
        /// 单据状态
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperName { get; set; }
        /// <summary>
        /// 订货日期
        /// </summary>
        public string OperDate { get; set; }
        /// <summary>
        /// 供应商编码
        /// </summary>
        public string VendorCode { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string VendorName { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 批准日期
        /// </summary>
        public string ApproveDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
    }
}
