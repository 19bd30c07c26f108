/*
 * Sends stock-sheet list and stock-sheet detail queries to the server. Each method fills in the
 * caller's request from the current client context, then hands it to HttpHelper.Request under the
 * API name that the request itself reports. The typed response comes back unchanged.
 */
using BalancePubLib.Model;
using BalancePubLib.Model.Purchase;

namespace BalancePubLib.BLL
{
    public class PurchaseHelper
    {
        /// <summary>
        /// 获取本店及下级店的上下架信息
        /// </summary>
        /// <returns></returns>
        public GetStockSheetListResponse GetStockSheetListQuery(GetStockSheetListRequest request)
        {
            // These four fields are overwritten on every call, so any values the caller set on
            // them are replaced. ClientUserContext.Current must be set before either query runs.
            request.AppName = ClientUserContext.APP_NAME;
            request.PKV = ClientUserContext.Current.ClientUtil.PKV();
            request.TenantCode = ClientUserContext.Current.ClientUtil.RequestTenantCode();
            request.SessionKey = ClientUserContext.Current.ClientUtil.RequestSessionKey();
            return HttpHelper.Request<GetStockSheetListResponse>(request.GetApiName(), request);
        }
        /// <summary>
        /// 获取本店及下级店的上下架信息
        /// </summary>
        /// <returns></returns>
        public GetStockSheetDetailListResponse GetStockSheetDetailListQuery(GetStockSheetDetailListRequest request)
        {
            request.AppName = ClientUserContext.APP_NAME;
            request.PKV = ClientUserContext.Current.ClientUtil.PKV();
            request.TenantCode = ClientUserContext.Current.ClientUtil.RequestTenantCode();
            request.SessionKey = ClientUserContext.Current.ClientUtil.RequestSessionKey();
            return HttpHelper.Request<GetStockSheetDetailListResponse>(request.GetApiName(), request);
        }
    }
}
