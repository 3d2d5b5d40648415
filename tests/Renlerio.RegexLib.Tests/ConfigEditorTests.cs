/*
 * Checks that RegJavascriptComment is factory-backed and reads only a comment at the very start.
 */
using Renlerio.RegexLib.ConfigEditor;
using Xunit;

namespace Renlerio.RegexLib.Tests
{
	public class ConfigEditorTests
	{
		class Probe : RegJavascriptComment
		{
			public object Factory => factory;
		}

		[Fact]
		public void JavascriptCommentReadsTheLeadingCommentThroughItsRunner()
		{
			var r = new Probe();
			Assert.Equal("RegJavascriptCommentFactory202", r.Factory.GetType().Name);
			// Only the leading comment is returned; a later comment is ignored.
			Assert.Equal(new[] { " Config\r\n v2 " }, Find.All(r, "/* Config\r\n v2 */\nvar x; /* more */", "DATA"));
			Assert.DoesNotMatch(r, "var x; /* late */");
		}
	}
}
