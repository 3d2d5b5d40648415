/*
 * Captures the text after each "-- AZURE:" marker up to the next CRLF line ending.
 */
using System.Text.RegularExpressions;
namespace Renlerio.RegexLib.DbAdmin {
	public class RegScriptAzure : System.Text.RegularExpressions.Regex {
		public RegScriptAzure()
			: base("-- AZURE:(?'AZURE'.*?)\\r\\n", RegexOptions.Multiline) {
		}
	}
}
