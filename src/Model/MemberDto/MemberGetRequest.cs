/*
 * Member lookup request: GetApiName gives its relative route, and CardNo is the only field added
 * to ApiRequest.
 */
using BalancePubLib.Model.Request;

namespace BalancePubLib.Model.MemberDto
{
    /// <summary>
    /// 获取会员信息Request
    /// </summary>
    public class MemberGetRequest : ApiRequest
    {
        public override string GetApiName()
        {
            return "client/clientmember/get";
        }

        /// <summary>
        /// 会员卡号或手机号
        /// </summary>
        public string CardNo { get; set; }
    }
}
