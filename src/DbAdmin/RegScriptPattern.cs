namespace Renlerio.RegexLib.DbAdmin
{
    using System;
    using System.Text.RegularExpressions;

    /*
     * Usage:
     *   using System.Text.RegularExpressions;
     *   using Renlerio.RegexLib.DbAdmin;
     *   . . . 
     *   RegScriptPattern obj = new RegScriptPattern();
     *   Console.WriteLine(obj.IsMatch(testString));
     *   . . . 
     */

    #region Generated code
    public class RegScriptPattern : Regex
    {
        /// <summary>
        /// Normal constructor: Build a regex from a pattern string.
        /// </summary>
        public RegScriptPattern() 
            : base("-- SCRIPT(?'SCRIPT'(?:.|[\\r\\n])*)", RegexOptions.Multiline)
        {
        }
    }
    #endregion
}
