/*
 * Finds a "-- MINDBVERSION:" marker naming one of five listed versions, captured as MINDBVERSION
 * and ended only by CRLF.
 */
namespace Renlerio.RegexLib.DbAdmin {
    public class RegScriptMinDbVersion : System.Text.RegularExpressions.Regex {
        public RegScriptMinDbVersion()
            : base("-- MINDBVERSION:(?\'MINDBVERSION\'2000|2005|2008|2012|2014)\\r\\n",
                   System.Text.RegularExpressions.RegexOptions.Multiline) {
        }
    }
}
