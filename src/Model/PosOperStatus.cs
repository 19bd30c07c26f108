namespace BalancePubLib.Model
{
    /// <summary>
    /// 系统操作状态
    /// </summary>
    public enum PosOperStatus
    {
        /// <summary>
        /// 开单/单品操作
        /// </summary>
        PLU = 0,
        /// <summary>
        /// 付款界面
        /// </summary>
        PAY = 1,
        /// <summary>
        /// 找零界面
        /// </summary>
        CHG = 2,
        /// <summary>
        /// 收银完成
        /// </summary>
        SALEOVER = 98,
        /// <summary>
        /// 功能键界面
        /// </summary>
        CMD = 99
    }
}
