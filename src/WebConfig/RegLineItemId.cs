/*
 * Preconfigured regex accepting only whole strings such as "C42:LNK" and capturing the digits,
 * here 42, as LINEITEMID.
 */
namespace Renlerio.RegexLib.WebConfig
{
	using System.Text.RegularExpressions;

	public class RegLineItemId: System.Text.RegularExpressions.Regex
	{
		public RegLineItemId()
			: base("^C(?'LINEITEMID'\\d+):LNK$",
				System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.Singleline)
		{
		}
	}
}
