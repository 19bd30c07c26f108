using System.ComponentModel;

namespace BalancePubLib.Model
{
    /// <summary>
    /// Each value is the member's position, not a number tied to its letter or PrefixN name.
    /// Prefix1 to Prefix10 are 0 to 9, A is 10, V is 18, Prefix11 is 19, Prefix12 is 28 and
    /// Prefix19 is 36. Only append new models at the end. Inserting or reordering members shifts
    /// every later value, so stored settings would then point to a different scale model. The
    /// display name comes from Description, so edit that to relabel a model and leave the member
    /// name alone. Several Description texts differ from their summaries, so go by Description for
    /// what the user is shown.
    /// </summary>
    public enum ScaleTypeEnum
    {
        /// <summary>
        /// 顶尖LS2X系列
        /// </summary>
        [Description("顶尖LS2X系列")]
        Prefix1,
        /// <summary>
        /// 寺岗SM-80/SM-81
        /// </summary>
        [Description("寺岗SM-80/SM-81")]
        Prefix2,
        /// <summary>
        /// 石田 BC-3000
        /// </summary>
        [Description("石田 BC-3000")]
        Prefix3,
        /// <summary>
        /// 托利多 RL100
        /// </summary>
        [Description("托利多 RL100")]
        Prefix4,
        /// <summary>
        /// 寺岗SM-2000
        /// </summary>
        [Description("寺岗-2")]
        Prefix5,
        /// <summary>
        /// EXECL文件接口
        /// </summary>
        [Description("寺岗-execl文件接口")]
        Prefix6,
        /// <summary>
        /// 太航hl系列
        /// </summary>
        [Description("太航")]
        Prefix7,
        /// <summary>
        /// 寺岗-TOP2000系列
        /// </summary>
        [Description("寺冈SM-80XP系列(TOP2000)")]
        Prefix8,
        /// <summary>
        /// 大华TM10系列
        /// </summary>
        [Description("大华TM系列")]
        Prefix9,
        /// <summary>
        /// 友声TM15系列
        /// </summary>
        [Description("友声TM系列")]
        Prefix10,
        /// <summary>
        /// 石田Astra XT
        /// </summary>
        [Description("石田 Astra XT")]
        A,
        /// <summary>
        /// 石田BC-8000L1
        /// </summary>
        [Description("石田BC-8000L1")]
        B,
        /// <summary>
        /// 大华TM15A
        /// </summary>
        [Description("大华TM15A")]
        F,
        /// <summary>
        /// 耐克斯MDS/ADS系列条码标签秤
        /// </summary>
        [Description("耐克斯MDS/ADS系列条码标签秤")]
        G,
        /// <summary>
        /// 迪宝清风系列
        /// </summary>
        [Description("迪宝清风系列")]
        K,
        /// <summary>
        /// 托利多新(RL100 & BCOM)型号
        /// </summary>
        [Description("托利多新(RL100 & BCOM)")]
        I,
        /// <summary>
        /// 精函TM-XA系列
        /// </summary>
        [Description("精函TM-XA系列")]
        J,
        /// <summary>
        /// 碧彩BIZERBR BC(新)
        /// </summary>
        [Description("碧彩BIZERBR BC(新)")]
        N,
        /// <summary>
        /// 顶尖PX2
        /// 兼容M3、易衡ELS-30
        /// </summary>
        [Description("顶尖PX2(兼容M3、易衡ELS-30)")]
        V,
        /// <summary>
        /// 石田BC-8000L1(新)型号
        /// </summary>
        [Description("石田BC-8000L1(新)")]
        Prefix11,
        /// <summary>
        /// 容大RLS1XXX系列（北京中电力科）
        /// </summary>
        [Description("容大RLS1XXX系列")]
        Y,
        /// <summary>
        /// 顶尖LS6X系列电子秤
        /// </summary>
        [Description("顶尖LS6X系列")]
        Z,
        /// <summary>
        /// 容大RLS1000系列（北京中电力科）（新）
        /// </summary>
        [Description("容大RLS1000系列(新)")]
        C,
        /// <summary>
        /// 顶尖LS3
        /// 兼容M3
        /// </summary>
        [Description("顶尖LS3-M3")]
        D,
        /// <summary>
        /// 佰伦斯人工智能Ai称，基于摄像头拍照标记
        /// </summary>
        [Description("佰伦斯人工智能Ai称")]
        M,
        /// <summary>
        /// 龙飞智能Ai称
        /// </summary>
        [Description("龙飞智能Ai称")]
        W,
        /// <summary>
        /// 大华TM15
        /// </summary>
        [Description("大华TM系列(新)")]
        U,
        /// <summary>
        /// 寺冈SM-110
        /// </summary>
        [Description("寺冈SM-110")]
        T,
        /// <summary>
        /// 数衡电子秤BCS-100PE
        /// </summary>
        [Description("数衡电子秤BCS-100PE")]
        Prefix12,
        /// <summary>
        /// 易衡ELS-30
        /// 只认新型价签秤条码，旧的无法使用
        /// </summary>
        [Description("易衡ELS-30")]
        X,
        /// <summary>
        /// 辉宏条码秤
        /// 兼容文件生成方式
        /// </summary>
        [Description("辉宏条码秤")]
        Prefix13,
        /// <summary>
        /// 壹佳一CL1
        /// A0X + 4 + 000000000XXXXX
        /// 7：单品码/银码主码；
        /// 8：单品码/银码辅码；
        /// 9：商品称/金码主码；
        ///A：商品称/金码辅码；
        ///B：联合计价码；
        ///C：联合计价码辅码；
        ///D：商品条码；
        ///E：组合码/正码；
        ///F：组合码/反码
        /// 0X：X表示秤号，00表示第1台秤，生鲜部分由0-F表示，杂货部分由G-S表示，熟食面点由T-Z表示
        /// 000000000X：X表示部门码，00表示蔬菜，01表示水果，02表示肉禽，03表示水产
        /// XXXXX为序列号，由00001-99999构成，生成流程是先从生鲜区的的秤00从1-99999产生序列号，同时解决生鲜部分计量秤的序列号打印问题；再从杂货部分的秤号G开始产生1-99999，依次每个秤产生一次，不分先后顺序；再从熟食面点部分的秤号T开始产生序列号1-99999，依次每个秤产生一次，不分先后顺序
        /// </summary>
        [Description("壹佳一CL1")]
        Prefix14,

        /// <summary>
        /// 寺冈SM-120
        /// </summary>
        [Description("寺冈SM-120")]
        Prefix15,
		/// <summary>
		/// 顶尖LS-615
		/// </summary>
		[Description("顶尖LS-615")]
		Prefix16,
        /// <summary>
        /// 龙飞安卓秤L530
        /// </summary>
        [Description("龙飞安卓秤L530")]
        Prefix17,
        /// <summary>
        /// 太航秤FBa系列
        /// </summary>
        [Description("太航FBa")]
        Prefix18,
        /// <summary>
        /// 商米Ai条码秤S2LCC
        /// </summary>
        [Description("商米AI条码秤S2LCC")]
        Prefix19
    }
}
