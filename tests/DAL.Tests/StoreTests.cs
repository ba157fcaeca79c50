/*
 * Runs the same insert–get–list–update–soft-delete–delete cycle on each DAL class and its model
 * through reflection. Fill gives every field except the id a value from a seed. AssertSame
 * compares all public properties. A second test checks that SQL Server syntax, such as top N, and
 * backslashes in literals work on the MariaDB store.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Common;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// Needs the MariaDB of BLL/db/db.config with schema.sql loaded (./run.sh test does both).
    /// </summary>
    public class StoreTests
    {
        private static object Call(object dal, string name, params object[] args)
        {
            // The overload is picked by the runtime types of the arguments, so a Guid reaches
            // Exists(Guid) and a string reaches Exists(string); a null argument cannot be matched.
            return dal.GetType().GetMethod(name, args.Select(a => a.GetType()).ToArray()).Invoke(dal, args);
        }

        /// <summary>
        /// Gives every property but the id a value built from seed; strings carry a quote and a backslash.
        /// </summary>
        private static void Fill(object entity, int seed)
        {
            // The id is left out because the test sets it once and reuses it for every lookup.
            foreach (PropertyInfo p in entity.GetType().GetProperties().Where(p => !p.Name.Equals("id", StringComparison.OrdinalIgnoreCase)))
            {
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                // With seed 2 the bool is false and with seed 3 it is true, so the update changes
                // it. Every other type gets a new Guid.
                object v = t == typeof(string) ? "值'\\" + seed : t == typeof(int) ? seed : t == typeof(bool) ? seed % 2 == 1
                    : t == typeof(DateTime) ? new DateTime(2024, 1, 2, 3, 4, 5).AddDays(seed) : (object)Guid.NewGuid();
                p.SetValue(entity, v, null);
            }
        }

        private static void AssertSame(object expected, object actual)
        {
            Assert.NotNull(actual);
            // Every public property of the expected object is compared, the id included.
            foreach (PropertyInfo p in expected.GetType().GetProperties())
            {
                Assert.Equal(p.GetValue(expected, null), p.GetValue(actual, null));
            }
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
        [InlineData(typeof(License), typeof(Model.LicenseInfo))]
        [InlineData(typeof(Log), typeof(Model.Log))]
        [InlineData(typeof(MessageReceiver), typeof(Model.MessageReceiverInfo))]
        [InlineData(typeof(MessageSend), typeof(Model.MessageSendInfo))]
        [InlineData(typeof(QQCollect), typeof(Model.QQCollect))]
        public void Store_InsertsGetsListsUpdatesRecyclesRestoresAndDeletes(Type dalType, Type modelType)
        {
            object dal = Activator.CreateInstance(dalType), entity = Activator.CreateInstance(modelType);
            Guid id = Guid.NewGuid();
            // The table is named after the DAL class.
            string byId = "id=" + StringPlus.SafeStrN(id), table = dalType.Name;
            // The id property is found without regard to case, to match Fill's filter.
            modelType.GetProperty("id", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(entity, id, null);
            Fill(entity, 2);
            Call(dal, "Insert", entity);
            Assert.True((bool)Call(dal, "Exists", id));
            AssertSame(entity, Call(dal, "GetEntity", id));

            Fill(entity, 3);
            Call(dal, "Update", entity);
            // The string overload takes a where clause in place of the id.
            AssertSame(entity, Call(dal, "GetEntity", byId));
            Assert.Single((IList)Call(dal, "GetList", "select * from " + table + " where " + byId));

            // Fill with seed 3 may have set IsDel to true, so it is cleared first; otherwise the
            // next check would not test UnDeleteByStatus.
            Call(dal, "UnDeleteByStatus", id);
            Assert.True((bool)Call(dal, "Exists", byId + " and IsDel=0"));
            Call(dal, "DeleteByStatus", id);
            Assert.True((bool)Call(dal, "Exists", byId + " and IsDel=1"));

            // A hard delete, after which GetEntity returns null.
            Call(dal, "Delete", entity);
            Assert.False((bool)Call(dal, "Exists", id));
            Assert.Null(Call(dal, "GetEntity", id));
        }

        [Fact]
        public void GivenSql_RunsAsOnSqlServer_TopNAndBackslashLiterals()
        {
            OprBugs dal = new OprBugs();
            // A backslash in the value checks that it is stored and matched as a plain character.
            string reporter = @"域\" + Guid.NewGuid();
            Guid[] ids = { Guid.NewGuid(), Guid.NewGuid() };
            foreach (Guid id in ids)
            {
                dal.Insert(new Model.OprBugsInfo { id = id, Reporter = reporter, CreateTime = DateTime.Now });
            }
            string where = "Reporter=" + StringPlus.SafeStrN(reporter);
            Assert.Equal(2, dal.GetList("select * from OprBugs where " + where).Count);
            // With "order by id desc", top 1 must return the id that is greatest as text.
            Assert.Equal(ids.Max(g => g.ToString()), dal.GetList("select top 1 * from OprBugs where " + where + " order by id desc").Single().id.ToString());
            // The where-clause overload removes both rows.
            dal.Delete(where);
            Assert.Null(dal.GetEntity(where));
        }
    }
}
