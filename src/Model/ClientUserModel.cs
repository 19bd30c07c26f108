/*
 * Declares an internal class ClientUserModel with no members.
 */
namespace BalancePubLib.Model
{
    class ClientUserModel
    {
    }
}
