using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace BalancePubLib.Model
{
    /// <summary>
    /// 传秤信息类型
    /// </summary>
    public class RabbitTransferModel
    {
        /// <summary>
        /// 传秤单Id
        /// </summary>
        [Description("传秤单Id")]
        public long TransferId { get; set; }
        /// <summary>
        /// 传秤单类型
        /// </summary>
        [Description("传秤单类型")]
        public string TransferType { get; set; }
        /// <summary>
        /// 传秤单创建时间
        /// </summary>
        [Description("传秤单创建时间")]
        public DateTime TimeCreate { get; set; }
        /// <summary>
        /// 传秤单生效时间
        /// </summary>
        [Description("传秤单生效时间")]
        public DateTime TimeExcute { get; set; }
        /// <summary>
        /// 传秤单审核时间
        /// </summary>
        [Description("传秤单审核时间")]
        public DateTime TimeApproved { get; set; }
        /// <summary>
        /// 是否清秤下传
        /// </summary>
        [Description("是否清秤下传（0(false)1(true)）")]
        public string IsClearScale { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        [Description("状态（0（停止）1（启用））")]
        public string Status { get; set; }
        /// <summary>
        /// 传秤单号
        /// </summary>
        [Description("传秤单号")]
        public string SheetNo { get; set; }
        /// <summary>
        /// 传秤单号
        /// </summary>
        [Description("传秤单号")]
        public string TransferTaskNo { get; set; }
        /// <summary>
        /// 任务列表
        /// </summary>
        [Description("任务列表信息")]
        public List<RabbitTransferTaskModel> Tasks { get; set; }
        /// <summary>
        /// 任务列表
        /// </summary>
        [Description("任务列表信息")]
        public List<RabbitTransferTaskModel> TransferScaleTask { get; set; }
    }
    /// <summary>
    /// 传秤任务类型
    /// </summary>
    public class RabbitTransferTaskModel
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        [Description("任务ID")]
        public long TaskId { get; set; }
        /// <summary>
        /// 任务ID
        /// </summary>
        [Description("任务ID")]
        public long TransferTaskId { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        [Description("门店ID")]
        public long BranchId { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        [Description("状态")]
        public string Status { get; set; }
        /// <summary>
        /// 秤ID
        /// </summary>
        [Description("秤ID")]
        public string ScaleID { get; set; }
        /// <summary>
        /// 秤标识
        /// </summary>
        [Description("秤标识")]
        public string ScaleIdentity { get; set; }
        /// <summary>
        /// 秤名称
        /// </summary>
        [Description("秤名称")]
        public string ScaleName { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        [Description("门店名称")]
        public string BranchName { get; set; }
        /// <summary>
        /// 秤IP
        /// </summary>
        [Description("秤IP")]
        public string ScaleIP { get; set; }
        /// <summary>
        /// 秤端口
        /// </summary>
        [Description("秤端口")]
        public string ScalePort { get; set; }
        /// <summary>
        /// 秤部门
        /// </summary>
        [Description("秤部门")]
        public string DepartmentCode { get; set; }
    }  
}
