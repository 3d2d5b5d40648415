/*
 * Matches a length like 12.5px or 50%, capturing the number in VALUE and the unit in UNIT.
 */
using System.Text.RegularExpressions;

namespace Renlerio.RegexLib.TemplateDesigner
{
	public class RegHtmlUnit: System.Text.RegularExpressions.Regex
	{
		public RegHtmlUnit()
			: base("(?'VALUE'\\d+(?:\\.\\d+)?)(?'UNIT'em|ex|px|%|in|cm|mm|pt|pc)",
				System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline)
		{
		}
	}
}
