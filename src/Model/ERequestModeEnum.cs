/*
 * Two request modes, with Get as 0 and Post as 1.
 */
namespace BalancePubLib.Model
{
    public enum ERequestModeEnum
    {
        Get = 0,

        Post = 1
    }
}
