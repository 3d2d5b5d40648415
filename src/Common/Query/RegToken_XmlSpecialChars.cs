/*
 * Matches XML markup punctuation as tokens; "</" is listed before "<" so a closing-tag opener is
 * returned as one token, not as "<".
 */
namespace Renlerio.RegexLib.Common.Query
{
    using System.Text.RegularExpressions;

    public class RegToken_XmlSpecialChars : System.Text.RegularExpressions.Regex
    {
        public RegToken_XmlSpecialChars()
            : base("</|<|/>|>|=",
                   (System.Text.RegularExpressions.RegexOptions.IgnoreCase | (System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.Singleline)))
        {
        }
    }
}
