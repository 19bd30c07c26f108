using System.Runtime.InteropServices;
using System.Text;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// 本类封装了对WIN32 
    /// API函数调用的简单操作, 通过ini文件达到保存程序运行期间参数的功能。 
    /// </summary>
    public static class SIIniFile
    {
        #region 声明API函数
        /// <summary>
        /// 写入Ini文件
        /// </summary>
        /// <param name="strSection"></param>
        /// <param name="strKey"></param>
        /// <param name="strVal"></param>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        //注意--WritePrivateProfileString这个API函数，向INI文件中指定的Section名称下写入某个Key名的属性值。
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);

        /// <summary>
        /// 读取Ini文件
        /// </summary>
        /// <param name="strSection"></param>
        /// <param name="strKey"></param>
        /// <param name="strDef"></param>
        /// <param name="retVal"></param>
        /// <param name="intSize"></param>
        /// <param name="strfilePath"></param>
        /// <returns></returns>
        //--GetPrivateProfileString这个API函数，获取INI文件中指定Section名称下某个Key名的属性值。
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        #endregion

        #region 方法

        /// <summary>
        /// 在Section栏下写入Value数值
        /// </summary>
        /// <param name="section">代表要写入的Section（栏目）</param>
        /// <param name="key">代表要写入的key(键)</param>
        /// <param name="value">代表要写入的key(键)的value(值)</param>
        /// <param name="filePath">代表要写入的Ini文件</param>
        /// <returns></returns>
        public static long SetLocalSysParam(
            string section, string key, string value, string filePath)
        {
            // A null value deletes the key, and a null key deletes the whole section. Strings are
            // marshalled as ANSI by default, so characters outside the system code page may not be
            // stored as given.
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// 读取Ini文档信息
        /// </summary>
        /// <param name="section">代表要读取的Section（栏目）</param>
        /// <param name="key">代表要读取的Key(键)</param>
        /// <param name="def"></param>
        /// <param name="filePath">代表要读取的Ini文件</param>
        /// <returns>返回一段字符串</returns>
        public static string GetLocalSysParam(string section, string key,
            string def, string filePath)
        {
            // The buffer holds 255 characters including the terminator, so longer values are cut
            // to 254. When the key or file is missing, def is returned instead.
            StringBuilder strTemp = new StringBuilder(255);
            GetPrivateProfileString(section, key, def, strTemp, 255, filePath);
            return strTemp.ToString();
        }
        #endregion
    }
}
