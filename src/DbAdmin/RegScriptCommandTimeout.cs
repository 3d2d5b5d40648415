/*
 * Regex whose pattern finds a "-- COMMANDTIMEOUT:" line with its digits and a closing CRLF,
 * exposing the digits as group COMMANDTIMEOUT, number 1 in capnames and capslist.
 */
using System;
using System.Text.RegularExpressions;

namespace Renlerio.RegexLib.DbAdmin
{
	public class RegScriptCommandTimeout : Regex
	{
		public RegScriptCommandTimeout()
		{
			pattern = "-- COMMANDTIMEOUT:(?'COMMANDTIMEOUT'\\d+)\\r\\n";
			roptions = RegexOptions.Multiline;
			factory = new RegScriptCommandTimeoutFactory225();
			capnames = new System.Collections.Hashtable();
			capnames["0"] = 0;
			capnames["COMMANDTIMEOUT"] = 1;
			capslist = new String[2];
			capslist[0] = "0";
			capslist[1] = "COMMANDTIMEOUT";
			capsize = 2;
			InitializeReferences();
		}

	}

}
