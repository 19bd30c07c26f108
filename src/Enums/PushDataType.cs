/*
 * Numbers the kinds of data that can be pushed, using explicit values 0 to 25 plus 99, so each
 * kind keeps its number even if members are reordered.
 */
namespace BalancePubLib.Enums
{
    /// <summary>
    /// 推送数据类型
    /// </summary>
    public enum PushDataType
    {
        Item = 0,
        Category = 1,
        Promotion = 2,
        ItemMultcodes = 3,
        WinXinOrder = 4,
        Notice = 5,
        Settings = 6,
        TransferScaleSheet = 7,
        MicroMemberSaving = 8,
        WebApiMemberSaving = 9,
        WebApiMemberUpgrade = 10,
        WebApiMicroMemberUpgrade = 11,
        ClearItemData = 12,
        ItemStyle = 13,
        ItemColor = 14,
        ItemSize = 15,
        ItemStyleColor = 16,
        ItemStyleSize = 17,
        Brand = 18,
        BranchPrice = 19,
        MemberCategoris = 20,
        ScoreSetting = 21,
        WMOrder = 22,
        ItemDetails = 23,
        /// <summary>
        /// 促销方案、促销方案明细、其他（暂不处理）
        /// </summary>
        Promotion_Plan = 24,
        Promotion_Plan_Detail = 25,
        /// <summary>
        /// Sits apart at 99, which leaves 26 to 98 free for new kinds without renumbering anything.
        /// </summary>
        Other = 99,
    }
}
