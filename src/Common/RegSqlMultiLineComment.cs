namespace Renlerio.RegexLib.Common
{
    using System.Text.RegularExpressions;

    public class RegSqlMultiLineComment : System.Text.RegularExpressions.Regex
    {
        public RegSqlMultiLineComment()
            : base("(?s)\\/\\*(.*?)\\*\\/",
                   (System.Text.RegularExpressions.RegexOptions.IgnoreCase | (System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.Singleline)))
        {
        }
    }
}
