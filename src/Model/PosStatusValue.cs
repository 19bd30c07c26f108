namespace BalancePubLib.Model
{
	/// <summary>
    /// 小票状态（暂时共用）
    /// N暂停单
    /// Y正常单
	/// </summary>
    [IsCharValue]
	public enum PosStatusValue
	{
        /// <summary>
        /// Same character codes as PosBoolValue. 'N' marks a paused bill and 'Y' a normal one.
        /// </summary>
        Pause = 'N',
        Normal = 'Y'
	}
}
