using System.Text.RegularExpressions;
namespace Renlerio.RegexLib.ConfigEditor {
    internal class RegJavascriptCommentRunner202: RegexRunner {
        protected override void Go() {
            string test = runtext;
            int endchars = runtextend;
            int startpos = runtextpos;
            int pos = startpos;
            //Match the string "/*" at the beginning of the text
            if (pos > runtextbeg || 2 > endchars - pos || test[pos] != '/' || test[pos + 1] != '*') return;
            pos += 2;
            int bodystart = pos;
            while (pos < endchars && test[pos] != '*') {
                pos++;
            }
            //The comment body holds at least one character
            if (pos == bodystart) return;
            //Match the string "*/"
            if (2 > endchars - pos || test[pos] != '*' || test[pos + 1] != '/') return;
            Capture(1, bodystart, pos);
            pos += 2;
            Capture(0, startpos, pos);
            runtextpos = pos;
        }
        protected override bool FindFirstChar() {
            if (runtextpos > runtextbeg) {
                // Returning false here means no match is tried beyond the beginning.
                runtextpos = runtextend;
                return false;
            }
            return true;
        }
        protected override void InitTrackCount() {
            runtrackcount = 6;
        }
    }
    internal class RegJavascriptCommentFactory202: RegexRunnerFactory {
        protected override RegexRunner CreateInstance() {
            return new RegJavascriptCommentRunner202();
        }
    }
}
