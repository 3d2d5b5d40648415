/*
 * Two regexes whose runners match their patterns as state machines over runtrack and runstack.
 * RegStringsCulture finds "Strings", any one character, "ashx/" and a culture name reaching the
 * end of the text, captured as CULTURE; RegStringsReader matches one key-and-value line with an
 * optional CRLF, capturing KEY and VALUE. In each Go, forward states push the start of an open
 * group on runstack and push undo entries on runtrack, the code last. Backtrack pops a code and
 * either undoes a step or resumes an earlier state with one character given back. FindFirstChar
 * moves runtextpos to a likely start before each Go.
 */
using System;
using System.Text.RegularExpressions;

namespace Renlerio.RegexLib.WebConfig
{
    internal class RegStringsCultureRunner223 : RegexRunner {
      protected override void Go() {
        // j, i and h are scratch: positions and the counters of the greedy runs.
        int j,i,h;
        String _text=runtext;
        int _textpos=runtextpos;
        int[] _track=runtrack;
        int _trackpos=runtrackpos;
        int[] _stack=runstack;
        int _stackpos=runstackpos;
        int _textend=runtextend;

        const int Start=0, CaptureCulture=1, Backtrack=2;
        int state=Start;
        while (true)
        {
          switch (state)
          {
          case Start:
            j=_textpos;
            // The entry with code 0 and the start position lies at the bottom of runtrack; popping
            // it ends the attempt with no match.
            _track[--_trackpos]=j;
            _track[--_trackpos]=0;
            // Group 0's start stays on runstack until the match ends; code 1 pops it again when
            // backtracking past here.
            _stack[--_stackpos]=j;
            _track[--_trackpos]=1;
            // "strings", any character, then "ashx/"
            if (7>_textend-_textpos || Char.ToLower(_text[_textpos])!='s' || Char.ToLower(_text[_textpos+1])!='t' || Char.ToLower(_text[_textpos+2])!='r' || Char.ToLower(_text[_textpos+3])!='i' || Char.ToLower(_text[_textpos+4])!='n' || Char.ToLower(_text[_textpos+5])!='g' || Char.ToLower(_text[_textpos+6])!='s') { state=Backtrack; break; }
            _textpos+=7;
            if (_textpos>=_textend || !RegexRunner.CharInClass(Char.ToLower(_text[_textpos++]), "\0\u0001\0\0") || 5>_textend-_textpos || Char.ToLower(_text[_textpos])!='a' || Char.ToLower(_text[_textpos+1])!='s' || Char.ToLower(_text[_textpos+2])!='h' || Char.ToLower(_text[_textpos+3])!='x' || Char.ToLower(_text[_textpos+4])!='/') { state=Backtrack; break; }
            _textpos+=5;
            // Start of CULTURE, right after "ashx/".
            _stack[--_stackpos]=_textpos;
            _track[--_trackpos]=1;
            // culture name: one character, then as many more as possible
            if (1>_textend-_textpos || !RegexRunner.CharInClass(Char.ToLower(_text[_textpos++]), "\0\u0002\n-.\0\u0002\u0004\u0005\u0003\u0001\u0006\t\u0013\0")) { state=Backtrack; break; }
            // h is what remains and i counts down, so h-i is how many extra characters the run
            // took; for "Strings.ashx/en-US" the run takes "n-US", h is 4 and i ends at 0.
            h=_textend-_textpos;
            i=h+1;
            while (--i>0 && RegexRunner.CharInClass(Char.ToLower(_text[_textpos]), "\0\u0002\n-.\0\u0002\u0004\u0005\u0003\u0001\u0006\t\u0013\0")) _textpos++;
            // The code 2 entry holds the end minus one and how many more characters can still be
            // given back, 3 for "en-US", so CULTURE can shrink down to "e" before the attempt
            // fails.
            if (h>i) { _track[--_trackpos]=h-i-1; _track[--_trackpos]=_textpos-1; _track[--_trackpos]=2; }
            state=CaptureCulture;
            break;

          case CaptureCulture:
            // CULTURE is captured before $ is tested; the code 3 entry lets Backtrack put its
            // start back on runstack and Uncapture it when $ fails.
            j=_stack[_stackpos++];
            Capture (1, j, _textpos);
            _track[--_trackpos]=j;
            _track[--_trackpos]=3;
            // end of text, or just before a final newline
            if (_textpos < _textend-1 || (_textpos < _textend && _text[_textpos] != '\n')) { state=Backtrack; break; }
            // Group 0 spans from the start pushed in Start to here, 0 to 18 for
            // "Strings.ashx/en-US", and runtextpos is left at its end.
            j=_stack[_stackpos++];
            Capture (0, j, _textpos);
            _track[--_trackpos]=j;
            _track[--_trackpos]=3;
            runtextpos=_textpos;
            return;

          case Backtrack:
            // EnsureStorage may put larger arrays in runtrack and runstack, so the positions are
            // written back first and the locals reloaded after.
            runtrackpos=_trackpos;
            runstackpos=_stackpos;
            EnsureStorage();
            _trackpos=runtrackpos;_stackpos=runstackpos;
            _stack=runstack;_track=runtrack;

            switch (_track[_trackpos++])
            {
            // Code 1 drops a group start pushed by a forward state.
            case 1: _stackpos++; break;
            // Code 2 resumes CaptureCulture one character shorter and pushes itself again while
            // characters remain to give back.
            case 2: _textpos=_track[_trackpos++]; i=_track[_trackpos++];
              if (i>0) { _track[--_trackpos]=i-1; _track[--_trackpos]=_textpos-1; _track[--_trackpos]=2; }
              state=CaptureCulture;
              break;
            case 3: _stack[--_stackpos]=_track[_trackpos++]; Uncapture(); break;
            // Bottom entry: runtextpos goes back to the attempt's start and Go returns with no
            // group 0, so there is no match here.
            default:
              _textpos=_track[_trackpos++];
              runtextpos=_textpos;
              return;
            }
            break;
          }
        }
      }

      protected override bool FindFirstChar() {
        String _text=runtext;
        int _textend=runtextend;

        // scan for "strings", comparing its last character first
        const string Prefix="string";
        // i points at the seventh character of a window that starts at runtextpos, where the final
        // 's' of "strings" would be.
        int i=runtextpos+Prefix.Length;
        while (i<_textend)
        {
          char ch=Char.ToLower(_text[i]);
          if (ch!='s')
          {
            switch (ch)
            {
            // A mismatched character shifts the window so that its own last place in "strings"
            // lines up under i: 'g' is one before the end, 'n' two, and any other character shifts
            // the full 7.
            case 'g': i+=1; break;
            case 'i': i+=3; break;
            case 'n': i+=2; break;
            case 'r': i+=4; break;
            case 't': i+=5; break;
            default: i+=7; break;
            }
            continue;
          }

          int k=i;
          int n=Prefix.Length;
          // Compares "string" backwards from just before the 's' at i; for "xxstrings" from 0, i
          // goes from 6 to 8 on the 'n', then all six match and runtextpos becomes 2.
          while (n>0 && Char.ToLower(_text[k-1])==Prefix[n-1]) { k--; n--; }
          if (n>0)
          {
            // When even the 'g' fails, an occurrence can only end at i+6, with this 's' as its
            // first letter; a partial match moves on by one.
            i+=(n==Prefix.Length) ? Prefix.Length : 1;
            continue;
          }
          runtextpos=k;
          return true;
        }

        // No candidate remains, so runtextpos goes to the end and false reports no match in the
        // rest of the text.
        runtextpos=_textend;
        return false;
      }

      protected override void InitTrackCount() {
        runtrackcount = 6;
      }
    }

    internal class RegStringsCultureFactory223 : RegexRunnerFactory {
      protected override RegexRunner CreateInstance() {
        return new RegStringsCultureRunner223();
      }
    }

    public class RegStringsCulture : System.Text.RegularExpressions.Regex {
      public RegStringsCulture() {
        this.pattern = "Strings.ashx/(?\'CULTURE\'[-\\w]+)$";
        // IgnoreCase is why the runner lowercases each character before comparing; ExplicitCapture
        // leaves only group 0 and CULTURE numbered.
        this.roptions = ((System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.ExplicitCapture) 
                    | System.Text.RegularExpressions.RegexOptions.Singleline);
        factory = new RegStringsCultureFactory223();
        this.capnames = new System.Collections.Hashtable();
        this.capnames.Add("0", 0);
        // CULTURE must stay number 1, the group Go captures in CaptureCulture.
        this.capnames.Add("CULTURE", 1);
        this.capslist = new string[2];
        this.capslist[0] = "0";
        this.capslist[1] = "CULTURE";
        this.capsize = 2;
        InitializeReferences();
      }
    }

    internal class RegStringsReaderRunner224 : RegexRunner {
      /// <summary>
      /// States follow the pattern in order; each greedy run has its own backtrack code, 2, 3, 5 or
      /// 6, which gives back one character and resumes the state after it.
      /// </summary>
      protected override void Go() {
        int j,i,h;
        String _text=runtext;
        int _textpos=runtextpos;
        int[] _track=runtrack;
        int _trackpos=runtrackpos;
        int[] _stack=runstack;
        int _stackpos=runstackpos;
        int _textbeg=runtextbeg;
        int _textend=runtextend;

        const int Start=0, Key=1, KeyEnd=2, Value=3, ValueEnd=4, NewLine=5, LoopCheck=6, Done=7, Backtrack=8;
        int state=Start;
        while (true)
        {
          switch (state)
          {
          case Start:
            j=_textpos;
            _track[--_trackpos]=j;
            _track[--_trackpos]=0;
            _stack[--_stackpos]=j;
            _track[--_trackpos]=1;
            // start of a line
            if (_textpos>_textbeg && _text[_textpos-1]!='\n') { state=Backtrack; break; }
            // leading whitespace
            h=_textend-_textpos;
            // \s* can run across line breaks, so blank lines before a key become part of the
            // match.
            i=h+1;
            while (--i>0 && RegexRunner.CharInClass(Char.ToLower(_text[_textpos]), "\0\0\u0001d")) _textpos++;
            if (h>i) { _track[--_trackpos]=h-i-1; _track[--_trackpos]=_textpos-1; _track[--_trackpos]=2; }
            state=Key;
            break;

          case Key:
            _stack[--_stackpos]=_textpos;
            _track[--_trackpos]=1;
            if (1>_textend-_textpos || !RegexRunner.CharInClass(Char.ToLower(_text[_textpos++]), "\0\0\n\0\u0002\u0004\u0005\u0003\u0001\u0006\t\u0013\0")) { state=Backtrack; break; }
            h=_textend-_textpos;
            i=h+1;
            while (--i>0 && RegexRunner.CharInClass(Char.ToLower(_text[_textpos]), "\0\0\n\0\u0002\u0004\u0005\u0003\u0001\u0006\t\u0013\0")) _textpos++;
            if (h>i) { _track[--_trackpos]=h-i-1; _track[--_trackpos]=_textpos-1; _track[--_trackpos]=3; }
            state=KeyEnd;
            break;

          case KeyEnd:
            j=_stack[_stackpos++];
            // KEY spans from the start pushed in Key to the end of its run; code 4 undoes the
            // capture on backtrack.
            Capture (1, j, _textpos);
            _track[--_trackpos]=j;
            _track[--_trackpos]=4;
            // blanks and tabs between key and value
            if (1>_textend-_textpos || !RegexRunner.CharInClass(Char.ToLower(_text[_textpos++]), "\0\u0004\0\t\n !")) { state=Backtrack; break; }
            h=_textend-_textpos;
            i=h+1;
            while (--i>0 && RegexRunner.CharInClass(Char.ToLower(_text[_textpos]), "\0\u0004\0\t\n !")) _textpos++;
            if (h>i) { _track[--_trackpos]=h-i-1; _track[--_trackpos]=_textpos-1; _track[--_trackpos]=5; }
            state=Value;
            break;

          case Value:
            _stack[--_stackpos]=_textpos;
            _track[--_trackpos]=1;
            // The pattern gives VALUE as \S[^\r\n]*: one character from the first class, then a
            // greedy run of the second.
            if (_textpos>=_textend || !RegexRunner.CharInClass(Char.ToLower(_text[_textpos++]), "\u0001\0\u0001d")) { state=Backtrack; break; }
            h=_textend-_textpos;
            i=h+1;
            while (--i>0 && RegexRunner.CharInClass(Char.ToLower(_text[_textpos]), "\u0001\u0004\0\n\u000b\r\u000e")) _textpos++;
            if (h>i) { _track[--_trackpos]=h-i-1; _track[--_trackpos]=_textpos-1; _track[--_trackpos]=6; }
            state=ValueEnd;
            break;

          case ValueEnd:
            j=_stack[_stackpos++];
            Capture (2, j, _textpos);
            _track[--_trackpos]=j;
            _track[--_trackpos]=4;
            // The optional (\r\n) is run as a loop of at most one pass: runstack gets a previous
            // position of -1 and a pass count of 0, popped again in LoopCheck.
            _stack[--_stackpos]=-1;
            _stack[--_stackpos]=0;
            _track[--_trackpos]=7;
            state=LoopCheck;
            break;

          case NewLine:
            if (2>_textend-_textpos || Char.ToLower(_text[_textpos])!='\r' || Char.ToLower(_text[_textpos+1])!='\n') { state=Backtrack; break; }
            _textpos+=2;
            state=LoopCheck;
            break;

          case LoopCheck:
            // j is the passes made and h the position where the last one began; with nothing tried
            // yet j is 0 and h is -1, so NewLine is tried, and a second pass never starts since j
            // must be below 1.
            j=_stack[_stackpos++];
            h=_stack[_stackpos++];
            _track[--_trackpos]=h;
            if ((h!=_textpos || j<0) && j<1)
            {
              _stack[--_stackpos]=_textpos;
              _stack[--_stackpos]=j+1;
              _track[--_trackpos]=8;
              // When the arrays are near full, code 9 is pushed and Backtrack runs first so
              // EnsureStorage can grow them; code 9 then goes on to NewLine.
              if (_trackpos > 56 && _stackpos > 42) { state=NewLine; break; }
              _track[--_trackpos]=9;
              state=Backtrack;
              break;
            }
            // Code 10 keeps the pass count and position so Backtrack can put them back on
            // runstack.
            _track[--_trackpos]=j;
            _track[--_trackpos]=10;
            state=Done;
            break;

          case Done:
            j=_stack[_stackpos++];
            Capture (0, j, _textpos);
            _track[--_trackpos]=j;
            _track[--_trackpos]=4;
            runtextpos=_textpos;
            return;

          case Backtrack:
            runtrackpos=_trackpos;
            runstackpos=_stackpos;
            EnsureStorage();
            _trackpos=runtrackpos;_stackpos=runstackpos;
            _stack=runstack;_track=runtrack;

            switch (_track[_trackpos++])
            {
            case 1: _stackpos++; break;
            case 2: _textpos=_track[_trackpos++]; i=_track[_trackpos++];
              if (i>0) { _track[--_trackpos]=i-1; _track[--_trackpos]=_textpos-1; _track[--_trackpos]=2; }
              state=Key;
              break;
            case 3: _textpos=_track[_trackpos++]; i=_track[_trackpos++];
              if (i>0) { _track[--_trackpos]=i-1; _track[--_trackpos]=_textpos-1; _track[--_trackpos]=3; }
              state=KeyEnd;
              break;
            case 4: _stack[--_stackpos]=_track[_trackpos++]; Uncapture(); break;
            case 5: _textpos=_track[_trackpos++]; i=_track[_trackpos++];
              if (i>0) { _track[--_trackpos]=i-1; _track[--_trackpos]=_textpos-1; _track[--_trackpos]=5; }
              state=Value;
              break;
            case 6: _textpos=_track[_trackpos++]; i=_track[_trackpos++];
              if (i>0) { _track[--_trackpos]=i-1; _track[--_trackpos]=_textpos-1; _track[--_trackpos]=6; }
              state=ValueEnd;
              break;
            // Code 7 drops the two loop entries pushed in ValueEnd.
            case 7: _stackpos+=2; break;
            // Code 8 undoes the pass NewLine failed: the saved position is restored and Done runs
            // with zero passes, so the match ends without the CRLF.
            case 8:
              i=_stack[_stackpos++]-1;
              if (i>=0)
              {
                _textpos=_stack[_stackpos++];
                _track[--_trackpos]=i;
                _track[--_trackpos]=10;
                state=Done;
              }
              else
              {
                _stack[_stackpos]=_track[_trackpos++];
                _stack[--_stackpos]=i;
              }
              break;
            case 9: state=NewLine; break;
            // Code 10 puts the pass count and position back for LoopCheck's pops, then
            // backtracking goes on.
            case 10: i=_track[_trackpos++]; _stack[--_stackpos]=_track[_trackpos++]; _stack[--_stackpos]=i; break;
            default:
              _textpos=_track[_trackpos++];
              runtextpos=_textpos;
              return;
            }
            break;
          }
        }
      }

      /// <summary>
      /// Moves runtextpos to the first character at or after it that, lowercased, is in the class
      /// string; with none it returns false and leaves runtextpos at the end. Go still checks that
      /// the position starts a line.
      /// </summary>
      protected override bool FindFirstChar() {
        int pos = runtextpos;
        string str = runtext;
        int length = runtextend - pos;

        if (length <= 0)
          return false;

        while (length > 0)
        {
          length -= 1;
          if (RegexRunner.CharInClass(Char.ToLower(str[pos++]), "\0\0\u000b\0\u0002\u0004\u0005\u0003\u0001\u0006\t\u0013\0d"))
          {
            runtextpos = pos - 1;
            return true;
          }
        }

        runtextpos = pos;
        return false;
      }

      protected override void InitTrackCount() {
        runtrackcount = 14;
      }
    }

    internal class RegStringsReaderFactory224 : RegexRunnerFactory {
      protected override RegexRunner CreateInstance() {
        return new RegStringsReaderRunner224();
      }
    }

    public class RegStringsReader : System.Text.RegularExpressions.Regex {
      public RegStringsReader() {
        // Multiline makes ^ hold after each '\n' as well as at the start, which Start checks by
        // hand; KEY and VALUE keep numbers 1 and 2 as captured in KeyEnd and ValueEnd.
        this.pattern = "^\\s*(?\'KEY\'\\w+)[ \\t]+(?\'VALUE\'\\S[^\\r\\n]*)(\\r\\n)?";
        this.roptions = ((System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline) 
                    | System.Text.RegularExpressions.RegexOptions.ExplicitCapture);
        factory = new RegStringsReaderFactory224();
        this.capnames = new System.Collections.Hashtable();
        this.capnames.Add("0", 0);
        this.capnames.Add("KEY", 1);
        this.capnames.Add("VALUE", 2);
        this.capslist = new string[3];
        this.capslist[0] = "0";
        this.capslist[1] = "KEY";
        this.capslist[2] = "VALUE";
        this.capsize = 3;
        InitializeReferences();
      }
    }
}
