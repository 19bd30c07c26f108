/*
 * Label order that adds only a DBranchName string.
 */
using BalancePubLib.Enums;

namespace BalancePubLib.Model.PrintLable
{
    public class LabelDeliveryChainOrder : BaseLabelOrder
    {
        public string DBranchName { get; set; }

    }
}
