/*
 * Runs a round trip of insert, update, soft delete, undelete and delete against each BLL facade
 * through reflection, on a live database. It also checks the paid extension of a QQUrl and the
 * script tag it builds. Call selects the overload whose parameter types exactly match the
 * arguments' runtime types: a Guid reaches the id overloads, a string the where-clause ones and a
 * typed list the batch Update. Fill sets seed-based values so that each step changes every
 * compared field. AssertSame compares all property values in declaration order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common;
using Xunit;

// The stand-in keeps state and the message-box test watches Application.OpenForms: run one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BLL.Tests
{
    /// <summary>
    /// Needs the MariaDB of BLL/db/db.config with schema.sql loaded (./run.sh test does both).
    /// </summary>
    public class StoreTests
    {
        private static object Call(object bll, string name, params object[] args)
        {
            // GetMethod returns null when no overload matches the exact runtime types, and the
            // call then ends in a NullReferenceException.
            return bll.GetType().GetMethod(name, args.Select(a => a.GetType()).ToArray()).Invoke(bll, args);
        }

        /// <summary>
        /// Gives every property but IsDel (and the id, once set) a value from seed; strings carry a quote and a backslash.
        /// </summary>
        private static object Fill(object entity, int seed)
        {
            // Seed 0 also sets the id, so each new entity gets its own Guid. Later seeds skip the
            // id, so an updated entity keeps its row key.
            foreach (PropertyInfo p in entity.GetType().GetProperties().Where(p => p.Name != "IsDel" && (seed == 0 || p.Name.ToLower() != "id")))
            {
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                // For example, seed 3 gives strings the prefix plus 3, ints 3, bools true and
                // dates 2024-01-05 03:04:05. Every other type, such as a non-id Guid, gets a fresh
                // Guid.
                p.SetValue(entity, t == typeof(string) ? "值'\\" + seed : t == typeof(int) ? seed : t == typeof(bool) ? seed % 2 == 1
                    : t == typeof(DateTime) ? new DateTime(2024, 1, 2, 3, 4, 5).AddDays(seed) : (object)Guid.NewGuid(), null);
            }
            return entity;
        }

        private static void AssertSame(object expected, object actual)
        {
            // IsDel is compared too, although Fill never sets it, so the stored flag must equal
            // the entity's default. The dates have whole seconds only, so they survive storage.
            Assert.Equal(expected.GetType().GetProperties().Select(p => p.GetValue(expected, null)), actual.GetType().GetProperties().Select(p => p.GetValue(actual, null)));
        }

        [Theory]
        [InlineData(typeof(QQPool), typeof(Model.QQPool))]
        [InlineData(typeof(QQPayment), typeof(Model.QQPayment))]
        [InlineData(typeof(QQUrl), typeof(Model.QQUrl))]
        [InlineData(typeof(QQVisitorCount), typeof(Model.QQVisitorCountInfo))]
        [InlineData(typeof(QQVisits), typeof(Model.QQVisits))]
        [InlineData(typeof(ServiceStatus), typeof(Model.ServiceStatus))]
        [InlineData(typeof(GetPassword), typeof(Model.GetPassword))]
        [InlineData(typeof(OprBugs), typeof(Model.OprBugsInfo))]
        public void Facade_StoresUpdatesRecyclesAndDeletesThroughItsDal(Type bllType, Type modelType)
        {
            object bll = Activator.CreateInstance(bllType);
            object first = Fill(Activator.CreateInstance(modelType), 0), second = Fill(Activator.CreateInstance(modelType), 0);
            Guid id1 = (Guid)modelType.GetProperty("id").GetValue(first, null), id2 = (Guid)modelType.GetProperty("id").GetValue(second, null);
            string both = "id in (" + StringPlus.SafeStrN(id1) + "," + StringPlus.SafeStrN(id2) + ")";
            // The raw query uses the facade's class name as the table name.
            Func<string, int> count = where => ((IList)Call(bll, "GetList", "select * from " + bllType.Name + " where " + where)).Count;
            Call(bll, "Insert", first);
            Call(bll, "Insert", second);
            Assert.True((bool)Call(bll, "Exists", id1));

            IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(modelType));
            // Fill changes and returns the same objects, so first and second now hold the updated
            // values that the GetModel checks expect.
            list.Add(Fill(first, 3));
            list.Add(Fill(second, 4));
            Call(bll, "Update", list);
            AssertSame(first, Call(bll, "GetModel", id1));
            AssertSame(second, Call(bll, "GetModel", "id=" + StringPlus.SafeStrN(id2)));

            // Soft deletion keeps the rows and only flips IsDel, as the two counts show.
            Call(bll, "DeleteByStatus", both);
            Assert.Equal(2, count(both + " and IsDel=1"));
            Call(bll, "UnDeleteByStatus", both);
            Assert.Equal(2, count(both + " and IsDel=0"));

            Call(bll, "Delete", id1);
            Assert.False((bool)Call(bll, "Exists", id1));
            // Only the first row is gone, so Exists with the two-id filter still finds the second.
            Assert.True((bool)Call(bll, "Exists", both));
            Call(bll, "Delete", both);
            Assert.Null(Call(bll, "GetModel", id2));
        }

        [Fact]
        public void QQOpen_ExtendsAKnownUrl_RefusesAnUnknownOne()
        {
            QQUrl urls = new QQUrl();
            Guid url = Guid.NewGuid();
            urls.Insert(new Model.QQUrl { id = url });
            DateTime before = DateTime.Now.AddSeconds(-1);
            Assert.True(urls.QQOpen("张三", url, 7, 1, 0, "pay-bll"));
            // EndTime must lie seven days after the call, between one second before it and one
            // second after it.
            Assert.InRange(urls.GetModel(url).EndTime.Value, before.AddDays(7), DateTime.Now.AddDays(7).AddSeconds(1));
            Assert.True(new QQPayment().Exists("UrlID=" + StringPlus.SafeStrN(url) + " and PayInfo='pay-bll'"));
            // A Guid with no QQUrl row gets false.
            Assert.False(urls.QQOpen("张三", Guid.NewGuid(), 7, 1, 0, "pay-bll"));
        }

        [Fact]
        public void GetCountCode_IsAScriptTagWithTheEscapedUrlId()
        {
            Assert.Equal("<script language=\"JavaScript\" src=\"http://www.abc.com/face.aspx?id=3F2504E0\"></script>",
                QQUrl.GetCountCode("3F2504E0", "www.abc.com"));
            // The id is URL-encoded (& to %26, quote to %22, space to %20), while the host is
            // HTML-encoded (quote to &quot;).
            Assert.Equal("<script language=\"JavaScript\" src=\"http://a.com&quot;x/face.aspx?id=a%26b%22%20c\"></script>",
                QQUrl.GetCountCode("a&b\" c", "a.com\"x"));
        }
    }
}
