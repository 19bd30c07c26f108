namespace BalancePubLib.Model
{
    /// <summary>
    /// 会员类别
    /// </summary>
    public class MemberCategories
    {
        /// <summary>
        /// 会员类别Id
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 公司Id
        /// </summary>
        public long TenantId { get; set; }
        /// <summary>
        /// 代码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 方案Id
        /// </summary>
        public string Scheme { get; set; }
        /// <summary>
        /// 折扣率
        /// </summary>
        public short DiscountRate { get; set; }
        /// <summary>
        /// 是否计算积分
        /// </summary>
        public string IsCountScore { get; set; }
    }
}
