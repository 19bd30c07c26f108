namespace BalancePubLib.Model
{
    /// <summary>
    /// 小票提交状态
    /// </summary>
    public enum BillCommitStatus : byte
    {
        /// <summary>
        /// 正常提交
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 超时二次提交
        /// </summary>
        TimeOutResubmit = 1,
        /// <summary>
        /// 失败二次提交
        /// </summary>
        ErrorResubmit = 2,
        /// <summary>
        /// 脱机二次提交
        /// </summary>
        OfflineResubmit = 3,
    }
}
