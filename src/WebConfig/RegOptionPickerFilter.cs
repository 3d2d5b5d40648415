using System;
using System.Text.RegularExpressions;

namespace Renlerio.RegexLib.WebConfig
{
    internal class RegOptionPickerFilterFactory222 : RegexRunnerFactory {
      protected override RegexRunner CreateInstance() {
        return new RegOptionPickerFilterRunner222();
      }
    }

    public class RegOptionPickerFilter : System.Text.RegularExpressions.Regex {
      public RegOptionPickerFilter() {
        this.pattern = "# range check\r\n#   allows:  BETWEEN x AND y\r\n#   allows:  x TO y\r\n(?\'RANGE\'^\r\n  (BETWEEN\\s(?\'V1\'\\-?\\d+(\\.\\d+)?)\\sAND\\s(?\'V2\'\\-?\\d+(\\.\\d+)?))\r\n  |\r\n  ((?\'V1\'\\-?\\d+(\\.\\d+)?)\\sTO\\s(?\'V2\'\\-?\\d+(\\.\\d+)?))\r\n  |\r\n  (BETWEEN\\s(\\\"(?\'V1\'[^\\\"]+)\\\"|(?\'V1\'\\S+))\\sAND\\s(\\\"(?\'V2\'[^\\\"]+)\\\"|(?\'V2\'\\S+)))\r\n  |\r\n  ((\\\"(?\'V1\'[^\\\"]+)\\\"|(?\'V1\'\\S+))\\sTO\\s(\\\"(?\'V2\'[^\\\"]+)\\\"|(?\'V2\'\\S+)))\r\n$)\r\n\r\n|\r\n\r\n# standard null / not null check\r\n#   optional IS\r\n#   optional NOT, <>\r\n#   required NULL, \"\"\r\n#   allows:  ISNOTNULL, IS NOT NULL, <>NULL, etc.\r\n(?\'NULL\'((IS\\s?)?((?\'NEGNULL\'NOT|<>)\\s?)?(NULL|\\\"\\\")))\r\n\r\n|\r\n\r\n# standard value comparison check, default values (if not matched) identified in brackets\r\n#   optional [AND], OR, NOT, + (and), - (not)\r\n#   optional [=], <, >, <>, <=, >=\r\n#   required value sought\r\n#            value may be quoted, allowing empty quotes\r\n#            if not quoted, the first contiguous string of non-whitespace is resolved as the value\r\n(?\'COMPARISON\'\r\n  ((?\'LOGICAL\'AND|OR|NOT)\\s|(?\'LOGICAL\'\\+|\\-(?!\\d))\\s?)?\r\n  ((?\'OPERATOR\'=|<[>=]?|>=?)\\s?)?\r\n  (\r\n    \\\"(?\'OPERAND\'[^\\\"]+)\\\"\r\n    |\r\n    (?\'OPERAND\'\\S+)\r\n  )\r\n)";
        this.roptions = ((System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.ExplicitCapture) 
                    | (System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace));
        factory = new RegOptionPickerFilterFactory222();
        System.Collections.Hashtable _caps = new System.Collections.Hashtable();
        _caps.Add("NULL", ((System.Int32)(4)));
        _caps.Add("V1", ((System.Int32)(2)));
        _caps.Add("LOGICAL", ((System.Int32)(7)));
        _caps.Add("V2", ((System.Int32)(3)));
        _caps.Add("OPERATOR", ((System.Int32)(8)));
        _caps.Add("NEGNULL", ((System.Int32)(5)));
        _caps.Add("RANGE", ((System.Int32)(1)));
        _caps.Add("COMPARISON", ((System.Int32)(6)));
        _caps.Add("0", ((System.Int32)(0)));
        _caps.Add("OPERAND", ((System.Int32)(9)));
        this.capnames = _caps;
        string[] _capslist = new string[10];
        _capslist[0] = "0";
        _capslist[1] = "RANGE";
        _capslist[2] = "V1";
        _capslist[3] = "V2";
        _capslist[4] = "NULL";
        _capslist[5] = "NEGNULL";
        _capslist[6] = "COMPARISON";
        _capslist[7] = "LOGICAL";
        _capslist[8] = "OPERATOR";
        _capslist[9] = "OPERAND";
        this.capslist = _capslist;
        this.capsize = 10;
        InitializeReferences();
      }
    }
}
