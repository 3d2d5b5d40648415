/*
 * Matches a whole input, anchored at both ends, that is either a brace-enclosed, comma-separated
 * list of entries shaped name:{first;second} or a bare first;second pair, capturing PROP, FIRST
 * and SECOND. The Regex subclass fills in the pattern, options and group tables and gives the base
 * class a factory, and the factory creates the runner whose Go walks the input as a state machine.
 * Forward steps push undo codes onto runtrack and saved positions onto runstack. Each failing step
 * goes to Backtrack, which pops one code, undoes that step and picks where to resume.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Renlerio.RegexLib.Common
{
	public class RegTwoColumnPropSpec : Regex
	{
		public RegTwoColumnPropSpec()
		{
			// With IgnorePatternWhitespace set, the literal carriage-return and line-feed
			// characters in this pattern are ignored, so the runner never matches them; the braces
			// are literal because none forms a quantifier.
			pattern = "^(\r\n{((?'PROP'[^:]+):{(?'FIRST'[^;]*);(?'SECOND'[^}]*)}(,\\s*)?)*}\r\n|\r\n(?'FIRST'[^;]*);(?'SECOND'[^}]*)\r\n)$";
			roptions = RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase;
			factory = new RegTwoColumnPropSpecFactory226();
			// Group numbers here must agree with capslist and with the numbers the runner passes
			// to Capture: 0 whole match, 1 PROP, 2 FIRST, 3 SECOND.
			capnames = new System.Collections.Hashtable();
			capnames["PROP"] = 1;
			capnames["0"] = 0;
			capnames["FIRST"] = 2;
			capnames["SECOND"] = 3;
			capslist = new String[4];
			capslist[0] = "0";
			capslist[1] = "PROP";
			capslist[2] = "FIRST";
			capslist[3] = "SECOND";
			capsize = 4;
			InitializeReferences();
		}

	}


    /// <summary>
    /// runtrack holds undo codes with their operands and runstack holds group starts and loop
    /// bookkeeping; both are filled downward by pre-decrementing their index.
    /// </summary>
    internal class RegTwoColumnPropSpecRunner226 : RegexRunner
	{
		private enum Step
		{
			Start,
			Property,
			PropertyCaptured,
			FirstCaptured,
			SecondCaptured,
			Separator,
			SeparatorDone,
			PropertyLoop,
			CloseBrace,
			PlainFirst,
			PlainFirstCaptured,
			PlainSecondCaptured,
			End,
			Backtrack
		}

		/// <summary>
		/// Every comparison lowers the input character with the current culture and tests it
		/// against a lowercase literal, which is how IgnoreCase is applied.
		/// </summary>
		private static char Lower(char ch)
		{
			return Char.ToLower(ch, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Greedily advances pos up to, but not onto, the first stop character or text_end, and
		/// returns how many characters it passed; from pos 4 over "ab;x" it stops at 6 and returns
		/// 2.
		/// </summary>
		private static int SkipUntil(string text, ref int pos, int text_end, char stop)
		{
			int start = pos;
			while (pos < text_end && Lower(text[pos]) != stop)
			{
				pos++;
			}
			return pos - start;
		}

		/// <summary>
		/// Used right after the separator comma, where the pattern has \s*; returns the number of
		/// characters skipped.
		/// </summary>
		private static int SkipSpaces(string text, ref int pos, int text_end)
		{
			int start = pos;
			while (pos < text_end && CharInClass(Lower(text[pos]), "\0\0\u0001d"))
			{
				pos++;
			}
			return pos - start;
		}

		/// <summary>
		/// Maps a give-back undo code to the step that re-runs with one character fewer: 3 PROP, 5
		/// FIRST, 6 SECOND, 8 separator spaces, 15 plain FIRST; 16 falls to the default.
		/// </summary>
		private static Step RepeatTarget(int code)
		{
			switch (code)
			{
				case 3: return Step.PropertyCaptured;
				case 5: return Step.FirstCaptured;
				case 6: return Step.SecondCaptured;
				case 8: return Step.SeparatorDone;
				case 15: return Step.PlainFirstCaptured;
				default: return Step.PlainSecondCaptured;
			}
		}

		/// <summary>
		/// Works on local copies of the runner fields and writes them back before EnsureStorage and
		/// on return; on success runtextpos is the match end.
		/// </summary>
		protected override void Go()
		{
			string text = this.runtext;
			int text_beg = this.runtextbeg;
			int text_end = this.runtextend;
			int pos = this.runtextpos;
			int[] track = this.runtrack;
			int trackpos = this.runtrackpos;
			int[] stack = this.runstack;
			int stackpos = this.runstackpos;
			int matchcount = 0;
			int tmp = 0;
			int code;
			Step step = Step.Start;

			while (true)
			{
				switch (step)
				{
					case Step.Start:
						// The bottom pair (pos, 0) is popped last, and code 0 reaches the default
						// case, which restores the starting position and returns with no match.
						track[--trackpos] = pos;
						track[--trackpos] = 0;
						stack[--stackpos] = pos;
						track[--trackpos] = 1;
						// The ^ anchor: fail unless at the beginning of the searched range.
						if (pos > text_beg) { step = Step.Backtrack; break; }
						// Code 2 records the alternation: if the brace branch fails back to here,
						// matching restarts at pos with the plain first;second branch.
						track[--trackpos] = pos;
						track[--trackpos] = 2;
						if (pos >= text_end || Lower(text[pos++]) != '{') { step = Step.Backtrack; break; }
						// -1 never equals a position, so the first visit to PropertyLoop always
						// enters an entry.
						stack[--stackpos] = -1;
						track[--trackpos] = 1;
						step = Step.PropertyLoop;
						break;

					case Step.Property:
						stack[--stackpos] = pos;
						track[--trackpos] = 1;
						// A PROP name needs at least one non-colon character; the rest is taken
						// greedily up to the colon.
						if (1 > text_end - pos || Lower(text[pos]) == ':') { step = Step.Backtrack; break; }
						pos++;
						tmp = SkipUntil(text, ref pos, text_end, ':');
						// Give-back record of remaining count, last consumed position and code: 3
						// characters ending at pos 8 push 2, 7, 3, and each backtrack steps pos
						// back one and retries with the count one lower until it reaches 0.
						if (tmp > 0) { track[--trackpos] = tmp - 1; track[--trackpos] = pos - 1; track[--trackpos] = 3; }
						step = Step.PropertyCaptured;
						break;

					case Step.PropertyCaptured:
						// Pops the group start and records the capture; code 4 with that start
						// lets backtracking put it back and call Uncapture.
						matchcount = stack[stackpos++];
						Capture(1, matchcount, pos);
						track[--trackpos] = matchcount;
						track[--trackpos] = 4;
						if (2 > text_end - pos || Lower(text[pos]) != ':' || Lower(text[pos + 1]) != '{') { step = Step.Backtrack; break; }
						pos = pos + 2;
						stack[--stackpos] = pos;
						track[--trackpos] = 1;
						tmp = SkipUntil(text, ref pos, text_end, ';');
						if (tmp > 0) { track[--trackpos] = tmp - 1; track[--trackpos] = pos - 1; track[--trackpos] = 5; }
						step = Step.FirstCaptured;
						break;

					case Step.FirstCaptured:
						matchcount = stack[stackpos++];
						Capture(2, matchcount, pos);
						track[--trackpos] = matchcount;
						track[--trackpos] = 4;
						if (pos >= text_end || Lower(text[pos++]) != ';') { step = Step.Backtrack; break; }
						stack[--stackpos] = pos;
						track[--trackpos] = 1;
						tmp = SkipUntil(text, ref pos, text_end, '}');
						if (tmp > 0) { track[--trackpos] = tmp - 1; track[--trackpos] = pos - 1; track[--trackpos] = 6; }
						step = Step.SecondCaptured;
						break;

					case Step.SecondCaptured:
						matchcount = stack[stackpos++];
						Capture(3, matchcount, pos);
						track[--trackpos] = matchcount;
						track[--trackpos] = 4;
						if (pos >= text_end || Lower(text[pos++]) != '}') { step = Step.Backtrack; break; }
						// Seeds the optional separator group with previous position -1 and count 0
						// for SeparatorDone; code 7 drops both if backtracked.
						stack[--stackpos] = -1;
						stack[--stackpos] = 0;
						track[--trackpos] = 7;
						step = Step.SeparatorDone;
						break;

					case Step.Separator:
						if (pos >= text_end || Lower(text[pos++]) != ',') { step = Step.Backtrack; break; }
						tmp = SkipSpaces(text, ref pos, text_end);
						if (tmp > 0) { track[--trackpos] = tmp - 1; track[--trackpos] = pos - 1; track[--trackpos] = 8; }
						step = Step.SeparatorDone;
						break;

					case Step.SeparatorDone:
						matchcount = stack[stackpos++];
						tmp = stack[stackpos++];
						track[--trackpos] = tmp;
						// The separator group runs at most once: with count 0 it tries Separator,
						// with count 1 it moves on to the next entry.
						if (tmp != pos || matchcount < 0)
						{
							if (matchcount < 1)
							{
								stack[--stackpos] = pos;
								stack[--stackpos] = matchcount + 1;
								track[--trackpos] = 9;
								// Continues only while both arrays have room; otherwise code 10 is
								// pushed and Backtrack, after EnsureStorage, resumes at Separator.
								if (trackpos > 104 && stackpos > 78) { step = Step.Separator; break; }
								track[--trackpos] = 10;
								step = Step.Backtrack;
								break;
							}
						}
						track[--trackpos] = matchcount;
						track[--trackpos] = 11;
						step = Step.PropertyLoop;
						break;

					case Step.PropertyLoop:
						tmp = stack[stackpos++];
						track[--trackpos] = tmp;
						// An entry that consumed nothing since the previously saved position ends
						// the loop instead of repeating forever.
						if (tmp != pos)
						{
							track[--trackpos] = pos;
							stack[--stackpos] = pos;
							// Code 12: if this entry later fails, backtracking restores pos, drops
							// the saved position and tries the closing brace instead, so the list
							// may end after any complete entry.
							track[--trackpos] = 12;
							if (trackpos > 104 && stackpos > 78) { step = Step.Property; break; }
							track[--trackpos] = 13;
							step = Step.Backtrack;
							break;
						}
						track[--trackpos] = 14;
						step = Step.CloseBrace;
						break;

					case Step.CloseBrace:
						if (pos >= text_end || Lower(text[pos++]) != '}') { step = Step.Backtrack; break; }
						step = Step.End;
						break;

					// The plain branch takes FIRST up to ';' and SECOND up to '}', with no closing
					// brace required.
					case Step.PlainFirst:
						stack[--stackpos] = pos;
						track[--trackpos] = 1;
						tmp = SkipUntil(text, ref pos, text_end, ';');
						if (tmp > 0) { track[--trackpos] = tmp - 1; track[--trackpos] = pos - 1; track[--trackpos] = 15; }
						step = Step.PlainFirstCaptured;
						break;

					case Step.PlainFirstCaptured:
						matchcount = stack[stackpos++];
						Capture(2, matchcount, pos);
						track[--trackpos] = matchcount;
						track[--trackpos] = 4;
						if (pos >= text_end || Lower(text[pos++]) != ';') { step = Step.Backtrack; break; }
						stack[--stackpos] = pos;
						track[--trackpos] = 1;
						tmp = SkipUntil(text, ref pos, text_end, '}');
						if (tmp > 0) { track[--trackpos] = tmp - 1; track[--trackpos] = pos - 1; track[--trackpos] = 16; }
						step = Step.PlainSecondCaptured;
						break;

					case Step.PlainSecondCaptured:
						matchcount = stack[stackpos++];
						Capture(3, matchcount, pos);
						track[--trackpos] = matchcount;
						track[--trackpos] = 4;
						step = Step.End;
						break;

					case Step.End:
						// The $ test: pos must be at text_end or on a final '\n' just before it.
						if (pos < text_end - 1 || pos < text_end && text[pos] != '\n') { step = Step.Backtrack; break; }
						// end of a capture
						matchcount = stack[stackpos++];
						Capture(0, matchcount, pos);
						track[--trackpos] = matchcount;
						track[--trackpos] = 4;
						this.runtextpos = pos;
						return;

					case Step.Backtrack:
						// EnsureStorage may replace runtrack and runstack, so positions are saved
						// first and arrays and positions reloaded after.
						this.runtrackpos = trackpos;
						this.runstackpos = stackpos;
						this.EnsureStorage();
						trackpos = this.runtrackpos;
						stackpos = this.runstackpos;
						track = this.runtrack;
						stack = this.runstack;

						code = track[trackpos++];
						switch (code)
						{
							// Code 1 discards the stack entry its forward step pushed.
							case 1:
								stackpos++;
								break;
							case 2:
								pos = track[trackpos++];
								step = Step.PlainFirst;
								break;
							case 3:
							case 5:
							case 6:
							case 8:
							case 15:
							case 16:
								pos = track[trackpos++];
								matchcount = track[trackpos++];
								if (matchcount > 0)
								{
									track[--trackpos] = matchcount - 1;
									track[--trackpos] = pos - 1;
									track[--trackpos] = code;
								}
								step = RepeatTarget(code);
								break;
							case 4:
								stack[--stackpos] = track[trackpos++];
								Uncapture();
								break;
							case 7:
								stackpos = stackpos + 2;
								break;
							case 9:
								// Undoes a separator attempt: the count drops from 1 to 0 and
								// matching resumes at PropertyLoop from the position before the
								// comma.
								if ((matchcount = stack[stackpos++] - 1) >= 0)
								{
									pos = stack[stackpos++];
									track[--trackpos] = matchcount;
									track[--trackpos] = 11;
									step = Step.PropertyLoop;
								}
								else
								{
									stack[stackpos] = track[trackpos++];
									stack[--stackpos] = matchcount;
								}
								break;
							case 10:
								step = Step.Separator;
								break;
							case 11:
								// Restores the separator bookkeeping so the group can be
								// revisited.
								matchcount = track[trackpos++];
								stack[--stackpos] = track[trackpos++];
								stack[--stackpos] = matchcount;
								break;
							case 12:
								pos = track[trackpos++];
								stackpos++;
								track[--trackpos] = 14;
								step = Step.CloseBrace;
								break;
							case 13:
								step = Step.Property;
								break;
							case 14:
								stack[--stackpos] = track[trackpos++];
								break;
							default:
								pos = track[trackpos++];
								this.runtextpos = pos;
								return;
						}
						break;
				}
			}
		}

        protected override bool FindFirstChar()
        {

            // With the ^ anchor a match can start only at runtextbeg; past it, runtextpos jumps to
            // the end and false stops the search.
            if (this.runtextpos > this.runtextbeg)
            {
                this.runtextpos = this.runtextend;
                return false;
            }

            return true;
        }

		protected override void InitTrackCount() { this.runtrackcount = 26; }
	}


    internal class RegTwoColumnPropSpecFactory226 : RegexRunnerFactory
	{
		protected override RegexRunner CreateInstance()
		{
			return new RegTwoColumnPropSpecRunner226();
		}
	}
}
