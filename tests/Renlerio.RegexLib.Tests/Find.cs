using System.Linq;
using System.Text.RegularExpressions;

namespace Renlerio.RegexLib.Tests
{
	static class Find
	{
		// The value of one named group in each match, in order.
		public static string[] All(Regex regex, string text, string group)
		{
			return regex.Matches(text).Select(m => m.Groups[group].Value).ToArray();
		}
	}
}
