/*
 * Matches an ASP.NET directive like <%@ Page %> at any line start, with trailing line breaks.
 */
using System.Text.RegularExpressions;

namespace Renlerio.RegexLib.TemplateDesigner
{
	public class RegControlHeaders: System.Text.RegularExpressions.Regex
	{
		/// <summary>
		/// The lazy .*? cannot cross a newline, so the directive must fit on one line.
		/// </summary>
		public RegControlHeaders()
			: base("^(\\<%\\s*@\\s*(?:Control|Register|Page|Import|Implements|Assembly|OutputCache|Reference).*?%\\>(?:[\\r\\n]*)?)",
				System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline)
		{
		}
	}
}
