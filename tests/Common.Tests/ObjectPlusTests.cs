/*
 * Tests ObjectPlus, TypeConvertor, GuidPlus, PageResult and the visit models, using small nested
 * types. Row and Dto share only Id and Name, so cloning copies those and leaves Dto.Other at its
 * default. Hours exposes H0, H10, H23 and H24 to show which hour properties Set24Hour writes.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;
using Xunit;

namespace Common.Tests
{
    public class ObjectPlusTests
    {
        public class Row { public int Id { get; set; } public string Name { get; set; } public int Extra { get; set; } }
        public class Dto { public int Id { get; set; } public string Name { get; set; } public long Other { get; set; } }
        public class Hours { public int H0 { get; set; } public int H10 { get; set; } public int H23 { get; set; } public int H24 { get; set; } }
        /// <summary>
        /// Has only a getter, so setting it through Set24Hour must throw ArgumentException.
        /// </summary>
        public class ReadOnlyHours { public int H0 { get { return 0; } } }
        enum Color { Red = 1, Blue = 4 }
        /// <summary>
        /// A byte-based enum makes EnumToList throw InvalidCastException.
        /// </summary>
        enum Small : byte { A }

        [Fact]
        public void ObjectHelpers_CloneConvertAndPage()
        {
            var rows = new ArrayList { new Row { Id = 1, Name = "a", Extra = 9 }, new Row { Id = 2, Name = "b" } };
            // Row.Extra has no Dto counterpart and is dropped.
            var page = new PageResult<Dto> { PageList = ObjectPlus.CloneSameProperties<Dto>(rows), PageIndex = 1, PageSize = 2, RecordCount = 5 };
            Assert.Equal(new[] { "a", "b" }, page.PageList.ConvertAll(d => d.Name));
            Assert.Equal(0, page.PageList[0].Other);
            var items = ObjectPlus.EnumToList(typeof(Color));
            // Each ListItem holds the member name as Text and its numeric value as Value; index 1
            // is Blue, so "4".
            Assert.Equal("Blue", ((ListItem)items[1]).Text);
            Assert.Equal("4", ((ListItem)items[1]).Value);
            Assert.Equal(7, TypeConvertor.ConvertType("7", typeof(int)));
            var g = Guid.NewGuid();
            Assert.Equal(g, GuidPlus.StringToGuid(g.ToString()));
        }

        [Fact]
        public void Clone_ErrorPaths()
        {
            Assert.Empty(ObjectPlus.CloneSameProperties<Dto>(new ArrayList()));
            // A null element throws NullReferenceException, while an empty list gives an empty
            // result.
            Assert.Throws<NullReferenceException>(() => ObjectPlus.CloneSameProperties<Dto>(new ArrayList { null }));
            Assert.Throws<InvalidCastException>(() => ObjectPlus.EnumToList(typeof(Small)));
        }

        [Fact]
        public void ConvertType_DBNullGuidAndNullable()
        {
            // DBNull becomes "" for string but null for a value type.
            Assert.Equal("", TypeConvertor.ConvertType(DBNull.Value, typeof(string)));
            Assert.Null(TypeConvertor.ConvertType(DBNull.Value, typeof(int)));
            Assert.Equal(5, TypeConvertor.ConvertType("5", typeof(int?)));
            var g = Guid.NewGuid();
            Assert.Equal(g, TypeConvertor.ConvertType(g.ToString(), typeof(Guid)));
            Assert.Equal(g, TypeConvertor.ConvertType(g.ToString(), typeof(Guid?)));
            Assert.Throws<FormatException>(() => TypeConvertor.ConvertType("x", typeof(int)));
        }

        [Fact]
        public void StringToGuid_BadInputGivesEmpty()
        {
            Assert.Equal(Guid.Empty, GuidPlus.StringToGuid(null));
            Assert.Equal(Guid.Empty, GuidPlus.StringToGuid("not-a-guid"));
        }

        [Fact]
        public void VisitModels_Set24Hour()
        {
            var h = new Hours { H24 = 3 };
            new HumanVisitModel().Set24Hour(h);
            // HumanVisitModel writes 25, 100 and 30 for hours 0, 10 and 23 and leaves H24 at 3.
            // MaxVisitModel sets those hours to 100, again leaving H24.
            Assert.Equal(new[] { 25, 100, 30, 3 }, new[] { h.H0, h.H10, h.H23, h.H24 });
            new MaxVisitModel().Set24Hour(h);
            Assert.Equal(new[] { 100, 100, 100, 3 }, new[] { h.H0, h.H10, h.H23, h.H24 });
            Assert.Throws<ArgumentException>(() => new MaxVisitModel().Set24Hour(new ReadOnlyHours()));
        }
    }
}
