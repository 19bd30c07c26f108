/*
 * Request contract whose one member returns the API name as a string.
 */
namespace BalancePubLib.Model.Request
{
    /// <summary>
    /// 请求参数基接口的定义
    /// </summary>
    public interface IRequest
    {
        string GetApiName();
    }
}
