namespace BalancePubLib.Enums
{
    /// <summary>
    /// 服务端登录返回结果包含哪些值（位操作）
    /// </summary>
    public enum LoginReturnDataInclude
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 客服管理帐号信息
        /// </summary>
        KfManagerInfo = 1,
        /// <summary>
        /// The values are meant to combine as bits, so a new member needs the next power of two
        /// (4), not 3.
        /// </summary>
        undefined1 = 2,
    }
}
