/*
 * Reports a login attempt's outcome: a success flag, the abnormal type, a message and a
 * validity-expired flag.
 */
using BalancePubLib.Enums;

namespace BalancePubLib.Model
{
    public class LoginResultModel
    {
        public bool Success { get; set; }
        public ClientOperatorAbnormal AbnormalType { get; set; }

        public string Message { get; set; }

        public bool IsOutOfValidDate { get; set; }

    }
}
