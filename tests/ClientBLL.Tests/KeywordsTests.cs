/*
 * Exercises Keywords against a running keyword service: listing by state, adding, rank updates,
 * status changes and point checks. List fetches one state's keywords for Site. Add creates a
 * uniquely named keyword on each call, so tests do not collide and reruns start fresh. Update
 * wraps the status-change constructor. Results are read after construction from CanAdd, Error,
 * GetResult or IsSendRankError, or, for GetKeywords, from the OnCompleted event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Common;
using Model.Client;
using Xunit;

namespace ClientBLL.Tests
{
    /// <summary>
    /// Keywords against the central service of the stand-in stubs/WebStub (run.sh starts it;
    /// app.config points InterFace at it through the proxy). The seeded user kwtest owns
    /// www.example-shop.com; each test adds the keywords it changes, so reruns pass too.
    /// </summary>
    public class KeywordsTests
    {
        /// <summary>
        /// The root site owned by the seeded user; every lookup and add here goes through it.
        /// </summary>
        private const string Site = "http://www.example-shop.com";
        private readonly UserInfo _user = new UserInfo { Username = "kwtest", Password = "kwtest123" };

        private List<DataType.get_keywords.Model> List(KeywordsType type)
        {
            // The KeywordsType argument filters the returned ModelList to one state.
            return new Keywords().GetKeywords(Site, "百度", _user, GetKeywordsType.GetKeywords, type).ModelList;
        }

        /// <summary>
        /// 用send_keywords加一个新词（停止优化），返回它
        /// </summary>
        private DataType.get_keywords.Model Add(int rate = 1)
        {
            // Eight hex characters of a new Guid make the keyword text unique.
            string text = "测试词" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Ranking 7 and the rate are checked later as CurrentRanking and Rate.
            Keywords keywords = new Keywords(_user, new List<DataType.send_keywords.Model> { new DataType.send_keywords.Model { Keywords = text, Ranking = 7 } }, 0, Site, "百度", rate);
            // Shows the service's Error text if adding fails.
            Assert.True(keywords.CanAdd(), keywords.Error);
            // New keywords are expected to start in the 停止优化 state, exactly once.
            return List(KeywordsType.停止优化).Single(m => m.Keyword == text);
        }

        private DataType.send_updatekeywords.Get Update(DataType.get_keywords.Model keyword, UpdateKeywordsAction action, int days)
        {
            // KeyRank 5 is what later shows up as StartRanking once optimisation starts.
            List<DataType.send_updatekeywords.Model> list = new List<DataType.send_updatekeywords.Model> { new DataType.send_updatekeywords.Model { KeywordID = keyword.KeywordID, KeyRank = 5 } };
            return new Keywords(_user, list, action, days, 1).GetResult();
        }

        [Fact]
        public void GetKeywords_RaisesOnCompletedWithTheRootSitesKeywords()
        {
            List<Keywords.KeywordsEventArgs> events = new List<Keywords.KeywordsEventArgs>();
            Keywords keywords = new Keywords();
            // The handler is attached before the call. The assertions below expect exactly one
            // event, raised before GetKeywords returns.
            keywords.OnCompleted += (sender, e) => events.Add(e);

            // A sub-domain page still names the root site; deleted keywords and other engines stay out.
            keywords.GetKeywords("http://bbs.example-shop.com/list.html", "百度", _user, GetKeywordsType.GetKeywords);

            Keywords.KeywordsEventArgs only = Assert.Single(events);
            Assert.False(only.IsError);
            Assert.Contains(only.ModelList, m => m.Keyword == "运动鞋" && m.KeywordType == KeywordsType.正在优化);
            // FullUrl keeps the subdomain page's root.
            Assert.Contains(only.ModelList, m => m.Keyword == "二手球鞋" && m.FullUrl == "http://bbs.example-shop.com/");
            Assert.DoesNotContain(only.ModelList, m => m.Keyword == "旧款凉鞋" || m.Keyword == "跑步鞋");
        }

        [Fact]
        public void GetKeywords_ServiceUnreachable_RaisesTheErrorEvent()
        {
            List<Keywords.KeywordsEventArgs> events = new List<Keywords.KeywordsEventArgs>();
            Keywords keywords = new Keywords();
            keywords.OnCompleted += (sender, e) => events.Add(e);
            // Opening and stopping a listener yields a port with nothing behind it.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            // The default proxy is process-wide, so it is saved here and restored in finally for
            // later tests.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Nothing listens at the proxy now; local addresses still bypass it.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port, true);
            try
            {
                keywords.GetKeywords(Site, "百度", _user, GetKeywordsType.GetKeywords);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }

            Keywords.KeywordsEventArgs only = Assert.Single(events);
            Assert.True(only.IsError);
            // The fixed error text is reported, and ModelList is empty rather than null.
            Assert.Equal("连接服务器出错", only.Error);
            Assert.Empty(only.ModelList);
        }

        [Fact]
        public void SendKeywords_AddsWithTheSitesTitle_AndRefusesWhatCannotBeAdded()
        {
            DataType.get_keywords.Model added = Add(rate: 2);

            // The constructor reads the title of http://www.<root> for the request.
            Assert.Equal("示例商城 - 运动鞋 跑步鞋 登山鞋专卖", added.PageTitle);
            // Rate 2 and the initial Ranking 7 from Add come back stored.
            Assert.Equal(2, added.Rate);
            Assert.Equal(7, added.CurrentRanking);

            // Adding an existing keyword again is refused with 关键词已经存在.
            Keywords again = new Keywords(_user, new List<DataType.send_keywords.Model> { new DataType.send_keywords.Model { Keywords = added.Keyword } }, 0, Site, "百度", 1);
            Assert.False(again.CanAdd());
            Assert.Equal("关键词已经存在", again.Error);

            // A site the user does not own is refused with 网站不存在.
            Keywords notOwned = new Keywords(_user, new List<DataType.send_keywords.Model> { new DataType.send_keywords.Model { Keywords = "铁观音" } }, 0, "http://www.chayuan.cn", "百度", 1);
            Assert.False(notOwned.CanAdd());
            Assert.Equal("网站不存在", notOwned.Error);
        }

        [Fact]
        public void UrlTask_UpdatesTheRankOfTheNamedKeyword()
        {
            DataType.get_keywords.Model added = Add();
            // In this model KeywordID is a string, hence ToString.
            List<DataType.send_keywords.Model> list = new List<DataType.send_keywords.Model> { new DataType.send_keywords.Model { KeywordID = added.KeywordID.ToString(), Keywords = added.Keyword, Ranking = 2 } };

            Assert.True(new Keywords().UpdateKeywordsRank(_user, list, Site, "百度").CanAdd);
            Assert.Equal(2, List(KeywordsType.停止优化).Single(m => m.KeywordID == added.KeywordID).CurrentRanking);

            // A random id names no keyword, so the update is refused.
            list[0].KeywordID = Guid.NewGuid().ToString();
            Keywords unknown = new Keywords(_user, list, Site, "百度");
            Assert.False(unknown.CanAdd());
            Assert.Equal("关键词不存在", unknown.Error);
        }

        [Fact]
        public void UpdateKeywordsStatus_StartsRenewsStopsAndDeletes()
        {
            DataType.get_keywords.Model keyword = Add();

            Assert.False(Update(keyword, UpdateKeywordsAction.优化, 3).IsError);
            DataType.get_keywords.Model started = List(KeywordsType.正在优化).Single(m => m.KeywordID == keyword.KeywordID);
            // Starting for 3 days sets the end to today+3. Renewing for 2 more then gives today+5.
            Assert.Equal(DateTime.Today.AddDays(3), started.ScoreEndTime.Value.Date);
            Assert.Equal(5, started.StartRanking);

            Assert.False(Update(keyword, UpdateKeywordsAction.续期, 2).IsError);
            Assert.Equal(DateTime.Today.AddDays(5), List(KeywordsType.正在优化).Single(m => m.KeywordID == keyword.KeywordID).ScoreEndTime.Value.Date);

            Assert.False(Update(keyword, UpdateKeywordsAction.停止, 0).IsError);
            Assert.Contains(List(KeywordsType.停止优化), m => m.KeywordID == keyword.KeywordID);

            Assert.False(Update(keyword, UpdateKeywordsAction.删除, 0).IsError);
            Assert.Contains(List(KeywordsType.已经删除), m => m.KeywordID == keyword.KeywordID && m.IsDel);
            // Deleted keywords move to 已经删除 with IsDel set, and 全部状态 leaves them out.
            Assert.DoesNotContain(List(KeywordsType.全部状态), m => m.KeywordID == keyword.KeywordID);
        }

        [Fact]
        public void UpdateKeywordsStatus_NotEnoughPoints_ReportsTheErrorAndLeavesTheKeyword()
        {
            DataType.get_keywords.Model keyword = Add();

            // 100000 days costs more points than the user has. The error starts with 积分不足, and the
            // keyword stays stopped.
            DataType.send_updatekeywords.Get result = Update(keyword, UpdateKeywordsAction.优化, 100000);

            Assert.True(result.IsError);
            Assert.StartsWith("积分不足", result.Error);
            Assert.Contains(List(KeywordsType.停止优化), m => m.KeywordID == keyword.KeywordID);
        }

        [Fact]
        public void SendRank_RecordsTheRank_AndFlagsAnUnknownKeyword()
        {
            DataType.get_keywords.Model keyword = Add();

            Keywords sent = new Keywords(_user, new List<DataType.send_keyrank.Model> { new DataType.send_keyrank.Model { KeywordID = keyword.KeywordID, Rank = 11 } });
            Assert.False(sent.IsSendRankError);
            // The sent rank 11 becomes CurrentRanking.
            Assert.Equal(11, List(KeywordsType.停止优化).Single(m => m.KeywordID == keyword.KeywordID).CurrentRanking);

            Keywords unknown = new Keywords(_user, new List<DataType.send_keyrank.Model> { new DataType.send_keyrank.Model { KeywordID = Guid.NewGuid(), Rank = 1 } });
            Assert.True(unknown.IsSendRankError);
        }
    }
}
