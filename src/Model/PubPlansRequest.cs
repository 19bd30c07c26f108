/*
 * Request type whose GetApiName returns the relative promotion-plan download path.
 */
namespace BalancePubLib.Model
{
    public class PubPlansRequest : DownloadRequest 
    {
        public override string GetApiName()
        {
            return @"client/clientitems/PubPlans";
        }
    }
    
}
