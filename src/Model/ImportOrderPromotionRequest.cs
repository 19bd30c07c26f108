/*
 * Paged query for promotion sheets, filtered by sheet number and date range, sent to an endpoint
 * chosen by application name.
 */
using System;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 请求订单参数类
    /// </summary>
    public class ImportOrderPromotionRequest : Request.ApiRequest
    {

        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginDate { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndDate { get; set; }
        /// <summary>
        /// SourceType defaults to 1 when the caller does not set it.
        /// </summary>
        public int SourceType { get; set; } = 1;

        public override string GetApiName()
        {
            // Uses the same two-name switch as ImportOrderPromotionDetailsRequest. Those
            // application names go to the ClientPromotionActivity controller, and every other name
            // goes to ClientPromotion.
            if (ClientUserContext.APP_NAME == "cloud.pos.ls42.Windows" || ClientUserContext.APP_NAME == "cloud.pos.ls48.Windows")
            {
                return "client/ClientPromotionActivity/QuerySheet";
            }
            else
            {
                return "client/ClientPromotion/QuerySheet";
            }
        }
    }
}
