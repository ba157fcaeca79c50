using Common;
using Xunit;

namespace Common.Tests
{
    public class PinyinTests
    {
        [Fact]
        public void GetPinyin_ReadsTheTable()
        {
            Assert.Equal("a", Pinyin.GetPinyin('啊'));
        }
    }
}
