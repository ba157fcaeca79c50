/*
 * Checks search-URL building for each engine, the domain regex and the user-agent string. Baidu,
 * Sogou and Soso queries are expected percent-encoded in GB2312; Google, Youdao and Bing in UTF-8,
 * as held in Gb and Utf8. Engines are given either as EngineName or as their Chinese name. An
 * undefined enum value gives "", while an unknown name throws ArgumentException.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using ClientBLL;
using Common;
using Xunit;

namespace ClientBLL.Tests
{
    public class UrlHelperTests
    {
        // 中国 in GB2312 is D6D0 B9FA; in UTF-8 E4B8AD E59BBD
        private const string Gb = "%d6%d0%b9%fa", Utf8 = "%e4%b8%ad%e5%9b%bd";

        [Fact]
        public void GetSearchUrl_EncodesGb2312ForBaiduSogouSoso()
        {
            // The GB2312 expectations depend on Encoding.Default being code page 936. Asserting it
            // first makes a wrong locale fail clearly.
            Assert.Equal(936, Encoding.Default.CodePage);
            // The space between words is encoded as "+".
            Assert.Equal("http://www.baidu.com/s?wd=" + Gb + "+seo", UrlHelper.GetSearchUrl("中国 seo", EngineName.百度));
            Assert.Equal("http://www.sogou.com/web?query=" + Gb, UrlHelper.GetSearchUrl("中国", "搜狗"));
            Assert.Equal("http://www.soso.com/q?w=" + Gb, UrlHelper.GetSearchUrl("中国", EngineName.搜搜));
            Assert.Equal("http://www.google.com.hk/search?q=" + Utf8 + "&hl=zh-CN", UrlHelper.GetSearchUrl("中国", EngineName.谷歌));
            Assert.Equal("http://www.youdao.com/search?q=" + Utf8, UrlHelper.GetSearchUrl("中国", "有道"));
            Assert.Equal("http://cn.bing.com/search?q=" + Utf8, UrlHelper.GetSearchUrl("中国", EngineName.必应));
            // 99 is not a defined EngineName, so the result is "".
            Assert.Equal("", UrlHelper.GetSearchUrl("中国", (EngineName)99));
        }

        [Fact]
        public void GetSearchUrlOfMaxRank_AsksForHundredResults()
        {
            // Baidu adds rn=100 and the rank as a fragment, so 37 becomes "#37". Sogou and Google
            // add num=100 and ignore the rank.
            Assert.Equal("http://www.baidu.com/s?wd=" + Gb + "&rn=100#37", UrlHelper.GetSearchUrlOfMaxRank("中国", "百度", 37));
            Assert.Equal("http://www.sogou.com/web?query=" + Gb + "&num=100", UrlHelper.GetSearchUrlOfMaxRank("中国", "搜狗", 5));
            Assert.Equal("http://www.google.com.hk/search?q=" + Utf8 + "&hl=zh-CN&num=100", UrlHelper.GetSearchUrlOfMaxRank("中国", "谷歌", 5));
            foreach (string name in new[] { "搜搜", "有道", "必应" })
            {
                // These three engines get no extra parameter, so the max-rank URL equals the plain
                // one.
                Assert.Equal(UrlHelper.GetSearchUrl("中国", name), UrlHelper.GetSearchUrlOfMaxRank("中国", name, 5));
            }
        }

        [Fact]
        public void UnknownEngineName_Throws()
        {
            // English engine names are not accepted.
            Assert.Throws<ArgumentException>(() => UrlHelper.GetSearchUrl("中国", "baidu"));
            Assert.Throws<ArgumentException>(() => UrlHelper.GetSearchUrlOfMaxRank("中国", "Bing", 1));
        }

        [Fact]
        public void GetUrlReg_MatchesLinksOfTheDomain()
        {
            string reg = UrlHelper.GetUrlReg("abc.com");
            Assert.Matches(reg, "http://abc.com");
            Assert.Matches(reg, "http://bbs.abc.com/a/b.html");
            Assert.DoesNotMatch(reg, "http://other.org/abc.com");
            // The pattern requires plain http, so an https link is not matched.
            Assert.DoesNotMatch(reg, "https://abc.com/");
        }

        [Fact]
        public void GetRandomUserAgent_IsFixedMsie8()
        {
            string ua = new UserAgent().GetRandomUserAgent();
            Assert.StartsWith("Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.2;", ua);
            // Two separate instances give the same string.
            Assert.Equal(ua, new UserAgent().GetRandomUserAgent());
        }
    }
}
