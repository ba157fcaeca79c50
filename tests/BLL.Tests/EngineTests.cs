/*
 * Checks that each ISearchEnginer implementation reads a result page in its engine's own markup,
 * finding the site's rank, link and title and the total result count. Page builds one such page
 * from an engine's result template and count snippet. Engines pairs each engine with its page and
 * feeds both theories. The site, a site that is absent, and a page with no results show how rank
 * and count behave on their own.
 */
using System;
using BLL.Client;
using Common;
using Model.Client;
using Xunit;

namespace BLL.Tests
{
    using Baidu = BLL.Client.Baidu;

    /// <summary>
    /// Result pages in each engine's markup: the site's link outside the result markup, two other sites, the site third.
    /// </summary>
    public class EngineTests
    {
        private const string Site = "http://www.abc.com/";

        private static string Page(string result, string count)
        {
            string page = "<html><body><h3><a href=\"http://news.abc.com/x\">不算</a></h3>" + count;
            foreach (string url in new[] { "http://www.other.com/", "http://www.abc.com.cn/", "http://BBS.abc.com/Top.html" })
            {
                // {0} takes the URL, and {1} takes a title made of a fixed prefix plus that URL.
                page += string.Format(result, url, "标题 " + url);
            }
            return page + "</body></html>";
        }

        /// <summary>
        /// Each count snippet writes the total in its engine's wording, with or without a thousands
        /// separator, and every one must read as 1230.
        /// </summary>
        public static readonly object[][] Engines =
        {
            new object[] { new Google(), Page("<h3><a onmousedown=\"r()\" target=\"_blank\" href=\"{0}\">{1}</a></h3>", "<p>获得约 1,230 条结果</p>") },
            new object[] { new Bing(), Page("<div class=\"sb_tlst\"><h3><a href=\"{0}\">{1}</a></h3></div>", "<span>共 1,230 条</span>") },
            new object[] { new Soso(), Page("<h3><a class=\"tt tu\" href=\"{0}\">{1}</a></h3>", "<p>搜索到约1,230项结果</p>") },
            new object[] { new Sogou(), Page("<div class=\"rb\"><h3 class=\"pt\"><a href=\"{0}\">{1}</a></h3></div>", "<!--totalItems 1230-->") },
            new object[] { new Baidu(), Page("<table class=\"result\"><tr><td><h3 class=\"t\"><a href=\"{0}\">{1}</a></h3></td></tr></table>", "<div>百度为您找到相关结果约1,230个</div>") },
        };

        [Theory]
        [MemberData(nameof(Engines))]
        public void GetRanking_FindsTheSiteAmongTheResultsAndReadsTheCount(ISearchEnginer engine, string html)
        {
            KeywordRankInfo info = engine.GetRanking(html, Site, KeywordType.普通关键词, "");
            // The expected LinkUrl is the matched URL in lower case, while the title keeps the
            // page's case.
            Assert.Equal(new object[] { 3, "http://bbs.abc.com/top.html", "标题 http://BBS.abc.com/Top.html", 1230 },
                new object[] { info.Rank, info.LinkUrl, info.KeywordTitle, info.IncludeNum });

            // The count is still read when the site is not among the results, so rank and count
            // are found independently.
            KeywordRankInfo absent = engine.GetRanking(html, "http://www.xyz.com/", KeywordType.普通关键词, "");
            Assert.Equal(new object[] { 0, 1230 }, new object[] { absent.Rank, absent.IncludeNum });
            // With neither results nor a count, IncludeNum is 0 and LinkUrl is an empty string
            // rather than null.
            KeywordRankInfo empty = engine.GetRanking("<html><body>没有结果</body></html>", Site, KeywordType.普通关键词, "");
            Assert.Equal(new object[] { 0, 0, "" }, new object[] { empty.Rank, empty.IncludeNum, empty.LinkUrl });
        }

        [Theory]
        [MemberData(nameof(Engines))]
        public void IndependentKeyword_RanksOnlyALinkWithThePageTitle(ISearchEnginer engine, string html)
        {
            Assert.Equal(0, engine.GetRanking(html, Site, KeywordType.独立关键词, "别的标题").Rank);
            // Top.html occurs in the third result's title, so the expected rank is 3; the other
            // title text occurs in none of them.
            Assert.Equal(3, engine.GetRanking(html, Site, KeywordType.独立关键词, "Top.html").Rank);
        }
    }
}
