using BalancePubLib.Model.Response;

namespace BalancePubLib.Model.MemberDto
{
    /// <summary>
    /// 获取会员信息Response
    /// </summary>
    public class MemberGetResponse : ApiResponse
    {
        /// <summary>
        /// 会员卡信息
        /// </summary>
        public MemberCategory MemberCategory { get; set; }

        /// <summary>
        /// 会员信息
        /// </summary>
        public Member Member { get; set; }

        /// <summary>
        /// web端发送的校验码
        /// </summary>
        public string IsWebCode { get; set; }
        /// <summary>
        /// 是否密码有误
        /// </summary>
        public bool IsPasswordError { get; set; }
    }
}
