using System.Text.RegularExpressions;
namespace Renlerio.RegexLib.Common
{
	///<remarks>
	///	Pattern: ^https?\://([\w\-\.])+(\:\d+)?/?$
	///	RegexOption: IgnoreCase, ExplicitCapture, Singleline
	///</remarks>
	public class RegRootUrl : Regex
	{

		public RegRootUrl(): 
				base("^https?\\://([\\w\\-\\.])+(\\:\\d+)?/?$", RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture)
		{
			pattern = "^https?\\://([\\w\\-\\.])+(\\:\\d+)?/?$";
			roptions = RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture;
			// ExplicitCapture keeps the unnamed groups from capturing, so group 0 is the only
			// group.
			capsize = 1;
		}
	}

}
