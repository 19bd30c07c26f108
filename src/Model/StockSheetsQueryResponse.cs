using BalancePubLib.Model.Response;
using System.Collections.Generic;

namespace BalancePubLib.Model
{
    /// <summary>
    /// Paged reply: TotalCount covers all matches, Count only this page.
    /// </summary>
    public class StockSheetsQueryResponse : ApiResponse
    {
        /// <summary>
        /// 总记录数
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// 当前页记录数
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// May be null when the reply carries no sheets.
        /// </summary>
        public List<SheetQueryPurchase> Sheets { get; set; }
    }

    /// <summary>
    /// 采购单查询返回结果单据
    /// </summary>
    public class SheetQueryPurchase
    {
        /// <summary>
        /// RowNumber is not serialized; it is a local row index only.
        /// </summary>
        [JsonIgnore]
        public long RowNumber { get; set; }

        /// <summary>
        /// 单据ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 门店名称
        /// 查询所有门店单据时有值,门店查询时无值
        /// </summary>
        public string BranchName { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 厂商编号
        /// </summary>
        public string VendorCode { get; set; }
        /// <summary>
        /// 厂商名称
        /// </summary>
        public string VendorName { get; set; }
        /// <summary>
        /// 采购员
        /// </summary>
        public string WorkerName { get; set; }
        /// <summary>
        /// 单据金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 单据状态
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string OperName { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public string OperDate { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public string ApproverName { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public string ApproveDate { get; set; }
        /// <summary>
        /// Dates and status here are strings exactly as the server returns them.
        /// </summary>
        public string Memo { get; set; }
    }

}
