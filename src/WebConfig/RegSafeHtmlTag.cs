/*
 * Finds HTML-escaped tags from a fixed list, such as &lt;br /&gt; or &lt;/b&gt;, capturing the
 * whole text as HTML and the inner part as TAG.
 */
namespace Renlerio.RegexLib.WebConfig {
    public class RegSafeHtmlTag : System.Text.RegularExpressions.Regex {
        
        /// <summary>
        /// Tags with attributes never match, because only whitespace and a slash may follow the
        /// name.
        /// </summary>
        public RegSafeHtmlTag()
            : base("(?\'HTML\'&lt;(?\'TAG\'/?(br|b|i|u|p|hr|blockquote)\\s*/?)&gt;)",
                   System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.Singleline) {
        }
    }
}
