/*
 * Response to a bill commit. It carries the member score after the sale, a return status, the
 * successful bill number, the remaining gift amount and the payment details. The constructor sets
 * the status to Normal.
 */
using System.Collections.Generic;
using BalancePubLib.Enums;
using BalancePubLib.Model.Response;

namespace BalancePubLib.Model.BillDto
{
    /// <summary>
    /// pos机提交小票后返回的数据
    /// </summary>
    public class BillCommitResponse : ApiResponse
    {
        public BillCommitResponse()
            : base()
        {
            // Set here so a freshly created response always carries Normal.
            this.ReturnBillCommitStatus = BillCommitReturnStatus.Normal;
        }

        /// <summary>
        /// Kept as a string, so its date format is whatever the sender supplies.
        /// </summary>
        public string OperDate { get; set; }
        #region 会员相关

        /// <summary>
        /// 会员返回 本次交易后会员账户积分余额
        /// </summary>
        public decimal MemberAccountScore { get; set; }

        /// <summary>
        /// 返回状态
        /// </summary>
        public BillCommitReturnStatus ReturnBillCommitStatus { get; set; }

        #endregion
        /// <summary>
        /// 成功的清单号
        /// </summary>
        public string SuccessBillNo { get; set; }

        /// <summary>
        /// 充值后剩余礼金
        /// </summary>
        public decimal RemainSavingAmount { get; set; }

        /// <summary>
        /// 礼金使用
        /// </summary>
        public List<MultiPayMemberInfo> MultiPayInfoList { get; set; }
    }
}
