namespace Renlerio.RegexLib.WebConfig
{
    using System;
    using System.Text.RegularExpressions;

    /*
     * Usage:
     *   using System.Text.RegularExpressions;
     *   using Renlerio.RegexLib.WebConfig;
     *   . . . 
     *   RegConfigPostback obj = new RegConfigPostback();
     *   Console.WriteLine(obj.IsMatch(testString));
     *   . . . 
     */

    #region Generated code
    public class RegConfigPostback : Regex
    {
        /// <summary>
        /// Normal constructor: Build a regex from a pattern string.
        /// </summary>
        public RegConfigPostback() 
            : base("^(?:\r\n ([SML](?<clientId>.+))       # SERIES, MODEL, LINE ITEM IDENTIFIER\r\n|([O~CZ](?<clientId>.+))      # OPTION (client id), NONE, CATEGORY (client id), OPTION (id)\r\n|(P[CLOTD](?'propId'.{4})(?'clientId'.+))   # PROPERTY\r\n|(?<clientId>RECALC)\r\n)$",
                   RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace)
        {
        }
    }
    #endregion
}
