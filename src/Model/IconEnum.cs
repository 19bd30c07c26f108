namespace BalancePubLib.Model
{
    /// <summary>
    /// With no explicit numbers, Info is 0, Warning 1 and Error 2. Reordering members changes any
    /// stored or compared values.
    /// </summary>
    public enum IconEnum
    {
        /// <summary>
        /// 信息
        /// </summary>
        Info,
        /// <summary>
        /// 警示
        /// </summary>
        Warning,
        /// <summary>
        /// 警告
        /// </summary>
        Error
    }

    /// <summary>
    /// Info is 0, Success 1 and Failed 2, all taken from declaration order.
    /// </summary>
    public enum IconTypeEnum
    {
        /// <summary>
        /// 信息
        /// </summary>
        Info,
        /// <summary>
        /// 成功
        /// </summary>
        Success,
        /// <summary>
        /// 失败
        /// </summary>
        Failed
    }
}
