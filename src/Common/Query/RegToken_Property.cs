/*
 * Matches braced property tokens like {[cat-1.Price]}, capturing FULLPROPID, an optional CATID and
 * PROPID.
 */
using System.Text.RegularExpressions;
namespace Renlerio.RegexLib.Common.Query {
	public class RegToken_Property : System.Text.RegularExpressions.Regex {
		/// <summary>
		/// ExplicitCapture leaves the cpq: prefix group unnamed and uncaptured.
		/// </summary>
		public RegToken_Property()
			: base("\\{\\s*(cpq:)?(?'FULLPROPID'\\[(?'CATID'[\\w-]+)?\\.(?'PROPID'\\w+)\\])\\s*\\}", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Singleline) {
		}
	}
}
