/*
 * Pins down the web configurator patterns: client codes, postback arguments, option-picker
 * filters, property references, request names, rule premises, escaped HTML tags, culture paths,
 * string tables and tooltip tokens. Most tests read named groups across every match of one sample,
 * and each ends with a text that must give no match.
 */
using System.Linq;
using Renlerio.RegexLib.WebConfig;
using Xunit;

namespace Renlerio.RegexLib.Tests
{
	public class WebConfigTests
	{
		[Fact]
		public void ClientCodePropertySplitsFixedWidths()
		{
			var r = new RegClientCode_Property();
			// The code splits at fixed widths of 4, 4 and 3 characters, and the lowercase prefix
			// is accepted.
			Assert.Equal(new[] { "0012", "A001", "003" }, new[] { "PROPID", "OPTIONID", "INSTANCEID" }.Select(g => r.Match("pc0012A001003").Groups[g].Value));
			// Only the one prefix is accepted, in either case.
			Assert.DoesNotMatch(r, "PX0012A001003");
		}

		[Fact]
		public void ConfigPostbackReadsEachKind()
		{
			var r = new RegConfigPostback();
			// Each postback kind fills different groups; RECALC is taken as the clientId itself.
			Assert.Equal("42", r.Match("M42").Groups["clientId"].Value);
			Assert.Equal("0012", r.Match("PC0012X9").Groups["propId"].Value);
			Assert.Equal("X9", r.Match("PC0012X9").Groups["clientId"].Value);
			Assert.Equal("RECALC", r.Match("RECALC").Groups["clientId"].Value);
			Assert.DoesNotMatch(r, "s100");
			// A text that only contains "C42" after other letters gives no match.
			Assert.DoesNotMatch(r, "xxC42");
		}

		[Fact]
		public void LineItemIdTakesDigits()
		{
			var r = new RegLineItemId();
			Assert.Equal(new[] { "42" }, Find.All(r, "C42:LNK", "LINEITEMID"));
			// Anything after "LNK" rejects the text.
			Assert.DoesNotMatch(r, "C42:LNK2");
		}

		[Fact]
		public void OptionPickerFilterReadsRangesNullChecksAndComparisons()
		{
			var r = new RegOptionPickerFilter();
			var m = r.Match("BETWEEN -1.5 AND 5");
			// A negative decimal bound is accepted, and RANGE spans the whole expression.
			Assert.Equal(new[] { "BETWEEN -1.5 AND 5", "-1.5", "5" }, new[] { "RANGE", "V1", "V2" }.Select(g => m.Groups[g].Value));
			m = r.Match("\"a b\" to \"c d\"");
			// A lowercase "to" is accepted and quotes are removed from the bounds.
			Assert.Equal(new[] { "a b", "c d" }, new[] { "V1", "V2" }.Select(g => m.Groups[g].Value));
			m = r.Match("IS NOT NULL");
			// NEGNULL captures only the "NOT" of a negated null check.
			Assert.Equal(new[] { "IS NOT NULL", "NOT" }, new[] { "NULL", "NEGNULL" }.Select(g => m.Groups[g].Value));
			const string list = ">= 10 OR \"red box\" -blue";
			// The list splits into three comparisons; the first has no logical prefix, and only it
			// has an operator.
			Assert.Equal(new[] { ">= 10", "OR \"red box\"", "-blue" }, Find.All(r, list, "COMPARISON"));
			Assert.Equal(new[] { "", "OR", "-" }, Find.All(r, list, "LOGICAL"));
			Assert.Equal(new[] { ">=", "", "" }, Find.All(r, list, "OPERATOR"));
			// OPERAND drops the quotes around "red box".
			Assert.Equal(new[] { "10", "red box", "blue" }, Find.All(r, list, "OPERAND"));
			// Whitespace alone gives no match.
			Assert.DoesNotMatch(r, " \t");
		}

		[Fact]
		public void PropertyReadsCategoryAndProperty()
		{
			var r = new RegProperty();
			const string text = "[Main . Width] + [.Height]";
			// Spaces around the dot are allowed, and an empty category yields "".
			Assert.Equal(new[] { "Main", "" }, Find.All(r, text, "CATID"));
			Assert.Equal(new[] { "Width", "Height" }, Find.All(r, text, "PROPID"));
			// An empty property part rejects the reference.
			Assert.DoesNotMatch(r, "[Main.]");
		}

		[Fact]
		public void RequestValidatorNamesTheRequest()
		{
			var r = new RegRequestValidator();
			// Empty text counts as a UI change rather than a failed match.
			Assert.True(r.Match("").Groups["UICHANGE"].Success);
			Assert.True(r.Match("?saving").Groups["SAVINGTRANSITION"].Success);
			Assert.True(r.Match("?init").Groups["INIT"].Success);
			Assert.True(r.Match("?initChild").Groups["INITCHILD"].Success);
			Assert.True(r.Match("?getCategoryHtml").Groups["GETCATEGORYHTML"].Success);
			Assert.True(r.Match("?sort").Groups["SORT"].Success);
			Assert.True(r.Match("?home").Groups["HOME"].Success);
			// Request names are case-sensitive.
			Assert.DoesNotMatch(r, "?Init");
		}

		[Fact]
		public void RulePremiseSplitsTokens()
		{
			var r = new RegRulePremise();
			// Parentheses, each prefixed condition and the logical words come out as separate
			// tokens, and "and" may be lowercase.
			Assert.Equal(new[] { "(", "S:Color=Red", "and", "C:Size>=10", ")", "OR", "NOT", "F:flag" },
				Find.All(r, "(S:Color=Red and C:Size>=10) OR NOT F:flag", "0"));
			// An unknown prefix rejects the condition.
			Assert.DoesNotMatch(r, "X:Size=1");
		}

		[Fact]
		public void SafeHtmlTagTakesAllowedTagsOnly()
		{
			var r = new RegSafeHtmlTag();
			// Tags are read between escaped brackets, TAG keeps the slash and inner space, and
			// case is kept.
			Assert.Equal(new[] { "b", "/b", "BR /" }, Find.All(r, "&lt;b&gt;bold&lt;/b&gt;&lt;BR /&gt;", "TAG"));
			// Tags outside the allowed set give no match.
			Assert.DoesNotMatch(r, "&lt;script&gt;");
		}

		[Fact]
		public void StringsCultureTakesTheCultureAtTheEnd()
		{
			var r = new RegStringsCulture();
			// The file name is accepted in lowercase too.
			Assert.Equal(new[] { "en-US" }, Find.All(r, "/app/strings.ashx/en-US", "CULTURE"));
			// A query string after the culture rejects it, so the culture must end the text.
			Assert.DoesNotMatch(r, "/app/Strings.ashx/en-US?v=2");
		}

		[Fact]
		public void StringsReaderReadsKeyValueLines()
		{
			var r = new RegStringsReader();
			const string text = "Title  Order form\r\n  Save\tSave now\r\n";
			// Two spaces or a tab separate key and value, and leading whitespace is skipped.
			Assert.Equal(new[] { "Title", "Save" }, Find.All(r, text, "KEY"));
			Assert.Equal(new[] { "Order form", "Save now" }, Find.All(r, text, "VALUE"));
			// An '=' separator is not accepted.
			Assert.DoesNotMatch(r, "Title=Order form");
		}

		[Fact]
		public void TooltipTokenNamesEachKind()
		{
			var r = new RegTooltipToken();
			const string text = "$option:image $Option:LongDesc $uistring:HELP[1,2] $proplabel:Old $prop:label:Size $prop:calcvalue:Main.Width";
			// Single throws unless exactly one kind group succeeds per match, so this also checks
			// the kinds exclude each other; the second token shows a capitalised name is accepted.
			var kinds = r.Matches(text).Select(m => new[] { "OPTIONIMAGE", "OPTIONLONGDESC", "UISTRING", "PROPLABELOLD", "PROPLABEL", "PROPCALCVALUE" }.Single(g => m.Groups[g].Success));
			Assert.Equal(new[] { "OPTIONIMAGE", "OPTIONLONGDESC", "UISTRING", "PROPLABELOLD", "PROPLABEL", "PROPCALCVALUE" }, kinds);
			// TOKEN and PARAMS are empty for kinds that take none, keeping one entry per match.
			Assert.Equal(new[] { "", "", "HELP", "Old", "Size", "" }, Find.All(r, text, "TOKEN"));
			Assert.Equal(new[] { "", "", "1,2", "", "", "" }, Find.All(r, text, "PARAMS"));
			// Only the sixth match, the calcvalue token, fills CATID and PROPID.
			Assert.Equal(new[] { "Main", "Width" }, new[] { "CATID", "PROPID" }.Select(g => r.Matches(text)[5].Groups[g].Value));
			// A prop token without a sub-kind gives no match.
			Assert.DoesNotMatch(r, "$prop:size");
		}
	}
}
