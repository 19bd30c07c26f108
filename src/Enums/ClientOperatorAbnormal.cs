/*
 * Serializable byte enum of abnormal client and operator login states, numbered 0 to 9, with 0 as
 * UnKnown.
 */
using System;

namespace BalancePubLib.Enums
{
    [Serializable]
    public enum ClientOperatorAbnormal : byte
    {
        UnKnown = 0,
        PasswordError = 1,
        PosClientDisable = 2,
        OperatorBeBanned = 3,
        BranchOutOfBusiness = 4,
        BranchOutOfDate = 5,
        ClientPosGrantBeBanned = 6,
        OutOfLoginPoints = 7,
        CloudServiceOutOfDate = 8,// 服务到期
        AllowAndroid = 9
    }
}
