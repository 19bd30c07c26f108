/*
 * Carries the detail rows of a stock-in sheet. Each GetStockSheetDetail row has item and unit IDs,
 * quantities, prices, tax rates and package data. Most quantity and price fields are nullable, so
 * callers must check them before doing arithmetic.
 */
using System;
using System.Collections.Generic;

namespace BalancePubLib.Model.Purchase
{
    public class GetStockSheetDetailListResponse : BalancePubLib.Model.Response.ApiResponse
    {
        /// <summary>
        /// This list can be null if the response has no details, so check it before iterating.
        /// </summary>
        public List<GetStockSheetDetail> Details { get; set; }
    }

    /// <summary>
    /// One line of a stock-in sheet. Its MasterId ties it back to the sheet header that was
    /// requested.
    /// </summary>
    public class GetStockSheetDetail
    {
        public long Id { get; set; } //自动
        public long TenantId { get; set; }   //"71",                       
        public long MasterId { get; set; }  //"1000271",                   
        public int RowNo { get; set; }  //"1",                         
        public long ItemId { get; set; }  //"825115",                     
        public long UnitId { get; set; } //"4", 
        public string UnitName { get; set; }  //"1",                        
        /// <summary>
        /// PackFactor and PackageFactor are separate nullable fields, so one can be present while
        /// the other is missing.
        /// </summary>
        public decimal? PackFactor { get; set; }//1, //
        public decimal? OriginalQty { get; set; } //"0", 
        public decimal? Qty { get; set; } //"2",  
        public decimal? OtherQty { get; set; } //0,  //
        public decimal? OriginalPrice { get; set; } //"0",     
        /// <summary>
        /// Price and Amount are not nullable, unlike most neighbouring fields, so a row without
        /// them reads as 0 rather than null. The sample values (Qty 2, Price 2.00, Amount 4.00) fit
        /// quantity times price, but nothing here computes that.
        /// </summary>
        public decimal Price { get; set; } //"2.00",         
        public decimal Amount { get; set; } //"4.00",          
        public decimal? LargeQty { get; set; } //"0",          
        public decimal? RealQty { get; set; } //"0",            
        public decimal? RealAmount { get; set; } //"0",
        public string ItemPackType { get; set; }   //"1",                    
        public string Memo { get; set; } //"测试",                      
        /// <summary>
        /// ProductionDate is nullable. A row without a date gives null, not DateTime.MinValue.
        /// </summary>
        public DateTime? ProductionDate { get; set; } //"测试",   
        public decimal? Discount { get; set; } //"测试",    
        public long MigrateNo { get; set; } //"測試",
        public decimal? PurchaseTax { get; set; } //"测试", 
        public decimal? SaleTax { get; set; }  //"测试",
        public string PackageCode { get; set; }   //"G000000010",   
        public string PackageUnit { get; set; }   //"个",            
        public decimal? PackageFactor { get; set; } //"1",          
        public decimal? PackageQty { get; set; } //"2",
        public decimal? NoPurchasetaxPrice { get; set; } //"2.00",
    }
}
