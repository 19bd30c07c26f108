using BalancePubLib.Model.Response;
using System.Collections.Generic;

namespace BalancePubLib.Model.BillDto
{ 
    /// <summary>
    /// 查询清单是否上送返回类
    /// </summary>
    public class BillListisUploadResponse : ApiResponse
    {
        /// <summary>
        /// 已经上传的清单号
        /// </summary>
        public List<string> BillNo { get; set; }
        /// <summary>
        /// 未上传的清单号(FR_SCMPOS_BILLMST表存在的)
        /// </summary>
        public List<string> UpBillNo { get; set; }
        /// <summary>
        /// 未上传的清单号
        /// </summary>
        public List<string> NoCommitBillNo { get; set; }
    }
}
