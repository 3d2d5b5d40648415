/*
 * Matches "@" parameter tokens not joined to surrounding word characters; for "@12" the lookahead
 * rejects "1" alone, so SQLVALUE backtracks to "12", allowing @0 through @29.
 */
namespace Renlerio.RegexLib.Common
{
    using System.Text.RegularExpressions;

    public class RegSqlParamToken : System.Text.RegularExpressions.Regex
    {
        public RegSqlParamToken()
            : base("(?<!\\w)@(?\'SQLVALUE\'\\d|[1-2]\\d?)(?!\\w)",
                   (System.Text.RegularExpressions.RegexOptions.IgnoreCase | (System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.Singleline)))
        {
        }
    }
}
