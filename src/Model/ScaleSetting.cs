
/*
 * A single setting, stored as a pair of a code string and a value string.
 */
namespace BalancePubLib.Model
{
    public class ScaleSetting
    {
        public string Code { get; set; }

        public string Value { get; set; }
    }

}
