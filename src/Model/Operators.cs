using System;

namespace BalancePubLib.Model
{
    /// <summary>
    /// Stored form of an operator. Status and cashier flag are strings here rather than the enums
    /// Operator uses, DiscountLimit is a short rather than an int, and EmployeeId and TenantId are
    /// left out of JSON.
    /// </summary>
    public class Operators
    {
       
        /// <summary>
        /// 操作员ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 员工ID
        /// </summary>
        [JsonIgnore]
        public long EmployeeId { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        [JsonIgnore]
        public long TenantId { get; set; }
        /// <summary>
        /// 公司代码
        /// </summary>
        public string TenantCode { get; set; }
        /// <summary>
        /// 操作员代码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 操作员密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 门店/部门ID
        /// </summary>
        public long BranchId { get; set; }
        /// <summary>
        /// 门店/部门代码
        /// </summary>
        public string BranchCode { get; set; }
        /// <summary>
        /// 门店/部门名称
        /// </summary>
        public string BranchName { get; set; }
        /// <summary>
        /// 门店类型
        /// </summary>
        public string BranchType { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 是否收银员
        /// </summary>
        public string IsCashier { get; set; }
        /// <summary>
        /// 前台权限
        /// </summary>
        public int PosGrant { get; set; }
        /// <summary>
        /// PC端权限的字节说组
        /// </summary>
        public byte[] PosGrantBytes { get; set; }
        /// <summary>
        /// 折扣权限
        /// </summary>
        public short DiscountLimit { get; set; }
        /// <summary>
        /// 折让金额
        /// </summary>
        public decimal DiscountAmout { get; set; }
        /// <summary>
        /// Free-text branch value kept beside BranchId, BranchCode and BranchName; nothing in this
        /// class keeps them consistent.
        /// </summary>
        public string Branch { get; set; }
        /// <summary>
        /// 电邮或者手机号
        /// </summary>
        public string BindAccount { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// Held apart from Password; this class does no handling of either value.
        /// </summary>
        public string CashierPassword { get; set; }
    }
}
