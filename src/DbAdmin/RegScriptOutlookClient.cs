namespace Renlerio.RegexLib.DbAdmin {
    using System.Text.RegularExpressions;

    /// <summary>
    /// <para>
    /// Regex pattern for parsing the OUTLOOKCLIENT value from script
    /// </para>
    /// </summary>
    
    public class RegScriptOutlookClient:Regex {
        /// <summary>
        /// <para>
        /// Construct the regular expression object
        /// </para>
        /// </summary>
        public RegScriptOutlookClient() :
            base("-- OUTLOOKCLIENT:(?\'OUTLOOKCLIENT\'.*?)\\r\\n", RegexOptions.Multiline) {
        }
    }
}
