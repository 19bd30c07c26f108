namespace BalancePubLib.Enums
{
    /// <summary>
    /// 账单提交服务器的返回状态标识
    /// </summary>
    public enum BillCommitReturnStatus : byte
    {
        //正常
        Normal = 0,
        //账单重复
        BillRepeated = 1,
        //客户向要重新进行的账单
        NeedCusCommit = 2
    }
}
