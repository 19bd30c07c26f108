namespace BalancePubLib.Model
{
    /// <summary>
    /// 资料状态
    /// </summary>
    public enum PosItemStatus
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = '0',
        /// <summary>
        /// 停进
        /// </summary>
        StopPurchase = '1',
        /// <summary>
        /// 停销
        /// </summary>
        StopSale = '2',
        /// <summary>
        /// 淘汰
        /// </summary>
        Eliminated = '3',
    }
}
