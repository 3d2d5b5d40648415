/*
 * Pins down the matching behaviour of the general-purpose patterns in the Common namespace, one
 * test per class. Each test checks the named groups on a typical input and then at least one near
 * miss that must not match at all, so both what is captured and what is rejected are fixed.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Renlerio.RegexLib.Common;
using Xunit;

namespace Renlerio.RegexLib.Tests
{
	/// <summary>
	/// Expected lists come from the Find.All helper for a named group, or from Match and Groups
	/// directly.
	/// </summary>
	public class CommonTests
	{
		[Fact]
		public void AzureSqlServerInstanceSplitsServerAndPort()
		{
			var r = new RegAzureSqlServerInstance();
			Match m = r.Match(" shop.database.windows.net,1433 \n");
			// The surrounding spaces and newline are not part of FULLNAME.
			Assert.Equal("shop.database.windows.net,1433", m.Groups["FULLNAME"].Value);
			Assert.Equal("shop.database.windows.net", m.Groups["SERVER"].Value);
			Assert.Equal("1433", m.Groups["PORT"].Value);
			// Holds both when the mixed-case name does not match and when it matches without a
			// port, since a failed match reports every group as unsuccessful.
			Assert.False(r.Match("Shop.Database.Windows.Net").Groups["PORT"].Success);
			// A semicolon in place of the comma rules out any match.
			Assert.DoesNotMatch(r, "shop.database.windows.net;1433");
		}

		[Fact]
		public void ExtractSimpleTypeNameStopsBeforeVersion()
		{
			var r = new RegExtractSimpleTypeName();
			// The captured name stops before ", Version", and the shorter text below fails, so
			// that trailing part is required.
			Assert.Equal(new[] { "System.String, mscorlib" }, Find.All(r, "System.String, mscorlib, Version=4.0.0.0, Culture=neutral", "TYPENAME"));
			Assert.DoesNotMatch(r, "System.String, mscorlib");
		}

		[Fact]
		public void FullUrlFindsTheDomain()
		{
			var r = new RegFullUrl();
			// The port and path are left out of DOMAIN; the next line accepts an upper-case scheme
			// and a host without dots.
			Assert.Equal(new[] { "shop.example.com" }, Find.All(r, "https://shop.example.com:8443/cart/view", "DOMAIN"));
			Assert.Equal(new[] { "localhost" }, Find.All(r, "HTTP://localhost", "DOMAIN"));
			// Only the listed schemes count; ftp gives no match.
			Assert.DoesNotMatch(r, "ftp://shop.example.com/");
		}

		[Fact]
		public void GuidFindsEachGuidInAnyCase()
		{
			var r = new RegGuid();
			// Both cases are found in one text, separated by a comma and space.
			Assert.Equal(new[] { "3F2504E0-4F89-11D3-9A0C-0305E82C3301", "6fa459ea-ee8a-3ca4-894e-db77e160355e" },
				Find.All(r, "ids 3F2504E0-4F89-11D3-9A0C-0305E82C3301, 6fa459ea-ee8a-3ca4-894e-db77e160355e", "GUID"));
			// The last group here has 11 hex digits instead of 12, so nothing matches.
			Assert.DoesNotMatch(r, "3F2504E0-4F89-11D3-9A0C-0305E82C330");
		}

		[Fact]
		public void IdentifierTrimsWhitespace()
		{
			var r = new RegIdentifier();
			// Leading and trailing whitespace is trimmed from ID, and hyphen and underscore stay
			// in.
			Assert.Equal(new[] { "order-item_2" }, Find.All(r, "  order-item_2 \n", "ID"));
			// Even though each word alone looks like an identifier, an inner space gives no match
			// anywhere.
			Assert.DoesNotMatch(r, "order item");
		}

		[Fact]
		public void NonWhitespaceSplitsWords()
		{
			var r = new RegNonWhitespace();
			// Spaces, tabs and CRLF all separate words, and "*" counts as one.
			Assert.Equal(new[] { "SELECT", "*", "FROM", "t" }, Find.All(r, "SELECT *\tFROM\r\n t", "0"));
			Assert.DoesNotMatch(r, " \t\r\n");
		}

		[Fact]
		public void RootUrlTakesOnlyTheRoot()
		{
			var r = new RegRootUrl();
			// A port and trailing slash are allowed, and the next line shows the slash is
			// optional.
			Assert.Matches(r, "http://localhost:8080/");
			Assert.Matches(r, "HTTPS://shop.example.com");
			// Any path after the host rejects the whole URL.
			Assert.DoesNotMatch(r, "http://localhost/app");
		}

		[Fact]
		public void SqlIdentifierCapturesFirstAndLaterParts()
		{
			var r = new RegSqlIdentifier();
			Match m = r.Match("[MyServer].[MyDatabase].[dbo].[MyTable]");
			Assert.Equal("[MyServer]", m.Groups[1].Value);
			// Group 2 holds one capture per later part, read through Captures rather than Value.
			Assert.Equal(new[] { "[MyDatabase]", "[dbo]", "[MyTable]" }, m.Groups[2].Captures.Select(c => c.Value));
			// Leading at-signs and underscores are accepted; a leading digit is not.
			Assert.Matches(r, "@@_UnderScore");
			Assert.DoesNotMatch(r, "9Lives");
			// Four dotted parts match above, five here do not.
			Assert.DoesNotMatch(r, "a.b.c.d.e");
		}

		[Fact]
		public void SqlMultiLineCommentSpansLines()
		{
			var r = new RegSqlMultiLineComment();
			// The second comment spans a CRLF and is returned whole.
			Assert.Equal(new[] { "/* a */", "/* b\r\n c */" }, Find.All(r, "/* a */ SELECT 1 /* b\r\n c */", "0"));
			Assert.DoesNotMatch(r, "/* open");
		}

		[Fact]
		public void SqlParamTokenTakesOneOrTwoDigits()
		{
			var r = new RegSqlParamToken();
			// "@3x" and "e@4" are skipped: a letter after the digits or before the '@' rules a
			// token out.
			Assert.Equal(new[] { "1", "12", "29" }, Find.All(r, "a = @1 AND b = @12 OR c = @29 OR d = @3x OR e@4", "SQLVALUE"));
			// 29 is accepted above but 30 is not, and a name after '@' is not a parameter.
			Assert.DoesNotMatch(r, "@30 @user");
		}

		[Fact]
		public void SqlSingleLineCommentRunsToTheLineEnd()
		{
			var r = new RegSqlSingleLineComment();
			// The match keeps the '\r' but stops before '\n', and the last comment runs to the end
			// of the text.
			Assert.Equal(new[] { "-- one\r", "-- two" }, Find.All(r, "SELECT 1 -- one\r\nSELECT 2 -- two", "0"));
			Assert.DoesNotMatch(r, "SELECT 3 - 1");
		}

		[Fact]
		public void TokenStringFindsTokensAndData()
		{
			var r = new RegTokenString();
			const string text = "Hi {$User}, total $total[0.00]";
			Assert.Equal(new[] { "$User", "$total" }, Find.All(r, text, "TOKEN"));
			// DATA is empty for a token without brackets, so both lists line up one entry per
			// token.
			Assert.Equal(new[] { "", "0.00" }, Find.All(r, text, "DATA"));
			// A digit after '$' is not a token.
			Assert.DoesNotMatch(r, "costs $5");
		}

		[Fact]
		public void TwoColumnPropSpecReadsBothForms()
		{
			var r = new RegTwoColumnPropSpec();
			Match m = r.Match("{Color:{Red;Blue}, Size:{S;XL}}");
			// The braced form repeats, giving one capture per property in PROP, FIRST and SECOND.
			Assert.Equal(new[] { "Color", "Size" }, m.Groups["PROP"].Captures.Select(c => c.Value));
			Assert.Equal(new[] { "Red", "S" }, m.Groups["FIRST"].Captures.Select(c => c.Value));
			Assert.Equal(new[] { "Blue", "XL" }, m.Groups["SECOND"].Captures.Select(c => c.Value));
			// The bare form without braces fills FIRST and SECOND once.
			m = r.Match("Left;Right");
			Assert.Equal("Left", m.Groups["FIRST"].Value);
			Assert.Equal("Right", m.Groups["SECOND"].Value);
			// A missing outer closing brace rejects the text, even though "Red;Blue" inside it
			// looks like the bare form.
			Assert.DoesNotMatch(r, "{Color:{Red;Blue}");
		}
	}
}
