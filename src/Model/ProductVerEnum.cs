namespace BalancePubLib.Model
{
	/// <summary>
	/// 零售之星产品版本号
	/// </summary>
    public enum ProductVerEnum
    {
        /// <summary>
        /// 零售之星标准版
        /// </summary>
        ZM9,
        /// <summary>
        /// 零售之星餐饮版V3.0
        /// </summary>
        FOOD3,
        /// <summary>
        /// 名品折扣批发采购
        /// </summary>
        ESHOP5,
        /// <summary>
        /// 名品折扣销售端
        /// </summary>
        ESHOP4
    }
}
