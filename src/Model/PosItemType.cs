namespace BalancePubLib.Model
{
    /// <summary>
    /// 商品类型
    /// </summary>
    public enum PosItemType
    {
        /// <summary>
        /// 单品
        /// </summary>
        General = 'G',
        /// <summary>
        /// 定量组合
        /// </summary>
        Package = 'P',
        /// <summary>
        /// 称重组合，暂时只支持简单的结算操作（没有原价、特价和折扣信息；查看、上传结算数据等操作独立处理）
        /// </summary>
        WeightChangeAsSingleSale = 'W',
        /// <summary>
        /// 从属商品，与整品相关的从属商品（商品价格由整品决定）
        /// </summary>
        Affiliation = 'D',
        /// <summary>
        /// 拆货商品
        /// </summary>
        SheetSplit = 'C',
        /// <summary>
        /// 加工单：原料+可选商品
        /// </summary>
        SheetPackage = 'U',
        /// <summary>
        /// 称重商品
        /// </summary>
        Change = 'Z',
        /// <summary>
        /// 称重组合
        /// </summary>
        WeightChangeToSingleSale = 'W',
        /// <summary>
        /// 混合结算
        /// </summary>
        MixSale = 'M',
        /// <summary>
        /// 轻吧（自助餐）
        /// </summary>
        QB='Q',
    }
}
