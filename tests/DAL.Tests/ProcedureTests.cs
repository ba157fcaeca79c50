/*
 * Tests message sending and the two QQ operations against the live database. Names and ids get a
 * Guid suffix, so unread counts and lookups see only the rows this run made. Inserting a
 * MessageSend also writes receiver rows: one for its own receiver and, when a condition is given,
 * others for the users it selects. QQOpen extends a stored URL's end time and records a payment,
 * or refuses a URL that is not stored.
 */
using System;
using Common;
using Xunit;

namespace DAL.Tests
{
    public class ProcedureTests
    {
        [Fact]
        public void AddMessage_HandsTheMessageToItsReceiverAndToTheUsersOfTheCondition()
        {
            MessageSend send = new MessageSend();
            MessageReceiver receiver = new MessageReceiver();
            string zhang = "张三" + Guid.NewGuid(), li = "李四" + Guid.NewGuid();
            Guid first = Guid.NewGuid(), second = Guid.NewGuid(), site = Guid.NewGuid();
            // A fixed time in whole seconds, so the stored value compares equal after the round
            // trip.
            DateTime time = new DateTime(2024, 5, 6, 7, 8, 9);

            // The condition argument is empty here, so only zhang gets a receiver row.
            send.Insert(first, "系统", zhang, time, "标题", "内容", "http://127.0.0.1/a.txt", "", site);
            Model.MessageSendInfo stored = send.GetEntity(first);
            Assert.Equal(new object[] { "系统", zhang, time, "标题", "内容", "http://127.0.0.1/a.txt", site, false },
                new object[] { stored.Sender, stored.Receiver, stored.CreateTime, stored.Title, stored.Message, stored.FileUrl, stored.SiteID, stored.IsDel });
            Assert.Equal(1, receiver.NoReadCount(zhang));
            Model.MessageReceiverInfo handed = receiver.GetEntity("MessageID=" + StringPlus.SafeStrN(first));
            Assert.Equal(zhang, handed.Receiver);
            Assert.False(handed.IsSend);
            // Marks zhang's rows as sent, so his unread count drops to 0.
            receiver.Update(zhang);
            Assert.True(receiver.GetEntity(handed.ID).IsSend);
            Assert.Equal(0, receiver.NoReadCount(zhang));

            // The condition selects zhang, so he gets a new unread row next to li, who is the
            // message's own receiver.
            send.Insert(second, "系统", li, time, "群发", "内容", "", "Receiver=" + StringPlus.SafeStrN(zhang), site);
            Assert.Equal(1, receiver.NoReadCount(zhang));
            Assert.Equal(1, receiver.NoReadCount(li));
            Assert.False(receiver.GetEntity("MessageID=" + StringPlus.SafeStrN(second) + " and Receiver=" + StringPlus.SafeStrN(zhang)).IsSend);
        }

        [Fact]
        public void QQCollectInsert_StoresEachVisitOfTheXmlForTheUrl()
        {
            Guid url = Guid.NewGuid();
            // One second of slack on each side, because a visit with no time attribute is stamped
            // with the time of insert.
            DateTime before = DateTime.Now.AddSeconds(-1);
            new QQCollect().Insert(url, "<visits><visit qq=\"10001\" time=\"2024-03-04 05:06:07\"/><visit qq=\"10002\"/></visits>");
            // Ordering by QQ puts 10001, the visit with an explicit time, first.
            var visits = new QQVisits().GetList("select * from QQVisits where UrlID=" + StringPlus.SafeStrN(url) + " order by QQ");
            Assert.Equal(2, visits.Count);
            Assert.Equal("10001", visits[0].QQ);
            Assert.Equal(new DateTime(2024, 3, 4, 5, 6, 7), visits[0].VisitTime);
            Assert.Equal("10002", visits[1].QQ);
            Assert.InRange(visits[1].VisitTime, before, DateTime.Now.AddSeconds(1));
        }

        [Fact]
        public void QQOpen_ExtendsAKnownUrlAndRecordsThePayment_RefusesAnUnknownOne()
        {
            QQUrl urls = new QQUrl();
            QQPayment payments = new QQPayment();
            Guid url = Guid.NewGuid(), unknown = Guid.NewGuid();
            urls.Insert(new Model.QQUrl { id = url });

            // An unknown URL returns false and leaves no payment row.
            Assert.False(urls.QQOpen("张三", unknown, 30, 0, 1, "pay-1"));
            Assert.False(payments.Exists("UrlID=" + StringPlus.SafeStrN(unknown)));

            DateTime before = DateTime.Now.AddSeconds(-1);
            // The new URL has no end time, so 30 days are counted from now.
            Assert.True(urls.QQOpen("张三", url, 30, 1, 0, "pay-2"));
            DateTime end = urls.GetEntity(url).EndTime.Value;
            Assert.InRange(end, before.AddDays(30), DateTime.Now.AddDays(30).AddSeconds(1));
            Model.QQPayment paid = payments.GetEntity("UrlID=" + StringPlus.SafeStrN(url));
            Assert.Equal(new object[] { "张三", 30, 1, 0, "pay-2" }, new object[] { paid.CreateUser, paid.Days, paid.OpenType, paid.QQPayType, paid.PayInfo });

            // The second open adds 5 days to the stored end, not to now, so the result equals
            // end+5 exactly.
            Assert.True(urls.QQOpen("张三", url, 5, 0, 1, "pay-3"));
            Assert.Equal(end.AddDays(5), urls.GetEntity(url).EndTime.Value);
            // Each successful open records its own payment.
            Assert.Equal(2, payments.GetList("select * from QQPayment where UrlID=" + StringPlus.SafeStrN(url)).Count);
        }
    }
}
