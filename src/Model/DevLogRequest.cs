using BalancePubLib.Model.Request;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 开发人员请求参数
    /// </summary>
    public class DevLogRequest : ApiRequest
    {
        /// <summary>
        /// 功能名称
        /// </summary>
        public string FunctionName { get; set; }
        /// <summary>
        /// 记录内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 日志等级
        /// </summary>
        public string Level { get; set; }
        /// <summary>
        /// 操作系统
        /// </summary>
        public string OSVersion { get; set; }
        /// <summary>
        /// 内存大小
        /// </summary>
        public long MemorySize { get; set; }
        /// <summary>
        /// 可用内存
        /// </summary>
        public long AvailableMemory { get; set; }
        /// <summary>
        /// CPU
        /// </summary>
        public string Cpu { get; set; }
        /// <summary>
        /// CPU占用百分比
        /// </summary>
        public float CpuUtilizationPercentage { get; set; }
        /// <summary>
        /// 客户端应用GUID
        /// </summary>
        public string AppGuid { get; set; }

        /// <summary>
        /// Relative route this request is posted to.
        /// </summary>
        public override string GetApiName()
        {
            return "client/clientsystem/devlog";
        }
    }
}
