/*
 * Uses WMI's Win32_NetworkAdapterConfiguration to set the DNS server search order of every adapter
 * that has IP enabled. It runs only on Windows, and changing adapter settings normally needs
 * administrator rights.
 */
using System.Management;

namespace Common
{
    /// <summary>
    /// 网络设置
    /// </summary>
    public class NetworkSetting
    {
        /// <summary>
        /// 把启用了TCP/IP的网卡的DNS设为给定的地址
        /// </summary>
        public static void SetDNS(string[] dns)
        {
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            foreach (ManagementObject mo in mc.GetInstances())
            {
                if ((bool)mo["IPEnabled"])
                {
                    ManagementBaseObject inPar = mo.GetMethodParameters("SetDNSServerSearchOrder");
                    inPar["DNSServerSearchOrder"] = dns;
                    mo.InvokeMethod("SetDNSServerSearchOrder", inPar, null);
                }
                // Each instance is disposed whether or not it was changed.
                mo.Dispose();
            }
        }
    }
}
