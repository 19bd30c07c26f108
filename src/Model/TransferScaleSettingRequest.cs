using BalancePubLib.Model.Request;

namespace BalancePubLib.Model
{
    /// <summary>
    /// Barcode layout settings sent along with a scale transfer.
    /// </summary>
    public class TransferScaleSettingRequest : ApiRequest
    {
        public long BranchId { get; set; }

        /// <summary>
        /// Only the barcode type is an int; the other layout values are carried as strings.
        /// </summary>
        public int DOWN_BlanceWeightBarcodeType { get; set; }

        /// <summary>
        /// 条码类型
        /// </summary>
        public string DOWN_PosPluBarcode { get; set; }

        /// <summary>
        /// 前缀
        /// </summary>
        public string DOWN_PluFreshNo { get; set; }

        /// <summary>
        /// 金额标识
        /// </summary>
        public string DOWN_PluFreshAmtFlag { get; set; }

        /// <summary>
        /// 数量位数
        /// </summary>
        public string DOWN_PosPluFreshQty { get; set; }

        /// <summary>
        /// 金额位数
        /// </summary>
        public string DOWN_PosPluFreshCount { get; set; }

        /// <summary>
        /// 是否加校验位
        /// </summary>
        public string DOWN_PluFreshEan13Chk { get; set; }


    }
}
