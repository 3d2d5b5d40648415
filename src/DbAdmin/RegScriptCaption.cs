/*
 * Captures as CAPTION the text after "-- CAPTION:" up to the first CRLF; "-- CAPTION: Backup\r\n"
 * gives " Backup" with its leading space.
 */
using System.Text.RegularExpressions;
using System.Collections;
namespace Renlerio.RegexLib.DbAdmin
{
	///<remarks>
	///	Pattern: -- CAPTION:(?'CAPTION'.*?)\r\n
	///	RegexOption: Multiline
	///</remarks>
	public class RegScriptCaption : Regex
	{
	
		public RegScriptCaption() : 
				base("-- CAPTION:(?\'CAPTION\'.*?)\\r\\n", RegexOptions.Multiline)
		{
			// A caption line that ends in a bare newline or at the end of input has no \r\n, so it
			// does not match.
			pattern = "-- CAPTION:(?\'CAPTION\'.*?)\\r\\n";
			roptions = RegexOptions.Multiline;
			capnames = new System.Collections.Hashtable();
			capnames.Add("0", 0);
			capnames.Add("CAPTION", 1);
			capslist = new string[] {
				"0",
				"CAPTION"};
			capsize = 2;
		}
	}
}
