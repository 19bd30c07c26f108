/*
 * Defines the typed shapes for download and platform-message replies. Every ...Response class
 * except MessageManagerResponse extends ApiResponse, inheriting Code (1 until set), Message,
 * ErrorCode and Data, and adds the list or value its reply carries. CategoriesIncResponse has the
 * same paging fields as IncreaseDataApiResponse, but its list is named Categories instead of List.
 * MessageManagerResponse has no Code or Message, only the List of MessageDto. The DTO classes are
 * plain property bags; the only one with logic is PubPlanSheetDto, whose lowercase id reads and
 * writes the inherited Id.
 */
using System.Collections.Generic;

namespace BalancePubLib.Model.Response
{
    /// <summary>
    /// 类别增量下载响应
    /// </summary>
    public class CategoriesIncResponse : ApiResponse
    {
        public List<CategoryDto> Categories { get; set; }

        public List<long> DeleteData { get; set; }

        public long Timestamp { get; set; }

        public long MaxDeleteId { get; set; }

        public int Count { get; set; }
    }

    /// <summary>
    /// 类别
    /// </summary>
    public class CategoryDto
    {
        public long Id { get; set; }

        public long TenantId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Nullable, unlike Id, so a category without a parent holds null rather than a sentinel
        /// such as 0.
        /// </summary>
        public long? ParentId { get; set; }

        /// <summary>
        /// An int here, while VendorDto.Status is a string, so status handling cannot be shared
        /// between the two DTOs.
        /// </summary>
        public int Status { get; set; }

        public int SortNo { get; set; }
    }

    /// <summary>
    /// 品牌
    /// </summary>
    public class BrandDto
    {
        public long Id { get; set; }

        public long TenantId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// 供应商下载响应
    /// </summary>
    public class VendorsResponse : ApiResponse
    {
        public List<VendorDto> Vendors { get; set; }

        /// <summary>
        /// VendorsResponse has no Timestamp, DeleteData or MaxDeleteId, so deletions of vendors are
        /// not reported through this reply, only the current rows and their count.
        /// </summary>
        public int Count { get; set; }
    }

    /// <summary>
    /// 供应商
    /// </summary>
    public class VendorDto
    {
        public long Id { get; set; }

        public long TenantId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Mnemonic { get; set; }

        /// <summary>
        /// Type and Status are free text rather than numbers, so any check against them must match
        /// the exact strings sent.
        /// </summary>
        public string Type { get; set; }

        public string Status { get; set; }

        public string Contacts { get; set; }

        public string Phone { get; set; }

        public string Address { get; set; }

        public string Memo { get; set; }
    }

    /// <summary>
    /// 促销单（id为小写，与服务端一致）
    /// </summary>
    public class PubPlanSheetDto : PubPlanSheets
    {
        /// <summary>
        /// Aliases the inherited Id: reading id returns Id and writing id sets Id, so either
        /// spelling fills the same value. When both are assigned, whichever assignment runs last
        /// wins.
        /// </summary>
        public long id { get { return Id; } set { Id = value; } }
    }

    /// <summary>
    /// 系统参数下载响应
    /// </summary>
    public class SysParmsResponse : ApiResponse
    {
    }

    /// <summary>
    /// 支付方式下载响应
    /// </summary>
    public class PaymentsResponse : ApiResponse
    {
        public List<Payments> Payments { get; set; }
    }

    /// <summary>
    /// POS配置下载响应
    /// </summary>
    public class PosClientResponse : ApiResponse
    {
        public List<PosClients> PosClients { get; set; }
    }

    /// <summary>
    /// 积分参数设置下载响应
    /// </summary>
    public class ScoreSettingsResponse : ApiResponse
    {
        public List<ScoreSettings> ScoreSettings { get; set; }
    }

    /// <summary>
    /// 积分消费类别下载响应
    /// </summary>
    public class ScoreWayDetailResponse : ApiResponse
    {
        public List<ScoreWayDetail> ScoreWayDetail { get; set; }
    }

    /// <summary>
    /// 会员类别下载响应
    /// </summary>
    public class MemberCategorieResponse : ApiResponse
    {
        /// <summary>
        /// Has the same property name as CategoriesIncResponse.Categories but holds
        /// MemberCategories rows, so the two replies are not interchangeable despite the shared
        /// field name.
        /// </summary>
        public List<MemberCategories> Categories { get; set; }
    }

    /// <summary>
    /// 操作员下载响应
    /// </summary>
    public class OperatorResponse : ApiResponse
    {
        public List<Operators> Operators { get; set; }
    }

    /// <summary>
    /// Base64方式的zlib下载响应
    /// </summary>
    public class ZlibDownloadResponse : ApiResponse
    {
        /// <summary>
        /// The payload is text; it has to be Base64-decoded and then zlib-inflated before its
        /// content can be read.
        /// </summary>
        public string Base64Data { get; set; }
    }

    /// <summary>
    /// 工具最低版本响应
    /// </summary>
    public class ToolLowestVersionResponse : ApiResponse
    {
        /// <summary>
        /// A string, so comparing it with another version needs version parsing: compared as text,
        /// "10.0" sorts before "9.0".
        /// </summary>
        public string LowestVersion { get; set; }
    }

    /// <summary>
    /// 平台消息推送响应
    /// </summary>
    public class MessageManagerResponse
    {
        /// <summary>
        /// Nothing initializes this list, so it stays null rather than empty unless a value is
        /// assigned.
        /// </summary>
        public List<MessageDto> List { get; set; }
    }

    /// <summary>
    /// 平台消息（轮播图）
    /// </summary>
    public class MessageDto
    {
        public long Id { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// 链接地址
        /// </summary>
        public string LinkUrl { get; set; }

        /// <summary>
        /// 发布时间
        /// </summary>
        public string ReleaseTime { get; set; }
    }
}
