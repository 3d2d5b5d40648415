/*
 * Finds the text of an XML attribute value that sits between two double quotes or two single
 * quotes, without taking the quotes into the match. The constructor at the bottom sets the pattern
 * text, the options and a factory, and the factory hands the regex engine a runner. The runner's
 * Go walks a step-by-step state machine. The track array holds backtracking codes and saved
 * values, and the stack array holds saved positions. The double-quoted form is tried first, and
 * the single-quoted form is tried only when the track array unwinds to the code pushed at the
 * start.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;


namespace Renlerio.RegexLib.Common.Query
{
/// <summary>
/// Runs one match attempt from runtextpos, and leaves the result either as capture 0 or as no
/// capture at all.
/// </summary>
internal class RegToken_XmlAttributeValueRunner240 : System.Text.RegularExpressions.RegexRunner
{
	protected override void Go()
	{
		const int StepStart = 0;
		const int StepDoubleQuoteEnd = 1;
		const int StepSingleQuote = 2;
		const int StepSingleQuoteEnd = 3;
		const int StepCapture = 4;
		const int StepBacktrack = 5;

		// Working copies of the engine fields. They must be written back before EnsureStorage runs
		// and reloaded after it, because that call can replace the arrays.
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
		int step = StepStart;

		while (true)
		{
			switch (step)
			{
				case StepStart:
					// Code 0 with the starting position sits at the bottom of the track array, so
					// unwinding everything reaches the default branch and reports no match.
					track[--trackpos] = pos;
					track[--trackpos] = 0;
					// The match start, popped again in StepCapture to build capture 0.
					stack[--stackpos] = pos;
					track[--trackpos] = 1;

					// Remember where to try the single quoted alternative
					track[--trackpos] = pos;
					// Code 2 with the same position resumes at StepSingleQuote if everything
					// pushed after it fails.
					track[--trackpos] = 2;

					// Look behind for '"'
					stack[--stackpos] = runtrack.Length - trackpos;
					stack[--stackpos] = Crawlpos();
					track[--trackpos] = 3;
					stack[--stackpos] = pos;
					track[--trackpos] = 1;
					if (pos <= start || Char.ToLower(t[--pos], CultureInfo.CurrentCulture) != '"')
					{
						step = StepBacktrack;
						break;
					}
					// Puts pos back after the character was read behind it, so the quote is
					// checked but not consumed.
					track[--trackpos] = pos = stack[stackpos++];
					track[--trackpos] = 4;
					i = stack[stackpos++];
					trackpos = runtrack.Length - stack[stackpos++];
					track[--trackpos] = i;
					track[--trackpos] = 5;

					// Match a character in a set. 
					// [^"=]*
					i = (pos0 = end - pos) + 1;
					while (--i > 0)
					{
						if (!CharInClass(Char.ToLower(t[pos++], CultureInfo.CurrentCulture), "\u0001\u0004\0\"#=>"))
						{
							pos--;
							break;
						}
					}
					// When at least one character was taken, code 6 records how many more can
					// still be given back (here 1) and the position that is one character shorter.
					if (pos0 > i)
					{
						track[--trackpos] = pos0 - i - 1;
						track[--trackpos] = pos - 1;
						track[--trackpos] = 6;
					}
					step = StepDoubleQuoteEnd;
					break;

				case StepDoubleQuoteEnd:
					// Look ahead for '"'
					stack[--stackpos] = runtrack.Length - trackpos;
					stack[--stackpos] = Crawlpos();
					track[--trackpos] = 3;
					stack[--stackpos] = pos;
					track[--trackpos] = 1;
					if (pos >= end || Char.ToLower(t[pos++], CultureInfo.CurrentCulture) != '"')
					{
						step = StepBacktrack;
						break;
					}
					// Resets pos to before the closing quote, so the quote stays outside the
					// match.
					track[--trackpos] = pos = stack[stackpos++];
					track[--trackpos] = 7;
					i = stack[stackpos++];
					trackpos = runtrack.Length - stack[stackpos++];
					track[--trackpos] = i;
					track[--trackpos] = 5;
					step = StepCapture;
					break;

				case StepSingleQuote:
					// Look behind for "'"
					stack[--stackpos] = runtrack.Length - trackpos;
					stack[--stackpos] = Crawlpos();
					track[--trackpos] = 3;
					stack[--stackpos] = pos;
					track[--trackpos] = 1;
					// Same as the double-quote path, but with a single quote; it is reached only
					// from backtrack code 2.
					if (pos <= start || Char.ToLower(t[--pos], CultureInfo.CurrentCulture) != '\'')
					{
						step = StepBacktrack;
						break;
					}
					track[--trackpos] = pos = stack[stackpos++];
					track[--trackpos] = 8;
					i = stack[stackpos++];
					trackpos = runtrack.Length - stack[stackpos++];
					track[--trackpos] = i;
					track[--trackpos] = 5;

					// Match a character in a set. 
					// [^'=]*
					i = (pos0 = end - pos) + 1;
					while (--i > 0)
					{
						if (!CharInClass(Char.ToLower(t[pos++], CultureInfo.CurrentCulture), "\u0001\u0004\0'(=>"))
						{
							pos--;
							break;
						}
					}
					if (pos0 > i)
					{
						track[--trackpos] = pos0 - i - 1;
						track[--trackpos] = pos - 1;
						track[--trackpos] = 9;
					}
					step = StepSingleQuoteEnd;
					break;

				case StepSingleQuoteEnd:
					// Look ahead for "'"
					stack[--stackpos] = runtrack.Length - trackpos;
					stack[--stackpos] = Crawlpos();
					track[--trackpos] = 3;
					stack[--stackpos] = pos;
					track[--trackpos] = 1;
					if (pos >= end || Char.ToLower(t[pos++], CultureInfo.CurrentCulture) != '\'')
					{
						step = StepBacktrack;
						break;
					}
					track[--trackpos] = pos = stack[stackpos++];
					track[--trackpos] = 10;
					i = stack[stackpos++];
					trackpos = runtrack.Length - stack[stackpos++];
					track[--trackpos] = i;
					track[--trackpos] = 5;
					step = StepCapture;
					break;

				case StepCapture:
					i = stack[stackpos++];
					Capture(0, i, pos);
					track[--trackpos] = i;
					track[--trackpos] = 11;
					runtextpos = pos;
					return;

				case StepBacktrack:
					// EnsureStorage may grow the arrays, so the locals are saved first and
					// reloaded from the fields afterwards.
					runtrackpos = trackpos;
					runstackpos = stackpos;
					EnsureStorage();
					trackpos = runtrackpos;
					stackpos = runstackpos;
					track = runtrack;
					stack = runstack;

					switch (track[trackpos++])
					{
						case 1:
							stackpos++;
							break;

						case 2:
							pos = track[trackpos++];
							step = StepSingleQuote;
							break;

						// Drops the saved track depth and capture count of a lookaround that
						// failed.
						case 3:
							stackpos += 2;
							break;

						case 4:
							stack[--stackpos] = track[trackpos++];
							break;

						// Undoes any captures made after the recorded capture count.
						case 5:
							crawl = track[trackpos++];
							while (crawl != Crawlpos())
								Uncapture();
							break;

						// Gives back one more character of the double-quoted run and retries the
						// closing-quote check. It keeps re-pushing itself until the count reaches
						// zero.
						case 6:
							pos = track[trackpos++];
							i = track[trackpos++];
							// If all the repetitions haven't already finished then track the rest of
							// the backtracking points at repetitions and jump back.
							if (i > 0)
							{
								track[--trackpos] = i - 1;
								track[--trackpos] = pos - 1;
								track[--trackpos] = 6;
							}
							step = StepDoubleQuoteEnd;
							break;

						case 7:
							stack[--stackpos] = track[trackpos++];
							break;

						case 8:
							stack[--stackpos] = track[trackpos++];
							break;

						case 9:
							pos = track[trackpos++];
							i = track[trackpos++];
							if (i > 0)
							{
								track[--trackpos] = i - 1;
								track[--trackpos] = pos - 1;
								track[--trackpos] = 9;
							}
							step = StepSingleQuoteEnd;
							break;

						case 10:
							stack[--stackpos] = track[trackpos++];
							break;

						// Undoes capture 0 and puts the start position back on the stack.
						case 11:
							stack[--stackpos] = track[trackpos++];
							Uncapture();
							break;

						// Code 0: no alternative is left. pos returns to the attempt's start, and
						// the method returns without capturing.
						default:
							pos = track[trackpos++];
							runtextpos = pos;
							return;
					}
					break;
			}
		}
	}

	protected override bool FindFirstChar()
	{
								
		// There is no quick scan for a likely start, so Go is tried at each position the engine
		// offers.
		return true;
		
	}

	protected override void InitTrackCount()
	{
		runtrackcount = 23; 
	}

	public RegToken_XmlAttributeValueRunner240()
	{
	}
	
}

/// <summary>
/// Supplies the engine with a new runner each time CreateInstance is called.
/// </summary>
internal class RegToken_XmlAttributeValueFactory240 : System.Text.RegularExpressions.RegexRunnerFactory 
{
	protected override System.Text.RegularExpressions.RegexRunner CreateInstance()
	{
		return new RegToken_XmlAttributeValueRunner240();
	}
}

/// <summary>
/// Matches the value of an XML attribute between its quotes.
/// </summary>
/// <remarks>
/// A description of the regular expression:
///
/// ((?&lt;=\")([^\"=]*)(?=\"))|((?&lt;=\')([^\'=]*)(?=\'))
///     Alternation, choice between:
///         Match expression but don't capture it. [Look behind]
///             '"'
///         Any character other than '"' and '=', any number of repetitions, greedy
///         Match expression but don't capture it. [Look ahead]
///             '"'
///
///     Or
///         Match expression but don't capture it. [Look behind]
///             "'"
///         Any character other than ''' and '=', any number of repetitions, greedy
///         Match expression but don't capture it. [Look ahead]
///             "'"
///
///     End of alternation.
///
/// </remarks>
public class RegToken_XmlAttributeValue : System.Text.RegularExpressions.Regex
{
	public RegToken_XmlAttributeValue()
	{
		pattern = "((?<=\\\")([^\\\"=]*)(?=\\\"))|((?<=\\')([^\\'=]*)(?=\\'))";
		// Because of IgnoreCase, the runner lowercases each character with the current culture
		// before comparing it. Because of ExplicitCapture, the parenthesized groups do not
		// capture.
		roptions = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Singleline;
        factory = new RegToken_XmlAttributeValueFactory240();
		// Only group 0 exists, which matches the single Capture(0, ...) in the runner.
		capsize = 1;
		InitializeReferences();
}
}
}
