namespace BalancePubLib.Model
{
    /// <summary>
    /// POS路基库存返回信息（门店idss）
    /// </summary>
    public class GetItemTockListResponse : Response.ApiResponse
    {
       
    }
}
