/*
 * Finds bracketed references such as [cat-1.Name] anywhere in text, capturing an optional CATID
 * and a required PROPID.
 */
namespace Renlerio.RegexLib.WebConfig
{
    using System.Text.RegularExpressions;


    /// <summary>
    /// Whitespace around the brackets becomes part of the match, so a replacement also removes it.
    /// </summary>
    public class RegProperty : System.Text.RegularExpressions.Regex
    {
        /// <exclude/>
        public RegProperty()
            : base(@"\s*\[\s*(?'CATID'[\w-]+)?\s*\.\s*(?'PROPID'\w+)\s*\]\s*",
                   System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.Singleline)
        {
        }
    }
}
