/*
 * Pins down each script-header pattern in the DbAdmin namespace against one text holding two
 * complete scripts. The second script leaves AZURE, ELASTICPOOL and LINUX empty and uses versions
 * the patterns treat differently, so each test checks both a normal and an edge value. Every test
 * also gives a near miss that must not match, most often a wrong line ending or casing.
 */
using Renlerio.RegexLib.DbAdmin;
using Xunit;

namespace Renlerio.RegexLib.Tests
{
	public class DbAdminTests
	{
		// Two upgrade scripts one after the other, each with CRLF header lines.
		const string Scripts =
			"-- CAPTION:Add order index\r\n-- AZURE:yes\r\n-- ELASTICPOOL:pool1\r\n-- OUTLOOKCLIENT:no\r\n" +
			"-- COMMANDTIMEOUT:600\r\n-- LINUX:chmod +x run.sh\r\n-- MINDBVERSION:2008\r\n-- MAXDBVERSION:2012\r\n" +
			"-- MINOSVERSION:6.1\r\n-- TARGETDBTYPE:CONFIG\r\n" +
			"-- SCRIPTBLOCK\r\nCREATE INDEX IX_Order ON Orders(Id)\r\n-- ENDSCRIPTBLOCK\r\n" +
			"-- CAPTION:Drop old view\r\n-- AZURE:\r\n-- ELASTICPOOL:\r\n-- OUTLOOKCLIENT:yes\r\n" +
			"-- COMMANDTIMEOUT:30\r\n-- LINUX:\r\n-- MINDBVERSION:2012\r\n-- MAXDBVERSION:2014\r\n" +
			"-- MINOSVERSION:10.0\r\n-- TARGETDBTYPE:DesignCenter\r\n" +
			"-- SCRIPTBLOCK\r\nDROP VIEW OldOrders\r\n-- ENDSCRIPTBLOCK\r\n";

		[Fact]
		public void AzureReadsEachHeader()
		{
			var r = new RegScriptAzure();
			// An empty header value still matches, giving "" for the second script.
			Assert.Equal(new[] { "yes", "" }, Find.All(r, Scripts, "AZURE"));
			// A header ending in a bare '\n' is rejected, so CRLF is required.
			Assert.DoesNotMatch(r, "-- AZURE:yes\n");
		}

		[Fact]
		public void BlockTakesEachBlockLazily()
		{
			var r = new RegScriptBlock();
			// Each block stops at its own ENDSCRIPTBLOCK, and the CRLFs right after the opening
			// marker and before the closing one stay in the group.
			Assert.Equal(new[] { "\r\nCREATE INDEX IX_Order ON Orders(Id)\r\n", "\r\nDROP VIEW OldOrders\r\n" }, Find.All(r, Scripts, "SCRIPTBLOCK"));
			// Without a closing marker there is no match.
			Assert.DoesNotMatch(r, "-- SCRIPTBLOCK\r\nSELECT 1\r\n");
		}

		[Fact]
		public void CaptionReadsEachHeader()
		{
			var r = new RegScriptCaption();
			Assert.Equal(new[] { "Add order index", "Drop old view" }, Find.All(r, Scripts, "CAPTION"));
			// Header names are case-sensitive.
			Assert.DoesNotMatch(r, "-- Caption:Add order index\r\n");
		}

		[Fact]
		public void CommandTimeoutReadsDigits()
		{
			var r = new RegScriptCommandTimeout();
			// Matches the digits-then-CRLF check in RegScriptCommandTimeoutRunner225.
			Assert.Equal(new[] { "600", "30" }, Find.All(r, Scripts, "COMMANDTIMEOUT"));
			Assert.DoesNotMatch(r, "-- COMMANDTIMEOUT:600\n");
		}

		[Fact]
		public void ElasticPoolReadsEachHeader()
		{
			var r = new RegScriptElasticPool();
			Assert.Equal(new[] { "pool1", "" }, Find.All(r, Scripts, "ELASTICPOOL"));
			// A header with no line ending at all is rejected.
			Assert.DoesNotMatch(r, "-- ELASTICPOOL:pool1");
		}

		[Fact]
		public void LinuxReadsEachCommand()
		{
			var r = new RegScriptLinux();
			Assert.Equal(new[] { "chmod +x run.sh", "" }, Find.All(r, Scripts, "LINUX"));
			// Lines ending in '\n' or nothing are not accepted as commands.
			Assert.DoesNotMatch(r, "-- LINUX:ls\n-- LINUX:pwd");
		}

		[Fact]
		public void MaxDbVersionTakesKnownYearsOnly()
		{
			var r = new RegScriptMaxDbVersion();
			Assert.Equal(new[] { "2012", "2014" }, Find.All(r, Scripts, "MAXDBVERSION"));
			// 2016 is outside the accepted years for both MAX and MIN.
			Assert.DoesNotMatch(r, "-- MAXDBVERSION:2016\r\n");
		}

		[Fact]
		public void MinDbVersionTakesKnownYearsOnly()
		{
			var r = new RegScriptMinDbVersion();
			Assert.Equal(new[] { "2008", "2012" }, Find.All(r, Scripts, "MINDBVERSION"));
			Assert.DoesNotMatch(r, "-- MINDBVERSION:2016\r\n");
		}

		[Fact]
		public void MinOsVersionTakesOneDigitEachSide()
		{
			var r = new RegScriptMinOsVersion();
			// The second script's "10.0" is skipped because the major part has two digits.
			Assert.Equal(new[] { "6.1" }, Find.All(r, Scripts, "MINOSVERSION"));
			Assert.DoesNotMatch(r, "-- MINOSVERSION:10.0\r\n");
		}

		[Fact]
		public void OutlookClientReadsEachHeader()
		{
			var r = new RegScriptOutlookClient();
			Assert.Equal(new[] { "no", "yes" }, Find.All(r, Scripts, "OUTLOOKCLIENT"));
			// The space after "--" is required.
			Assert.DoesNotMatch(r, "--OUTLOOKCLIENT:no\r\n");
		}

		[Fact]
		public void PatternTakesTheRestOfTheText()
		{
			var r = new RegScriptPattern();
			// SCRIPT runs from just after the marker to the end of the text, CRLFs included.
			Assert.Equal(new[] { "\r\nSELECT 1\r\nGO\r\n" }, Find.All(r, "-- CAPTION:x\r\n-- SCRIPT\r\nSELECT 1\r\nGO\r\n", "SCRIPT"));
			// The marker must be upper case.
			Assert.DoesNotMatch(r, "-- script\r\nSELECT 1");
		}

		[Fact]
		public void TargetDbTypeTakesKnownTypesOnly()
		{
			var r = new RegScriptTargetDbType();
			Assert.Equal(new[] { "CONFIG", "DesignCenter" }, Find.All(r, Scripts, "TARGETDBTYPE"));
			// A third accepted value, checked on its own line.
			Assert.Equal(new[] { "WebConfigurator" }, Find.All(r, "-- TARGETDBTYPE:WebConfigurator\r\n", "TARGETDBTYPE"));
			// Neither an LF-only line nor a lowercase type matches.
			Assert.DoesNotMatch(r, "-- TARGETDBTYPE:DesignCenter\n-- TARGETDBTYPE:config\r\n");
		}
	}
}
