/*
 * Checks that bug reports sent with OprBugs.Error end up as rows readable through OprBugs, and
 * that the receiving method answers success whatever it gets. Each sending test makes its title
 * unique with a new Guid. Arrived then polls for a row with that title, so the assertions test
 * what was stored on the receiving side rather than what was sent.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Common;
using Xunit;

namespace BLL.Tests
{
    /// <summary>
    /// OprBugs.Error posts to the bug address of StaticConfig; the web stand-in (run.sh starts it) hands the
    /// data to OprBugs.SeverGetBug, which stores it in MariaDB.
    /// </summary>
    public class BugTests
    {
        /// <summary>
        /// Checks Exists every 200 ms until a row matches or 20 seconds pass, then reads the row
        /// with the same filter. After a timeout the callers' NotNull assertion is what reports the
        /// missing row.
        /// </summary>
        private static Model.OprBugsInfo Arrived(string title)
        {
            OprBugs bugs = new OprBugs();
            string where = "Title=" + StringPlus.SafeStrN(title);
            Stopwatch watch = Stopwatch.StartNew();
            while (!bugs.Exists(where) && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Thread.Sleep(200);
            }
            return bugs.GetModel(where);
        }

        [Fact]
        public void Error_SendsTheGivenReport_TheServerStoresItWithItsOwnIdAndTime()
        {
            // The quote and backslash check that the title survives both the post and the quoted
            // filter built in Arrived.
            string title = "报告'\\" + Guid.NewGuid();
            DateTime before = DateTime.Now.AddSeconds(-1);
            // The year-2000 CreateTime and the unset id are sent so that the id and time
            // assertions below show the stored row got its own values.
            OprBugs.Error(null, new Model.OprBugsInfo { Title = title, Product = "客户端", Message = "消息", Reporter = "张三", Attr1 = "a1", CreateTime = new DateTime(2000, 1, 1) });
            Model.OprBugsInfo stored = Arrived(title);
            Assert.NotNull(stored);
            Assert.NotEqual(Guid.Empty, stored.id);
            Assert.Equal(new[] { "客户端", "消息", "张三", "a1" }, new[] { stored.Product, stored.Message, stored.Reporter, stored.Attr1 });
            Assert.InRange(stored.CreateTime, before, DateTime.Now.AddSeconds(1));
        }

        [Fact]
        public void ErrorOfAnException_ReportsItsTypeMessageStackAndAttributes()
        {
            string title = "异常" + Guid.NewGuid();
            try
            {
                // Thrown and caught rather than only constructed, so the exception carries a stack
                // trace naming this test, which the BugInfo assertion looks for.
                throw new InvalidOperationException("坏了");
            }
            catch (Exception ex)
            {
                OprBugs.Error(title, ex, BugProduct.客户端, "李四", "x", "y");
            }
            Model.OprBugsInfo stored = Arrived(title);
            Assert.NotNull(stored);
            Assert.Equal(new[] { BugProduct.客户端.ToString(), typeof(InvalidOperationException).FullName, "坏了", "李四", "x", "y" },
                new[] { stored.Product, stored.ExceptionType, stored.Message, stored.Reporter, stored.Attr1, stored.Attr2 });
            Assert.StartsWith("版本:" + typeof(OprBugs).Assembly.GetName().Version + " 错误:", stored.BugInfo);
            Assert.Contains(nameof(ErrorOfAnException_ReportsItsTypeMessageStackAndAttributes), stored.BugInfo);
        }

        [Fact]
        public void SeverGetBug_AnswersSuccessEvenForEmptyOrBadData()
        {
            // The same literal is expected for malformed JSON, an empty string and an empty
            // object.
            const string success = "{\"Result\":{\"IsSuccess\":true}}";
            OprBugs bugs = new OprBugs();
            Assert.Equal(success, bugs.SeverGetBug("{not json"));
            Assert.Equal(success, bugs.SeverGetBug(""));
            Assert.Equal(success, bugs.SeverGetBug("{}"));
        }
    }
}
