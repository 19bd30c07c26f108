/*
 * Pairs a scale type string with the scale's IP address.
 */
namespace BalancePubLib.Model
{
    public class MultScaleInfos
    {
        public string ScaleType { get; set; }
        public string ScaleIp { get; set; }
    }
}
