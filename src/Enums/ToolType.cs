/*
 * Tool kinds numbered 0 to 3, each carrying a Chinese Description text alongside its member name.
 */
using System.ComponentModel;

namespace BalancePubLib.Enums
{
    /// <summary>
    /// 工具类型
    /// </summary>
    public enum ToolType
    {
        [Description("价签工具3.0")]
        LabelPro3 = 0,
        [Description("电子秤2.0")]
        ElectronicScale2 = 1,
        [Description("电子价签")]
        ElectronicPriceTag = 2,
        [Description("安卓自助收银")]
        AndroidAutoPay = 3,
    }
}
