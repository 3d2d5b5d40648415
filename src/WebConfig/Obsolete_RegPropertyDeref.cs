/*
 * Finds a bracketed reference anywhere in the input: an opening bracket, an optional star captured
 * as DEREF, an optional CATID, a dot, a PROPID and a closing bracket, with optional whitespace
 * around each part. FindFirstChar moves runtextpos to the first character in a start class, and Go
 * then walks a state machine from there, one state per pattern part. On failure Go hands control
 * to Backtrack, which pops codes from runtrack to undo captures, shrink greedy runs or drop the
 * optional CATID loop. Group starts and loop counters travel on runstack, so every push in one
 * state must be matched by a pop in a later state or in Backtrack.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Renlerio.RegexLib.WebConfig
{

/// <summary>
/// Go consumes text from runtextpos, and each choice it makes leaves a code on runtrack that
/// Backtrack can later reverse.
/// </summary>
internal class Obsolete_RegPropertyDerefRunner244 : RegexRunner
{
    /// <summary>
    /// Class string passed to RegexRunner.CharInClass at each \s* step.
    /// </summary>
    private const string Whitespace = "\0\0\x0001d";

    /// <summary>
    /// Case labels for Go's switch; Backtrack returns one of them as the resume point, and
    /// StateNoMatch reaches the default branch that ends the attempt.
    /// </summary>
    private const int StateStart = 0;
    private const int StateOpenBracket = 1;
    private const int StateDerefClose = 2;
    private const int StateLoopInit = 3;
    private const int StateCategoryStart = 4;
    private const int StateCategoryClose = 5;
    private const int StateLoopCheck = 6;
    private const int StateBeforeDot = 7;
    private const int StateDot = 8;
    private const int StatePropertyStart = 9;
    private const int StatePropertyClose = 10;
    private const int StateCloseBracket = 11;
    private const int StateMatchClose = 12;
    private const int StateBacktrack = 13;
    private const int StateNoMatch = 14;

    /// <summary>
    /// States run in pattern order; any failure sets StateBacktrack, and a successful pass captures
    /// group 0 in StateMatchClose and returns with runtextpos at the match end.
    /// </summary>
    protected override void Go()
    {
        string text = runtext;
        int runtextend = this.runtextend;
        int runtextpos1 = runtextpos;
        int state = StateStart;
        int i;
        int mark;
        int start;
        int limit;

        while (true)
        {
            switch (state)
            {
                case StateStart:
                    // Code 0 with the attempt's start sits deepest on runtrack, so when all
                    // choices are exhausted Backtrack restores that position and ends with no
                    // match.
                    TrackPush(runtextpos1);
                    TrackPush(0);
                    // Group 0 starts here, before the leading \s*, so leading whitespace is part
                    // of the match.
                    StackPush(runtextpos1);
                    TrackPush(1);
                    // \s*
                    runtextpos1 = MatchGreedy(text, runtextpos1, runtextend, Whitespace, 2);
                    state = StateOpenBracket;
                    break;

                case StateOpenBracket:
                    // [
                    if (runtextpos1 >= runtextend || Lower(text[runtextpos1++]) != '[')
                    {
                        state = StateBacktrack;
                        break;
                    }
                    // Start of DEREF, popped in StateDerefClose.
                    StackPush(runtextpos1);
                    TrackPush(1);
                    // [*]?
                    start = runtextpos1;
                    // [*]? is a greedy run capped at one character: limit is one past the
                    // position, or the end of the text if none remains. Worked: at "*cat" the star
                    // is taken and code 3 recorded; backtracking then returns the position before
                    // it, leaving DEREF empty.
                    limit = runtextpos1 + Math.Min(runtextend - runtextpos1, 1);
                    while (runtextpos1 < limit && Lower(text[runtextpos1]) == '*')
                        runtextpos1++;
                    TrackGreedy(runtextpos1 - start, runtextpos1, 3);
                    state = StateDerefClose;
                    break;

                case StateDerefClose:
                    // DEREF may be an empty capture when no star was taken.
                    i = StackPop();
                    Capture(1, i, runtextpos1);
                    TrackPush(i);
                    TrackPush(4);
                    // \s*
                    runtextpos1 = MatchGreedy(text, runtextpos1, runtextend, Whitespace, 5);
                    state = StateLoopInit;
                    break;

                case StateLoopInit:
                    // Seeds CATID's optional loop with mark -1 and count 0, so the first
                    // StateLoopCheck enters one iteration; code 6 removes both on backtrack.
                    StackPush(-1);
                    StackPush(0);
                    TrackPush(6);
                    state = StateLoopCheck;
                    break;

                case StateCategoryStart:
                    // Start of CATID, popped in StateCategoryClose.
                    StackPush(runtextpos1);
                    TrackPush(1);
                    // [\w-]+
                    if (runtextpos1 >= runtextend || !RegexRunner.CharInClass(Lower(text[runtextpos1]), ""))
                    {
                        state = StateBacktrack;
                        break;
                    }
                    // The first character is tested above and skipped here, so code 7 can shrink
                    // the run only down to one character.
                    runtextpos1 = MatchGreedy(text, runtextpos1 + 1, runtextend, "", 7);
                    state = StateCategoryClose;
                    break;

                case StateCategoryClose:
                    i = StackPop();
                    Capture(2, i, runtextpos1);
                    TrackPush(i);
                    TrackPush(4);
                    state = StateLoopCheck;
                    break;

                case StateLoopCheck:
                    // Pops the loop count and the mark where the last iteration began; a new
                    // iteration runs only while the count is below 1 and the text moved since the
                    // mark, or the count is negative. Worked: -1 and 0 enter once, and after CATID
                    // the count is 1, so control goes to StateBeforeDot.
                    i = StackPop();
                    mark = StackPop();
                    TrackPush(mark);
                    if ((mark != runtextpos1 || i < 0) && i < 1)
                    {
                        StackPush(runtextpos1);
                        StackPush(i + 1);
                        // Code 8 lets Backtrack abandon the CATID attempt and resume at
                        // StateBeforeDot from the saved position, so a reference without a
                        // category can still match.
                        TrackPush(8);
                        // When either stack position is at or below its threshold, code 9 sends
                        // control through Backtrack, which calls EnsureStorage before returning
                        // StateCategoryStart.
                        if (runtrackpos > 84 && runstackpos > 63)
                        {
                            state = StateCategoryStart;
                            break;
                        }
                        TrackPush(9);
                        state = StateBacktrack;
                        break;
                    }
                    // Code 10 with the count and mark lets Backtrack put both loop entries back on
                    // runstack.
                    TrackPush(i);
                    TrackPush(10);
                    state = StateBeforeDot;
                    break;

                case StateBeforeDot:
                    // \s*
                    runtextpos1 = MatchGreedy(text, runtextpos1, runtextend, Whitespace, 11);
                    state = StateDot;
                    break;

                case StateDot:
                    // .
                    if (runtextpos1 >= runtextend || Lower(text[runtextpos1++]) != '.')
                    {
                        state = StateBacktrack;
                        break;
                    }
                    // \s*
                    runtextpos1 = MatchGreedy(text, runtextpos1, runtextend, Whitespace, 12);
                    state = StatePropertyStart;
                    break;

                case StatePropertyStart:
                    // PROPID is required and has no loop, so a failing first character sends the
                    // attempt back through the recorded choices.
                    StackPush(runtextpos1);
                    TrackPush(1);
                    // \w+
                    if (runtextpos1 >= runtextend || !RegexRunner.CharInClass(Lower(text[runtextpos1]), ""))
                    {
                        state = StateBacktrack;
                        break;
                    }
                    runtextpos1 = MatchGreedy(text, runtextpos1 + 1, runtextend, "", 13);
                    state = StatePropertyClose;
                    break;

                case StatePropertyClose:
                    i = StackPop();
                    // Closes PROPID at the end of its run; code 4 lets Backtrack undo it.
                    Capture(3, i, runtextpos1);
                    TrackPush(i);
                    TrackPush(4);
                    // \s*
                    runtextpos1 = MatchGreedy(text, runtextpos1, runtextend, Whitespace, 14);
                    state = StateCloseBracket;
                    break;

                case StateCloseBracket:
                    // ]
                    if (runtextpos1 >= runtextend || Lower(text[runtextpos1++]) != ']')
                    {
                        state = StateBacktrack;
                        break;
                    }
                    // \s*
                    runtextpos1 = MatchGreedy(text, runtextpos1, runtextend, Whitespace, 15);
                    state = StateMatchClose;
                    break;

                case StateMatchClose:
                    i = StackPop();
                    // Group 0 runs from the start position pushed in StateStart to here.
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
            // Codes 1, 4, 6 and 10 only undo stack work and keep unwinding; the others name the
            // state that resumes.
            switch (TrackPop())
            {
                case 1:
                    runstackpos++;
                    continue;
                case 2:
                    runtextpos1 = BacktrackGreedy(2);
                    return StateOpenBracket;
                case 3:
                    runtextpos1 = BacktrackGreedy(3);
                    return StateDerefClose;
                case 4:
                    StackPush(TrackPop());
                    Uncapture();
                    continue;
                case 5:
                    runtextpos1 = BacktrackGreedy(5);
                    return StateLoopInit;
                case 6:
                    runstackpos += 2;
                    continue;
                case 7:
                    runtextpos1 = BacktrackGreedy(7);
                    return StateCategoryClose;
                case 8:
                    // The top of runstack holds the count after the iteration, so subtracting one
                    // gives the count before it. Worked: one CATID attempt left 1, so i is 0, the
                    // position before CATID is restored and matching continues at the dot.
                    i = StackPop() - 1;
                    if (i >= 0)
                    {
                        runtextpos1 = StackPop();
                        TrackPush(i);
                        TrackPush(10);
                        return StateBeforeDot;
                    }
                    // With no iteration left to drop, the mark from runtrack overwrites the saved
                    // position beneath, and the count goes on top, rebuilding the loop entries as
                    // they were before StateLoopCheck popped them.
                    runstack[runstackpos] = TrackPop();
                    StackPush(i);
                    continue;
                case 9:
                    return StateCategoryStart;
                case 10:
                    // Pops the count, then the mark, and pushes them back in the order
                    // StateLoopCheck pops them.
                    i = TrackPop();
                    StackPush(TrackPop());
                    StackPush(i);
                    continue;
                case 11:
                    runtextpos1 = BacktrackGreedy(11);
                    return StateDot;
                case 12:
                    runtextpos1 = BacktrackGreedy(12);
                    return StatePropertyStart;
                case 13:
                    runtextpos1 = BacktrackGreedy(13);
                    return StatePropertyClose;
                case 14:
                    runtextpos1 = BacktrackGreedy(14);
                    return StateCloseBracket;
                case 15:
                    runtextpos1 = BacktrackGreedy(15);
                    return StateMatchClose;
                default:
                    // Code 0: restores the attempt's start, and StateNoMatch makes Go return
                    // without a capture.
                    runtextpos1 = TrackPop();
                    return StateNoMatch;
            }
        }
    }

    /// <summary>
    /// Input characters are lowercased with the current culture before each class test and literal
    /// compare, matching the IgnoreCase option.
    /// </summary>
    private static char Lower(char ch)
    {
        return char.ToLower(ch, CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Both stacks grow downward: a push pre-decrements the position and a pop post-increments it,
    /// so values return in reverse order.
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
        // An empty run pushes nothing and so leaves no choice point. Worked: a two-character run
        // ending at 8 pushes 1, 7 and the code.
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
        // The code recorded here is the one Backtrack later passes to BacktrackGreedy for this
        // run.
        TrackGreedy(pos - start, pos, code);
        return pos;
    }

    // Gives back one character of a greedy repetition
    private int BacktrackGreedy(int code)
    {
        // Pops in reverse of TrackGreedy. Continuing the example, the first call returns 7 and
        // re-pushes 0 and 6, and the second returns 6 with nothing re-pushed, so the run gives
        // back one character per backtrack down to its start.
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
// Scans from runtextpos for the first character whose lowercased form is in the start class and
// leaves runtextpos on it. Worked: with 3 characters left and a hit at the second, max goes 2 then
// 1, and i is stepped back onto that character. With no hit runtextpos ends at runtextend and
// false is returned; an empty range returns false without moving.
int i = runtextpos;
string s = runtext;
int max = runtextend - i;
if (max > 0)
{
bool found = false;
while (true)
{
max--;
if (RegexRunner.CharInClass(Lower(s[i++]), "\0\x0002\x0001[\\d"))
{
i--;
found = true;
break;
}
if (max <= 0)
break;
}
runtextpos = i;
return found;
}
return false;
}

public Obsolete_RegPropertyDerefRunner244()
{
}

/// <summary>
/// Sets runtrackcount, which the library uses when sizing the stacks.
/// </summary>
protected override void InitTrackCount() {runtrackcount = 21;}
}

internal class Obsolete_RegPropertyDerefFactory244 : RegexRunnerFactory
{
  /// <summary>
  /// Returns a fresh runner each time the engine asks for one.
  /// </summary>
  protected override RegexRunner CreateInstance() {return new Obsolete_RegPropertyDerefRunner244();}
}

/// <summary>
/// The base Regex reads these fields; capnames numbers must match the group numbers the runner
/// passes to Capture, and capslist names them in that order.
/// </summary>
internal class Obsolete_RegPropertyDeref : Regex
{
public Obsolete_RegPropertyDeref()
{
pattern = @"\s*\[(?'DEREF'[*]?)\s*(?'CATID'[\w-]+)?\s*\.\s*(?'PROPID'\w+)\s*\]\s*";
// IgnoreCase is why the runner lowercases input, and ExplicitCapture means only group 0 and the
// three named groups are kept, giving capsize 4.
roptions = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Singleline;
factory = new Obsolete_RegPropertyDerefFactory244();
capnames = new 	System.Collections.Hashtable();
capnames.Add(@"PROPID", 3);
capnames.Add(@"0",0);
capnames.Add(@"CATID", 2);
capnames.Add(@"DEREF", 1);
capslist = new string[] {
@"0",@"DEREF",@"CATID",@"PROPID"};
capsize = 4;
  InitializeReferences();}
}
}
