namespace BalancePubLib.Model
{
    /// <summary>
    /// 金额防范方式
    /// </summary>
    public enum AmountSecurityControlTypeEnum
    {
        /// <summary>
        /// 描述信息条码
        /// </summary>
        ReplaceAsDescribe = 0,
        /// <summary>
        /// 空
        /// </summary>
        None = 1
    }
}
