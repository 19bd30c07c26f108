/*
 * Starts an action on a task factory and logs any exception it throws instead of letting the
 * exception escape.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// 后台任务帮助类
    /// </summary>
    public static class TaskHelper
    {
        /// <summary>
        /// 启动后台任务，异常写入日志
        /// </summary>
        /// <param name="factory">任务工厂</param>
        /// <param name="caller">调用方法（用于日志）</param>
        /// <param name="action">要执行的操作</param>
        public static Task StartNewTask(TaskFactory factory, MethodBase caller, Action action)
        {
            return factory.StartNew(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // The exception is caught here, so the returned task completes normally rather
                    // than faulted; a null caller leaves the type and method names empty in the
                    // log.
                    LogHelper.WriteErrorLog("{0}.{1}后台任务异常：{2}", caller?.DeclaringType?.Name, caller?.Name, (ex.InnerException ?? ex).Message);
                }
            });
        }
    }
}
