namespace BalancePubLib.Model
{
    /// <summary>
    /// One PLU record for a scale upload. Members are lower-case, and renaming them changes the
    /// property names a serializer writes.
    /// </summary>
    public class Plu_Sunmi_S2LCC
    {
        /// <summary>
        /// 秤物流码
        /// </summary>
        public int plu { get; set; }
        /// <summary>
        /// 品项号
        /// </summary>
        public string itemNo { get; set; }

        /// <summary>
        /// Primary item name; name_2 holds the alternate name.
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Companion to name, in the same way that name2Spy pairs with name_2.
        /// </summary>
        public string nameSpy { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public int unitPrice { get; set; }
        /// <summary>
        /// 单价2
        /// </summary>
        public int unitPrice2 { get; set; }
        /// <summary>
        /// 标签号
        /// </summary>
        public int labelNo { get; set; }
        /// <summary>
        /// 标签号2
        /// </summary>
        public int labelNo2 { get; set; }
        /// <summary>
        /// 皮重
        /// </summary>
        public int tareNo { get; set; }
        /// <summary>
        /// 价格规则
        /// </summary>
        public int priceRuleNo { get; set; }
        /// <summary>
        /// 特价规则
        /// </summary>
        public int specialOfferNo { get; set; }
        /// <summary>
        /// 定量
        /// </summary>
        public int fixWeight { get; set; }
        /// <summary>
        /// 组号
        /// </summary>
        public int groupNo { get; set; }
        /// <summary>
        /// 条码号
        /// </summary>
        public int barcodeNo { get; set; }
        /// <summary>
        /// 计价方式
        /// </summary>
        public int valuationMethods { get; set; }
        /// <summary>
        /// 是否可修改单价
        /// </summary>
        public bool isEnablePriceChange { get; set; }
        /// <summary>
        /// 是否允许优惠
        /// </summary>
        public bool isEnableDiscount { get; set; }
        /// <summary>
        /// 是否可追溯
        /// </summary>
        public bool traceable { get; set; }
        /// <summary>
        /// 加工日期
        /// </summary>
        public PackedDate packed { get; set; }
        /// <summary>
        /// 有效日期
        /// </summary>
        public SellByDate sellByDate { get; set; }
        /// <summary>
        /// 保质期
        /// </summary>
        public BestBeforeDate bestBeforeDate { get; set; }
        /// <summary>
        /// 附加扣减
        /// </summary>
        public int extraNo { get; set; }
        /// <summary>
        /// 营养数据
        /// </summary>
        public int nutritionNo { get; set; }
        /// <summary>
        /// 备用名
        /// </summary>
        public string name_2 { get; set; }

        /// <summary>
        /// Companion to name_2; keep it consistent with the name/nameSpy pair.
        /// </summary>
        public string name2Spy { get; set; }
        /// <summary>
        /// Packed, sell-by and best-before dates share the same shape: a print flag, an int value
        /// and a format string. Keep the three classes in step if one changes.
        /// </summary>
        public class PackedDate
        {
            /// <summary>
            /// 是否打印加工日期
            /// </summary>
            public bool printable { get; set; }
            /// <summary>
            /// 数值
            /// </summary>
            public int value { get; set; }
            /// <summary>
            /// 格式
            /// </summary>
            public string format { get; set; }
        }
        public class SellByDate
        {
            /// <summary>
            /// 是否打印有效日期
            /// </summary>
            public bool printable { get; set; }
            /// <summary>
            /// 数值
            /// </summary>
            public int value { get; set; }
            /// <summary>
            /// 格式
            /// </summary>
            public string format { get; set; }
        }
        public class BestBeforeDate
        {
            /// <summary>
            /// 是否打印保质日期
            /// </summary>
            public bool printable { get; set; }
            /// <summary>
            /// 数值
            /// </summary>
            public int value { get; set; }
            /// <summary>
            /// 格式
            /// </summary>
            public string format { get; set; }
        }
    }
}
