/*
 * Client calls to the fast-indexing service: submit a URL, list the submitted URLs, and check one
 * URL's status. Each method fills a request object with the same identity fields: machine info,
 * user credentials, fast-indexing type, this assembly's version, client type, and site ID as text.
 * It sends the request through NetIO.Request with its own IOAction and returns the typed reply.
 * None of them catches errors, so NetIO failures reach the caller.
 */
using System;
using System.Reflection;
using DataType;

using Common;
using DataType.get_includeurl;
using DataType.send_includeurl;
using DataType.send_includecheck;
using Model.Client;

namespace BLL.Client
{
    /// <summary>
    /// 快速收录接口
    /// </summary>
    public class IncludeUrl
    {
        /// <summary>
        /// Only this request carries the page URL; userinfo must be non-null because its fields are
        /// read directly.
        /// </summary>
        public DataType.send_includeurl.Get SendUrl(UserInfo userinfo,string url)
        {
            DataType.send_includeurl.Send send = new DataType.send_includeurl.Send();
            send.ClientNo = GetInfo.GetMcInfo();
            send.UserName = userinfo.Username;
            send.Password = userinfo.Password;
            send.Url = url;
            send.IncludeType = IncludeType.快速收录;
            // The version reported is this assembly's, read by reflection on every call.
            send.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            send.ClientType = ClientConfig.Instance.ClientType;
            send.SiteID = userinfo.SiteID.ToString();

            NetIO request = new NetIO();
            DataType.send_includeurl.Get get = request.Request<DataType.send_includeurl.Get>(send, IOAction.send_includeurl);
            return get;
        }

        /// <summary>
        /// Sends only the identity fields, with no URL or ID.
        /// </summary>
        public DataType.get_includeurl.Get GetUrlList(UserInfo userinfo)
        {
            DataType.get_includeurl.Send send = new DataType.get_includeurl.Send();

            send.ClientNo = GetInfo.GetMcInfo();
            send.UserName = userinfo.Username;
            send.Password = userinfo.Password;
            send.IncludeType = IncludeType.快速收录;
            send.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            send.ClientType = ClientConfig.Instance.ClientType;
            send.SiteID = userinfo.SiteID.ToString();

            NetIO request = new NetIO();
            DataType.get_includeurl.Get get = request.Request<DataType.get_includeurl.Get>(send, IOAction.get_includeurl);
            return get;
        }

        /// <summary>
        /// Adds urlID to the identity fields to name the single entry being checked.
        /// </summary>
        public DataType.send_includecheck.Get IncludeCheck(UserInfo userinfo,Guid urlID)
        {
            DataType.send_includecheck.Send send = new DataType.send_includecheck.Send();

            send.ClientNo = GetInfo.GetMcInfo();
            send.UserName = userinfo.Username;
            send.Password = userinfo.Password;
            send.IncludeType = IncludeType.快速收录;
            send.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            send.ClientType = ClientConfig.Instance.ClientType;
            send.SiteID = userinfo.SiteID.ToString();
            send.UrlID = urlID;
            NetIO request = new NetIO();
            DataType.send_includecheck.Get get = request.Request<DataType.send_includecheck.Get>(send, IOAction.send_includecheck);
            return get;
        }
    }
}
