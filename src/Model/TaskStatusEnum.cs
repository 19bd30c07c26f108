using System.ComponentModel;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 推送任务状态
    /// </summary>
    public enum TaskStatusEnum
    {
        /// <summary>
        /// 初始状态
        /// </summary>
        [Description("初始状态")]
        Init = 0,
        /// <summary>
        /// 待执行
        /// </summary>
        [Description("待执行")]
        WaitExcute = 1,
        /// <summary>
        /// 正在执行中
        /// </summary>
        [Description("正在执行中")]
        Excuting = 2,
        /// <summary>
        /// 执行完成
        /// </summary>
        [Description("执行完成")]
        Excuted = 3,
        /// <summary>
        /// 执行失败
        /// </summary>
        [Description("执行失败")]
        ExcuteFaild = 4,
        /// <summary>
        /// 已过期
        /// </summary>
        [Description("已过期")]
        Expired = 5,
        /// <summary>
        /// 取消
        /// </summary>
        [Description("取消")]
        Cancle = 6
    }
}
