/*
 * Declares a member-less ApiResponse subtype and PlanRules, which holds one rule's number, range
 * flag, description, condition, result and PLU flag as strings.
 */
using BalancePubLib.Model.Response;

namespace BalancePubLib.Model
{
    public class PubPlanRulesResponse : ApiResponse
    {
    }

    public class PlanRules
    {

        public string RuleNo { get; set; }

        public string RangeFlag { get; set; }

        public string RuleDescribe { get; set; }

        public string RuleCondition { get; set; }

        public string RuleResult { get; set; }

        public string PluFlag { get; set; }
    }
}
