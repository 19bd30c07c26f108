/*
 * A handshake request sent to the public handshake endpoint. It can ask the server to activate the
 * tenant automatically.
 */
using BalancePubLib.Model.Request;

namespace BalancePubLib.Model
{
    public class ShakeHandsRequest : ApiRequest
    {
        public override string GetApiName()
        {
            return "clientsystem/ShakehandsPublic";
        }
        public bool AutoActivateTenant { get; set; }
    }
}
