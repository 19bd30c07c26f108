namespace BalancePubLib.Model
{   
    /// <summary>
    /// Values are explicit and have gaps, so do not treat them as a contiguous range. Mini-program
    /// clients are 201 to 203 for WeChat and 301 for Alipay.
    /// </summary>
    public enum StarClientTypeEnum
    {        
        /// <summary>
        /// 0 means no client type was set.
        /// </summary>
        None = 0,

        /// <summary>
        /// PC端
        /// </summary>
        PC = 1,
       
        /// <summary>
        /// window store
        /// </summary>
        Win8 = 4,

        /// <summary>
        /// 后台端
        /// </summary>
        SissSystem = 7,

        /// <summary>
        /// 安卓端(手持机待推送)
        /// </summary>
        Android = 12,

        /// <summary>
        /// 安卓POS端（商米）
        /// </summary>
        Android_SUNMI = 13,

        /// <summary>
        /// 安卓POS端（拉卡拉）
        /// </summary>
        Android_LAKALA = 14,

        /// <summary>
        /// IOS端
        /// </summary>
        iOS = 23,

        /// <summary>
        /// 安卓商城
        /// </summary>
        MobileAndroid = 101,

        /// <summary>
        /// iOS商城
        /// </summary>
        MobileiOS = 102,

        /// <summary>
        /// 安卓助手
        /// </summary>
        AssistantAndroid = 105,

        /// <summary>
        /// IOS助手端
        /// </summary>
        AssistantiOS = 116,

        #region 小程序
        /// <summary>
        /// 微信小程序(会员端)
        /// </summary>
        AppletWechatMembership = 201,

        /// <summary>
        /// 微信小程序(自助购物端)
        /// </summary>
        AppletWechatSelfShopping = 202,

		/// <summary>
		/// 微信小程序(报表端)
		/// </summary>
		AppletWechatReport = 203,

		/// <summary>
		/// 支付宝小程序(会员端)
		/// </summary>
        AppletAlipayMembership = 301
        #endregion
    }
}
