using System.ComponentModel;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 菜单栏
    /// </summary>
    public enum MenuEnum
    {
        /// <summary>
        /// 菜单栏-待执行界面
        /// </summary>
        [Description("待执行界面")]
        MenuWaitExcute = 0,
        /// <summary>
        /// 菜单栏-已完成传输界面
        /// </summary>
        [Description("已完成传输界面")]
        MenuSuccess = 1,
        /// <summary>
        /// 菜单栏-已过期界面
        /// </summary>
        [Description("已过期界面")]
        MenuExpire = 2,
        /// <summary>
        /// 菜单栏-已取消界面
        /// </summary>
        [Description("已取消界面")]
        MenuCancle = 3,
    }
}
