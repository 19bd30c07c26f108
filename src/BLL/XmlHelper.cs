using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;

namespace BalancePubLib.BLL
{
    public class XmlHelper
    {
        /// <summary>
        /// Returns the inner text of the first boolean element. When nothing matches, group 1's
        /// value is empty, so the result is empty. A null input throws.
        /// </summary>
        public static string ParserBoolXML(string xmlStr)
        {
            var patrn = @"<boolean[^>]*>([^<]*)</boolean>";
            var reg = new Regex(patrn, RegexOptions.Multiline | RegexOptions.IgnoreCase);
            var m0 = reg.Match(xmlStr);
            if (m0.Groups.Count > 0)
            {
                return m0.Groups[1].Value;
            }
            return "";
        }
    }
}
