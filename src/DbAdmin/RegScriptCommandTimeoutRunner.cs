/*
 * Matches a script header line of the form "-- COMMANDTIMEOUT:" followed by one or more characters
 * from a class, then CRLF, capturing the class characters as group 1 and the whole line as group
 * 0. FindFirstChar finds the literal prefix by comparing its last character first and skipping
 * ahead; Go checks the prefix, takes the class run greedily and then needs "\r\n". If the CRLF is
 * missing, Go gives characters back one at a time through track records and retries. The factory
 * at the end creates runners on request.
 */
using System;
using System.Text.RegularExpressions;

namespace Renlerio.RegexLib.DbAdmin
{
    /// <summary>
    /// Runner for the command-timeout header; all character comparisons are exact, so a lowercase
    /// prefix never matches.
    /// </summary>
    internal class RegScriptCommandTimeoutRunner225 : RegexRunner {
      /// <summary>
      /// Track records use code 0 for the bottom marker, 1 to drop a stack entry, 2 to give back
      /// one class character and 3 to undo a capture.
      /// </summary>
      protected override void Go() {
        int j,i,h;
        String _text=runtext;
        int _textpos=runtextpos;
        int[] _track=runtrack;
        int _trackpos=runtrackpos;
        int[] _stack=runstack;
        int _stackpos=runstackpos;
        int _textend=runtextend;

        // Start handles the prefix and greedy run, CaptureTimeout records the groups and checks
        // CRLF, and Backtrack pops one track record per pass.
        const int Start=0, CaptureTimeout=1, Backtrack=2;
        int state=Start;
        while (true)
        {
          switch (state)
          {
          case Start:
            j=_textpos;
            // Start position below code 0, returned in runtextpos when every path fails.
            _track[--_trackpos]=j;
            _track[--_trackpos]=0;
            // Group 0 start, popped by CaptureTimeout's second Capture.
            _stack[--_stackpos]=j;
            _track[--_trackpos]=1;
            // "-- COMMANDTIMEOUT:"
            if (18> _textend-_textpos || _text[_textpos]!='-' || _text[_textpos+1]!='-' || _text[_textpos+2]!=' ' || _text[_textpos+3]!='C' || _text[_textpos+4]!='O' || _text[_textpos+5]!='M' || _text[_textpos+6]!='M' || _text[_textpos+7]!='A' || _text[_textpos+8]!='N' || _text[_textpos+9]!='D' || _text[_textpos+10]!='T' || _text[_textpos+11]!='I' || _text[_textpos+12]!='M' || _text[_textpos+13]!='E' || _text[_textpos+14]!='O' || _text[_textpos+15]!='U' || _text[_textpos+16]!='T' || _text[_textpos+17]!=':') { state=Backtrack; break; }
            _textpos+=18;
            // Group 1 start: the position just after the colon.
            _stack[--_stackpos]=_textpos;
            _track[--_trackpos]=1;
            // timeout digits: one, then as many more as possible
            if (1>_textend-_textpos || !RegexRunner.CharInClass(_text[_textpos++], "\0\0\u0001\t")) { state=Backtrack; break; }
            // h is what remains after the first class character; for "600\r\n" h is 4, the loop
            // takes both zeros and stops at '\r' with i = 2, so 2 extra characters were taken.
            h=_textend-_textpos;
            i=h+1;
            while (--i>0 && RegexRunner.CharInClass(_text[_textpos], "\0\0\u0001\t")) _textpos++;
            // With h = 4 and i = 2 the record holds count 1 and the last taken position, allowing
            // two give-backs in total.
            if (h>i) { _track[--_trackpos]=h-i-1; _track[--_trackpos]=_textpos-1; _track[--_trackpos]=2; }
            state=CaptureTimeout;
            break;

          case CaptureTimeout:
            // Pops the group 1 start; code 3 below pushes it back if this path is undone.
            j=_stack[_stackpos++];
            Capture (1, j, _textpos);
            _track[--_trackpos]=j;
            _track[--_trackpos]=3;
            // Only CRLF is accepted, so a header ending in a bare '\n' fails and backtracks.
            if (2>_textend-_textpos || _text[_textpos]!='\r' || _text[_textpos+1]!='\n') { state=Backtrack; break; }
            _textpos+=2;
            j=_stack[_stackpos++];
            // Group 0 runs from the dash to just after the CRLF.
            Capture (0, j, _textpos);
            _track[--_trackpos]=j;
            _track[--_trackpos]=3;
            runtextpos=_textpos;
            return;

          case Backtrack:
            // Writes cached positions back because EnsureStorage works on the fields and may
            // replace both arrays.
            runtrackpos=_trackpos;
            runstackpos=_stackpos;
            EnsureStorage();
            _trackpos=runtrackpos;_stackpos=runstackpos;
            _stack=runstack;_track=runtrack;

            switch (_track[_trackpos++])
            {
            case 1: _stackpos++; break;
            // Shortens the class run by one and retries CaptureTimeout, pushing a new record while
            // more characters remain to give back.
            case 2: _textpos=_track[_trackpos++]; i=_track[_trackpos++];
              if (i>0) { _track[--_trackpos]=i-1; _track[--_trackpos]=_textpos-1; _track[--_trackpos]=2; }
              state=CaptureTimeout;
              break;
            // Restores the popped group start and removes the last capture.
            case 3: _stack[--_stackpos]=_track[_trackpos++]; Uncapture(); break;
            // Bottom marker reached: no match from this start, and runtextpos keeps the original
            // start.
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
      /// Positions runtextpos on the next occurrence of the prefix and returns true, or sets it to
      /// the text end and returns false.
      /// </summary>
      protected override bool FindFirstChar() {
        String _text=runtext;
        int _textend=runtextend;

        // scan for "-- COMMANDTIMEOUT:", comparing its last character first
        const string Prefix="-- COMMANDTIMEOUT";
        // i points where the colon would be if the prefix began at runtextpos, since the prefix
        // without the colon is 17 characters long.
        int i=runtextpos+Prefix.Length;
        while (i<_textend)
        {
          // Any character other than the colon lets the window slide so its last occurrence in the
          // prefix lines up under i, for example 'T' is last at index 16, so i moves by 1.
          char ch=_text[i];
          if (ch!=':')
          {
            // Characters absent from the prefix move i by 18, the full length, because no
            // alignment can contain them.
            switch (ch)
            {
            case ' ': i+=15; break;
            case '-': i+=16; break;
            case 'A': i+=10; break;
            case 'C': i+=14; break;
            case 'D': i+=8; break;
            case 'E': i+=4; break;
            case 'I': i+=6; break;
            case 'M': i+=5; break;
            case 'N': i+=9; break;
            case 'O': i+=3; break;
            case 'T': i+=1; break;
            case 'U': i+=2; break;
            default: i+=18; break;
            }
            continue;
          }

          // Walks backwards from the colon comparing the 17 prefix characters; n reaching 0 means
          // all matched.
          int k=i;
          int n=Prefix.Length;
          while (n>0 && _text[k-1]==Prefix[n-1]) { k--; n--; }
          // A partial match only moves one place, as the prefix has no shorter repeat to reuse.
          if (n>0)
          {
            i+=1;
            continue;
          }
          // k is i minus 17, the dash that starts the header.
          runtextpos=k;
          return true;
        }

        // No prefix found anywhere, so Go is not called for this scan.
        runtextpos=_textend;
        return false;
      }

      /// <summary>
      /// Supplies runtrackcount, which the base class uses when sizing the track and stack arrays.
      /// </summary>
      protected override void InitTrackCount() {
        runtrackcount = 6;
      }
    }

    /// <summary>
    /// Creates a new command-timeout runner on each call.
    /// </summary>
    internal class RegScriptCommandTimeoutFactory225 : RegexRunnerFactory {
      protected override RegexRunner CreateInstance() {
        return new RegScriptCommandTimeoutRunner225();
      }
    }
}
