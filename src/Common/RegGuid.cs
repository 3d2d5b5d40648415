/*
 * Finds a hyphenated 8-4-4-4-12 hex GUID anywhere in the text, in either letter case, and captures
 * it as GUID.
 */
using System.Text.RegularExpressions;
namespace Renlerio.RegexLib.Common {
    
    public class RegGuid : Regex {
        
        public RegGuid()
            : base("(?\'GUID\'[0-9A-F]{8}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{12})",
                   RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Singleline) {
        }
    }
}
