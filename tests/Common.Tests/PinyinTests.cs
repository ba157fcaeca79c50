/*
 * Tests the Pinyin lookup and ChineseConvertor against GB2312 text. Pinyin turns characters into
 * readings or initials and turns a reading back into the characters that share it.
 * ChineseConvertor gives one initial per character, and these checks depend on the process default
 * code page. Characters that have no entry pass through unchanged in Pinyin but come out as "*"
 * from ChineseConvertor.
 */
using System.Text;
using Xunit;

namespace Common.Tests
{
    public class PinyinTests
    {
        [Fact]
        public void Pinyin_GivesReadingsInitialsAndCharacters()
        {
            // The outer spaces are trimmed, so " 中国 " gives "zhongguo" with no leading or trailing
            // blank.
            Assert.Equal("zhongguo", Pinyin.GetPinyin(" 中国 "));
            Assert.Equal("ZGR", Pinyin.GetInitials("中国人"));
            Assert.Contains("拼", Pinyin.GetChineseText("pin"));
            Encoding gb = Encoding.GetEncoding("gb2312");
            Assert.Equal("pinyin", Pinyin.GetPinyin("拼音", gb));
            Assert.Equal("nv", Pinyin.GetPinyin('女', gb));
        }

        [Fact]
        public void Table_CoversEveryGB2312Character()
        {
            Encoding gb = Encoding.GetEncoding("gb2312");
            // Walks the GB2312 hanzi rows B0–F7 and cells A1–FE, so each character is decoded from
            // its two-byte code.
            for (int hi = 0xB0; hi <= 0xF7; hi++)
                for (int lo = 0xA1; lo <= 0xFE; lo++)
                {
                    // Row D7 stops at F9, which the comment below gives as the last level-1
                    // character, so the cells D7FA–D7FE are skipped.
                    if (hi == 0xD7 && lo > 0xF9) continue;
                    char c = gb.GetString(new[] { (byte)hi, (byte)lo })[0];
                    string py = Pinyin.GetPinyin(c);
                    // The character is the failure message, so a failing run names the character
                    // that has no reading.
                    Assert.True(py.Length > 0 && py != c.ToString(), c.ToString());
                    // Round trip: looking the reading up again must give back a text that holds
                    // the character.
                    Assert.Contains(c.ToString(), Pinyin.GetChineseText(py));
                }
        }

        [Fact]
        public void CharactersWithoutEntry_PassThrough_AndPinyinMatchesExactly()
        {
            // Input that is not Chinese comes back as it is.
            Assert.Equal("a", Pinyin.GetPinyin('a'));
            Assert.Equal("azhong b", Pinyin.GetPinyin("a中 b"));
            // The outer spaces are trimmed, and the ASCII letters are upper-cased along with the
            // Chinese initials.
            Assert.Equal("AZB", Pinyin.GetInitials(" a中b "));
            // Lookup needs the whole reading, so a prefix such as "zh" finds nothing.
            Assert.Equal("", Pinyin.GetChineseText("zh"));
            // Padding and upper case are ignored in the reading.
            Assert.Contains("中", Pinyin.GetChineseText(" ZHONG "));
            Assert.Contains("装", Pinyin.GetChineseText("zhuang"));
        }

        [Fact]
        public void ChineseConvertor_GivesInitialsByCodePage()
        {
            // Fails at once if the default code page is not 936, the Simplified Chinese one that
            // the expectations below are written for.
            Assert.Equal(936, Encoding.Default.CodePage);
            // Letters keep their case and digits stay, while the space is dropped.
            Assert.Equal("zgAb1", ChineseConvertor.GetPYString("中国Ab 1"));
            Assert.Equal("p", ChineseConvertor.GetPYChar("拼"));
            Assert.True(ChineseConvertor.IsEnglishCharacter("abcXYZ"));
            Assert.True(ChineseConvertor.HaveChineseCode("ab中c"));
        }

        [Fact]
        public void GetPYChar_Bounds_AndCharacterChecks()
        {
            // 啊 is B0A1 (first "a"), 芭 B0C5 (first "b"), 座 D7F9 (last level-1), 亍 D8A1 (level 2).
            Assert.Equal("a", ChineseConvertor.GetPYChar("啊"));
            Assert.Equal("b", ChineseConvertor.GetPYChar("芭"));
            Assert.Equal("z", ChineseConvertor.GetPYChar("座"));
            // Level-2 characters are past the last level-1 code, so they get "*".
            Assert.Equal("*", ChineseConvertor.GetPYChar("亍"));
            Assert.Equal("*", ChineseConvertor.GetPYChar("，"));
            // Unlike the space above, a tab becomes "*".
            Assert.Equal("*", ChineseConvertor.GetPYString("\t"));
            // An empty string counts as English.
            Assert.True(ChineseConvertor.IsEnglishCharacter(""));
            Assert.False(ChineseConvertor.IsEnglishCharacter("ab1"));
            // A full-width comma does not count as Chinese.
            Assert.False(ChineseConvertor.HaveChineseCode("abc，"));
        }
    }
}
