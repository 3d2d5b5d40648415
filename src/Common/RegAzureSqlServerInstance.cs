/*
 * Matches a whole input against the pattern set in the RegAzureSqlServerInstance constructor:
 * optional surrounding whitespace, a server name ending in ".database.windows.net", and an
 * optional comma and port, captured as FULLNAME, SERVER and PORT. The Regex subclass supplies the
 * pattern, options and group table, and its factory gives the engine a runner whose Go walks a
 * state machine over the text. Each choice point pushes a code onto runtrack, and Backtrack pops
 * those codes to undo captures, give back greedy characters or end the attempt. runstack carries
 * group start positions and loop counters from one state to the next, so pushes and pops must stay
 * paired across Go and Backtrack.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Renlerio.RegexLib.Common
{

/// <summary>
/// FindFirstChar picks where an attempt starts and Go tries the match there; runtrack and runstack
/// are filled from the top down, so each push lowers the position and each pop raises it.
/// </summary>
internal class RegAzureSqlServerInstanceRunner245 : RegexRunner
{
    /// <summary>
    /// Class strings for RegexRunner.CharInClass, each used where the pattern comment beside the
    /// call names it.
    /// </summary>
    private const string Whitespace = "\0\0\x0001d";
    private const string NonWhitespace = "\x0001\0\x0001d";
    private const string Digit = "\0\0\x0001\t";
    /// <summary>
    /// MatchesAt compares lowercased input against this literal, so it must stay all lowercase for
    /// the ignore-case match to hold.
    /// </summary>
    private const string ServerSuffix = ".database.windows.net";

    /// <summary>
    /// Case labels for the switch in Go; Backtrack returns one of them to say where matching
    /// resumes, and StateNoMatch falls into the default branch that ends the attempt.
    /// </summary>
    private const int StateStart = 0;
    private const int StateServerStart = 1;
    private const int StateSuffix = 2;
    private const int StatePortStart = 3;
    private const int StatePortClose = 4;
    private const int StateLoopCheck = 5;
    private const int StateFullNameClose = 6;
    private const int StateEnd = 7;
    private const int StateBacktrack = 8;
    private const int StateNoMatch = 9;

    /// <summary>
    /// Each state consumes one pattern part and moves to the next state, or sets StateBacktrack on
    /// failure; on success group 0 is captured and runtextpos is left at the match end.
    /// </summary>
    protected override void Go()
    {
        string text = runtext;
        int runtextend = this.runtextend;
        int runtextpos1 = runtextpos;
        int state = StateStart;
        int i;
        int mark;

        while (true)
        {
            switch (state)
            {
                case StateStart:
                    // Code 0 and the start position sit at the bottom of this attempt's track, so
                    // once every choice is used up Backtrack reaches its default branch and
                    // reports no match.
                    TrackPush(runtextpos1);
                    TrackPush(0);
                    // Start of group 0, popped in StateEnd; the paired code 1 drops it from
                    // runstack if backtracking unwinds this far.
                    StackPush(runtextpos1);
                    TrackPush(1);
                    // ^
                    if (runtextpos1 > runtextbeg)
                    {
                        state = StateBacktrack;
                        break;
                    }
                    // \s*
                    runtextpos1 = MatchGreedy(text, runtextpos1, runtextend, Whitespace, 2);
                    state = StateServerStart;
                    break;

                case StateServerStart:
                    // Two starts are pushed: the top one is popped for SERVER in StateSuffix, the
                    // lower one for FULLNAME in StateFullNameClose.
                    StackPush(runtextpos1);
                    TrackPush(1);
                    StackPush(runtextpos1);
                    TrackPush(1);
                    // \S+
                    if (runtextpos1 >= runtextend || !RegexRunner.CharInClass(Lower(text[runtextpos1]), NonWhitespace))
                    {
                        state = StateBacktrack;
                        break;
                    }
                    // The first character is tested above and skipped here, so code 3 can give
                    // back every later character but never the first. Worked: for
                    // "ab.database.windows.net" the run reaches 23, and backtracking retries the
                    // suffix at 22, 21 and so on until it matches at 2.
                    runtextpos1 = MatchGreedy(text, runtextpos1 + 1, runtextend, NonWhitespace, 3);
                    state = StateSuffix;
                    break;

                case StateSuffix:
                    // \.database\.windows\.net
                    if (!MatchesAt(text, runtextpos1, runtextend, ServerSuffix))
                    {
                        state = StateBacktrack;
                        break;
                    }
                    runtextpos1 += ServerSuffix.Length;
                    // Closes SERVER just past the suffix; code 4 with its start lets Backtrack
                    // undo the capture and put the start back on runstack.
                    i = StackPop();
                    Capture(2, i, runtextpos1);
                    TrackPush(i);
                    TrackPush(4);
                    // Seeds the optional port group's loop with mark -1 and count 0, so the first
                    // StateLoopCheck enters an iteration; code 5 discards both entries on
                    // backtrack.
                    StackPush(-1);
                    StackPush(0);
                    TrackPush(5);
                    state = StateLoopCheck;
                    break;

                case StatePortStart:
                    // ,
                    if (runtextpos1 >= runtextend || Lower(text[runtextpos1++]) != ',')
                    {
                        state = StateBacktrack;
                        break;
                    }
                    StackPush(runtextpos1);
                    TrackPush(1);
                    // \d+
                    if (runtextpos1 >= runtextend || !RegexRunner.CharInClass(Lower(text[runtextpos1]), Digit))
                    {
                        state = StateBacktrack;
                        break;
                    }
                    // Same first-character rule as SERVER: code 6 gives back digits one at a time
                    // but always keeps at least one.
                    runtextpos1 = MatchGreedy(text, runtextpos1 + 1, runtextend, Digit, 6);
                    state = StatePortClose;
                    break;

                case StatePortClose:
                    // Closes PORT at the end of the digits; the following StateLoopCheck sees
                    // count 1 and leaves the loop.
                    i = StackPop();
                    Capture(3, i, runtextpos1);
                    TrackPush(i);
                    TrackPush(4);
                    state = StateLoopCheck;
                    break;

                case StateLoopCheck:
                    // Pops the loop count and the position where the last iteration began. Another
                    // iteration runs only while the count is below 1 and the text moved since the
                    // mark (or the count is negative). Worked: the seeded -1 and 0 enter once;
                    // after a port the count is 1, so control goes on to StateFullNameClose.
                    i = StackPop();
                    mark = StackPop();
                    TrackPush(mark);
                    if ((mark != runtextpos1 || i < 0) && i < 1)
                    {
                        StackPush(runtextpos1);
                        StackPush(i + 1);
                        // Code 7 lets Backtrack drop this iteration and resume after the loop at
                        // the saved position, which is how the port part gets skipped when it
                        // cannot match.
                        TrackPush(7);
                        // When either stack position is at or below its threshold, code 8 sends
                        // control through Backtrack, which calls EnsureStorage before returning
                        // StatePortStart.
                        if (runtrackpos > 64 && runstackpos > 48)
                        {
                            state = StatePortStart;
                            break;
                        }
                        TrackPush(8);
                        state = StateBacktrack;
                        break;
                    }
                    // Code 9 with the count and mark lets Backtrack restore both loop entries.
                    TrackPush(i);
                    TrackPush(9);
                    state = StateFullNameClose;
                    break;

                case StateFullNameClose:
                    i = StackPop();
                    // FULLNAME spans the server and any comma and port.
                    Capture(1, i, runtextpos1);
                    TrackPush(i);
                    TrackPush(4);
                    // \s*
                    runtextpos1 = MatchGreedy(text, runtextpos1, runtextend, Whitespace, 10);
                    state = StateEnd;
                    break;

                case StateEnd:
                    // $
                    if (runtextpos1 < runtextend - 1 || runtextpos1 < runtextend && text[runtextpos1] != '\n')
                    {
                        state = StateBacktrack;
                        break;
                    }
                    i = StackPop();
                    Capture(0, i, runtextpos1);
                    TrackPush(i);
                    TrackPush(4);
                    runtextpos = runtextpos1;
                    return;

                case StateBacktrack:
                    state = Backtrack(ref runtextpos1);
                    break;

                default:
                    runtextpos = runtextpos1;
                    return;
            }
        }
    }

    // Restores the state of the last choice point and returns where to continue.
    private int Backtrack(ref int runtextpos1)
    {
        int i;
        while (true)
        {
            // EnsureStorage runs before every pop, letting the library grow runstack and runtrack
            // when they run low.
            EnsureStorage();
            // Codes 1, 4, 5 and 9 only undo stack work and keep unwinding; the others name the
            // state that resumes.
            switch (TrackPop())
            {
                case 1:
                    runstackpos++;
                    continue;
                case 2:
                    runtextpos1 = BacktrackGreedy(2);
                    return StateServerStart;
                case 3:
                    runtextpos1 = BacktrackGreedy(3);
                    return StateSuffix;
                case 4:
                    StackPush(TrackPop());
                    Uncapture();
                    continue;
                case 5:
                    runstackpos += 2;
                    continue;
                case 6:
                    runtextpos1 = BacktrackGreedy(6);
                    return StatePortClose;
                case 7:
                    // The top of runstack holds the count after the iteration, so subtracting one
                    // gives the count before it. Worked: one port attempt left 1, so i is 0, the
                    // position before the comma is restored and matching goes on without a port.
                    i = StackPop() - 1;
                    if (i >= 0)
                    {
                        runtextpos1 = StackPop();
                        TrackPush(i);
                        TrackPush(9);
                        return StateFullNameClose;
                    }
                    // With no iteration to drop, the mark from runtrack overwrites the saved
                    // position beneath, and the count is pushed over it, rebuilding the loop
                    // entries as they were before StateLoopCheck popped them.
                    runstack[runstackpos] = TrackPop();
                    StackPush(i);
                    continue;
                case 8:
                    return StatePortStart;
                case 9:
                    i = TrackPop();
                    StackPush(TrackPop());
                    StackPush(i);
                    continue;
                case 10:
                    runtextpos1 = BacktrackGreedy(10);
                    return StateEnd;
                default:
                    // Code 0: restores the attempt's start position, and StateNoMatch makes Go
                    // return without a capture.
                    runtextpos1 = TrackPop();
                    return StateNoMatch;
            }
        }
    }

    /// <summary>
    /// Input characters go through this before class tests and literal compares, matching the
    /// IgnoreCase option.
    /// </summary>
    private static char Lower(char ch)
    {
        return char.ToLower(ch, CultureInfo.CurrentCulture);
    }

    private static bool MatchesAt(string text, int pos, int end, string literal)
    {
        // Too little text left for the literal fails at once instead of indexing past the end.
        if (end - pos < literal.Length)
            return false;
        for (int k = 0; k < literal.Length; k++)
        {
            if (Lower(text[pos + k]) != literal[k])
                return false;
        }
        return true;
    }

    /// <summary>
    /// Values come back in reverse order of pushing, which is why each code is pushed after the
    /// data it uses.
    /// </summary>
    private void TrackPush(int value)
    {
        runtrack[--runtrackpos] = value;
    }

    private int TrackPop()
    {
        return runtrack[runtrackpos++];
    }

    private void StackPush(int value)
    {
        runstack[--runstackpos] = value;
    }

    private int StackPop()
    {
        return runstack[runstackpos++];
    }

    // For calculating how many reps went after each sub match
    private void TrackGreedy(int count, int pos, int code)
    {
        // An empty run pushes nothing, so it leaves no choice point. Worked: three characters
        // ending at 13 push 2, 12 and the code.
        if (count > 0)
        {
            TrackPush(count - 1);
            TrackPush(pos - 1);
            TrackPush(code);
        }
    }

    private int MatchGreedy(string text, int pos, int end, string set, int code)
    {
        int start = pos;
        while (pos < end && RegexRunner.CharInClass(Lower(text[pos]), set))
            pos++;
        // The code recorded here is the one Backtrack later hands to BacktrackGreedy for this run.
        TrackGreedy(pos - start, pos, code);
        return pos;
    }

    // Gives back one character of a greedy repetition
    private int BacktrackGreedy(int code)
    {
        // Pops in reverse of TrackGreedy. Continuing the example, calls return 12, then 11, then
        // 10, re-pushing until the remaining count is 0, so the run shrinks one character at a
        // time down to its start.
        int pos = TrackPop();
        int remaining = TrackPop();
        if (remaining > 0)
        {
            TrackPush(remaining - 1);
            TrackPush(pos - 1);
            TrackPush(code);
        }
        return pos;
    }

protected override bool FindFirstChar()
{
// The pattern starts with ^, so only an attempt at runtextbeg is tried; any later start jumps to
// the end and reports no candidate.
if (runtextpos>runtextbeg)
{
runtextpos = runtextend;
return false;
}
return true;
}

public RegAzureSqlServerInstanceRunner245()
{
}

/// <summary>
/// Sets runtrackcount, which the library uses when sizing the stacks.
/// </summary>
protected override void InitTrackCount() {runtrackcount = 16;}
}

internal class RegAzureSqlServerInstanceFactory245 : RegexRunnerFactory
{
  /// <summary>
  /// Returns a fresh runner each time the engine asks for one.
  /// </summary>
  protected override RegexRunner CreateInstance() {return new RegAzureSqlServerInstanceRunner245();}
}

/// <summary>
/// Fields set here are read by the Regex base class; the numbers in capnames must match those
/// passed to Capture in the runner, and capslist lists the names in that number order.
/// </summary>
public class RegAzureSqlServerInstance : Regex
{
public RegAzureSqlServerInstance()
{
pattern = @"^\s*(?'FULLNAME'(?'SERVER'\S+\.database\.windows\.net)(,(?'PORT'\d+))?)\s*$";
// IgnoreCase is why the runner lowercases input; ExplicitCapture leaves the unnamed comma group
// uncaptured, so capsize is 4: group 0 and three named groups.
roptions = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Singleline;
factory = new RegAzureSqlServerInstanceFactory245();
capnames = new 	System.Collections.Hashtable();
capnames.Add(@"FULLNAME", 1);
capnames.Add(@"PORT", 3);
capnames.Add(@"0",0);
capnames.Add(@"SERVER", 2);
capslist = new string[] {
@"0",@"FULLNAME",@"SERVER",@"PORT"};
capsize = 4;
  InitializeReferences();}
}
}
