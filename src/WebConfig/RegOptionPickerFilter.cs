/*
 * Regex that reads one option-picker filter term as a range, a null test or a value comparison,
 * exposing its parts as named groups. Go does not walk the pattern: it tries the RANGE, NULL and
 * COMPARISON forms by hand from runtextpos, in that order, and the first that fits records its
 * groups through Found. FindFirstChar returns true, so every start position is handed to Go. The
 * group numbers Go passes to Capture are the ones the constructor puts in capnames and capslist.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Renlerio.RegexLib.WebConfig
{
    internal class RegOptionPickerFilterRunner222 : RegexRunner {
      // RANGE, else NULL, else COMPARISON, each tried from runtextpos in the order the interpreter tries
      // them; the groups are captured once the whole match is known, so nothing is ever uncaptured
      protected override void Go() {
        const string Space="\0\0\u0001d", NonSpace="\u0001\0\u0001d", Digit="\0\0\u0001\t";
        // Kinds of value that Value can read; numbers and values list the kinds each range form
        // allows, in the order they are tried.
        const int Quoted=0, Bare=1, Number=2;
        int[] numbers={ Number }, values={ Quoted, Bare };
        string text=runtext;
        int textbeg=runtextbeg, textend=runtextend, s=runtextpos;

        // When all three fail, no group 0 capture is made, so there is no match at s.
        if (!Range() && !Null()) Comparison();

        // (?'RANGE'^(BETWEEN\s V1 \sAND\s V2)|(V1 \sTO\s V2)|(BETWEEN\s V1 \sAND\s V2)|(V1 \sTO\s V2)$),
        // numbers in the first two forms, quoted or bare values in the last two
        bool Range() {
          for (int form=1; form<=4; form++)
          {
            bool between=form%2==1;
            int p=between ? Word(s, "between") : s;
            // Without Multiline, ^ is only the start of the text, and it binds to the first form
            // alone, as $ binds to the fourth.
            if (p<0 || form==1 && s>textbeg) continue;
            foreach (int kind1 in form<3 ? numbers : values)
            {
              int v1, v1e, v2, v2e;
              int q=Value(p, kind1, out v1, out v1e);
              // Exactly one whitespace character on each side of AND or TO; for "between 1 and 5"
              // at 0, p is 8, the first value ends at 9 and q becomes 14.
              if (q<0 || !Is(q, Space) || (q=Word(q+1, between ? "and" : "to"))<0) continue;
              foreach (int kind2 in form<3 ? numbers : values)
              {
                int e=Value(q, kind2, out v2, out v2e);
                // $: the end of the text, or just before a final newline
                if (e<0 || form==4 && e<textend && (e<textend-1 || text[e]!='\n')) continue;
                // For "between 1 and 5", V1 is 8 to 9, V2 is 14 to 15 and RANGE runs 0 to 15.
                Capture(2, v1, v1e);
                Capture(3, v2, v2e);
                return Found(1, e);
              }
            }
          }
          return false;
        }

        // (?'NULL'((IS\s?)?((?'NEGNULL'NOT|<>)\s?)?(NULL|"")))
        bool Null() {
          // For "IS NOT NULL", the first end tried is 3, after IS and its space; NOT there is 3
          // long, so NEGNULL is 3 to 6 and NULL ends at 11.
          foreach (var (p, _) in Options(s, false, At(s, "is") ? 2 : 0))
          {
            int neg=At(p, "not") ? 3 : At(p, "<>") ? 2 : 0;
            foreach (var (q, negnull) in Options(p, false, neg))
            {
              // Empty quotes count as null, so a term that starts with "" never reaches
              // Comparison.
              int e=At(q, "null") ? q+4 : At(q, "\"\"") ? q+2 : -1;
              if (e<0) continue;
              if (negnull>0) Capture(5, p, p+negnull);
              return Found(4, e);
            }
          }
          return false;
        }

        // (?'COMPARISON'((?'LOGICAL'AND|OR|NOT)\s|(?'LOGICAL'\+|\-(?!\d))\s?)?((?'OPERATOR'=|<[>=]?|>=?)\s?)?("(?'OPERAND'[^"]+)"|(?'OPERAND'\S+)))
        bool Comparison() {
          // A word needs the space after it, so for "android" Options yields only the start and
          // all of "android" becomes the operand; at most one of word and sign is nonzero.
          int word=At(s, "and") || At(s, "not") ? 3 : At(s, "or") ? 2 : 0;
          // A minus right before a digit belongs to the operand, so "-5" is the value -5 while
          // "-foo" gives LOGICAL "-" and OPERAND "foo".
          int sign=At(s, "+") || At(s, "-") && !Is(s+1, Digit) ? 1 : 0;
          foreach (var (p, logical) in Options(s, word>0, word+sign))
          {
            int op=At(p, "=") || At(p, "<") || At(p, ">") ? 1 : 0;
            int op2=At(p, "<>") || At(p, "<=") || At(p, ">=") ? 2 : 0;
            // The two-character operators are tried before their one-character prefixes, as the
            // greedy <[>=]? and >=? would.
            foreach (var (q, oper) in Options(p, false, op2, op))
            {
              int vs, ve;
              // The quoted form needs at least one character and a closing quote, so an unclosed
              // "ab falls to the bare form, which keeps the quote.
              int e=Value(q, Quoted, out vs, out ve);
              if (e<0) e=Value(q, Bare, out vs, out ve);
              if (e<0) continue;
              if (logical>0) Capture(7, s, s+logical);
              if (oper>0) Capture(8, p, p+oper);
              Capture(9, vs, ve);
              return Found(6, e);
            }
          }
          return false;
        }

        // Records the form's group and group 0 over s to e and leaves runtextpos at the end of the
        // match.
        bool Found(int group, int e) {
          Capture(group, s, e);
          Capture(0, s, e);
          runtextpos=e;
          return true;
        }

        // where (W\s?)? can end, in the order it is tried, for each length of W at p (0 where W is not there);
        // with spaced the space after W is required; the last choice leaves it out
        IEnumerable<(int end, int length)> Options(int p, bool spaced, params int[] lengths) {
          // For "is null" at 0 with lengths {2}, the ends tried are 3 and 2 with IS, then 0
          // without it; a zero length yields nothing of its own.
          foreach (int w in lengths)
          {
            if (w==0) continue;
            if (Is(p+w, Space)) yield return (p+w+1, w);
            if (!spaced) yield return (p+w, w);
          }
          yield return (p, 0);
        }

        // "(?'V'[^"]+)", (?'V'\S+) or (?'V'\-?\d+(\.\d+)?) from p: where it ends, or -1
        int Value(int p, int kind, out int vs, out int ve) {
          vs=ve=p;
          if (kind==Quoted)
          {
            if (!At(p, "\"")) return -1;
            vs=ve=p+1;
            while (ve<textend && !At(ve, "\"")) ve++;
            // vs to ve is the text inside the quotes; empty quotes or a missing closing quote give
            // -1.
            return ve>vs && ve<textend ? ve+1 : -1;
          }
          // Only numbers take a leading minus; a dot counts only when a digit follows it, so "3."
          // reads as 3 and leaves the dot.
          if (kind==Number && At(ve, "-")) ve++;
          int first=ve;
          while (Is(ve, kind==Bare ? NonSpace : Digit)) ve++;
          if (ve==first) return -1;
          if (kind==Number && At(ve, ".") && Is(ve+1, Digit))
          {
            ve+=2;
            while (Is(ve, Digit)) ve++;
          }
          return ve;
        }

        // the word and one whitespace character from p: where they end, or -1
        int Word(int p, string word) {
          return At(p, word) && Is(p+word.Length, Space) ? p+word.Length+1 : -1;
        }

        bool At(int p, string lower) {
          // False as well when p is at or past the end; the text is lowercased, so the lowercase
          // word matches any case.
          if (lower.Length>textend-p) return false;
          for (int k=0; k<lower.Length; k++)
            if (Char.ToLower(text[p+k])!=lower[k]) return false;
          return true;
        }

        bool Is(int p, string set) {
          return p<textend && RegexRunner.CharInClass(Char.ToLower(text[p]), set);
        }
      }

      protected override bool FindFirstChar() {
        return true;
      }

      /// <summary>
      /// Go never uses runtrack or runstack, so the smallest track count is set.
      /// </summary>
      protected override void InitTrackCount() {
        runtrackcount = 1;
      }
    }

    internal class RegOptionPickerFilterFactory222 : RegexRunnerFactory {
      protected override RegexRunner CreateInstance() {
        return new RegOptionPickerFilterRunner222();
      }
    }

    public class RegOptionPickerFilter : System.Text.RegularExpressions.Regex {
      public RegOptionPickerFilter() {
        // With IgnorePatternWhitespace the line breaks, indentation and # comments in this pattern
        // are not part of what is matched.
        this.pattern = "# range check\r\n#   allows:  BETWEEN x AND y\r\n#   allows:  x TO y\r\n(?\'RANGE\'^\r\n  (BETWEEN\\s(?\'V1\'\\-?\\d+(\\.\\d+)?)\\sAND\\s(?\'V2\'\\-?\\d+(\\.\\d+)?))\r\n  |\r\n  ((?\'V1\'\\-?\\d+(\\.\\d+)?)\\sTO\\s(?\'V2\'\\-?\\d+(\\.\\d+)?))\r\n  |\r\n  (BETWEEN\\s(\\\"(?\'V1\'[^\\\"]+)\\\"|(?\'V1\'\\S+))\\sAND\\s(\\\"(?\'V2\'[^\\\"]+)\\\"|(?\'V2\'\\S+)))\r\n  |\r\n  ((\\\"(?\'V1\'[^\\\"]+)\\\"|(?\'V1\'\\S+))\\sTO\\s(\\\"(?\'V2\'[^\\\"]+)\\\"|(?\'V2\'\\S+)))\r\n$)\r\n\r\n|\r\n\r\n# standard null / not null check\r\n#   optional IS\r\n#   optional NOT, <>\r\n#   required NULL, \"\"\r\n#   allows:  ISNOTNULL, IS NOT NULL, <>NULL, etc.\r\n(?\'NULL\'((IS\\s?)?((?\'NEGNULL\'NOT|<>)\\s?)?(NULL|\\\"\\\")))\r\n\r\n|\r\n\r\n# standard value comparison check, default values (if not matched) identified in brackets\r\n#   optional [AND], OR, NOT, + (and), - (not)\r\n#   optional [=], <, >, <>, <=, >=\r\n#   required value sought\r\n#            value may be quoted, allowing empty quotes\r\n#            if not quoted, the first contiguous string of non-whitespace is resolved as the value\r\n(?\'COMPARISON\'\r\n  ((?\'LOGICAL\'AND|OR|NOT)\\s|(?\'LOGICAL\'\\+|\\-(?!\\d))\\s?)?\r\n  ((?\'OPERATOR\'=|<[>=]?|>=?)\\s?)?\r\n  (\r\n    \\\"(?\'OPERAND\'[^\\\"]+)\\\"\r\n    |\r\n    (?\'OPERAND\'\\S+)\r\n  )\r\n)";
        this.roptions = ((System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.ExplicitCapture) 
                    | (System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace));
        factory = new RegOptionPickerFilterFactory222();
        this.capnames = new System.Collections.Hashtable();
        // These numbers must agree with the ones Go passes to Capture: RANGE 1, V1 2, V2 3, NULL
        // 4, NEGNULL 5, COMPARISON 6, LOGICAL 7, OPERATOR 8, OPERAND 9.
        this.capnames.Add("NULL", 4);
        this.capnames.Add("V1", 2);
        this.capnames.Add("LOGICAL", 7);
        this.capnames.Add("V2", 3);
        this.capnames.Add("OPERATOR", 8);
        this.capnames.Add("NEGNULL", 5);
        this.capnames.Add("RANGE", 1);
        this.capnames.Add("COMPARISON", 6);
        this.capnames.Add("0", 0);
        this.capnames.Add("OPERAND", 9);
        this.capslist = new string[10];
        this.capslist[0] = "0";
        this.capslist[1] = "RANGE";
        this.capslist[2] = "V1";
        this.capslist[3] = "V2";
        this.capslist[4] = "NULL";
        this.capslist[5] = "NEGNULL";
        this.capslist[6] = "COMPARISON";
        this.capslist[7] = "LOGICAL";
        this.capslist[8] = "OPERATOR";
        this.capslist[9] = "OPERAND";
        this.capsize = 10;
        InitializeReferences();
      }
    }
}
