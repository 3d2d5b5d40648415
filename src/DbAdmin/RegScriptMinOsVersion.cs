/*
 * Reads the version from a "-- MINOSVERSION:" script comment and captures it as MINOSVERSION; the
 * line must end with CRLF.
 */
using System.Text.RegularExpressions;
namespace Renlerio.RegexLib.DbAdmin {
    
    public class RegScriptMinOsVersion : Regex {
        
        public RegScriptMinOsVersion()
            : base("-- MINOSVERSION:(?\'MINOSVERSION\'\\d.\\d)\\r\\n",
                   RegexOptions.Multiline) {
        }
    }
}
