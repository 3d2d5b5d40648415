/*
 * Captures as SCRIPTBLOCK the text between "-- SCRIPTBLOCK" and the nearest following "--
 * ENDSCRIPTBLOCK"; the pattern is unanchored, so Matches returns every block.
 */
using System.Text.RegularExpressions;
using System.Collections;
namespace Renlerio.RegexLib.DbAdmin
{
	///<remarks>
	///	Pattern: -- SCRIPTBLOCK(?'SCRIPTBLOCK'(?:.|[\r\n])*?)-- ENDSCRIPTBLOCK
	///	RegexOption: Multiline
	///</remarks>
	public class RegScriptBlock : Regex
	{
	
		public RegScriptBlock() : 
				base("-- SCRIPTBLOCK(?\'SCRIPTBLOCK\'(?:.|[\\r\\n])*?)-- ENDSCRIPTBLOCK", RegexOptions.Multiline)
		{
			// (?:.|[\r\n]) lets the lazy body cross lines, because without Singleline the dot
			// stops at a newline.
			pattern = "-- SCRIPTBLOCK(?\'SCRIPTBLOCK\'(?:.|[\\r\\n])*?)-- ENDSCRIPTBLOCK";
			roptions = RegexOptions.Multiline;
			capnames = new System.Collections.Hashtable();
			capnames.Add("SCRIPTBLOCK", 1);
			capnames.Add("0", 0);
			capslist = new string[] {
				"0",
				"SCRIPTBLOCK"};
			capsize = 2;
		}
	}
}
