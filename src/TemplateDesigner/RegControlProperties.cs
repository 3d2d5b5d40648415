/*
 * Matches name=value pairs, where VALUE is a quoted string without inner quotes or non-whitespace.
 */
using System.Text.RegularExpressions;
namespace Renlerio.RegexLib.TemplateDesigner {
    public class RegControlProperties: Regex {
        public RegControlProperties()
            : base("(?:(?'NAME'\\w+)=(?'VALUE'\\\"[^\"]+\\\"|[^\\s]+))", RegexOptions.Multiline) {
        }
    }
}
