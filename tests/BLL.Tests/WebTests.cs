/*
 * Exercises the Baidu ranking, DNS, inclusion and message calls of BLL.Client over HTTP against
 * the seeded server that the default proxy reaches. Each test builds fresh objects. The one piece
 * of shared state a test changes is WebRequest.DefaultWebProxy: the DNS test swaps it and puts it
 * back in a finally block, so later tests still reach the server.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using BLL.Client;
using Common;
using Model.Client;
using Xunit;

namespace BLL.Tests
{
    using Baidu = BLL.Client.Baidu;

    /// <summary>
    /// Against the web stand-in on 127.0.0.1:18080 (app.config's proxy; run.sh starts it) and its seed:
    /// stubs/WebStub/seed.json and sites/.
    /// </summary>
    public class WebTests
    {
        /// <summary>
        /// Root page of the seeded shop site. Tests append page names to it, so it keeps its
        /// trailing slash.
        /// </summary>
        private const string Shop = "http://www.example-shop.com/";

        [Fact]
        public void GetDnsNum_CountsTheSitesOfARootDomain_NullWhenUnreachable()
        {
            Assert.Equal("2", SiteDns.GetDnsNum("example-shop.com"));
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Requests sent through a proxy on port 9 of the loopback address fail here, so
            // GetDnsNum takes its unreachable path and returns null instead of a count.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            try
            {
                Assert.Null(SiteDns.GetDnsNum("example-shop.com"));
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void GetRankInfo_RanksTheSiteForAGb2312Keyword()
        {
            KeywordRankInfo info = new Baidu().GetRankInfo("铁观音", Shop);
            // Rank, link and inclusion count are compared as one array, so a failure shows all
            // three values together.
            Assert.Equal(new object[] { 2, "http://bbs.example-shop.com/", 2 }, new object[] { info.Rank, info.LinkUrl, info.IncludeNum });
            // A site that is absent from the results ranks 0, which is distinct from the -1 that a
            // persistent captcha gives.
            Assert.Equal(0, new Baidu().GetRankInfo("铁观音", "http://www.xyz.com/").Rank);
        }

        [Fact]
        public void GetRankInfo_RetriesOnceOnACaptchaPage_RankMinusOneWhenItPersists()
        {
            // 跑步鞋 answers one captcha page before each result page, 登山鞋 two
            KeywordRankInfo info = new Baidu().GetRankInfo("跑步鞋", Shop);
            // One captcha page comes before the results, so the single retry lands on the result
            // page, where the running page ranks first.
            Assert.Equal(new object[] { 1, Shop + "running.html" }, new object[] { info.Rank, info.LinkUrl });
            Assert.Equal(2, new Baidu().GetRankInfo("跑步鞋", Shop, KeywordType.独立关键词, "运动鞋").Rank);

            // Two captchas in a row use up the one retry, giving -1, and the server then serves a
            // result page. Only the counts are checked, not which call failed, because the order
            // of the server's pages decides which call meets the captchas.
            int[] ranks = { new Baidu().GetRankInfo("登山鞋", Shop).Rank, new Baidu().GetRankInfo("登山鞋", Shop).Rank };
            Assert.Single(ranks, -1);
            Assert.Contains(1, ranks);
        }

        [Fact]
        public void GetResultNumAndSiteShotTime_ReadTheResultPage()
        {
            // The keyword is URL-encoded as GB2312 bytes and the page is fetched directly, so
            // GetResultNum is checked on raw HTML.
            string page = new HttpClient(BLL.Baidu.GetBaiduUrl() + "/s?wd=" + HttpUtility.UrlEncode("运动鞋", Encoding.GetEncoding("gb2312"))).GetString();
            Assert.Equal(2, new Baidu().GetResultNum(page));
            // A page carrying only the no-results text counts as 0 results.
            Assert.Equal(0, new Baidu().GetResultNum("<html>抱歉，没有找到</html>"));
            Assert.Equal(new DateTime(2013, 5, 12), new Baidu().GetSiteShotTime("www.example-shop.com"));
            Assert.Equal(new DateTime(2013, 5, 8), new Baidu().GetSiteShotTime("www.chayuan.cn"));
            // A site with no snapshot yields DateTime.MinValue rather than an exception.
            Assert.Equal(DateTime.MinValue, new Baidu().GetSiteShotTime("www.xyz.com"));
        }

        [Fact]
        public void IncludeUrl_SendsListsAndChecksAddresses()
        {
            UserInfo user = new User().Login("demo", "demo123", Guid.Empty).BaseConfig.UserInfo;
            // This guards that the client settings are still set after login, since SendUrl and
            // the other calls below depend on them.
            Assert.True(ClientBLL.Config.Instance.InterFace != "", "the settings are gone after the login's first HttpUtility call");
            IncludeUrl include = new IncludeUrl();
            Guid indexed = include.SendUrl(user, Shop + "running.html").UrlID, fresh = include.SendUrl(user, Shop + "new.html").UrlID;
            Assert.NotEqual(indexed, fresh);

            DataType.get_includeurl.Get list = include.GetUrlList(user);
            Assert.True(list.List.Single(u => u.UrlID == indexed).IsInclude);
            Assert.Equal(Shop + "new.html", list.List.Single(u => u.UrlID == fresh).Url);
            Assert.True(include.IncludeCheck(user, indexed).IsInclude);
            Assert.False(include.IncludeCheck(user, fresh).IsInclude);

            // An ID the server never issued comes back as an error, not as a not-included result.
            Assert.True(include.IncludeCheck(user, Guid.NewGuid()).IsError);
            // Changing only the password on the user object makes the next request fail
            // authentication.
            user.Password = "wrong";
            Assert.True(include.GetUrlList(user).IsError);
        }

        [Fact]
        public void GetMessageList_GivesTheUsersNoticesNewestFirst()
        {
            DataType.get_message.Get get = new MessageInfo().GetMessageList("demo", "demo123");
            Assert.False(get.IsError, get.Error);
            Assert.Equal(new[] { "积分赠送", "系统维护" }, get.List.Select(m => m.Title));
            Assert.Equal(new DateTime(2024, 4, 28, 9, 0, 0), get.List[0].SendTime);
            // Only the range 0 to 1 is checked, so the test holds whether or not a notice has
            // already been read.
            Assert.InRange(get.NoReadCount, 0, 1);
            Assert.True(new MessageInfo().GetMessageList("demo", "bad").IsError);
        }
    }
}
