/*
 * Defines the request and response for one promotion sheet's details, and the per-item row type
 * used for label printing. The request carries the sheet Id, and GetApiName picks the endpoint
 * from the running application's name. The response returns the sheet header in Info and its items
 * as PrintSetDetail rows. The adjust-price detail response uses the same row type.
 */
using System.Collections.Generic;

namespace BalancePubLib.Model
{
    public class ImportOrderPromotionDetailsRequest : Request.ApiRequest
    {
        public long Id { get; set; }
        public override string GetApiName()
        {
            // Only these two exact APP_NAME values select the ClientPromotionActivity controller.
            // Any other name, including null, falls through to ClientPromotion.
            if (ClientUserContext.APP_NAME == "cloud.pos.ls42.Windows" || ClientUserContext.APP_NAME == "cloud.pos.ls48.Windows")
            {
                return "client/ClientPromotionActivity/QueryDetail";
            }
            else
            {
                return "client/ClientPromotion/QueryDetail";
            }
        }
    }
    /// <summary>
    /// 采购订单查询明细出参
    /// </summary>
    public class ImportOrderPromotionDetailsResponse : Response.ApiResponse
    {
        public PromotionSheet Info { get; set; }
        /// <summary>
        /// 明细列表
        /// </summary>
        public List<PrintSetDetail> ItemList { get; set; }
    }

    /// <summary>
    /// One item row for label printing. It holds codes, unit, and regular, weighed, special and
    /// member prices, with their date ranges kept as strings.
    /// </summary>
    public class PrintSetDetail
    {
        public long Id { get; set; }

        public long TenantId { get; set; }

        public long BranchId { get; set; }

        public long ItemId { get; set; }

        public string Checked { get; set; }
        public int PrintCount { get; set; }

        public string ItemCode { get; set; }

        public string Multcode { get; set; }

        public string ItemName { get; set; }

        public string Producer { get; set; }

        public string Specification { get; set; }

        public string UnitName { get; set; }
        public decimal SalePrice { get; set; }

        public decimal WeighSalePrice { get; set; }

        public decimal SpecialPrice { get; set; }

        public decimal WeighSpecialPrice { get; set; }

        public string SpecialBeginDate { get; set; }

        public string SpecialEndDate { get; set; }

        public decimal VipPrice { get; set; }

        public decimal VipSpecialPrice { get; set; }

        public string VipSpecialBeginDate { get; set; }

        public string VipSpecialEndDate { get; set; }

        public string BrandName { get; set; }

        public string SelfCode { get; set; }

        public string Level { get; set; }

        /// <summary>
        /// ValidityDays is nullable, so a row can have no validity period at all.
        /// </summary>
        public short? ValidityDays { get; set; }

        public string MeasureFlag { get; set; }
        public string Color { get; set; }

        /// <summary>
        /// 尺寸
        /// </summary>
        public string Size { get; set; }
    }
}
