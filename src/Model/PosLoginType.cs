namespace BalancePubLib.Model
{
    /// <summary>
    /// QuickLogin is 0, which makes it the default value of an uninitialised field.
    /// </summary>
    public enum PosLoginType
    {
        /// <summary>
        /// 快速登录
        /// </summary>
        QuickLogin = 0,
        /// <summary>
        /// 账号密码登录
        /// </summary>
        Normal = 1,
        /// <summary>
        /// 按操作员ID登录
        /// </summary>
        USER = 2,
    }
}
