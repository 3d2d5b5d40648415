/*
 * Finds tokens written as $Name or {$Name}, each optionally followed by bracketed data captured as
 * DATA.
 */
namespace Renlerio.RegexLib.Common {
    public class RegTokenString : System.Text.RegularExpressions.Regex {
        
        /// <summary>
        /// IgnorePatternWhitespace drops the embedded line breaks and spaces, and IgnoreCase lets
        /// the first letter be lowercase.
        /// </summary>
        public RegTokenString()
            : base("(\r\n   \\{(?\'TOKEN\'\\$[A-Z]\\w*)\\}\r\n   |\r\n   (?\'TOKEN\'\\$[A-Z]\\w*)\r\n)\r\n(\\[(?\'DATA\'[^\\r\\n\\]]+)\\])?",
                   System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace) {
        }
    }
}
