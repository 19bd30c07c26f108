/*
 * Shared header fields for label orders, extended by LabelAdjustOrder, LabelDeliveryChainOrder and
 * LabelPromotionOrder.
 */
using System;

namespace BalancePubLib.Model.PrintLable
{
    public class BaseLabelOrder
    {
        public long Id { get; set; }

        public string SheetNo { get; set; }

        public string BranchName { get; set; }

        public string VendorCode { get; set; }

        public string VendorName { get; set; }

        public decimal Amount { get; set; }

        public int Status { get; set; }

        public string OperName { get; set; }

        /// <summary>
        /// Both dates are nullable, so an unset operation or approval date stays null.
        /// </summary>
        public DateTime? OperDate { get; set; }

        public string ApproverName { get; set; }

        public DateTime? ApproveDate { get; set; }

        public string Memo { get; set; }
    }
}
