/*
 * Sends one HTTP request per GetBytes call, built from Url, PostingData and the redirect and
 * timeout settings, and returns the raw body. GetString calls GetBytes and decodes the body by the
 * response's charset or, when there is none, by IdentifyEncoding. GetBytes leaves that charset in
 * a private field that GetString reads right after, which ties each decode to the latest request
 * made on the same instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace Common
{
    /// <summary>
    /// 简单的HTTP请求：有PostingData时以表单POST提交，否则GET。
    /// 超时记在ResponseStatus里并返回空内容，其他网络错误抛出。
    /// </summary>
    public class HttpClient
    {
        public HttpClient()
        {
            PostingData = new Dictionary<string, string>();
            AllowAutoRedirect = true;
            MaximumAutomaticRedirections = 50;
            // Timeout is in milliseconds, so 30000 is 30 seconds.
            Timeout = 30000;
        }

        public HttpClient(string url)
            : this()
        {
            Url = url;
        }

        public string Url { get; set; }
        public Dictionary<string, string> PostingData { get; private set; }
        public bool AllowAutoRedirect { get; set; }
        public int MaximumAutomaticRedirections { get; set; }
        public int Timeout { get; set; }
        public WebExceptionStatus ResponseStatus { get; set; }

        /// <summary>
        /// 响应头里的字符集，没有时为空
        /// </summary>
        private string _charset;

        public byte[] GetBytes()
        {
            // 没有协议的地址按http://处理
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url.Contains("://") ? Url : "http://" + Url);
            request.AllowAutoRedirect = AllowAutoRedirect;
            request.MaximumAutomaticRedirections = MaximumAutomaticRedirections;
            request.Timeout = Timeout;
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.2)";
            try
            {
                // A non-empty PostingData turns the request into a form POST. Values are
                // URL-encoded as UTF-8, but keys are appended as they are, e.g. {q: "a b"} gives
                // q=a+b.
                if (PostingData.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (KeyValuePair<string, string> item in PostingData)
                    {
                        sb.Append(sb.Length > 0 ? "&" : "").Append(item.Key).Append('=').Append(HttpUtility.UrlEncode(item.Value, Encoding.UTF8));
                    }
                    byte[] data = Encoding.UTF8.GetBytes(sb.ToString());
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                    // ContentLength has to be set before GetRequestStream is called. It is the
                    // byte count of the UTF-8 body, not its character count.
                    request.ContentLength = data.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                // GetResponse throws WebException for HTTP error statuses as well as for network
                // failures, so both kinds reach the catch below.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (MemoryStream ms = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(ms);
                    _charset = response.CharacterSet;
                    ResponseStatus = WebExceptionStatus.Success;
                    return ms.ToArray();
                }
            }
            catch (WebException ex)
            {
                // The status is recorded for every WebException, but only Timeout is swallowed.
                // Every other status, e.g. ProtocolError for a 404, is rethrown. On a timeout,
                // _charset keeps whatever an earlier request on this instance set.
                ResponseStatus = ex.Status;
                if (ex.Status == WebExceptionStatus.Timeout)
                {
                    return new byte[0];
                }
                throw;
            }
        }

        /// <summary>
        /// 按响应头的字符集解码，没有时按内容识别
        /// </summary>
        public string GetString()
        {
            byte[] buffer = GetBytes();
            Encoding encoding;
            try
            {
                // Encoding.GetEncoding throws ArgumentException for an unknown name, which is why
                // UTF-8 is the fallback. For the empty buffer of a timeout with no charset,
                // IdentifyEncoding finds no declaration and valid UTF-8, so the result is an empty
                // string.
                encoding = Encoding.GetEncoding(String.IsNullOrEmpty(_charset) ? new IdentifyEncoding().GetEncodingName(buffer) : _charset);
            }
            catch (ArgumentException)
            {
                encoding = Encoding.UTF8;
            }
            return encoding.GetString(buffer);
        }
    }
}
