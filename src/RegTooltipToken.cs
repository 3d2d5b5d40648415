using System.Text.RegularExpressions;
namespace Renlerio.RegexLib {
namespace WebConfig {
/// <summary>
/// Tokenizes any text which contains tooltip tokens of the following formats so tooltips can be rendered:
/// $option:image, $option:longdesc, $uistring:TOKEN, $proplabel:TOKEN, $prop:label:TOKEN, $prop:calcvalue:[CATID].PROPID,
/// each optionally followed by [PARAMS]
/// </summary>
public class RegTooltipToken : Regex {
private const string TooltipPattern = "\\$\r\n(\r\n  (?\'OPTIONIMAGE\'option:image)\r\n  |\r\n  (?\'OPTIONLONGDESC\'option:longdesc)\r\n  |\r\n  (?\'UISTRING\'uistring:(?\'TOKEN\'\\w+))\r\n  |\r\n  (?\'PROPLABELOLD\'proplabel:(?\'TOKEN\'\\w+))\r\n  |\r\n  (?\'PROPLABEL\'prop:label:(?\'TOKEN\'\\w+))\r\n  |\r\n  (?\'PROPCALCVALUE\'prop:calcvalue:(?\'CATID\'[\\w-]+)?\\.(?\'PROPID\'\\w+))\r\n)\r\n(\\[(?\'PARAMS\'[^\\]]*)\\])?";

public  RegTooltipToken()
: base(TooltipPattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace) {
}
}
}
}
