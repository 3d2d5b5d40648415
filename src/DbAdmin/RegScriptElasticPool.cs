namespace Renlerio.RegexLib.DbAdmin {
    using System.Text.RegularExpressions;

    /// <summary>
    /// <para>
    /// Regex pattern for parsing the ELASTICPOOL value from script
    /// </para>
    /// </summary>
    
    public class RegScriptElasticPool:Regex {
        /// <summary>
        /// <para>
        /// Construct the regular expression object
        /// </para>
        /// </summary>
        public RegScriptElasticPool() :
            base("-- ELASTICPOOL:(?\'ELASTICPOOL\'.*?)\\r\\n", RegexOptions.Multiline) {
        }
    }
}
