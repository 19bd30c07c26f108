/*
 * Pairs a tenant ID with a branch ID.
 */
namespace BalancePubLib.Model
{
    public class TenantBranchInfoModel
    {
        //租户ID
        public long TenantId { get; set; }

        public long BranchId { get; set; }

    }
}
