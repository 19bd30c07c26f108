using System.ComponentModel;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 菜单栏点击标识
    /// </summary>
    public enum MenuClickEnum
    {
        /// <summary>
        /// 独立传称工具登录
        /// </summary>
        [Description("独立传称工具登录")]
        Login = 0,
    }
}
