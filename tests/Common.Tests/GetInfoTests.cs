/*
 * Checks the machine-info readers against the Linux host: CPU id as 16 hex digits, MAC as six
 * colon-separated pairs, resolution as width*height, and an OS string containing "Unix".
 */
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
            // Rebuilds the expected disk name from /sys/block: devices other than loop, ram and
            // zram, sorted ordinally. Each contributes its model file text if present, else its
            // directory name, and the last one is compared.
            var models = Directory.GetDirectories("/sys/block").OrderBy(d => d, System.StringComparer.Ordinal)
                .Where(d => !Regex.IsMatch(Path.GetFileName(d), "^(loop|ram|zram)"))
                .Select(d => File.Exists(d + "/device/model") ? File.ReadAllText(d + "/device/model").Trim() : Path.GetFileName(d)).ToList();
            Assert.NotEmpty(models);
            Assert.Equal(models.Last(), GetInfo.GetHDInfo());
            Assert.Matches("^([0-9A-F]{2}:){5}[0-9A-F]{2}$", GetInfo.GetMcInfo());
            Info info = GetInfo.GetSysInfo();
            Assert.Matches(@"^[1-9]\d*\*[1-9]\d*$", info.Resolution);
            Assert.Contains("Unix", info.OSVersion);
        }
    }
}
