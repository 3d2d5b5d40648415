/*
 * Pins down the template designer patterns: control directives, bracketed keywords, property
 * pairs, HTML units and prefixed control tags. Each test checks captures on a sample and then a
 * near miss that must not match.
 */
using Renlerio.RegexLib.TemplateDesigner;
using Xunit;

namespace Renlerio.RegexLib.Tests
{
	public class TemplateDesignerTests
	{
		[Fact]
		public void ControlHeadersTakeDirectivesWithTheirLineBreaks()
		{
			var r = new RegControlHeaders();
			// A trailing CRLF is included when present, and the directive keyword is accepted in
			// either case.
			Assert.Equal(new[] { "<%@ Control Language=\"C#\" %>\r\n", "<%@ register TagPrefix=\"r\" %>" },
				Find.All(r, "<%@ Control Language=\"C#\" %>\r\n<%@ register TagPrefix=\"r\" %><div/>", "0"));
			// Directives other than the two shown are not taken.
			Assert.DoesNotMatch(r, "<%@ Master %>");
		}

		[Fact]
		public void ControlKeyWordsFindBracketedNames()
		{
			var r = new RegControlKeyWords();
			Assert.Equal(new[] { "[Header]", "[Footer]" }, Find.All(r, "[Header] text [Footer]", "CONTROLNAME"));
			// A hyphen inside the brackets rejects the name.
			Assert.DoesNotMatch(r, "[my-control]");
		}

		[Fact]
		public void ControlPropertiesReadBareAndQuotedValues()
		{
			var r = new RegControlProperties();
			const string text = "Width=100 Text=\"Hello world\"";
			Assert.Equal(new[] { "Width", "Text" }, Find.All(r, text, "NAME"));
			// The quotes stay in a quoted VALUE.
			Assert.Equal(new[] { "100", "\"Hello world\"" }, Find.All(r, text, "VALUE"));
			// Spaces around '=' rule out a match.
			Assert.DoesNotMatch(r, "Width = 100");
		}

		[Fact]
		public void HtmlUnitNeedsAUnit()
		{
			var r = new RegHtmlUnit();
			const string text = "12.5PX 3em 50%";
			Assert.Equal(new[] { "12.5", "3", "50" }, Find.All(r, text, "VALUE"));
			// The unit keeps its original case, and '%' counts as a unit.
			Assert.Equal(new[] { "PX", "em", "%" }, Find.All(r, text, "UNIT"));
			// A space between number and unit gives no match.
			Assert.DoesNotMatch(r, "12 px");
		}

		[Fact]
		public void RenlerioControlsTakeSelfClosedAndClosedTags()
		{
			var r = new RegRenlerioControls();
			const string text = "<renlerio:Button Text=\"Go\" /><p/><RENLERIO:Label></renlerio:Label>";
			Assert.Equal(new[] { "Button", "Label" }, Find.All(r, text, "CONTROLNAME"));
			// A tag with no attributes yields an empty PROPERTIES value.
			Assert.Equal(new[] { " Text=\"Go\" ", "" }, Find.All(r, text, "PROPERTIES"));
			// A closed tag with content comes out before the self-closed one that follows it.
			Assert.Equal(new[] { "Label", "Button" }, Find.All(r, "<renlerio:Label>Hello world</renlerio:Label><renlerio:Button/>", "CONTROLNAME"));
			// Only the one tag prefix is accepted.
			Assert.DoesNotMatch(r, "<asp:Button />");
		}
	}
}
