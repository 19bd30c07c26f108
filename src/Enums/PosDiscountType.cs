using System.ComponentModel;

namespace BalancePubLib.Enums
{
    /// <summary>
    /// 1：会员价;2:改价1;3：折扣1;4:整单折扣;5:赠送1;6：次卡;
    /// 7:会员生日折扣;8:优惠卷;9:加价;
    /// </summary>
    public enum PosDiscountType : short
    {
        #region 进销存系统基础明细打折类型

        /// <summary>
        /// 没有打折方式
        /// </summary>
        None = 0,
        /// <summary>
        /// 会员价
        /// </summary>
        MemberPrice = 1,
        /// <summary>
        /// 改价1
        /// </summary>
        ChangePriceOne = 2,
        /// <summary>
        /// 折扣1
        /// </summary>
        DiscountOne = 3,
        /// <summary>
        /// 整单折扣
        /// </summary>
        DiscountBill = 4,
        /// <summary>
        /// 赠送1
        /// </summary>
        PosPresent = 5,
        /// <summary>
        /// 次卡
        /// </summary>
        TimeCard = 6,
        /// <summary>
        /// 会员生日折扣
        /// </summary>
        MemberBirthdayDiscount = 7,
        /// <summary>
        /// 优惠卷
        /// </summary>
        YHJ = 8,
        /// <summary>
        /// 购物券
        /// </summary>
        CouPonPay = YHJ,
        /// <summary>
        /// 加价
        /// </summary>
        AddPrice = 9,

        /// <summary>
        /// WSDYHQ shares value 9 with AddPrice, just as CouPonPay shares 8 with YHJ. A stored 9
        /// cannot tell the two names apart, and ToString may return either one.
        /// </summary>
        WSDYHQ = AddPrice,

        #endregion

        #region 进销存系统促销活动打折类型

        /// <summary>
        /// These placeholders hold 10 to 19 so the basic discount kinds (0 to 9) stay apart from
        /// promotion kinds, which start at 20. Price promotions use 20s, discounts 40s, order-level
        /// gifts 60s, and pick-any discount 80. Keep new members inside their band. The type is
        /// short, so values must stay below 32768.
        /// </summary>
        unused10 = 10,
        unused11 = 11,
        unused12 = 12,
        unused13 = 13,
        unused14 = 14,
        unused15 = 15,
        unused16 = 16,
        unused17 = 17,
        unused18 = 18,
        unused19 = 19,

        /// <summary>
        /// 直接特价
        /// </summary>
        [Description("直接特价")]
        PromotionsSpecPrice = 20,
        /// <summary>
        /// 件数特价
        /// </summary>
        [Description("件数特价")]
        PromotionsQntySpecPrice = 21,
        /// <summary>
        /// 满额特价
        /// </summary>
        [Description("满额特价")]
        PromotionsCostOverSpecPrice = 22,
        /// <summary>
        /// 偶数特价
        /// </summary>
        [Description("偶数特价")]
        PromotionsEvenPrice = 23,
        /// <summary>
        /// 条件组合特价
        /// </summary>
        [Description("条件组合特价")]
        PromotionsConditionGroupPrice = 24,
        /// <summary>
        /// 直接折
        /// </summary>
        [Description("直接折")]
        PromotionsSpecDiscount = 40,
        /// <summary>
        /// 件数折
        /// </summary>
        [Description("件数折")]
        PromotionsQntySpecDiscount = 41,
        /// <summary>
        /// 满额折
        /// </summary>
        [Description("满额折")]
        PromotionsCostOverSpecDiscount = 42,
        /// <summary>
        /// 多时段折扣
        /// </summary>
        [Description("多时段折扣")]
        PromotionsMulTimeDiscount = 44,
        /// <summary>
        /// 混合件数折
        /// </summary>
        [Description("混合件数折")]
        PromotionsMulQtySpecDiscount = 46,
        /// <summary>
        /// 买满M送N元
        /// </summary>
        [Description("买满M送N元")]
        PromotionsCostMSendN = 60,
        /// <summary>
        /// 买满M减N元
        /// </summary>
        [Description("买满M减N元")]
        PromotionsCostMMinusN = 61,
        /// <summary>
        /// 买满M加N送商品
        /// </summary>
        [Description("买满M加N元送商品")]
        PromotionsCostMAddNSendItem = 62,
        /// <summary>
        /// 买满M个数量商品加N元送赠品/礼券
        /// </summary>
        [Description("买满多少个商品送赠品")]
        PromotionsOverQntySendPresent = 63,
        /// <summary>
        /// 买满M送N元购物券
        /// </summary>
        [Description("买满M送N元购物券")]
        PromotionsCostMSendNCoupon = 64,
        /// <summary>
        /// 买满N个商品减M元
        /// </summary>
        [Description("买满M个商品减N元")]
        PromotionsOverMQutyMinusN = 65,
        /// <summary>
        /// 买满M元送N元优惠卷
        /// </summary>
        [Description("买满M元送优惠券")]
        PromotionsCostMSendGiftVoucher = 66,
        /// <summary>
        /// M元N件商品
        /// </summary>
        [Description("买满N数M元")]
        PromotionsOverNPriceM = 67,
        /// <summary>
        /// 混合M元N件商品
        /// </summary>
        [Description("混合买满N数M元")]
        MixedPromotionsOverNPriceM = 68,
        /// <summary>
        /// 任选折扣（折上折/顺序折 件数捆绑）
        /// </summary>
        [Description("任选折")]
        PromotionsDiffQutyDiffDiscount = 80,

        #endregion 进销存系统促销活动打折类型
    }
}
