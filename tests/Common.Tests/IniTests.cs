/*
 * Tests Ini.IniWriteValue and Ini.IniReadValue on a file unique to each test. xUnit makes a new
 * instance per test and calls Dispose afterwards, which deletes that file.
 */
using System;
using System.IO;
using Common;
using Xunit;

namespace Common.Tests
{
    public class IniTests : IDisposable
    {
        private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose()
        {
            File.Delete(_path);
        }

        [Fact]
        public void IniWriteValue_CreatesTheFileAndIniReadValueReadsItBack()
        {
            Assert.True(Ini.IniWriteValue("用户", "名字", "张三", _path));
            Assert.Equal("张三", Ini.IniReadValue("用户", "名字", _path));
            // A missing key or a missing file reads back as "".
            Assert.Equal("", Ini.IniReadValue("用户", "密码", _path));
            Assert.Equal("", Ini.IniReadValue("用户", "名字", _path + ".missing"));
        }

        [Fact]
        public void IniWriteValue_UpdatesAKeyInPlaceAndAddsKeysToTheirSection()
        {
            Ini.IniWriteValue("A", "a", "1", _path);
            Ini.IniWriteValue("B", "c", "3", _path);
            Ini.IniWriteValue("A", "b", "2", _path);
            Ini.IniWriteValue("A", "a", "9", _path);
            // Rewriting "a" changes it in place. The later key "b" joins section A, before [B].
            // Lines are CRLF-separated, and blank lines are ignored by RemoveEmptyEntries.
            Assert.Equal(new[] { "[A]", "a=9", "b=2", "[B]", "c=3" }, File.ReadAllText(_path).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void IniReadValue_CutsLongValuesTo254Characters()
        {
            Ini.IniWriteValue("A", "long", new string('x', 300), _path);
            // A 300-character value reads back cut to its first 254 characters.
            Assert.Equal(new string('x', 254), Ini.IniReadValue("A", "long", _path));
        }
    }
}
