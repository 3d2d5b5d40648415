/*
 * Runs the TARGETDBTYPE marker search: FindFirstChar skips ahead to a candidate marker, then Go
 * checks it, tries CONFIG, WebConfigurator and DesignCenter in that order and requires CR LF. Undo
 * codes pushed on runtrack let Backtrack try the next name or give up.
 */
using System;
using System.Text.RegularExpressions;


namespace Renlerio.RegexLib.DbAdmin
{
	internal class RegScriptTargetDbTypeRunner227 : RegexRunner
	{
		/// <summary>
		/// Sixteen characters ending in ':' at index 15, which FindFirstChar relies on.
		/// </summary>
		private const string Marker = "-- TARGETDBTYPE:";

		private enum Step
		{
			Start,
			WebConfigurator,
			DesignCenter,
			Captured,
			Backtrack
		}

		/// <summary>
		/// Case-sensitive ordinal match of literal at pos; false when fewer than literal.Length
		/// characters remain.
		/// </summary>
		private static bool IsAt(string text, int pos, int end, string literal)
		{
			return literal.Length <= end - pos && String.CompareOrdinal(text, pos, literal, 0, literal.Length) == 0;
		}

		protected override void Go()
		{
			string text = this.runtext;
			int text_end = this.runtextend;
			int pos = this.runtextpos;
			int[] track = this.runtrack;
			int trackpos = this.runtrackpos;
			int[] stack = this.runstack;
			int stackpos = this.runstackpos;
			int tmp;
			Step step = Step.Start;

			while (true)
			{
				switch (step)
				{
					case Step.Start:
						// Bottom entry: code 0 restores the start position and returns with no
						// match.
						track[--trackpos] = pos;
						track[--trackpos] = 0;
						stack[--stackpos] = pos;
						track[--trackpos] = 1;
						if (!IsAt(text, pos, text_end, Marker)) { step = Step.Backtrack; break; }
						pos = pos + Marker.Length;
						// start of a capture
						stack[--stackpos] = pos;
						track[--trackpos] = 1;
						// Code 2 makes a failed CONFIG, or a failure after it, retry
						// WebConfigurator from the same position.
						track[--trackpos] = pos;
						track[--trackpos] = 2;
						if (!IsAt(text, pos, text_end, "CONFIG")) { step = Step.Backtrack; break; }
						pos = pos + 6;
						step = Step.Captured;
						break;

					case Step.WebConfigurator:
						track[--trackpos] = pos;
						track[--trackpos] = 3;
						if (!IsAt(text, pos, text_end, "WebConfigurator")) { step = Step.Backtrack; break; }
						pos = pos + 15;
						step = Step.Captured;
						break;

					case Step.DesignCenter:
						// Last alternative, so no undo code is pushed and a failure unwinds to
						// earlier entries.
						if (!IsAt(text, pos, text_end, "DesignCenter")) { step = Step.Backtrack; break; }
						pos = pos + 12;
						step = Step.Captured;
						break;

					case Step.Captured:
						tmp = stack[stackpos++];
						Capture(1, tmp, pos);
						track[--trackpos] = tmp;
						track[--trackpos] = 4;
						// The name must be followed directly by CR LF.
						if (!IsAt(text, pos, text_end, "\r\n")) { step = Step.Backtrack; break; }
						pos = pos + 2;
						tmp = stack[stackpos++];
						Capture(0, tmp, pos);
						track[--trackpos] = tmp;
						track[--trackpos] = 4;
						this.runtextpos = pos;
						return;

					case Step.Backtrack:
						this.runtrackpos = trackpos;
						this.runstackpos = stackpos;
						this.EnsureStorage();
						trackpos = this.runtrackpos;
						stackpos = this.runstackpos;
						track = this.runtrack;
						stack = this.runstack;

						switch (track[trackpos++])
						{
							case 1:
								stackpos++;
								break;
							case 2:
								pos = track[trackpos++];
								step = Step.WebConfigurator;
								break;
							case 3:
								pos = track[trackpos++];
								step = Step.DesignCenter;
								break;
							case 4:
								stack[--stackpos] = track[trackpos++];
								Uncapture();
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
			string text = this.runtext;
			int end = this.runtextend;
			// Examines the character aligned with the marker's final ':'; any other character
			// shifts so its last occurrence in the first 15 marker characters lines up, e.g. 'T'
			// last sits at index 11, so pos moves by 4, and a character absent from the marker
			// moves it by 16.
			int pos = this.runtextpos + 15;

			while (pos < end)
			{
				char ch = text[pos];
				if (ch != ':')
				{
					int last = Marker.LastIndexOf(ch, 14);
					pos += last < 0 ? Marker.Length : 15 - last;
					continue;
				}
				int start = pos - 15;
				// On a ':' the 15 characters before it must equal the rest of the marker; a match
				// puts runtextpos at the marker start.
				if (String.CompareOrdinal(text, start, Marker, 0, 15) == 0)
				{
					this.runtextpos = start;
					return true;
				}
				// A colon that does not complete the marker advances only one place.
				pos++;
			}

			// No marker found: runtextpos goes to the end and false ends the search.
			this.runtextpos = end;
			return false;
		}

		protected override void InitTrackCount() { this.runtrackcount = 9; }
	}


	internal class RegScriptTargetDbTypeFactory227 : RegexRunnerFactory
	{
		protected override RegexRunner CreateInstance()
		{
			return new RegScriptTargetDbTypeRunner227();
		}
	}
}
