/*
 * Integer result codes kept as constants. OFFLINE, at -1, is the only negative one.
 */
namespace BalancePubLib.Model
{
    public class VALUES
    {
        public const int SUCCESS = 0;
        public const int FAILED = 1;
        public const int LOGIN = 2;
        public const int RETRYPAY = 3;
        public const int OFFLINE = -1;
        public const int CONFIRM = 4;
    }
}
