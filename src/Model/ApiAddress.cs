using System.Configuration;

namespace BalancePubLib.Model
{
    /// <summary>
    /// 接口地址，取自程序配置文件（appSettings）
    /// </summary>
    public static class ApiAddress
    {
        /// <summary>
        /// 平台接口地址
        /// </summary>
        public static readonly string DEFINITIZED_PLATFORM_API_ADDRESS = ConfigurationManager.AppSettings["PlatformApiAddress"];

        /// <summary>
        /// 优先使用的登录地址
        /// </summary>
        public static string PRIORITY_PASSPORT_ADDRESS = ConfigurationManager.AppSettings["PassportAddress"];

        /// <summary>
        /// 优先使用的后台接口地址
        /// </summary>
        public static string PRIORITY_BACK_API_ADDRESS = ConfigurationManager.AppSettings["BackApiAddress"];

        /// <summary>
        /// 获取加密狗锁号（相对于后台接口地址）
        /// </summary>
        public const string API_GET_DOGNO = "client/clientsystem/getdogno";
    }
}
