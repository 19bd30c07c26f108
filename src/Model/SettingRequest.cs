/*
 * Requests the client system settings. It adds no fields of its own to the base request.
 */
using BalancePubLib.Model.Request;

namespace BalancePubLib.Model
{
    public class SettingRequest : ApiRequest
    {
        public override string GetApiName()
        {
            return "client/clientsystem/clientsetting";
        }
    }

}
