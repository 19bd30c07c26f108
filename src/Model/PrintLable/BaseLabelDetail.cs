/*
 * Plain data for one label line: item identifiers, names, quantities, prices and a print count,
 * held in auto-properties with no logic.
 */
using System;

namespace BalancePubLib.Model.PrintLable
{
    public class BaseLabelDetail
    {
        #region  Properties

        public long Id { get; set; }

        public long ItemId { get; set; }

        public string ItemCode { get; set; }

        public string SelfCode { get; set; }

        public string ItemName { get; set; }

        public string Producer { get; set; }


        public string Specification { get; set; }

        public decimal Qty { get; set; }

        public decimal OtherQty { get; set; }

        public decimal LargeQty { get; set; }

        public decimal StockQty { get; set; }

        public string UnitName { get; set; }

        public decimal SalePrice { get; set; }

        public decimal VipPrice { get; set; }

        public string Level { get; set; }
        /// <summary>
        /// Nullable, so an absent value stays null instead of reading as zero.
        /// </summary>
        public System.Nullable<short> ValidityDays { get; set; }

        public decimal WeighSalePrice { get; set; }

        /// <summary>
        /// Stored as a string; its values are not checked here.
        /// </summary>
        public string MeasureFlag { get; set; }

        public int PrintCount { get; set; }
        public string BrandName { get; set; }


        #endregion




    }
}
