/*
 * Wraps a list of ItemInfoResponseModel rows as TransferScaleItemList.
 */
using System.Collections.Generic;

namespace BalancePubLib.Model
{
    public class ItemInfos
    {
        public List<ItemInfoResponseModel> TransferScaleItemList { get; set; }
    }
}
