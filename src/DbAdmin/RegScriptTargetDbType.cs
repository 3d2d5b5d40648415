/*
 * Builds a regex that finds "-- TARGETDBTYPE:" followed by CONFIG, WebConfigurator or DesignCenter
 * and CR LF, capturing the name as TARGETDBTYPE.
 */
using System;
using System.Text.RegularExpressions;

namespace Renlerio.RegexLib.DbAdmin
{
	public class RegScriptTargetDbType : Regex
	{
		public RegScriptTargetDbType()
		{
			pattern = "-- TARGETDBTYPE:(?'TARGETDBTYPE'CONFIG|WebConfigurator|DesignCenter)\\r\\n";
			roptions = RegexOptions.Multiline;
			// Matching is done by the runner this factory creates.
			factory = new RegScriptTargetDbTypeFactory227();
			capnames = new System.Collections.Hashtable();
			capnames["TARGETDBTYPE"] = 1;
			capnames["0"] = 0;
			capslist = new String[2];
			capslist[0] = "0";
			capslist[1] = "TARGETDBTYPE";
			capsize = 2;
			InitializeReferences();
		}


	}
}
