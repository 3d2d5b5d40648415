/*
 * Accepts a whole input made of one run of word characters or hyphens, captured as ID.
 */
namespace Renlerio.RegexLib.Common {
    public class RegIdentifier : System.Text.RegularExpressions.Regex {
        
        public RegIdentifier()
            : base("^\\s*?(?\'ID\'[-\\w]+)\\s*?$",
                   System.Text.RegularExpressions.RegexOptions.Singleline) {
        }
    }
}
