/*
 * Holds the amount anti-counterfeit settings: an online flag, the amount check type, a
 * verification switch, and the interference line weight, spacing, angle and dot rate, with
 * initializers giving their defaults.
 */
namespace BalancePubLib.Model
{
    /// <summary>
    /// 防伪参数
    /// </summary>
    public class ClientParamSecurityOnline
    {
        /// <summary>
        /// Backing field, read and written only through OnlineFlag.
        /// </summary>
        bool _onlineFlag;
        public bool OnlineFlag { get { return _onlineFlag; } set { _onlineFlag = value; } }

        public AmountSecurityControlTypeEnum PayAmountSecurityType { get; set; }

        /// <summary>
        /// 是否需要进行结费验证
        /// </summary>
        public bool? OpCheck { get; set; } = false;

        /// <summary>
        /// 金额干扰线权重
        /// </summary>
        public int AmountInterferenceLineWeight { get; set; } = 1;

        /// <summary>
        /// 金额干扰线间距
        /// </summary>
        public int AmountInterferenceLineSpacing { get; set; } = 15;

        /// <summary>
        /// 金额干扰线角度
        /// </summary>
        public int AmountInterferenceLineAngle { get; set; } = 45;

        /// <summary>
        /// 金额实心点率
        /// </summary>
        public int AmountPointDisappearChance { get; set; } = 5;

        /// <summary>
        /// Has no initializer, so it starts at 0.
        /// </summary>
        public int DisplayAmountRatio { get; set; }
    }
}
