using BalancePubLib.Model.Request;
using BalancePubLib.Model.Response;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BalancePubLib.Model
{
    /// <summary>
    /// One scale transfer sheet and its per-scale tasks.
    /// </summary>
    public class TransferModel
    {
        /// <summary>
        /// 传秤单ID
        /// </summary>
        [Description("传秤单ID")]
        public string TransferId { get; set; }

        /// <summary>
        /// 传秤单号
        /// </summary>
        [Description("传秤单号")]
        public string TransferNo { get; set; }

        /// <summary>
        /// 任务列表
        /// </summary>
        public List<TransferTaskModel> TransferTasks { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        [Description("门店编码")]
        public string BranchNo { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        [Description("门店名称")]
        public string BranchName { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [Description("创建时间")]
        public DateTime TimeCreate { get; set; }
        /// <summary>
        /// 生效时间
        /// </summary>
        [Description("传秤单生效时间")]
        public DateTime TimeExcute { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [Description("结束时间")]
        public DateTime TimeEnd { get; set; }

        /// <summary>
        /// 部门编号
        /// </summary>
        [Description("部门编号")]
        public string DepartmentNo { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [Description("传秤单状态")]
        public TaskStatusEnum Status { get; set; }
    }
}
