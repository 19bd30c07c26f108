/*
 * Process-wide static defaults: the product version, an initially empty connection string, and
 * fixed ids and an ini file name that are used when initialising scale transfers.
 */
using BalancePubLib.Enums;
using BalancePubLib.Model;

namespace BalancePubLib.BLL
{
    public class GParam
    {
        /// <summary>
        /// 当前产品版本
        /// </summary>
        public static ProductVerEnum CurrProductVer = ProductVerEnum.ESHOP5;
        public static string CurrConnStr = string.Empty;
        #region  Init传秤固定参数
        public static string POS_ID = "1001";
        public static string OperID = "1001";
        public static string StockNo = "000001";
        public static string BranchNo = "0000";
        public static string IniFilePath = "\\eShop5Balance.ini";
        public static readonly string PUBLC_KEY = "YOUR_PUBLIC_KEY";
        #endregion
    }
}
