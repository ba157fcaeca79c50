/*
 * Tests the string helpers of StringPlus: SQL quoting, cutting with an ending, URL encoding, regex
 * picking, MD5, full-width to half-width conversion and IP checks. GetIPAddress takes no arguments
 * and reads the current HttpContext. IpOf therefore builds a fake request that carries an
 * X-Forwarded-For value and a remote address, sets it as HttpContext.Current for one read, and
 * then clears it.
 */
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace Common.Tests
{
    public class StringPlusTests
    {
        // The host's part of an ASP.NET request: the X-Forwarded-For header and remote address.
        class Request : SimpleWorkerRequest
        {
            /// <summary>
            /// These are the values the overrides below report to HttpRequest.
            /// </summary>
            readonly string forwardedFor, remote;
            /// <summary>
            /// The base arguments give a root virtual path, a physical directory, a page, an empty
            /// query and an output that is thrown away.
            /// </summary>
            public Request(string forwardedFor, string remote) : base("/", "/tmp", "ip.aspx", "", TextWriter.Null)
            {
                this.forwardedFor = forwardedFor;
                this.remote = remote;
            }
            /// <summary>
            /// X-Forwarded-For is not one of the known headers, so it is handed over through the
            /// unknown-header list.
            /// </summary>
            public override string[][] GetUnknownRequestHeaders() { return new[] { new[] { "X-Forwarded-For", forwardedFor } }; }
            public override string GetRemoteAddress() { return remote; }
        }

        static string IpOf(string forwardedFor, string remote = "127.0.0.1")
        {
            // The context is set before the read and reset in finally, so no later test sees this
            // request.
            HttpContext.Current = new HttpContext(new Request(forwardedFor, remote));
            try { return StringPlus.GetIPAddress; }
            finally { HttpContext.Current = null; }
        }

        [Fact]
        public void StringHelpers_DoTheirJobs()
        {
            Assert.Equal("N'O''Neil'", StringPlus.SafeStrN("O'Neil"));
            // The ending counts toward the length: 4 gives "ab" plus "..".
            Assert.Equal("ab..", StringPlus.Left("abcdef", 4, ".."));
            // Each UTF-8 byte is percent-encoded in lower case, ASCII letters and the space
            // included.
            Assert.Equal("%e4%b8%ad%20%61", StringPlus.UrlEncode("中 a"));
            // Only the first match is returned.
            Assert.Equal("123", StringPlus.RegularInput(@"\d+", "ab 123 cd 45"));
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", StringPlus.MD5("abc"));
            // Counted in bytes with 2 per Chinese character: "中国" already fills 4, so the rest is
            // cut and "..." is added.
            Assert.Equal("中国...", StringPlus.stringformat("中国人abc", 4));
            Assert.True(StringPlus.IsIPAddress("192.168.1.10"));
            Assert.Equal("8.8.8.8", IpOf("10.0.0.1, 8.8.8.8"));
            Assert.Equal("ab c", StringPlus.GetHtmlText("<p>a<b>b</b> c</p>"));
            // Full-width letters, digits and comma and the ideographic space all become their
            // ASCII forms.
            Assert.Equal("AB1, ", StringPlus.FullCodeToHalfCode("ＡＢ１，　"));
            // Index 1 is past the end of a one-item array, so the result is "" and no exception is
            // thrown.
            Assert.Equal("", StringPlus.SafeArrayValue(new[] { "a" }, 1));
            Assert.Equal("a,b", StringPlus.DelLastComma("a,b,"));
            Assert.Equal("a,b", StringPlus.DelLastComma("a,b"));
        }

        [Fact]
        public void SqlSafeText_KeepsOnlyDigitsAndDoublesQuotes()
        {
            Assert.Equal("12", StringPlus.SafeInt("12"));
            // Anything that is not all digits becomes "0", and so does null.
            Assert.Equal("0", StringPlus.SafeInt("1 or 1=1"));
            Assert.Equal("0", StringPlus.SafeInt(null));
            // Whitespace-only input trims to "".
            Assert.Equal("", StringPlus.SafeStr("  "));
            // Each quote is doubled, so two quotes become four.
            Assert.Equal("a''''b", StringPlus.SafeStr("a''b"));
        }

        [Fact]
        public void Left_WithEndString()
        {
            // After trimming, "abc" is shorter than 10, so no ending is added.
            Assert.Equal("abc", StringPlus.Left(" abc ", 10, ".."));
            // A null ending falls back to "…", one character, so "abc…" is 4 long.
            Assert.Equal("abc…", StringPlus.Left("abcdef", 4, null));
            Assert.Equal("", StringPlus.Left((object)null, 4, ".."));
            // The two-argument overload cuts with no ending.
            Assert.Equal("abc", StringPlus.Left("abcdef", 3));
            // A length of 0 leaves the text whole.
            Assert.Equal("abc", StringPlus.Left("abc", 0));
        }

        [Fact]
        public void RegexPick_AndByteLengthCut()
        {
            Assert.Equal("", StringPlus.RegularInput(@"\d+", "abc"));
            // All matches come back in a non-generic collection, so Cast<string> is needed to
            // compare them.
            Assert.Equal(new[] { "123", "45" }, StringPlus.RegularsInput(@"\d+", "ab 123 cd 45").Cast<string>());
            Assert.Equal("ab中", StringPlus.stringformat("ab中", 4));
            // "abcd" fills 4 bytes first, so the cut comes before "e" and "中".
            Assert.Equal("abcd...", StringPlus.stringformat("abcde中", 4));
        }

        [Fact]
        public void IpChecks_AndForwardedForFallbacks()
        {
            Assert.False(StringPlus.IsIPAddress(null));
            // Only exactly four dotted parts pass.
            Assert.False(StringPlus.IsIPAddress("1.2.3"));
            Assert.False(StringPlus.IsIPAddress("1.2.3.4.5"));
            Assert.Equal("1.2.3.4", IpOf("1.2.3.4"));
            Assert.Equal("5.6.7.8", IpOf(null, "5.6.7.8"));
            // "unknown", a malformed address or a list of only private ones all fall back to the
            // remote address.
            Assert.Equal("5.6.7.8", IpOf("unknown", "5.6.7.8"));
            Assert.Equal("5.6.7.8", IpOf("1.2.3.x", "5.6.7.8"));
            Assert.Equal("5.6.7.8", IpOf("10.0.0.1, 192.168.0.2", "5.6.7.8"));
        }

        [Fact]
        public void SafeArrayValue_OutOfRangeOrNull_GivesEmpty()
        {
            Assert.Equal("b", StringPlus.SafeArrayValue(new[] { "a", "b" }, 1));
            Assert.Equal("", StringPlus.SafeArrayValue(null, 0));
            Assert.Equal("", StringPlus.SafeArrayValue(new[] { "a" }, -1));
        }
    }
}
