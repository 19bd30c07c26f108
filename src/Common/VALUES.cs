namespace BalancePubLib.Common
{
    /// <summary>
    /// Result codes used by callers. Zero means success.
    /// </summary>
    public class VALUES
    {
        /// <summary>
        /// 成功
        /// </summary>
        public const int SUCCESS = 0;

        /// <summary>
        /// 失败
        /// </summary>
        public const int FAILED = 1;

        /// <summary>
        /// 未登录
        /// </summary>
        public const int LOGIN = 2;

    }
}
