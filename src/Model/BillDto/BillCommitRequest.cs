using System.Collections.Generic;
using BalancePubLib.Enums;
using BalancePubLib.Model.Request;

namespace BalancePubLib.Model.BillDto
{
    /// <summary>
    /// pos机提交小票所需request数据
    /// </summary>
    public class BillCommitRequest : ApiRequest
    {
        /// <summary>
        /// 提交的清单头和清单明细
        /// </summary>
        public Bill Bill { get; set; }

        /// <summary>
        /// 提交小票后返回值的类型
        /// </summary>
        public BillCommitStatus BillCommitStatus { get; set; }

        /// <summary>
        /// 添加客户端细分类型
        /// </summary>
        public byte? ClientSubdivisionType { get; set; }

        /// <summary>
        /// 添加原本处理的服务名
        /// </summary>
        public string HandleServerName { get; set; }

        /// <summary>
        /// 提交的清单集合
        /// </summary>
        public ICollection<Bill> BillList { get; set; }

        /// <summary>
        /// Relative API path this request is posted to; the base request class combines it with the
        /// server address.
        /// </summary>
        public override string GetApiName()
        {
            return "client/posclient/CommitBill";
        }

    }
}
