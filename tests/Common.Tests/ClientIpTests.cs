using System.Net;
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// GetClientIp: the IP-info page is reached through the stand-in stubs/WebStub (run.sh starts
    /// it on port 18080) as the proxy of app.config.
    /// </summary>
    public class ClientIpTests
    {
        static ClientIpTests()
        {
            // The StringPlus tests start System.Web's runtime in this host, after which Mono no longer
            // reads Common.Tests.dll.config, so the proxy is set here as well.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:18080", false);
        }

        [Fact]
        public void GetClientIp_ReadsTheAddressThePageReports()
        {
            Assert.Equal("127.0.0.1", GetInfo.GetClientIp());
        }
    }
}
