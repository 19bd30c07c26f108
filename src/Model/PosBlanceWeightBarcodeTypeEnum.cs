namespace BalancePubLib.Model
{
    /// <summary>
    /// 称条码转换类型
    /// </summary>
    public enum PosBlanceWeightBarcodeTypeEnum
    {
        /// <summary>
        /// 重量
        /// </summary>
        Weight,
        /// <summary>
        /// 金额
        /// </summary>
        Amount,
        /// <summary>
        /// 18位 重量+金额
        /// </summary>
        Length18,
    }
}
