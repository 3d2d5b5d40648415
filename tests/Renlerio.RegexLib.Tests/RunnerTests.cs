/*
 * Cross-checks runner-backed Regex classes from every namespace against an interpreted Regex built
 * from the same pattern and options. Show renders each match as group names with the index and
 * length of every capture, and Same compares those renderings for a full Matches scan and for a
 * Match from every later start position. The inputs for each class target case folding,
 * boundaries, line endings, empty text and long repetitions.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Renlerio.RegexLib.Common;
using Renlerio.RegexLib.Common.Query;
using Renlerio.RegexLib.ConfigEditor;
using Renlerio.RegexLib.DbAdmin;
using Renlerio.RegexLib.WebConfig;
using Xunit;

namespace Renlerio.RegexLib.Tests
{
	// Each runner-backed class against the framework's interpreter on the same pattern and options.
	public class RunnerTests
	{
		static string Show(Match m)
		{
			// Uses positions rather than values, and lists every capture, so repeated groups are
			// compared capture by capture.
			return string.Join(" ", m.Groups.Cast<Group>().Select(g =>
				g.Name + "=" + string.Join(",", g.Captures.Select(c => c.Index + ":" + c.Length))));
		}

		static void Same(Regex r, params string[] texts)
		{
			// Relies on ToString and Options returning the pattern and options the class set.
			var oracle = new Regex(r.ToString(), r.Options);
			foreach (string text in texts)
			{
				Assert.Equal(oracle.Matches(text).Select(Show), r.Matches(text).Select(Show));
				// Starts run up to text.Length itself, so matching at the very end is covered;
				// start 0 is already covered by Matches, and for "" only Matches runs.
				for (int start = 1; start <= text.Length; start++)
					Assert.Equal(Show(oracle.Match(text, start)), Show(r.Match(text, start)));
			}
		}

		[Fact]
		public void XmlAttribute()
		{
			// Covers tab and newline before '=', dashes at either end of a name, and a non-ASCII
			// letter.
			Same(new RegToken_XmlAttribute(), "<x Data-Id \t\n= \"1\" b=2>", "-x=1 x-=1 x- =1", "é=1 a b", "");
		}

		[Fact]
		public void XmlAttributeValue()
		{
			Same(new RegToken_XmlAttributeValue(), "a=\"1\" b='2' c=\"\"", "\"a=b\" 'x", "'\"'", "");
		}

		[Fact]
		public void AzureSqlServerInstance()
		{
			Same(new RegAzureSqlServerInstance(), " A.DATABASE.WINDOWS.NET,1433 \n", "a.database.windows.net.database.windows.net",
				"a.database.windows.net,\n", "a.database.windows.net\n\n", "x a.database.windows.net", "");
		}

		[Fact]
		public void TwoColumnPropSpec()
		{
			// Builds 40 braced entries so the repeated group produces a long list of captures to
			// compare.
			string many = "{" + string.Join(", ", Enumerable.Range(0, 40).Select(i => "P" + i + ":{a" + i + ";b" + i + "}")) + "}";
			Same(new RegTwoColumnPropSpec(), many, "{A:{1;2},B:{;}}\n", "{}", "{A:B:{1;2}}", "{A:{1;2}", "L;R}", "{A:{1;2}}\n\n", "");
		}

		[Fact]
		public void JavascriptComment()
		{
			Same(new RegJavascriptComment(), "/* a\n*/ /* b */", "/**/", "/* a * b */", "x/* a */");
		}

		[Fact]
		public void ScriptCommandTimeout()
		{
			// Covers two headers with text between them, an LF-only line, a lowercase prefix, no
			// digits and a digit run followed by a letter.
			Same(new RegScriptCommandTimeout(), "-- COMMANDTIMEOUT:30\r\nx-- COMMANDTIMEOUT:5\r\n", "-- COMMANDTIMEOUT:30\n",
				"-- commandtimeout:30\r\n", "-- COMMANDTIMEOUT:\r\n-- COMMANDTIMEOUT:12a\r\n");
		}

		[Fact]
		public void ScriptLinux()
		{
			Same(new RegScriptLinux(), "-- LINUX:ls\r\n-- LINUX:\r\n", "-- LINUX:a\r\rb\r\n", "-- LINUX:a\nb\r\n", "-- LINUX:ls", "-- linux:ls\r\n");
		}

		[Fact]
		public void ScriptTargetDbType()
		{
			Same(new RegScriptTargetDbType(), "-- TARGETDBTYPE:CONFIG\r\n-- TARGETDBTYPE:WebConfigurator\r\n-- TARGETDBTYPE:DesignCenter\r\n",
				"-- TARGETDBTYPE:Web\r\n", "-- TARGETDBTYPE:DesignCenter\n", "-- TARGETDBTYPE:config\r\n");
		}

		[Fact]
		public void StringsCulture()
		{
			Same(new RegStringsCulture(), "/x/Strings.ashx/en-US", "STRINGS.ASHX/de\n", "StringsXashx/fr_1", "strings.ashx/en US",
				"Strings.ashx/en\n\n", "Strings.ashx/");
		}

		[Fact]
		public void StringsReader()
		{
			Same(new RegStringsReader(), "A b\r\n  C\td e  \r\nF g\n", "\r\n\r\nK v", "K\r\nv", "K \r\n", " é  ü", "");
		}

		[Fact]
		public void OptionPickerFilter()
		{
			// Exercises ranges, null checks, comparisons, quoting and malformed endings of the
			// filter syntax in one call.
			Same(new RegOptionPickerFilter(), "BETWEEN -1.5 AND 5", "x BETWEEN 1 AND 2x", "1 TO 2.25", "between \"a b\" and c",
				"BETWEEN 1.x AND 2y", "BETWEEN \"\" AND x", "BETWEEN a AND \"b", "\"a\"b TO c\n", "a to b c", "\"a\" TO \"b\"\n", "BETWEEN 1 AND",
				"IS NULL", "isnull", "IS NOT NULL", "<>NULL", "NOT \"\"", "IS  NULL",
				"AND a", "or b", "NOT c", "ANDc", "+ d", "-e", "-5", "- 5", "= 1", "<> 2", "<=3", ">= 4", "> 5", "<", "<>",
				"\"quoted value\" \"\" \"open");
		}
	}
}
