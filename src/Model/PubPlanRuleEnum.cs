/*
 * Lists the promotion rule kinds as enum members with explicit integer values from 0 to 29. Each
 * member carries a Chinese display text through DescriptionAttribute, which can be read by
 * reflection. Because every value is written out, each stored number stays tied to its member even
 * if the declarations are reordered.
 */
using System.Windows.Forms;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 促销规则
    /// </summary>
    public enum PubPlanRuleEnum
    {
        /// <summary>
        /// Null has the value 0, the default of any enum field, so an unassigned PubPlanRuleEnum
        /// reads as Null.
        /// </summary>
        [System.ComponentModel.Description("无")]
        Null = 0,
        /// <summary>
        /// Values 1 to 4 carry 折 (discount) descriptions, and values 5 to 8 carry 特价 (special
        /// price) ones.
        /// </summary>
        [System.ComponentModel.Description("直接折扣")]
        DD = 1,
        [System.ComponentModel.Description("买满多少金额打折")]
        DA = 2,
        [System.ComponentModel.Description("件数折")]
        DQ = 3,
        [System.ComponentModel.Description("任选折")]
        DM = 4,
        [System.ComponentModel.Description("直接特价")]
        PS = 5,
        [System.ComponentModel.Description("件数特价")]
        PQ = 6,
        [System.ComponentModel.Description("偶数特价")]
        PE = 7,
        [System.ComponentModel.Description("时段特价")]
        PT = 8,
        [System.ComponentModel.Description("条件组合")]
        PG = 9,
        [System.ComponentModel.Description("DM促销单")]
        PM = 10,
        [System.ComponentModel.Description("买满N元送M元")]
        FS = 11,	
        [System.ComponentModel.Description("买满N元减M元")]
        FR = 12,	
        [System.ComponentModel.Description("买满N元加M元送商品")]
        FI = 13,
        [System.ComponentModel.Description("买满N个数量商品加M元送赠品/礼券")]
        FG = 14,
        [System.ComponentModel.Description("买满N元送购物券")]
        FL = 15,
        [System.ComponentModel.Description("买满N个商品减M元")]
        FM = 16,
        [System.ComponentModel.Description("M元N件商品")]
        FH = 17,
        [System.ComponentModel.Description("买满N元送储值")]
        FV = 18,
        [System.ComponentModel.Description("买满N元随机立减/送券")]
        FW = 19,
        [System.ComponentModel.Description("累计买满N个数量送M个商品")]
        FQ = 20,
        /// <summary>
        /// From here on, every description carries the 混合 prefix. All of them except MP (29) repeat
        /// an earlier rule's text; e.g. MH (21) matches FH (17) and MM (22) matches FM (16).
        /// </summary>
        [System.ComponentModel.Description("混合M元N件商品")]
        MH = 21,
        [System.ComponentModel.Description("混合买满N个商品减M元")]
        MM = 22,
        [System.ComponentModel.Description("混合买满N个数量商品加M元送赠品/礼券")]
        MG = 23,
        [System.ComponentModel.Description("混合买满N元减M元")]
        MR = 24,	
        [System.ComponentModel.Description("混合买满N元加M元送商品")]
        MI = 25,
        [System.ComponentModel.Description("混合买满N元送M元")]
        MS = 26,
        [System.ComponentModel.Description("混合买满N元送储值")]
        MV = 27,
        [System.ComponentModel.Description("混合买满N元送购物券")]
        ML = 28,
        [System.ComponentModel.Description("混合买满多少个商品低价商品折扣")]
        MP = 29
    }
}
