/*
 * Implements the attribute-name pattern set in the RegToken_XmlAttribute constructor as a
 * hand-written runner. FindFirstChar jumps to a plausible start, then Go walks a small state
 * machine of start, after-word, lookahead and backtrack steps. Go pushes undo records onto the
 * track array and saved positions onto the stack array. The backtrack step pops one record at a
 * time, either to shorten a greedy run and resume an earlier step, or to give up at this start
 * position. Only group 0 is captured, so a match covers the name plus any whitespace before the
 * '=', while the '=' itself stays outside.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;


namespace Renlerio.RegexLib.Common.Query
{
/// <summary>
/// Runner the factory below creates; the base class fills runtext, runtextpos and the track and
/// stack arrays before calling FindFirstChar and Go.
/// </summary>
internal class RegToken_XmlAttributeRunner239 : System.Text.RegularExpressions.RegexRunner
{
	/// <summary>
	/// Leaves runtextpos at the match end after a success, or at the start position after a
	/// failure, and records group 0 through Capture only on success.
	/// </summary>
	protected override void Go()
	{
		// Step labels for the switch; StepBacktrack never matches text itself, it only dispatches
		// on the code at the top of the track array.
		const int StepStart = 0;
		const int StepAfterWord = 1;
		const int StepLookahead = 2;
		const int StepBacktrack = 3;

		// Working copies of the runner fields; the backtrack step writes them back before
		// EnsureStorage and reloads them after, because that call may replace the arrays.
		string t = runtext;
		int start = runtextbeg;
		int end = runtextend;
		int pos = runtextpos;
		int[] track = runtrack;
		int trackpos = runtrackpos;
		int[] stack = runstack;
		int stackpos = runstackpos;
		int i;
		int pos0;
		int crawl;
		bool matched;
		int step = StepStart;

		while (true)
		{
			switch (step)
			{
				case StepStart:
					// The start position sits under code 0 at the bottom of the track array, so
					// unwinding everything reaches the default case, which restores it and returns
					// without a match.
					track[--trackpos] = pos;
					track[--trackpos] = 0;
					// Saves the match start on the stack for the final Capture; track code 1
					// discards it again if this path is abandoned.
					stack[--stackpos] = pos;
					track[--trackpos] = 1;

					// Word boundary followed by the first word character
					if (!IsBoundary(pos, start, end) || 1 > end - pos)
					{
						step = StepBacktrack;
						break;
					}
					// Steps over the first character before checking it, so the do-while reads
					// t[pos - 1]; with i = 1 it runs exactly once.
					pos += 1;
					i = 1;
					matched = true;
					do
					{
						// Characters are lower-cased with the current culture before the class
						// test, matching the IgnoreCase option the Regex subclass sets.
						if (!CharInClass(Char.ToLower(t[pos - i--], CultureInfo.CurrentCulture), "\0\u0002\n-.\0\u0002\u0004\u0005\u0003\u0001\u0006\t\u0013\0"))
						{
							matched = false;
							break;
						}
					}
					while (i > 0);
					if (!matched)
					{
						step = StepBacktrack;
						break;
					}

					// Remaining word characters, greedy
					i = (pos0 = end - pos) + 1;
					while (--i > 0)
					{
						if (!CharInClass(Char.ToLower(t[pos++], CultureInfo.CurrentCulture), "\0\u0002\n-.\0\u0002\u0004\u0005\u0003\u0001\u0006\t\u0013\0"))
						{
							pos--;
							break;
						}
					}
					// pos0 > i only when at least one more character was taken; with three taken
					// the record holds a count of 2, the number of characters that can still be
					// given back after the first one.
					if (pos0 > i)
					{
						// Record layout read by backtrack case 2: count of further give-backs,
						// last consumed position, then the code.
						track[--trackpos] = pos0 - i - 1;
						track[--trackpos] = pos - 1;
						track[--trackpos] = 2;
					}
					step = StepAfterWord;
					break;

				case StepAfterWord:
					// The closing boundary is rechecked after every give-back from case 2, so a
					// shorter run is accepted only where it ends on a boundary.
					if (!IsBoundary(pos, start, end))
					{
						step = StepBacktrack;
						break;
					}

					// Match a whitespace character greedily
					i = (pos0 = end - pos) + 1;
					while (--i > 0)
					{
						if (!CharInClass(Char.ToLower(t[pos++], CultureInfo.CurrentCulture), "\0\0\u0001d"))
						{
							pos--;
							break;
						}
					}
					// Same give-back record as the word run, but with code 3 so backtracking
					// resumes the lookahead instead of the boundary check.
					if (pos0 > i)
					{
						track[--trackpos] = pos0 - i - 1;
						track[--trackpos] = pos - 1;
						track[--trackpos] = 3;
					}
					step = StepLookahead;
					break;

				case StepLookahead:
					// Look ahead for "="
					stack[--stackpos] = runtrack.Length - trackpos;
					stack[--stackpos] = Crawlpos();
					track[--trackpos] = 4;
					// Position before the '=' test, restored afterwards so the lookahead consumes
					// nothing.
					stack[--stackpos] = pos;
					track[--trackpos] = 1;
					// A failure here unwinds through codes 1 and 4, which drop the three stack
					// entries pushed for the lookahead.
					if (pos >= end || Char.ToLower(t[pos++], CultureInfo.CurrentCulture) != '=')
					{
						step = StepBacktrack;
						break;
					}
					// Restores pos to before the '=' and logs code 5 so backtracking can push the
					// saved position back onto the stack.
					track[--trackpos] = pos = stack[stackpos++];
					track[--trackpos] = 5;
					// Resetting trackpos discards any records made inside the lookahead, so it is
					// never re-entered; code 6 keeps the capture position so Uncapture can roll
					// back to it.
					i = stack[stackpos++];
					trackpos = runtrack.Length - stack[stackpos++];
					track[--trackpos] = i;
					track[--trackpos] = 6;

					// Pops the start saved at the first step; the group spans from there to the
					// position before the '='.
					i = stack[stackpos++];
					Capture(0, i, pos);
					track[--trackpos] = i;
					track[--trackpos] = 7;
					// Code 7 above lets a later backtrack undo this capture and restore the start,
					// when the caller resumes after this match.
					runtextpos = pos;
					return;

				// Flushes the cached positions first, because EnsureStorage works on the runner
				// fields and may reallocate both arrays.
				case StepBacktrack:
					runtrackpos = trackpos;
					runstackpos = stackpos;
					EnsureStorage();
					trackpos = runtrackpos;
					stackpos = runstackpos;
					track = runtrack;
					stack = runstack;

					// Each code is popped with its operands; codes that only tidy the stack fall
					// through to break and pop the next record.
					switch (track[trackpos++])
					{
						// Drops the saved start or lookahead position pushed with this record.
						case 1:
							stackpos++;
							break;

						// Gives back one word character: pos moves to the previous end and, while
						// the count is above zero, a record with one less is pushed for the next
						// attempt.
						case 2:
							pos = track[trackpos++];
							i = track[trackpos++];
							// If all the repetitions haven't already finished then track the rest of
							// the backtracking points at repetitions and jump back.
							if (i > 0)
							{
								track[--trackpos] = i - 1;
								track[--trackpos] = pos - 1;
								track[--trackpos] = 2;
							}
							step = StepAfterWord;
							break;

						// Gives back one whitespace character and retries the '=' lookahead from
						// the shorter position.
						case 3:
							pos = track[trackpos++];
							i = track[trackpos++];
							if (i > 0)
							{
								track[--trackpos] = i - 1;
								track[--trackpos] = pos - 1;
								track[--trackpos] = 3;
							}
							step = StepLookahead;
							break;

						// Drops the saved crawl position and track depth pushed at the start of
						// the lookahead.
						case 4:
							stackpos += 2;
							break;

						// Puts back the pre-lookahead position popped at code 5's creation, so
						// stack contents match the earlier state.
						case 5:
							stack[--stackpos] = track[trackpos++];
							break;

						// Undoes every capture made since the lookahead began by comparing against
						// the saved crawl position.
						case 6:
							crawl = track[trackpos++];
							while (crawl != Crawlpos())
								Uncapture();
							break;

						// Restores the match start onto the stack and removes the group 0 capture.
						case 7:
							stack[--stackpos] = track[trackpos++];
							Uncapture();
							break;

						// Reached at code 0: all paths from this start failed, so the stored start
						// position is returned in runtextpos.
						default:
							pos = track[trackpos++];
							runtextpos = pos;
							return;
					}
					break;
			}
		}
	}

		/// <summary>
		/// Moves runtextpos to the first character in the same class Go requires at a match start,
		/// since earlier positions fail Go's first test; returns false after setting runtextpos to
		/// runtextend when none is left.
		/// </summary>
		protected override bool FindFirstChar()
		{
			int pos = runtextpos;
			string t;
			int end;
			
			end = runtextend - pos;
			if(end > 0)
			{
				t = runtext;
				do
				{
					// Increments before the test, so on a hit pos is stepped back to point at the
					// matching character.
					if(CharInClass(Char.ToLower(t[pos++], CultureInfo.CurrentCulture),"\0\u0002\n-.\0\u0002\u0004\u0005\u0003\u0001\u0006\t\u0013\0" ))
					{
						pos--;
						runtextpos = pos;
						return true;
					}
				}
				while(--end > 0);
				// Reached only when the do-while used up every remaining character without a hit.
				runtextpos = runtextend;
			}
			return false;
		}

	/// <summary>
	/// Supplies runtrackcount, which the base class uses when sizing the track and stack arrays.
	/// </summary>
	protected override void InitTrackCount()
	{
		runtrackcount = 9; 
	}

	public RegToken_XmlAttributeRunner239()
	{
	}
	
}

/// <summary>
/// Factory handed to the Regex subclass; CreateInstance returns a new runner on each call.
/// </summary>
internal class RegToken_XmlAttributeFactory239 : System.Text.RegularExpressions.RegexRunnerFactory 
{
	protected override System.Text.RegularExpressions.RegexRunner CreateInstance()
	{
		return new RegToken_XmlAttributeRunner239();
	}
}

/// <summary>
/// Matches the name of an XML attribute.
/// </summary>
/// <remarks>
/// A description of the regular expression:
///
/// (\b[\w-]+\b)\s*(?=\=)
///     Word boundary
///     Any character in the set: word characters and '-', one or more repetitions, greedy
///     Word boundary
///     Whitespace, any number of repetitions, greedy
///     Match expression but don't capture it. [Look ahead]
///         "="
///
/// </remarks>
public class RegToken_XmlAttribute : System.Text.RegularExpressions.Regex
{
	/// <summary>
	/// Fills the protected Regex fields directly instead of calling the pattern constructor, so
	/// matching goes through the factory; RunnerTests rebuilds an interpreted Regex from pattern
	/// and roptions to check this runner against it.
	/// </summary>
	public RegToken_XmlAttribute()
	{
		pattern = "(\\b[\\w-]+\\b)\\s*(?=\\=)";
		// ExplicitCapture makes the parentheses in the pattern non-capturing, which is why Go only
		// calls Capture for group 0.
		roptions = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Singleline;
		factory = new RegToken_XmlAttributeFactory239();
		// capsize of 1 counts group 0 alone, matching the single Capture slot the runner uses.
		capsize = 1;
		InitializeReferences();
	}
}
}
