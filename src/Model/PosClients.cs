using System;

namespace BalancePubLib.Model
{
    /// <summary>
    /// POS前台
    /// </summary>
    public class PosClients
    {
        /// <summary>
        /// ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 公司
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        /// 分店
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// Guid
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// 代码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 操作人ID
        /// </summary>
        public long? OperId { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? OperDate { get; set; }

        /// <summary>
        /// 权限
        /// </summary>
        public int? Grant { get; set; }

        /// <summary>
        /// 审核人ID
        /// </summary>
        public long? ApproverId { get; set; }

        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime? ApproveDate { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 最后登录时间
        /// </summary>
        public DateTime? LastLoginTime { get; set; }

        /// <summary>
        /// 最后登录用户
        /// </summary>
        public long? LastLoginId { get; set; }

        /// <summary>
        /// 折扣权限
        /// </summary>
        public int? LimitsRequest { get; set; }

        /// <summary>
        /// 登录IP
        /// </summary>
        public string LoginIP { get; set; }

        /// <summary>
        /// 程序版本
        /// </summary>
        public string AppVersion { get; set; }

        /// <summary>
        /// Free-text application name stored alongside AppVersion.
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// 收银状态
        /// </summary>
        public long? PosStatus { get; set; }

        /// <summary>
        /// 是否启用银联
        /// </summary>
        public int? UnionPayStatus { get; set; }

        /// <summary>
        /// POS机码
        /// </summary>
        public string JalvinoPayCode { get; set; }

        /// <summary>
        /// 仓库ID
        /// </summary>
        public long WarehouseId { get; set; }
    }
}
