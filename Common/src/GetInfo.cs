/*
 * Reads machine details: WMI queries for processor, disk and network adapter data, a web lookup
 * for the external IP, and environment and screen values gathered into an Info object. Each WMI
 * method walks every instance of its class and keeps only the last value it sees, returning an
 * empty string when there are none. Failures in the adapter query and the web request are logged
 * through Logs.Error rather than thrown.
 */
using System;
using System.Management;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace Common
{
    /// <summary> 
    /// 获取硬件相关 
    /// </summary>
    public class GetInfo
    {
        /// <summary> 
        /// 取得CPU序列号 
        /// </summary> 
        /// <returns></returns> 
        public static string GetCpuInfo()
        {
            String strCpu = "";
            ManagementClass st = new ManagementClass("Win32_Processor");
            ManagementObjectCollection stCol = st.GetInstances();
            foreach (ManagementObject mo in stCol)
            {
                strCpu = mo.Properties["ProcessorId"].Value.ToString();      //序列号
            }
            return strCpu;
        }
        /// <summary>
        /// 获得硬盘信息
        /// </summary>
        /// <returns></returns>
        public static string GetHDInfo()
        {
            String strHD = "";
            ManagementClass st = new ManagementClass("Win32_DiskDrive");
            ManagementObjectCollection stCol = st.GetInstances();
            foreach (ManagementObject mo in stCol)
            {
                strHD = (string)mo.Properties["Model"].Value;      //硬盘型号
            }
            return strHD;
        }
        /// <summary>
        /// 获得mac地址
        /// </summary>
        /// <returns></returns>
        public static string GetMcInfo()
        {
            string mcInfo = "";
            try
            {
                ManagementClass st = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection stCol = st.GetInstances();
                foreach (ManagementObject mo in stCol)
                {
                    // Adapters without TCP/IP enabled are skipped, so the result is the MAC of the
                    // last enabled adapter; each object is disposed as the loop moves on.
                    if ((bool)mo["IPEnabled"]) //当实例对应的物理适配器支持TCP/IP协议时，为true
                    {
                        mcInfo = mo["MacAddress"].ToString();
                    }
                    mo.Dispose();
                }
            }
            catch (Exception ex)
            {
                // On failure, the MAC found before the error, or an empty string, is returned.
                Logs.Error(MethodBase.GetCurrentMethod().DeclaringType,"加载mac",ex);
            }
            return mcInfo;
        }

        /// <summary>
        /// Returns the response body, or on any failure the exception's message in its place, so
        /// callers may receive error text instead of a page. Abort in finally runs on both paths.
        /// </summary>
        private static string GetPage(string url)
        {
            HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(url);
            try
            {
                using (HttpWebResponse wrsp = (HttpWebResponse)wr.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(wrsp.GetResponseStream()))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Error(ex);
                return ex.Message;
            }
            finally
            {
                wr.Abort();
            }
        }

        public static string GetClientIp()
        {
            string pattern = @"IP: \[(?<IP>[0-9\.]*)\]";
            string url = @"http://www.ipinfo.example/info";
            string content = GetPage(url);
            // If the text, whether the page or an error message, has no "IP: [...]" part, the
            // match fails and the group's Value is an empty string.
            return Regex.Match(content, pattern).Groups["IP"].Value;
        }

        //获取本机信息
        public static Info GetSysInfo()
        {
            Info info = new Info();
            info.OSVersion = Environment.OSVersion.VersionString;
            // Joins width and height with "*", for example "1920*1080", and covers the primary
            // screen only.
            info.Resolution = Screen.PrimaryScreen.Bounds.Width + "*" + Screen.PrimaryScreen.Bounds.Height;
            info.NetVersion = Environment.Version.ToString();
            return info;
        }
    }
    //系统信息类
    public class Info
    {
        /// <summary>
        /// Plain holder filled by GetSysInfo; each property only reads and writes its backing
        /// field.
        /// </summary>
        private string _OSVersion;
        public string OSVersion
        {
            get { return _OSVersion; }
            set { _OSVersion = value; }
        }
        private string _Resolution;
        public string Resolution
        {
            get { return _Resolution; }
            set { _Resolution = value; }
        }
        private string _NetVersion;
        public string NetVersion
        {
            get { return _NetVersion; }
            set { _NetVersion = value; }
        }
    }
}
