namespace Renlerio.RegexLib.WebConfig
{
    using System;
    using System.Text.RegularExpressions;

    /*
     * Usage:
     *   using System.Text.RegularExpressions;
     *   using Renlerio.RegexLib.WebConfig;
     *   . . . 
     *   RegRulePremise obj = new RegRulePremise();
     *   Console.WriteLine(obj.IsMatch(testString));
     *   . . . 
     */

    #region Generated code
    public class RegRulePremise : Regex
    {
        /// <summary>
        /// Normal constructor: Build a regex from a pattern string.
        /// </summary>
        public RegRulePremise() 
            : base("AND|OR|NOT|[(]|[)]|[SCDFR]:[\\w\\-/\\.\\\\|?=+\\<\\>,;!~@#$%^&*]+",
                   RegexOptions.IgnoreCase | RegexOptions.Singleline)
        {
        }
    }
    #endregion
}
