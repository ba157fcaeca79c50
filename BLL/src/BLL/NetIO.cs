/*
 * Client calls to the central service and to a few side services. Each typed call builds its
 * request with NewSend, which fills the identity fields, and then sets its own fields.
 * NetIO.Request posts the request to the configured interface URL as two form fields, the action
 * name and the JSON body. It then deserializes the reply into the matching Get type. SiteSafe and
 * Baidu take their URLs from the same config. Every call is synchronous, and exceptions pass
 * straight to the caller; for example, Program.Login catches those from User.Login.
 */
using System;
using System.Reflection;
using Common;
using Newtonsoft.Json;

namespace BLL
{
    /// <summary>
    /// 中心服务的动作名
    /// </summary>
    public enum IOAction
    {
        /// <summary>
        /// Each name is sent as text through ToString, so renaming a member changes the action the
        /// server receives.
        /// </summary>
        send_login,
        send_site,
        send_bindurl,
        get_messageList,
        send_bug,
        send_includeurl,
        get_includeurl,
        send_includecheck
    }

    /// <summary>
    /// 以表单字段action和data（请求的JSON）提交，把回复的JSON读成T
    /// </summary>
    public class NetIO
    {
        public T Request<T>(object send, IOAction action)
        {
            // Fixed to the configured interface URL; ClientSendBug allows any URL.
            return ClientSendBug<T>(ClientConfig.Instance.InterFace, send, action);
        }

        public T ClientSendBug<T>(string url, object send, IOAction action)
        {
            // A new client is created for every request.
            HttpClient httpClient = new HttpClient(url);
            httpClient.PostingData.Add("action", action.ToString());
            // The whole request object is serialized as indented JSON into the data field.
            httpClient.PostingData.Add("data", JsonConvert.SerializeObject(send, Formatting.Indented));
            // The reply body is read as a string and deserialized directly into T.
            return JsonConvert.DeserializeObject<T>(httpClient.GetString());
        }

        /// <summary>
        /// 填好每个请求都带的身份信息
        /// </summary>
        public static T NewSend<T>(string userName, string password) where T : DataType.SendBase, new()
        {
            // Fills the fields every request shares: machine info, credentials, this assembly's
            // version and the configured client type.
            return new T
            {
                ClientNo = GetInfo.GetMcInfo(),
                UserName = userName,
                Password = password,
                Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                ClientType = ClientConfig.Instance.ClientType
            };
        }
    }

    /// <summary>
    /// 用户登录
    /// </summary>
    public class User
    {
        public DataType.send_login.Get Login(string userName, string password, Guid siteId)
        {
            DataType.send_login.Send send = NetIO.NewSend<DataType.send_login.Send>(userName, password);
            // SiteID has to be set after NewSend, because NewSend knows only the shared fields.
            send.SiteID = siteId;
            return new NetIO().Request<DataType.send_login.Get>(send, IOAction.send_login);
        }
    }

    /// <summary>
    /// 用户的网站：添加和绑定
    /// </summary>
    public class Urls
    {
        public DataType.send_site.Get AddSite(string userName, string password, string url, string urlName, string title,
            Guid bigType, Guid smallType, Guid siteType, Guid privince, Guid city)
        {
            DataType.send_site.Send send = NetIO.NewSend<DataType.send_site.Send>(userName, password);
            send.Url = url;
            send.UrlName = urlName;
            send.Title = title;
            send.BigType = bigType;
            send.SmallType = smallType;
            send.SiteType = siteType;
            send.Privince = privince;
            send.City = city;
            return new NetIO().Request<DataType.send_site.Get>(send, IOAction.send_site);
        }

        public DataType.send_bindurl.Get BindUrl(string userName, string password, Guid urlId, string url, Guid siteId)
        {
            DataType.send_bindurl.Send send = NetIO.NewSend<DataType.send_bindurl.Send>(userName, password);
            send.UrlID = urlId;
            send.Url = url;
            send.SiteID = siteId;
            return new NetIO().Request<DataType.send_bindurl.Get>(send, IOAction.send_bindurl);
        }
    }

    /// <summary>
    /// 网站安全检测：问设置里的钓鱼检测和安全检测服务
    /// </summary>
    public class SiteSafe
    {
        /// <summary>
        /// 当前的Unix时间（秒）
        /// </summary>
        public static string TimeStamp
        {
            // Whole seconds since 1970-01-01 UTC, with the fraction cut off. For example, 90.9
            // seconds gives "90".
            get { return ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString(); }
        }

        public static bool IsPhish(string url, string timeStamp)
        {
            // The URL is escaped for the query string. The timestamp is passed as given.
            string answer = new HttpClient(string.Format("{0}?url={1}&time={2}", ClientConfig.Instance.PhishUrl, Uri.EscapeDataString(url), timeStamp)).GetString();
            // The reply must be a JSON object with a boolean "phish" field; otherwise the cast
            // throws.
            return (bool)Newtonsoft.Json.Linq.JObject.Parse(answer)["phish"];
        }

        public static bool IsSafe(string url)
        {
            string answer = new HttpClient(string.Format("{0}?url={1}", ClientConfig.Instance.SafeUrl, Uri.EscapeDataString(url))).GetString();
            // Same pattern: the reply must carry a boolean "safe" field.
            return (bool)Newtonsoft.Json.Linq.JObject.Parse(answer)["safe"];
        }
    }

    /// <summary>
    /// 百度
    /// </summary>
    public class Baidu
    {
        public static string GetBaiduUrl()
        {
            // Read from the client config on every call.
            return ClientConfig.Instance.BaiduUrl;
        }
    }
}
