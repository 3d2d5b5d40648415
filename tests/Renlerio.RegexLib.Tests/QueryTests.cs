/*
 * Pins down the query token patterns: property and table references in braces, and the XML
 * attribute, value, comment and special-character tokens. Each test checks the named groups or
 * whole matches on a sample and then a text that must give no match.
 */
using Renlerio.RegexLib.Common.Query;
using Xunit;

namespace Renlerio.RegexLib.Tests
{
	public class QueryTests
	{
		[Fact]
		public void PropertyTokenSplitsCategoryAndProperty()
		{
			var r = new RegToken_Property();
			const string text = "{ [Main-1.Width] } x {CPQ:[.Height]}";
			// Spaces inside the braces and a "CPQ:" prefix are both allowed, and an empty category
			// yields "".
			Assert.Equal(new[] { "[Main-1.Width]", "[.Height]" }, Find.All(r, text, "FULLPROPID"));
			Assert.Equal(new[] { "Main-1", "" }, Find.All(r, text, "CATID"));
			Assert.Equal(new[] { "Width", "Height" }, Find.All(r, text, "PROPID"));
			// A missing closing bracket rejects the reference.
			Assert.DoesNotMatch(r, "{[Main.Width}");
		}

		[Fact]
		public void TableTokenReadsTypeNameAndUin()
		{
			var r = new RegToken_Table();
			const string text = "{list:[Colors]} {LOOKUP:[ Sizes ](uin) }";
			// The type keyword is case-insensitive, NAME drops the spaces inside the brackets, and
			// UIN is optional.
			Assert.Equal(new[] { "list", "LOOKUP" }, Find.All(r, text, "TYPE"));
			Assert.Equal(new[] { "Colors", "Sizes" }, Find.All(r, text, "NAME"));
			Assert.Equal(new[] { "", "(uin)" }, Find.All(r, text, "UIN"));
			Assert.DoesNotMatch(r, "{table:[Colors]}");
		}

		[Fact]
		public void XmlAttributeFindsNamesBeforeEquals()
		{
			var r = new RegToken_XmlAttribute();
			// "data-x " keeps its trailing space because the whitespace run is consumed before the
			// '=' lookahead.
			Assert.Equal(new[] { "id", "data-x " }, Find.All(r, "<item id=\"7\" data-x = 'y' />", "0"));
			Assert.DoesNotMatch(r, "<item />");
		}

		[Fact]
		public void XmlAttributeValueFindsQuotedValues()
		{
			var r = new RegToken_XmlAttributeValue();
			// Quotes of either kind are stripped from the value.
			Assert.Equal(new[] { "7", "Box" }, Find.All(r, "<item id=\"7\" name='Box' />", "0"));
			Assert.DoesNotMatch(r, "<item id=7 />");
		}

		[Fact]
		public void XmlCommentIsLazyAcrossLines()
		{
			var r = new RegToken_XmlComment();
			// Each comment ends at its first closing marker.
			Assert.Equal(new[] { "<!-- a -->", "<!--\r\nb\r\n-->" }, Find.All(r, "<!-- a --><x/><!--\r\nb\r\n-->", "0"));
			Assert.DoesNotMatch(r, "<!-- open");
		}

		[Fact]
		public void XmlSpecialCharsPreferLongerTokens()
		{
			var r = new RegToken_XmlSpecialChars();
			// "/>" and "</" come out as single tokens, while quotes and digits are skipped.
			Assert.Equal(new[] { "<", "=", "/>", "</", ">" }, Find.All(r, "<a x=\"1\"/></a>", "0"));
			Assert.DoesNotMatch(r, "plain text");
		}
	}
}
