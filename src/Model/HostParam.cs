/*
 * Holds the service addresses and push-server credentials the client connects with. The platform
 * API address is not settable and always comes from a constant.
 */
namespace BalancePubLib.Model
{
    public class HostParam
    {
        public string PlatformApiAddress
        {
            get { return ApiAddress.DEFINITIZED_PLATFORM_API_ADDRESS; }
        }

        public string PassportAddress { get; set; }

        public string ShakehandsPassportAddress { get; set; }

        public string BackOfficeAddress { get; set; }

        /// <summary>
        /// Reads through to BackOfficeAddress, so setting that property also changes this one.
        /// </summary>
        public string BackOfficeImageAddress
        {
            get { return this.BackOfficeAddress; }
        }

        public string BackApiAddress { get; set; }

        public string ShakehandsBackApiAddress { get; set; }

        public string RabbitPushServer { get; set; }
        public string PushServerUserName { get; set; }
        public string PushServerPassword { get; set; }
    }
}
