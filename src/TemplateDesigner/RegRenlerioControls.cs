/*
 * Matches self-closing <renlerio:X .../> tags, or ones with text-only content closed by the same
 * name, ignoring case.
 */
using System.Text.RegularExpressions;
namespace Renlerio.RegexLib.TemplateDesigner {
    public class RegRenlerioControls: Regex {
        public RegRenlerioControls()
            : base("(\\<renlerio:(?'CONTROLNAME'\\w+)(?'PROPERTIES'.*?)(?:/\\>|\\>[^<]*\\</renlerio:\\k'CONTROLNAME'\\>))",
                   RegexOptions.IgnoreCase | RegexOptions.Multiline) {
        }
    }
}
