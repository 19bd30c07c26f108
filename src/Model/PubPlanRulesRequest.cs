
/*
 * Request type whose GetApiName returns the relative promotion-rule query path.
 */
namespace BalancePubLib.Model
{
    public class PubPlanRulesRequest : DownloadRequest 
    {
        public override string GetApiName()
        {
            return @"client/ClientPromotionActivity/QueryRules";
        }
    }
}
