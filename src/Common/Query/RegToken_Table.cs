/*
 * Matches table placeholders such as "{list:[Orders]}" or "{ lookup:[Customers](uin) }",
 * case-insensitively, exposing only the named groups TYPE, NAME and the optional UIN marker.
 */
namespace Renlerio.RegexLib.Common.Query
{
    using System.Text.RegularExpressions;

    public class RegToken_Table : System.Text.RegularExpressions.Regex
    {
          
          public RegToken_Table()
            : base("\\{\\s*(?\'TYPE\'list|lookup):\\[\\s*(?\'NAME\'[\\w_]+)\\s*\\](?\'UIN\'\\(uin\\))?\\s*}",
                   System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.ExplicitCapture)
          {
          }
    }
}
