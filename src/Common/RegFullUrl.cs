using System.Text.RegularExpressions;
namespace Renlerio.RegexLib.Common {
    
    /// <summary>
    /// Finds full urls and returns the DOMAIN name
    /// </summary>
    public class RegFullUrl : Regex {
        
        public RegFullUrl()
            : base("^https?\\://(?\'DOMAIN\'[\\w\\-\\.]+)(\\:\\d+)?(/[^:\\s]*)?$",
                   RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Singleline) {
        }
    }
}
