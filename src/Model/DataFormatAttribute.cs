/*
 * Defines an attribute that keeps the format string passed to its constructor in FormatString.
 */
using System;

namespace BalancePubLib.Model
{
    public class DataFormatAttribute : Attribute
    {
        /// <summary>
        /// 格式
        /// </summary>
        public DataFormatAttribute(String format)
        {
            FormatString = format;
        }

        public string FormatString { get; set; }
    }
}
