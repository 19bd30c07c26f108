/*
 * Carries the incremental-download settings; the constructor starts both strings empty and both
 * flags false.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 增量下载参数
    /// </summary>
    public class ClientParamIncrementalDownload
    {
        public ClientParamIncrementalDownload()
        {
            AllDownloadTime = string.Empty;
            TimeStamp = string.Empty;
            // IsClickAllDownloadBtn carries NotMapped, so ClientUserContext's Get and Set skip it;
            // it is never read from or written to the parameter table by them and keeps only its
            // in-memory value.
            IsClickAllDownloadBtn = false;
            IsAndroid = false;
        }

        /// <summary>
        /// 全量下载时间控制
        /// </summary>
        public string AllDownloadTime { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public string TimeStamp { get; set; }
        /// <summary>
        /// 是否为全量下载
        /// </summary>
        [NotMapped]
        public bool IsClickAllDownloadBtn { get; set; }
        /// <summary>
        /// 是否为安卓手持，安卓手持走部门日销售信息方式，其他零售走基础数据接口
        /// </summary>
        public bool IsAndroid { get; set; }
    }
}
