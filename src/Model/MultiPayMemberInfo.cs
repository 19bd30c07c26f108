namespace BalancePubLib.Model
{
    /// <summary>
    /// 同时使用储值与会员卡支付用到的类
    /// </summary>
    public class MultiPayMemberInfo
    {
        /// <summary>
        /// 会员id
        /// </summary>
        public long MemberId { get; set; }

        /// <summary>
        /// 会员码
        /// </summary>
        public string MemberCode { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName { get; set; }

        /// <summary>
        /// 储值卡号码
        /// </summary>
        public string PayCardNo { get; set; }
        

        /// <summary>
        /// 储值金额
        /// </summary>
        public decimal SavingAmount { get; set; }
    }
}
