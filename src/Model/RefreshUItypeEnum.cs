using System.ComponentModel;

namespace BalancePubLib.Model
{
    /// <summary>
    /// UI数据刷新——操作类型
    /// </summary>
    public enum RefreshUItypeEnum
    {
        /// <summary>
        /// 更新
        /// </summary>
        [Description("更新")]
        Update = 0,
        /// <summary>
        /// 添加
        /// </summary>
        [Description("添加")]
        Add = 1,
        /// <summary>
        /// 移除
        /// </summary>
        [Description("移除")]
        Remove = 2,
    }
}
