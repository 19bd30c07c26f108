/*
 * Fetches master data for the client from the server. Every Down* method fixes a response and
 * request type and hands the request to DownData, which picks the transport. A request with null
 * Ids or more than 50 Ids goes to a zlib variant of the endpoint. It is stamped with the app name,
 * PKV, tenant code and session key from ClientUserContext, and the compressed reply is inflated
 * and parsed as UTF-8 JSON. An Ids array of at most 50 entries, including an empty one, goes
 * through the base class's ApiCallExecute. The _downAsReponseDataType field decides which
 * compressed format is asked for.
 */
using BalancePubLib.Enums;
using BalancePubLib.Model;
using BalancePubLib.Model.Request;
using BalancePubLib.Model.Response;
using Newtonsoft.Json;
using ZLibNet;
using System;
using System.Collections.Generic;
using System.Text;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// 下载相关Api业务
    /// </summary>
    public class DownloadApi : BLLBase
    {
        /// <summary>
        /// Selects the compressed branch in DownData: ZlibBytes and ZlibBytesByMemery read raw
        /// deflated bytes, and ZlibBase64Common reads a JSON envelope carrying Base64 text. Any
        /// other value sends large requests through ApiCallExecute as well. As initialised, the
        /// raw-bytes branch runs.
        /// </summary>
        private ReponseDataType _downAsReponseDataType = ReponseDataType.ZlibBytesByMemery;

        #region 通用方式
        public TResponse DownData<TResponse, TRequest>(TRequest request)
            where TResponse : ApiResponse
            where TRequest : DownloadRequest
        {
            bool retryForLogin = false;
            // 300000 ms is five minutes, used by all three request paths.
            int timeout = 300000;
            string apiName = request.GetApiName();

            // Null Ids and more than 50 Ids both use the compressed endpoint. An empty array has
            // length 0 and takes the plain path at the end.
            if (request.Ids == null || request.Ids.Length > 50)
            {
                // Inserts "zlib" right after the last slash, so "api/down/items" becomes
                // "api/down/zlibitems". With no slash, LastIndexOf gives -1, Remove(0) yields ""
                // and Substring(0) yields the whole name, so "items" becomes "zlibitems".
                apiName = string.Format("{0}zlib{1}", apiName.Remove(apiName.LastIndexOf("/")+1), apiName.Substring(apiName.LastIndexOf("/") + 1));
                if (_downAsReponseDataType==ReponseDataType.ZlibBytes|| _downAsReponseDataType == ReponseDataType.ZlibBytesByMemery)
                {
                    // These assignments tell the server which format to send and overwrite any
                    // identity fields the caller had put in the request object.
                    request.ReponseType = _downAsReponseDataType;
                    request.AppName = ClientUserContext.APP_NAME;
                    request.PKV = ClientUserContext.Current.ClientUtil.PKV();
                    request.TenantCode=ClientUserContext.Current.ClientUtil.RequestTenantCode();
                    request.SessionKey= ClientUserContext.Current.ClientUtil.RequestSessionKey();
                    var respZipResponse = HttpHelper.Request<byte[]>(apiName, request, timeout, true, out retryForLogin);
                    // A null reply from HttpHelper is passed straight back as a null response,
                    // without decompression.
                    if (respZipResponse == null) { return null; }
                    respZipResponse = ZLibCompressor.DeCompress(respZipResponse);
                    string json = new UTF8Encoding().GetString(respZipResponse);
                    // A body that is the JSON literal null also yields null rather than an empty
                    // response object.
                    if (json == "null") { return null; }
                    TResponse response = null;
                    // Replies to PubPlansRequest are parsed by Newtonsoft's JsonConvert directly;
                    // all other request types go through JsonHelper.
                    if (request is PubPlansRequest)
                    {
                        response = JsonConvert.DeserializeObject<TResponse>(json);
                    }
                    else
                    {
                        response = JsonHelper.DeserializeObject<TResponse>(json);
                    }
                    // A LOGIN_INVALID error with Code 1 is only logged. The response is still
                    // returned, so the caller must check Code itself.
                    if (response != null && response.Code == 1 && response.ErrorCode == "LOGIN_INVALID")
                        LogHelper.WriteErrorLog(response.Message);
                    return response;
                }
                else if (_downAsReponseDataType == ReponseDataType.ZlibBase64Common)
                {
                    request.ReponseType = ReponseDataType.ZlibBase64Common;
                    request.AppName = ClientUserContext.APP_NAME;
                    request.PKV = ClientUserContext.Current.ClientUtil.PKV();
                    request.TenantCode= ClientUserContext.Current.ClientUtil.RequestTenantCode();
                    request.SessionKey= ClientUserContext.Current.ClientUtil.RequestSessionKey();
                    var zlibResponse = HttpHelper.Request<ZlibDownloadResponse>(apiName, request, timeout, true, out retryForLogin);
                    if (zlibResponse != null && zlibResponse.Code == 1 && zlibResponse.ErrorCode == "LOGIN_INVALID")
                        LogHelper.WriteErrorLog(zlibResponse.Message);

                    // When Base64Data is null, nothing is returned here and control falls through
                    // to ApiCallExecute below, which sends the same request again over the plain
                    // path.
                    if (zlibResponse.Base64Data != null)
                    {
                        // The Base64 text is decoded to deflated bytes, inflated, then read as
                        // UTF-8 JSON into TResponse.
                        byte[] buffer = Convert.FromBase64String(zlibResponse.Base64Data);
                        buffer = ZLibCompressor.DeCompress(buffer);
                        return JsonHelper.DeserializeObject<TResponse>(new UTF8Encoding().GetString(buffer));
                    }
                }
                    
            }


            // Reached for 0 to 50 Ids, for a format other than the three compressed ones, and when
            // the Base64 envelope carried no data.
            return ApiCallExecute<TResponse>(request, timeout, true, out retryForLogin);
        }
        #endregion

        #region 按请求方式调用
        /// <summary>
        /// 下载类目列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CategoriesIncResponse DownCategories(DownloadCategoriesRequest request)
        {
            return DownData<CategoriesIncResponse, DownloadCategoriesRequest>(request);
        }
        /// <summary>
        /// 下载品牌列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public IncreaseDataApiResponse<BrandDto> DownBrands(DownloadBrandsRequest request)
        {
            return DownData<IncreaseDataApiResponse<BrandDto>, DownloadBrandsRequest>(request);
        }

        /// <summary>
        /// 下载供应商列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public VendorsResponse DownVendors(DownloadVendorsRequest request)
        {
            return DownData<VendorsResponse, DownloadVendorsRequest>(request);
        }

        /// <summary>
        /// 下载商品列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DownLoadToolItemsResponse DownItems(DownloadItemsRequest request)
        {       
            return DownData<DownLoadToolItemsResponse, DownloadItemsRequest>(request);
        }
        /// <summary>
        /// 下载条码列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public IncreaseDataApiResponse<ItemMultcodeIncDto> DownItemMultcodes(DownloadItemMultcodesRequest request)
        {
            return DownData<IncreaseDataApiResponse<ItemMultcodeIncDto>, DownloadItemMultcodesRequest>(request);
        }

        /// <summary>
        /// 下载商品颜色
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemColorsResponse DownItemColors(DownloadItemColorsRequest request)
        {
            return DownData<ItemColorsResponse, DownloadItemColorsRequest>(request);
        }

        /// <summary>
        /// 下载尺码
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemSizesResponse DownItemSizes(DownloadItemSizesRequest request)
        {
            return DownData<ItemSizesResponse, DownloadItemSizesRequest>(request);
        }

        /// <summary>
        /// 下载改价申请
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public IncreaseDataApiResponse<PubPlanSheetDto> DownPubPlans(PubPlansRequest request)
        {
            // PubPlansRequest is the one request type that DownData deserialises with JsonConvert
            // on the compressed-bytes path.
            return DownData<IncreaseDataApiResponse<PubPlanSheetDto>, PubPlansRequest>(request);
        }

        /// <summary>
        /// 改价规则
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public PubPlanRulesResponse DownPubRules(PubPlanRulesRequest request)
        {
            // Two Ids keep the count at 2, which is neither null nor over 50, so this download
            // always uses the plain ApiCallExecute path.
            request.Ids = new long[] { 0, 1 };
            return DownData<PubPlanRulesResponse, PubPlanRulesRequest>(request);
        }

        /// <summary>
        /// 下载系统参数
        /// </summary>
        /// <returns></returns>
        public SysParmsResponse DownSysParms(long postId, string[] menu)
        {
            // Ids is not set here, so the path depends on the default value of
            // DownloadSysParmsRequest.Ids; if that is null, the zlib endpoint is used.
            return DownData<SysParmsResponse, DownloadSysParmsRequest>(new DownloadSysParmsRequest
            {
                PosId = postId,
                Menu = menu
            });
        }

        /// <summary>
        /// 下载功能支付方式
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public PaymentsResponse DownPayments(DownloadPaymentsRequest request)
        {
            return DownData<PaymentsResponse, DownloadPaymentsRequest>(request);
        }


        /// <summary>
        /// 下载商品附加表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DownLoadToolItemAddendumsResponse DownItemAddendums(DownloadItemAddendumsRequest request)
        {
            return DownData<DownLoadToolItemAddendumsResponse, DownloadItemAddendumsRequest>(request);
        }

        /// <summary>
        /// 下载pos配置信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public PosClientResponse DownPosClients(DownloadPosClientsRequest request)
        {
            return DownData<PosClientResponse, DownloadPosClientsRequest>(request);
        }
        /// <summary>
        /// 下载积分参数设置
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ScoreSettingsResponse DownScoreSettings(DownloadScoreSettingsRequest request)
        {
            return DownData<ScoreSettingsResponse, DownloadScoreSettingsRequest>(request);
        }
        /// <summary>
        /// 下载积分消费类别
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ScoreWayDetailResponse DownScoreWayDetail(DownloadScoreWayDetailRequest request)
        {
            return DownData<ScoreWayDetailResponse, DownloadScoreWayDetailRequest>(request);
        }
        /// <summary>
        /// 下载会员类别
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MemberCategorieResponse DownMemberCategorie(DownloadMemberCategorieRequest request)
        {
            return DownData<MemberCategorieResponse, DownloadMemberCategorieRequest>(request);
        }
        /// <summary>
        /// 下载操作员
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public OperatorResponse DownOperator(DownloadOperatorRequest request)
        {
            return DownData<OperatorResponse, DownloadOperatorRequest>(request);
        }
        #endregion
    }
}
