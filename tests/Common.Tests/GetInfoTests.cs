using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Common;
using Xunit;

namespace Common.Tests
{
    public class GetInfoTests
    {
        [Fact]
        public void GetInfo_DescribesThisMachine()
        {
            Assert.Matches("^[0-9A-F]{16}$", GetInfo.GetCpuInfo());
            var models = Directory.GetDirectories("/sys/block").OrderBy(d => d, System.StringComparer.Ordinal)
                .Where(d => !Regex.IsMatch(Path.GetFileName(d), "^(loop|ram|zram)"))
                .Select(d => Path.Combine(d, "device/model")).Where(File.Exists)
                .Select(f => File.ReadAllText(f).Trim()).ToList();
            Assert.Equal(models.LastOrDefault() ?? "", GetInfo.GetHDInfo());
            Assert.Matches("^([0-9A-F]{2}:){5}[0-9A-F]{2}$", GetInfo.GetMcInfo());
            Info info = GetInfo.GetSysInfo();
            Assert.Matches(@"^[1-9]\d*\*[1-9]\d*$", info.Resolution);
            Assert.Contains("Unix", info.OSVersion);
        }
    }
}
