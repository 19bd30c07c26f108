namespace BalancePubLib.Import
{
    /// <summary>分类集
    /// 
    /// </summary>
    public class Categories
    {
    }
}
