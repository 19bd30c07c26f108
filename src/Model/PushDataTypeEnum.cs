namespace BalancePubLib.Model
{
    /// <summary>
    /// 推送数据类型
    /// </summary>
    public enum PushDataTypeEnum
    {
        /// <summary>
        /// Values 0 to 6 come from declaration order and match PushDataType. Custom is set apart at
        /// 99.
        /// </summary>
        Item,//资料
        Category,//商品类
        Promotion,//促销
        ItemMultcodes,//多条码
        WinXinOrder,//微信订单
        Notice,//小票公告信息
        Settings,//系统参数
        Custom = 99,//自定义
    }
}
