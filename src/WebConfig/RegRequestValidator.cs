/*
 * Preconfigured regex that sorts an input into one case, shown by whichever named group succeeds.
 */
namespace Renlerio.RegexLib.WebConfig
{
	using System.Text.RegularExpressions;

	public class RegRequestValidator: System.Text.RegularExpressions.Regex
	{
		/// <summary>
		/// IgnorePatternWhitespace drops the pattern's line breaks and spaces, so an empty input
		/// matches UICHANGE and "?initChild" matches INITCHILD after INIT fails.
		/// </summary>
		public RegRequestValidator()
			: base("^\r\n(   (?'UICHANGE'$)\r\n  | \\?(?'SAVINGTRANSITION'saving$)\r\n  | \\?(?'INIT'init$)\r\n  | \\?(?'INITCHILD'initChild$)\r\n  | \\?(?'GETCATEGORYHTML'getCategoryHtml$)\r\n  | \\?(?'SORT'sort$)\r\n  | \\?(?'HOME'home$)\r\n)",
				System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace)
		{
		}
	}
}
