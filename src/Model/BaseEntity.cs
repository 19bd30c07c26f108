namespace BalancePubLib.Model
{
    /// <summary>
    /// 实体基类
    /// </summary>
    public class BaseEntity
    {
    }
}
