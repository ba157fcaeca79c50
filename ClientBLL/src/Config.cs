/*
 * Exposes appSettings values through one shared instance, and rereads the configuration on every
 * property access.
 */
using System.Configuration;

namespace ClientBLL
{
    /// <summary>
    /// 客户端设置，从程序的.config文件的appSettings读取（BLL.Client里叫ClientConfig）
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Created once when the class is initialized. Config holds no state of its own, so the
        /// instance only groups the accessors.
        /// </summary>
        private static readonly Config _instance = new Config();

        public static Config Instance
        {
            get { return _instance; }
        }

        private static string Get(string key)
        {
            // A missing key gives an empty string, so callers never receive null.
            return ConfigurationManager.AppSettings[key] ?? "";
        }

        /// <summary>
        /// 中心服务的地址
        /// </summary>
        public string InterFace
        {
            get { return Get("InterFace"); }
        }

        /// <summary>
        /// 客户端类型
        /// </summary>
        public string ClientType
        {
            get { return Get("ClientType"); }
        }

        /// <summary>
        /// 百度的地址
        /// </summary>
        public string BaiduUrl
        {
            get { return Get("BaiduUrl"); }
        }

        /// <summary>
        /// 钓鱼网站检测和网站安全检测的地址
        /// </summary>
        public string PhishUrl
        {
            get { return Get("PhishUrl"); }
        }

        /// <summary>
        /// Read the same way as PhishUrl, and an absent key yields "".
        /// </summary>
        public string SafeUrl
        {
            get { return Get("SafeUrl"); }
        }
    }
}
