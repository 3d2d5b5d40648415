/*
 * Matches XML comments from "<!--" to the nearest following "-->", across line breaks, so two
 * comments in one text give two separate matches.
 */
namespace Renlerio.RegexLib.Common.Query
{
    using System.Text.RegularExpressions;

    public class RegToken_XmlComment : System.Text.RegularExpressions.Regex
    {
        public RegToken_XmlComment()
            : base("<!--[\\s\\S\\n]*?-->",
                   (System.Text.RegularExpressions.RegexOptions.IgnoreCase | (System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.Singleline)))
        {
        }
    }
}
