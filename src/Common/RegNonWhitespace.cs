/*
 * Preconfigured regex matching each maximal run of non-whitespace characters, so "a b" yields "a"
 * and "b".
 */
namespace Renlerio.RegexLib.Common
{
	using System.Text.RegularExpressions;

	public class RegNonWhitespace: System.Text.RegularExpressions.Regex
	{
		public RegNonWhitespace()
			: base("\\S+", System.Text.RegularExpressions.RegexOptions.Singleline)
		{
		}
	}
}
