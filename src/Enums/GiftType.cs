/*
 * Gift markings for a sale line, stored as a single byte.
 */
namespace BalancePubLib.Enums
{
    public enum GiftType : byte
    {
        None = 0,
        ZeroSalePrice = 1,
        ManualOperation = 2,
        PromotionGift = 3,
    }
}
