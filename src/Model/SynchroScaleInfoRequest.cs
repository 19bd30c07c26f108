/*
 * A request that carries only the branch ID for the scale information query.
 */
using BalancePubLib.Model.Request;

namespace BalancePubLib.Model
{
    public class SynchroScaleInfoRequest : ApiRequest
    {
        public long BranchId { get; set; }
    }


}
