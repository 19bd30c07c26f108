namespace BalancePubLib.Model
{
    /// <summary>
    /// 促销模式
    /// </summary>
    public enum ProductPromotionMode
    {
        /// <summary>
        /// Tradition is 0, so it is the default whenever no mode is set.
        /// </summary>
        Tradition,
        /// <summary>
        /// 通用模式，包含同类混合、同类分单、混合分单、同类混合分单、多促销类型（折扣、加价、特价）
        /// </summary>
        General,
    }
}
