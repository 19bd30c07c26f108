/*
 * The change a push carries: add as 0, update 1, delete 2.
 */
namespace BalancePubLib.Enums
{
    /// <summary>
    /// 推送操作类型
    /// </summary>
    public enum PushOperateType
    {
        Add = 0,
        Update = 1,
        Delete = 2,
    }
}
