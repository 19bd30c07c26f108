/*
 * Response data formats stored in one byte; every member's name begins with Zlib.
 */
namespace BalancePubLib.Enums
{
    /// <summary>
    /// 返回数据格式
    /// </summary>
    public enum ReponseDataType : byte
    {
        ZlibBase64Common = 0,
        ZlibBytes = 1,
        ZlibOctetStream = 2,
        ZlibBytesByMemery = 3,
    }
}
