/*
 * Returns the text inside the first <boolean> element, matched case-insensitively by regex, so
 * "<boolean>true</boolean>" gives "true"; without a match the result is empty.
 */
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;

namespace BalancePubLib.BLL
{
    public class XmlHelper
    {
        public static string ParserBoolXML(string xmlStr)
        {
            var patrn = @"<boolean[^>]*>([^<]*)</boolean>";
            var reg = new Regex(patrn, RegexOptions.Multiline | RegexOptions.IgnoreCase);
            var match = reg.Match(xmlStr);
            if (match.Groups.Count > 0)
            {
                return match.Groups[1].Value;
            }
            return "";
        }
    }
}
