/*
 * Defines one download request type per data set the client pulls. Each type only overrides
 * GetApiName with its relative route, so the shared DownloadRequest fields (paging, timestamp,
 * ids) are used as they are. The routes fall into three groups: clientitems for catalogue data,
 * clientsystem for parameters, payments, POS settings and operators, and clientmember for score
 * and member settings. Without an override, the base ApiRequest would return an empty route.
 */
namespace BalancePubLib.Model.Request
{
    /// <summary>
    /// 下载类别
    /// </summary>
    public class DownloadCategoriesRequest : DownloadRequest
    {
        public override string GetApiName()
        {
            // The string is returned verbatim as the relative route, so any edit to it, including
            // casing, changes which endpoint the request names.
            return "client/clientitems/Categories";
        }
    }

    /// <summary>
    /// 下载品牌
    /// </summary>
    public class DownloadBrandsRequest : DownloadRequest
    {
        public override string GetApiName()
        {
            return "client/clientitems/Brands";
        }
    }

    /// <summary>
    /// 下载供应商
    /// </summary>
    public class DownloadVendorsRequest : DownloadRequest
    {
        public override string GetApiName()
        {
            return "client/clientitems/Vendors";
        }
    }

    /// <summary>
    /// 下载商品
    /// </summary>
    public class DownloadItemsRequest : DownloadRequest
    {
        public override string GetApiName()
        {
            return "client/clientitems/Items";
        }
    }

    /// <summary>
    /// 下载一品多码
    /// </summary>
    public class DownloadItemMultcodesRequest : DownloadRequest
    {
        public override string GetApiName()
        {
            return "client/clientitems/ItemMultcodes";
        }
    }

    /// <summary>
    /// 下载商品花色
    /// </summary>
    public class DownloadItemColorsRequest : DownloadRequest
    {
        public override string GetApiName()
        {
            return "client/clientitems/ItemColors";
        }
    }

    /// <summary>
    /// 下载商品尺码
    /// </summary>
    public class DownloadItemSizesRequest : DownloadRequest
    {
        public override string GetApiName()
        {
            return "client/clientitems/ItemSizes";
        }
    }

    /// <summary>
    /// 下载商品机构价格表
    /// </summary>
    public class DownloadItemAddendumsRequest : DownloadRequest
    {
        public override string GetApiName()
        {
            // Organisation-level item prices have their own route and are not carried by the Items
            // download.
            return "client/clientitems/ItemAddendums";
        }
    }

    /// <summary>
    /// 下载系统参数
    /// </summary>
    public class DownloadSysParmsRequest : DownloadRequest
    {
        /// <summary>
        /// This is the only class here that adds fields beyond DownloadRequest, namely PosId and
        /// Menu.
        /// </summary>
        public override string GetApiName()
        {
            return "client/clientsystem/SysParms";
        }

        /// <summary>
        /// POS机ID
        /// </summary>
        public long PosId { get; set; }

        /// <summary>
        /// 参数分类
        /// </summary>
        public string[] Menu { get; set; }
    }

    /// <summary>
    /// 下载支付方式
    /// </summary>
    public class DownloadPaymentsRequest : DownloadRequest
    {
        public override string GetApiName()
        {
            return "client/clientsystem/Payments";
        }
    }

    /// <summary>
    /// 下载POS配置
    /// </summary>
    public class DownloadPosClientsRequest : DownloadRequest
    {
        public override string GetApiName()
        {
            // POS configuration downloads through its own route, separate from the SysParms
            // request that carries a PosId.
            return "client/clientsystem/PosClients";
        }
    }

    /// <summary>
    /// 下载积分参数设置
    /// </summary>
    public class DownloadScoreSettingsRequest : DownloadRequest
    {
        public override string GetApiName()
        {
            // Score settings, score-way details and member categories share the clientmember
            // prefix used by MemberGetRequest, not clientsystem.
            return "client/clientmember/ScoreSettings";
        }
    }

    /// <summary>
    /// 下载积分消费类别
    /// </summary>
    public class DownloadScoreWayDetailRequest : DownloadRequest
    {
        public override string GetApiName()
        {
            return "client/clientmember/ScoreWayDetail";
        }
    }

    /// <summary>
    /// 下载会员类别
    /// </summary>
    public class DownloadMemberCategorieRequest : DownloadRequest
    {
        public override string GetApiName()
        {
            return "client/clientmember/MemberCategories";
        }
    }

    /// <summary>
    /// 下载操作员
    /// </summary>
    public class DownloadOperatorRequest : DownloadRequest
    {
        public override string GetApiName()
        {
            // Shares the clientsystem prefix with the login, clientinfo and tool-version requests
            // in LoginRequest.cs.
            return "client/clientsystem/Operators";
        }
    }
}
