/*
 * Answers the adjust-price detail query with the sheet header in Info and its per-item label rows
 * in ItemList.
 */
using System.Collections.Generic;

namespace BalancePubLib.Model
{
    /// <summary>
    /// //采购明细返回结果
    /// </summary>
    public class ImportOrderAdjustpriceDetailsResponse : Response.ApiResponse
    {
        /// <summary>
        /// 批号表
        /// </summary>
        public PurchaseSheet Info { get; set; }
        public List<PrintSetDetail> ItemList { get; set; }
    }
}
