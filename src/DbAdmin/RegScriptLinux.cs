using System;
using System.Collections;
using System.Text.RegularExpressions;


namespace Renlerio.RegexLib.DbAdmin
{
internal class RegScriptLinuxRunner241 : System.Text.RegularExpressions.RegexRunner
{
	protected override void Go()
	{
		const int StepStart = 0;
		const int StepCaptureLine = 1;
		const int StepBacktrack = 2;

		string t = runtext;
		int end = runtextend;
		int pos = runtextpos;
		int[] track = runtrack;
		int trackpos = runtrackpos;
		int[] stack = runstack;
		int stackpos = runstackpos;
		int i;
		int step = StepStart;

		while (true)
		{
			switch (step)
			{
				case StepStart:
					track[--trackpos] = pos;
					track[--trackpos] = 0;
					stack[--stackpos] = pos;
					track[--trackpos] = 1;

					// Literal "-- LINUX:"
					if(9 > end - pos || t[pos] != '-' || t[pos + 1] != '-' || t[pos + 2] != ' ' || t[pos + 3] != 'L' || t[pos + 4] != 'I' || t[pos + 5] != 'N' || t[pos + 6] != 'U' || t[pos + 7] != 'X' || t[pos + 8] != ':')
					{
						step = StepBacktrack;
						break;
					}

					pos += 9;
					stack[--stackpos] = pos;
					track[--trackpos] = 1;

					// Lazy .*? : start with no characters and remember how far it may grow
					if((i = end - pos) > 0)
					{	
						track[--trackpos] = i - 1;
						track[--trackpos] = pos;
						track[--trackpos] = 2;
					}
					step = StepCaptureLine;
					break;

				case StepCaptureLine:
					i = stack[stackpos++];
					Capture(1, i, pos);
					track[--trackpos] = i;
					track[--trackpos] = 3;

					// Carriage return and line feed
					if(2 > end - pos || t[pos] != '\r' || t[pos + 1] != '\n')
					{
						step = StepBacktrack;
						break;
					}

					pos += 2;
					i = stack[stackpos++];
					Capture(0, i, pos);
					track[--trackpos] = i;
					track[--trackpos] = 3;
					runtextpos = pos;
					return;

				case StepBacktrack:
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
							i = track[trackpos++];
							if(t[pos++] == '\n')
								break;

							// If all the repetitions haven't already finished then track the rest of
							// the backtracking points at repetitions and jump back.
							if(i > 0)
							{
								track[--trackpos] = i - 1;
								track[--trackpos] = pos;
								track[--trackpos] = 2;
							}
							step = StepCaptureLine;
							break;

						case 3:
							stack[--stackpos] = track[trackpos++];
							Uncapture();
							break;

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
			int pos;
			string t = runtext;
			int end;
			int test;
			int shift;

			pos = runtextpos + 8;
			end = runtextend;

			while (pos < end)
			{
				char ch = t[pos];
				if (ch != ':')
				{
					// Skip ahead by the distance of this character from the end of "-- LINUX:"
					switch (ch)
					{
						case ' ':
							shift = 6;
							break;
						case '-':
							shift = 7;
							break;
						case 'I':
							shift = 4;
							break;
						case 'L':
							shift = 5;
							break;
						case 'N':
							shift = 3;
							break;
						case 'U':
							shift = 2;
							break;
						case 'X':
							shift = 1;
							break;
						default:
							shift = 9;
							break;
					}
					pos += shift;
					continue;
				}

				test = pos;
				if (t[--test] == 'X' &&
					t[--test] == 'U' &&
					t[--test] == 'N' &&
					t[--test] == 'I' &&
					t[--test] == 'L' &&
					t[--test] == ' ' &&
					t[--test] == '-' &&
					t[--test] == '-')
				{
					runtextpos = test;
					return true;
				}
				pos += 1;
			}

			runtextpos = runtextend; 
			return false;
		}
	protected override void InitTrackCount()
	{
		runtrackcount = 6; 
	}

	public RegScriptLinuxRunner241()
	{
	}
	
}

internal class RegScriptLinuxFactory241 : System.Text.RegularExpressions.RegexRunnerFactory 
{
	protected override System.Text.RegularExpressions.RegexRunner CreateInstance()
	{
		return new RegScriptLinuxRunner241();
	}
}
	
	/// <summary>
/// Matches a script line that holds a Linux-only command.
/// </summary>
/// <remarks>
/// A description of the regular expression:
///
/// [-][-]\x20LINUX\x3a(?&lt;LINUX&gt;.*?)[\x0d][\x0a]
///     Literal "-- LINUX:"
///     Group LINUX
///     any character other than: '\n' (10)
///     Between zero and unlimited (lazy) repetitions.
///     Carriage return
///     Line feed
///
/// </remarks>
public class RegScriptLinux : System.Text.RegularExpressions.Regex
{
	public RegScriptLinux()
	{
		pattern = "-- LINUX:(?'LINUX'.*?)\\r\\n";
		roptions = RegexOptions.Multiline;
		factory = new RegScriptLinuxFactory241();
		capnames = new Hashtable();
		capnames.Add("0", 0);
		capnames.Add("LINUX", 1);
		capslist = new String[]{"0", "LINUX"};	
		capsize = 2;
		InitializeReferences();
		
	}
}

}
