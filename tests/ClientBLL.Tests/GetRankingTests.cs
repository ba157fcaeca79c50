/*
 * Tests UrlHelper.GetRanking and the engine classes on hand-built result pages, plus RequestPlus's
 * root-domain and matching rules. Page writes a count paragraph followed by one div.r/h3/a per
 * "url|title" argument. Count is the regex that cuts the count text out of that paragraph. The
 * expectations are that rank is the 1-based position of the first matching link, the link is
 * lowercased, and a count like "约1,230,000" comes out as 1230000.
 */
using System;
using ClientBLL;
using Common;
using HtmlAgilityPack;
using Model.Client;
using Xunit;

namespace ClientBLL.Tests
{
    public class GetRankingTests
    {
        /// <summary>
        /// Lookbehind and lookahead keep the surrounding words out of the match, so only the count
        /// text itself is captured.
        /// </summary>
        private const string Count = "(?<=找到相关结果).+(?=个)";

        private static string Page(string count, params string[] links)
        {
            string html = "<html><body><p>百度为您找到相关结果" + count + "个</p>";
            foreach (string link in links)
            {
                // Each link must hold one "|": the part before it becomes href, the part after
                // becomes the anchor text.
                html += "<div class='r'><h3><a href='" + link.Split('|')[0] + "'>" + link.Split('|')[1] + "</a></h3></div>";
            }
            return html + "</body></html>";
        }

        /// <summary>
        /// The first two links are decoys: one has the domain inside a different host, the other
        /// merely ends with it without a dot boundary. The first real hit is therefore third, in
        /// mixed case to check lowercasing.
        /// </summary>
        private static readonly string Results = Page("约1,230,000",
            "http://abc.com.cn.evil.org/|镜像", "http://xabc.com.cn/|相似", "http://BBS.Abc.com.cn/Page.HTML|Abc 论坛", "http://www.abc.com.cn/|Abc 首页");

        [Fact]
        public void GetRanking_TakesFirstLinkOfTheRootDomain()
        {
            KeywordRankInfo info = UrlHelper.GetRanking(Results, "http://www.abc.com.cn/", "//div[@class='r']/h3/a", Count);
            Assert.Equal(3, info.Rank);
            Assert.Equal("Abc 论坛", info.KeywordTitle);
            Assert.Equal("http://bbs.abc.com.cn/page.html", info.LinkUrl);
            Assert.Equal(1230000, info.IncludeNum);

            // Under 独立关键词 the title must contain "首页", so the third link is skipped and rank moves
            // to 4. The root is also passed bare here, without a scheme.
            info = UrlHelper.GetRanking(Results, "abc.com.cn", "//div[@class='r']/h3/a", Count, KeywordType.独立关键词, "首页");
            Assert.Equal(4, info.Rank);
        }

        [Fact]
        public void GetRanking_NoMatchKeepsCount_NoNodesGivesEmpty()
        {
            // When the domain is absent, rank is 0 and link and title stay null, but the count is
            // still read.
            KeywordRankInfo info = UrlHelper.GetRanking(Results, "http://def.com/", "//h3/a", Count);
            Assert.Equal(0, info.Rank);
            Assert.Null(info.LinkUrl);
            Assert.Null(info.KeywordTitle);
            Assert.Equal(1230000, info.IncludeNum);

            // An XPath that finds no nodes gives empty strings and a zero count, unlike the
            // no-match case above.
            info = UrlHelper.GetRanking(Results, "http://www.abc.com.cn/", "//table/a", Count);
            Assert.Equal(0, info.Rank);
            Assert.Equal("", info.LinkUrl);
            Assert.Equal("", info.KeywordTitle);
            Assert.Equal(0, info.IncludeNum);

            // A count regex that matches nothing yields 0. Captured text with no digits, as in the
            // next line, throws FormatException instead.
            Assert.Equal(0, UrlHelper.GetRanking(Page("", "http://abc.com/|a"), "abc.com", "//h3/a", "(?<=nothing).+").IncludeNum);
            Assert.Throws<FormatException>(() => UrlHelper.GetRanking(Page("很多", "http://abc.com/|a"), "abc.com", "//h3/a", Count));
        }

        [Fact]
        public void GetRanking_EngineOverloadTakesSogouLinkUnderH3()
        {
            // With sogou the XPath stops at h3 and the anchor beneath it is used; with baidu the
            // anchors are selected directly. Both give the same rank.
            Assert.Equal(3, UrlHelper.GetRanking(Results, "abc.com.cn", "//div[@class='r']/h3", Count, Engine.sogou, KeywordType.普通关键词, "").Rank);
            Assert.Equal(3, UrlHelper.GetRanking(Results, "abc.com.cn", "//div[@class='r']/h3/a", Count, Engine.baidu, KeywordType.普通关键词, "").Rank);
        }

        [Fact]
        public void EngineClasses_ReadTheirOwnResultPages()
        {
            // The bare h3 outside any sb_tlst block is not counted, so the hit is 2nd among the
            // two sb_tlst results. The count comes from "共…条".
            string bing = "<div class='sb_tlst'><h3><a href='http://other.com/'>o</a></h3></div><h3><a href='http://abc.com/'>x</a></h3>"
                + "<div class='sb_tlst'><h3><a href='http://www.abc.com/b'>Bing hit</a></h3></div><span>共 12,300 条</span>";
            KeywordRankInfo info = new Bing().GetRanking(bing, "abc.com");
            Assert.Equal(2, info.Rank);
            Assert.Equal("Bing hit", info.KeywordTitle);
            Assert.Equal(12300, info.IncludeNum);

            // Only anchors with class "tt tu" count: the plain link to the same domain is ignored,
            // and the hit ranks 1.
            string soso = "<h3><a href='http://abc.com/'>plain</a></h3><h3><a class='tt tu' href='http://abc.com/s'>Soso hit</a></h3><p>搜索到约4,500项结果</p>";
            info = new Soso().GetRanking(soso, "abc.com");
            Assert.Equal(1, info.Rank);
            Assert.Equal("Soso hit", info.KeywordTitle);
            Assert.Equal(4500, info.IncludeNum);

            string youdao = "<h3><a href='http://x.org/'>x</a></h3><h3><a href='http://abc.com/y'>Youdao hit</a></h3><p>共约780条结果</p>";
            info = new Youdao().GetRanking(youdao, "abc.com");
            Assert.Equal(2, info.Rank);
            Assert.Equal(780, info.IncludeNum);
            // Youdao's count is read both with and without "约" before the number.
            Assert.Equal(56, new Youdao().GetRanking("<h3><a href='http://abc.com/'>y</a></h3>共56条结果", "abc.com").IncludeNum);
        }

        [Fact]
        public void RequestPlus_RootUrlAndMatchRules()
        {
            // The root drops scheme, subdomains, port, path, query and fragment, and is
            // lowercased. It keeps two-label suffixes such as com.cn.
            Assert.Equal("abc.com.cn", RequestPlus.GetRootUrl("http://bbs.news.ABC.com.cn/a.html?x=1"));
            Assert.Equal("abc.com.cn", RequestPlus.GetRootUrl("abc.com.cn"));
            Assert.Equal("abc.com", RequestPlus.GetRootUrl("http://www.abc.com:8080/x"));
            Assert.Equal("abc.cn", RequestPlus.GetRootUrl("https://m.abc.cn#top"));
            Assert.Equal("abc.net", RequestPlus.GetRootUrl("a.b.abc.net"));

            // &amp; is decoded before comparing, so "Tom & Jerry" is found in the text.
            HtmlNode node = HtmlNode.CreateNode("<a href='http://shop.abc.com/p'>Tom &amp; Jerry 商店</a>");
            // 普通关键词 ignores the title word.
            Assert.True(RequestPlus.IsMatchRootUrl(node, "abc.com", KeywordType.普通关键词, "别的"));
            Assert.True(RequestPlus.IsMatchRootUrl(node, "abc.com", KeywordType.独立关键词, "Tom & Jerry"));
            // An empty title word matches any text.
            Assert.True(RequestPlus.IsMatchRootUrl(node, "abc.com", KeywordType.独立关键词, ""));
            Assert.False(RequestPlus.IsMatchRootUrl(node, "abc.com", KeywordType.独立关键词, "别的"));
            // "bc.com" is not the root of abc.com, so matching respects the label boundary.
            Assert.False(RequestPlus.IsMatchRootUrl(node, "bc.com", KeywordType.普通关键词, ""));
        }
    }
}
