namespace BalancePubLib.Model
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public enum RabbitMsgEnum
    {
        /// <summary>
        /// 商品
        /// </summary>
        Item,
        /// <summary>
        /// 分类
        /// </summary>
        Category,
        /// <summary>
        /// 促销
        /// </summary>
        Promotion,
        /// <summary>
        /// 多条码
        /// </summary>
        ItemMultcodes,
        /// <summary>
        /// 微信订单
        /// </summary>
        WinXinOrder,
        /// <summary>
        /// 小票公告信息
        /// </summary>
        Notice,
        /// <summary>
        /// 系统参数
        /// </summary>
        Settings,
        /// <summary>
        /// Implicit 7, matching PushDataType.TransferScaleSheet.
        /// </summary>
        TransferScaleSheet,
        /// <summary>
        /// 微会员储值推送
        /// </summary>
        MicroMemberSaving,
        /// <summary>
        /// Implicit 9 to 11, matching PushDataType. The last member, BarcodeSettings, becomes 12,
        /// which PushDataType uses for ClearItemData.
        /// </summary>
        WebApiMemberSaving,
        WebApiMemberUpgrade,
        WebApiMicroMemberUpgrade,
        /// <summary>
        /// 价签格式信息
        /// </summary>
        BarcodeSettings
    }
}
