using BalancePubLib.Enums;
using BalancePubLib.Model.Request;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 下载请求参数基类
    /// </summary>
    public class DownloadRequest : ApiRequest
    {
        /// <summary>
        /// 接口版本
        /// </summary>
        public int APIVersion { get; set; }

        /// <summary>
        /// 指定下载的ID
        /// </summary>
        public long[] Ids { get; set; }

        /// <summary>
        /// 是否写入数据库
        /// </summary>
        public bool IsWriteDB { get; set; }

        /// <summary>
        /// 返回数据格式
        /// </summary>
        public ReponseDataType ReponseType { get; set; }

        /// <summary>
        /// 每次请求数量
        /// </summary>
        public int RequestCount { get; set; }

        /// <summary>
        /// 起始ID
        /// </summary>
        public long StartId { get; set; }

        public int ValueType { get; set; }

        /// <summary>
        /// 时间戳，0为全量下载
        /// </summary>
        public long Timestamp { get; set; }

        /// <summary>
        /// 已删除数据的最大ID
        /// </summary>
        public long MaxDeleteId { get; set; }

        /// <summary>
        /// 工具类型
        /// </summary>
        public ToolType ToolType { get; set; }
    }
}
