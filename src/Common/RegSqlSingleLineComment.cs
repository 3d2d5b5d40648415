/*
 * Matches SQL line comments from "--" to the end of that line, because "." does not cross newlines
 * without Singleline.
 */
namespace Renlerio.RegexLib.Common
{
    using System.Text.RegularExpressions;

    public class RegSqlSingleLineComment : System.Text.RegularExpressions.Regex
    {
        public RegSqlSingleLineComment()
            : base("(--).*",
                   (System.Text.RegularExpressions.RegexOptions.IgnoreCase | (System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.ExplicitCapture)))
        {
        }
    }
}
