namespace BalancePubLib.Model
{
    /// <summary>
    /// IsCountScoreEnum
    /// </summary>
    public enum IsCountScoreEnum
    {
        /// <summary>
        /// The order matters: Y is 0 and N is 1 when the values are treated as numbers.
        /// </summary>
        Y,
        N
    }
}
