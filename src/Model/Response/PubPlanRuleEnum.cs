using System.ComponentModel;

namespace BalancePubLib.Model.Response
{
    /// <summary>
    /// 满额折扣优惠规则
    /// </summary>
    public enum PubPlanRuleEnum
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("无")]
        Null = 0,
        /// <summary>
        /// DD直接折扣
        /// </summary>
        [Description("直接折扣")]
        DD = 1,
        /// <summary>
        /// DA买满x元打折
        /// </summary>
        [Description("买满多少金额打折")]
        DA = 2,
        /// <summary>
        /// DQ件数折
        /// </summary>
        [Description("件数折")]
        DQ = 3,
        /// <summary>
        /// DM任选折
        /// </summary>
        [Description("任选折")]
        DM = 4,
        /// <summary>
        /// PS直接特价
        /// </summary>
        [Description("直接特价")]
        PS = 5,
        /// <summary>
        /// PQ件数特价
        /// </summary>
        [Description("件数特价")]
        PQ = 6,
        /// <summary>
        /// PE偶数特价
        /// </summary>
        [Description("偶数特价")]
        PE = 7,
        /// <summary>
        /// PT时段特价
        /// </summary>
        [Description("时段特价")]
        PT = 8,
        /// <summary>
        /// PG条件组合
        /// </summary>
        [Description("条件组合")]
        PG = 9,
        /// <summary>
        /// PM促销单
        /// </summary>
        [Description("DM促销单")]
        PM = 10,
        /// <summary>
        /// FS买满N元送M元
        /// </summary>
        [Description("买满N元送M元")]
        FS = 11,
        /// <summary>
        /// FR买满N元减M元
        /// </summary>
        [Description("买满N元减M元")]
        FR = 12,
        /// <summary>
        /// FI买满N元加M元送商品
        /// </summary>
        [Description("买满N元加M元送商品")]
        FI = 13,
        /// <summary>
        /// FG订单加赠/买满N个数量商品加M元送赠品/礼券
        /// </summary>
        [Description("买满N个数量商品加M元送赠品/礼券")]
        FG = 14,
        /// <summary>
        /// FL订单加赠/买满N元送购物券
        /// </summary>
        [Description("买满N元送购物券")]
        FL = 15,
        /// <summary>
        /// FM订单加赠/买满N个商品减M元
        /// </summary>
        [Description("买满N个商品减M元")]
        FM = 16,
        /// <summary>
        /// FH订单加赠/M元N件商品
        /// </summary>
        [Description("M元N件商品")]
        FH = 17,
        /// <summary>
        /// FV订单加赠/买满N元送储值
        /// </summary>
        [Description("买满N元送储值")]
        FV = 18,
        /// <summary>
        /// FW订单加赠/买满N元随机立减/送券
        /// </summary>
        [Description("买满N元随机立减/送券")]
        FW = 19,
        /// <summary>
        /// FQ订单加赠/累计买满N个数量送M个商品
        /// </summary>
        [Description("累计买满N个数量送M个商品")]
        FQ = 20,
        /// <summary>
        /// MH订单加赠/混合M元N件商品
        /// </summary>
        [Description("混合M元N件商品")]
        MH = 21,
        /// <summary>
        /// MM混合买满N个商品减M元
        /// </summary>
        [Description("混合买满N个商品减M元")]
        MM = 22,
        /// <summary>
        /// MG混合买满N个数量商品加M元送赠品/礼券
        /// </summary>
        [Description("混合买满N个数量商品加M元送赠品/礼券")]
        MG = 23,
        /// <summary>
        /// MR混合买满N元减M元
        /// </summary>
        [Description("混合买满N元减M元")]
        MR = 24,
        /// <summary>
        /// MI混合买满N元加M元送商品
        /// </summary>
        [Description("混合买满N元加M元送商品")]
        MI = 25,
        /// <summary>
        /// MS混合买满N元送M元
        /// </summary>
        [Description("混合买满N元送M元")]
        MS = 26,
        /// <summary>
        /// MV混合买满N元送储值
        /// </summary>
        [Description("混合买满N元送储值")]
        MV = 27,
        /// <summary>
        /// ML混合买满N元送购物券
        /// </summary>
        [Description("混合买满N元送购物券")]
        ML = 28,
        /// <summary>
        /// MP混合买满多少个商品低价商品折扣
        /// </summary>
        [Description("混合买满多少个商品低价商品折扣")]
        MP = 29

    }
}
