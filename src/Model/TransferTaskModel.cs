using System;
using System.ComponentModel;

namespace BalancePubLib.Model
{
    /// <summary>
    /// One transfer of data to a single scale, with its address and run state.
    /// </summary>
    public class TransferTaskModel
    {
        /// <summary>
        /// 标识
        /// </summary>
        [Description("标识")]
        public long TransferId { get; set; }

        /// <summary>
        /// 生效日期
        /// </summary>
        [Description("生效时间")]
        public DateTime TimeExcute { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [Description("结束时间")]
        public DateTime TimeEnd { get; set; }

        /// <summary>
        /// 任务状态
        /// </summary>
        [Description("任务执行状态")]
        public TaskStatusEnum Status { get; set; }
        /// <summary>
        /// 下传次数
        /// </summary>
        [Description("下传次数")]
        public int TransferCount { get; set; }

        /// <summary>
        /// 传秤任务号
        /// </summary>
        [Description("传秤任务号")]
        public string TransferTaskId { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        [Description("秤IP")]
        public string ScaleIp { get; set; }

        /// <summary>
        /// IP端口
        /// </summary>
        [Description("秤端口")]
        public int ScalePort { get; set; }

        /// <summary>
        /// 条码类型
        /// </summary>
        [Description("秤条码类型")]
        public string ScaleBarCodeType { get; set; }

        /// <summary>
        /// 秤标识
        /// </summary>
        [Description("秤标识")]
        public string ScaleIdentity { get; set; }

        /// <summary>
        /// 秤部门编号
        /// </summary>
        [Description("秤部门")]
        public string ScaleDepartmentNo { get; set; }

        /// <summary>
        /// 电子秤类型
        /// </summary>
        [Description("秤类型,根据这个判断是哪个秤")]
        public string ScaleType { get; set; }

        /// <summary>
        /// 秤
        /// </summary>
        [Description("秤对象")]
        public ScaleInfoModel ScaleInfo { get; set; }
    }
}
