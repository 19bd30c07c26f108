/*
 * Holds one page of stock-in sheet headers, together with the total count of matching sheets.
 */
using System.Collections.Generic;

namespace BalancePubLib.Model.Purchase
{
    public class GetStockSheetListResponse : BalancePubLib.Model.Response.ApiResponse
    {
        /// <summary>
        /// TotalCount covers all pages, while StockSheetList holds only this page. For example, 45
        /// sheets at a PageSize of 20 means 3 pages.
        /// </summary>
        public int TotalCount { get; set; }
        public List<GetStockSheetList> StockSheetList { get; set; }
    }

    public class GetStockSheetList
    {
        public long Id { get; set; }//自动
        public long TenantId { get; set; }
        public string SheetNo { get; set; }      //"12345678",          
        public string OperDate { get; set; }    //"1430261104",
        public string VendorId { get; set; }    //"1002955",         
        public string VendorName { get; set; }  //供应商名称
        public string TransStatus { get; set; }  //"D",                 
        /// <summary>
        /// Amount, OperDate and ApproveDate arrive as strings, not numbers or dates, so callers
        /// must parse them before using them.
        /// </summary>
        public string Amount { get; set; }       //"138",             
        public string BranchId { get; set; }     //""192",            
        public string Memo { get; set; }        // "从PC端导入的供应商",  
        public string Status { get; set; }       //"N",               
        public string ApproveDate { get; set; }  //"1430261104",      
    }
}
