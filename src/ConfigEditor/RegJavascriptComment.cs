using System.Text.RegularExpressions;
using System.Collections;
namespace Renlerio.RegexLib.ConfigEditor
{
	///<remarks>
	///	Pattern: ^/\*(?'DATA'[^*]+)\*/
	///	RegexOption: Singleline
	///</remarks>
	public class RegJavascriptComment : Regex
	{

		public RegJavascriptComment(): 
				base("^/\\*(?\'DATA\'[^*]+)\\*/", RegexOptions.Singleline)
		{
			pattern = "^/\\*(?\'DATA\'[^*]+)\\*/";
			roptions = RegexOptions.Singleline;
			// Group names map to numbers here and back through capslist, so Groups["DATA"]
			// resolves to group 1.
			capnames = new System.Collections.Hashtable();
			capnames.Add("0", 0);
			capnames.Add("DATA", 1);			
			capslist = new string[] {
				"0",
				"DATA"};
			capsize = 2;
			factory = new RegJavascriptCommentFactory202();
		}
	}

}
