/*
 * Matches bracketed words such as [Title], capturing them brackets included as CONTROLNAME.
 */
using System.Text.RegularExpressions;
namespace Renlerio.RegexLib.TemplateDesigner {
    public class RegControlKeyWords: Regex {
        public RegControlKeyWords()
            : base("(?'CONTROLNAME'\\[(\\w)+\\])", RegexOptions.Multiline) {
        }
    }
}
