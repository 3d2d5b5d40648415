/*
 * Validates a whole 13-character code and splits it into three named fixed-width fields.
 */
namespace Renlerio.RegexLib.WebConfig
{
    using System.Text.RegularExpressions;


    /// <summary>
    /// After P and one of C, L, O, T or D come 4, 4 and 3 characters; dot also matches newlines.
    /// </summary>
    public class RegClientCode_Property : System.Text.RegularExpressions.Regex
    {
        /// <exclude/>
        public RegClientCode_Property()
            : base(@"^P[CLOTD](?'PROPID'.{4})(?'OPTIONID'.{4})(?'INSTANCEID'.{3})$",
                   System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.Singleline)
        {
        }
    }
}
