/*
 * Yes and No are held as the char codes of 'Y' and 'N'.
 */
namespace BalancePubLib.Model
{
    [IsCharValue]
    public enum PosBoolValue
    {
        Yes = 'Y',
        No = 'N'
    }
}
