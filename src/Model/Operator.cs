namespace BalancePubLib.Model
{
    /// <summary>
    /// 操作员
    /// </summary>
    public class Operator : BaseEntity
    {
        /// <summary>
        /// 操作员
        /// </summary>
        public Operator()
        {
            // Defaults for a new operator: active status, marked as cashier, no front-end grant
            // bits, a discount limit of 100 and no allowance amount.
            Status = PosStatusValue.Normal;
            IsCashier = PosBoolValue.Yes;
            PosGrant = 0;
            DiscountLimit = 100;
            DiscountAmount = decimal.Zero;
        }
       /// <summary>
       /// 操作员ID
       /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 员工id
        /// </summary>
        public long EmployeeId { get; set; }
        /// <summary>
        /// 代码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public PosStatusValue Status { get; set; }
        /// <summary>
        /// 是否收银员
        /// </summary>
        public PosBoolValue IsCashier { get; set; }
        /// <summary>
        /// 前台权限
        /// </summary>
        public int PosGrant { get; set; }
        /// <summary>
        /// 折扣权限
        /// </summary>
        public int DiscountLimit { get; set; }
        /// <summary>
        /// 折让金额
        /// </summary>
        public decimal DiscountAmount { get; set; }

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
        /// 门店/部门ID
        /// </summary>
        public long BranchId { get; set; }
        /// <summary>
        /// 门店/部门代码
        /// </summary>
        public string BranchCode { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 电邮或者手机号
        /// </summary>
        public string BindAccount { get; set; }
        /// <summary>
        /// Shallow copy. Strings and enums need no deeper copy, so the clone's fields can be
        /// reassigned without touching the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
