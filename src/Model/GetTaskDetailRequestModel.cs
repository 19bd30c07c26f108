/*
 * Carries tenant, branch, sheet and task ids, all as strings, for a task-detail lookup.
 */
namespace BalancePubLib.Model
{
    public class GetTaskDetailRequestModel
    {
        public string TenantId { get; set; }

        public string BranchId { get; set; }

        public string SheetId { get; set; }

        public string TaskId { get; set; }
    }
}
