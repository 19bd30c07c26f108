namespace BalancePubLib.Model
{
    /// <summary>
    /// Stored in a single byte. Successed (4) sits between failure codes, so checking for failure
    /// needs an explicit list of values, not a range test.
    /// </summary>
    public enum OnlineLoginStatus : byte
    {
        NotBeginning = 0,
        LoggingIn = 1,
        /// <summary>
        /// 握手失败
        /// </summary>
        FailedShakehands = 2,
        FailedLogin = 3,
        Successed = 4,
        /// <summary>
        /// 在线（不低于此值即可调用接口），与Successed相同
        /// </summary>
        OnlineWithOutlineData = Successed,
        /// <summary>
        /// 失败-未获取机构和机器号信息
        /// </summary>
        FailedGetClientInfo = 5,
        /// <summary>
        /// 失败-未获取系统参数
        /// </summary>
        FailedGetSystemParm = 6,
    }
}
