/*
 * One scoring rule for a branch. It holds a ScoreWay selector, an ID for a category or brand, and
 * nullable Consume and Score amounts.
 */
namespace BalancePubLib.Model
{
    public class ScoreWayDetail
    {
        public long Id { get; set; }
        public long TenantId { get; set; }
        public long BranchId { get; set; }
        public long? MasterId { get; set; }
        public byte? ScoreWay { get; set; }
        public long? ItemCategoryOrBrandId { get; set; }
        public decimal? Consume { get; set; }
        public decimal? Score { get; set; }
    }
}
