/*
 * Converts enum values to the form in which they are stored, and parses decimals through
 * GloabConfig.TryDec.
 */
using System;
using BalancePubLib.BLL;
using BalancePubLib.Model;

namespace BalancePubLib.Common
{
    /// <summary>
    /// 字符串转换帮助类
    /// </summary>
    public static class SIString
    {
        /// <summary>
        /// 枚举的存储值：标记IsCharValue的枚举取字符（如"Y"），否则取数值
        /// </summary>
        public static object GetEnumValue(Type enumType, object value)
        {
            object number = Convert.ChangeType(value, Enum.GetUnderlyingType(enumType));
            if (enumType.IsDefined(typeof(IsCharValueAttribute), false))
            {
                // The number is read as a character code, so 78 gives "N" for an enum marked
                // IsCharValue.
                return ((char)Convert.ToInt32(number)).ToString();
            }
            return number;
        }

        /// <summary>
        /// 转换为decimal，失败返回0
        /// </summary>
        public static decimal TryDec(string s)
        {
            return GloabConfig.TryDec(s);
        }
    }
}
