namespace Renlerio.RegexLib.DbAdmin {
    
    
	/// <summary>
/// <para>Version number validation expression. Extracts version number to capture #1 to support scripts to migrate a database to Microsoft SQL Server 2000, 2005, 2008, 2012, and 2014</para>
/// </summary>
/// <remarks>
/// <para>Valid example: &quot;-- MAXDBVERSION:2014&quot;</para>
/// </remarks>
public class RegScriptMaxDbVersion: System.Text.RegularExpressions.Regex {
    
    public RegScriptMaxDbVersion() :
            base("-- MAXDBVERSION:(?\'MAXDBVERSION\'2000|2005|2008|2012|2014)\\r\\n", System.Text.RegularExpressions.RegexOptions.Multiline) {
    }
}
}
