/*
 * Request listing bill numbers to check for upload; GetApiName supplies its relative API path.
 */
using BalancePubLib.Model.Request;
using System.Collections.Generic;

namespace BalancePubLib.Model.BillDto
{
    /// <summary>
    /// 查询清单是否上送请求类
    /// </summary>
    public class BillListisUploadRequest : ApiRequest
    {
        public override string GetApiName()
        {
            return "client/clientbill/getbillcheckuploaddata";
        }
        /// <summary>
        /// 清单号
        /// </summary>
        public List<string> UpBillNo { get; set; }
    }
}
