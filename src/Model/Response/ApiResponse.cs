using System.Collections.Generic;

namespace BalancePubLib.Model.Response
{
    /// <summary>
    /// 接口响应基类
    /// </summary>
    public class ApiResponse
    {
        /// <summary>
        /// 返回码：0成功，1失败（未收到应答时为失败）
        /// </summary>
        public int Code { get; set; } = 1;

        /// <summary>
        /// 返回消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 错误码，如LOGIN_INVALID
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// 返回数据
        /// </summary>
        public object Data { get; set; }
    }

    /// <summary>
    /// 增量下载响应
    /// </summary>
    public class IncreaseDataApiResponse<T> : ApiResponse
    {
        /// <summary>
        /// 本页数据
        /// </summary>
        public List<T> List { get; set; }

        /// <summary>
        /// 已删除数据的ID
        /// </summary>
        public List<long> DeleteData { get; set; }

        /// <summary>
        /// 本次下载的时间戳
        /// </summary>
        public long Timestamp { get; set; }

        /// <summary>
        /// 已删除数据的最大ID
        /// </summary>
        public long MaxDeleteId { get; set; }

        /// <summary>
        /// 本页数量
        /// </summary>
        public int Count { get; set; }
    }
}
