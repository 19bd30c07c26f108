/*
 * One extra code attached to an item, pointing back to it by both ItemId and ItemCode, with a row
 * timestamp.
 */
using BalancePubLib.Model.Response;

namespace BalancePubLib.Model.Response
{
    public class ItemMultcodeIncDto
    {
        public long Id { get; set; }

        public long ItemId { get; set; }

        public string ItemCode { get; set; }

        public string Code { get; set; }

        public long RowTimestamp { get; set; }
    }
}
