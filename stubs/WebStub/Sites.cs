/*
 * Stand-in part: the users' own sites (the folder sites/<host>/, plus files PUT by callers) and the
 * Baidu result pages computed by searching those sites' pages.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace WebStub
{
    /// <summary>
    /// 样例网站的一页
    /// </summary>
    internal class Page
    {
        public string Url;
        public string Title;
        public string Text;
        public DateTime Date;
    }

    internal class Sites
    {
        private static readonly Encoding Gb2312 = Encoding.GetEncoding("gb2312");
        private static readonly string[] PageExtensions = { ".html", ".htm", ".aspx" };
        private readonly string _folder;
        /// <summary>
        /// 调用者PUT上去的文件（如网站验证文件），键为 host + path
        /// </summary>
        private readonly ConcurrentDictionary<string, byte[]> _uploads = new ConcurrentDictionary<string, byte[]>();
        /// <summary>
        /// 需要验证码的关键词：先回答N次验证码页，再正常回答一次，循环
        /// </summary>
        private readonly Dictionary<string, int> _captcha;
        private readonly Dictionary<string, int> _captchaCount = new Dictionary<string, int>();

        public Sites(string folder, Dictionary<string, int> captcha)
        {
            _folder = folder;
            _captcha = captcha ?? new Dictionary<string, int>();
        }

        public List<string> Hosts()
        {
            return Directory.GetDirectories(_folder).Select(d => Path.GetFileName(d).ToLowerInvariant()).ToList();
        }

        public void Put(string host, string path, byte[] content)
        {
            _uploads[host + path] = content;
        }

        /// <summary>
        /// 网站上的文件，没有时为null；"/"取index.html
        /// </summary>
        public byte[] Get(string host, string path, out string contentType)
        {
            contentType = "text/plain";
            byte[] content;
            if (_uploads.TryGetValue(host + path, out content))
            {
                return content;
            }
            string file = FileOf(host, path);
            if (file == null)
            {
                return null;
            }
            content = File.ReadAllBytes(file);
            if (PageExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()))
            {
                contentType = "text/html; charset=" + CharsetOf(content);
            }
            return content;
        }

        private string FileOf(string host, string path)
        {
            string relative = Uri.UnescapeDataString(path).TrimStart('/');
            if (relative == "" || relative.EndsWith("/"))
            {
                relative += "index.html";
            }
            string hostFolder = Path.GetFullPath(Path.Combine(_folder, host));
            string file = Path.GetFullPath(Path.Combine(hostFolder, relative));
            return file.StartsWith(hostFolder + Path.DirectorySeparatorChar) && File.Exists(file) ? file : null;
        }

        /// <summary>
        /// 页面meta里声明的字符集，没有时为utf-8
        /// </summary>
        private static string CharsetOf(byte[] content)
        {
            Match m = Regex.Match(Encoding.ASCII.GetString(content), "charset=[\"']?([\\w-]+)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value.ToLowerInvariant() : "utf-8";
        }

        /// <summary>
        /// 所有样例网站的页面（即百度替身收录的页面）
        /// </summary>
        public List<Page> Pages()
        {
            List<Page> pages = new List<Page>();
            foreach (string host in Hosts())
            {
                string hostFolder = Path.Combine(_folder, host);
                foreach (string file in Directory.GetFiles(hostFolder, "*", SearchOption.AllDirectories).Where(f => PageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant())))
                {
                    byte[] content = File.ReadAllBytes(file);
                    string html = Encoding.GetEncoding(CharsetOf(content)).GetString(content);
                    string path = file.Substring(hostFolder.Length).Replace('\\', '/');
                    if (Path.GetFileName(path) == "index.html")
                    {
                        path = path.Substring(0, path.Length - "index.html".Length);
                    }
                    Match title = Regex.Match(html, "<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    Match date = Regex.Match(html, "<meta\\s+name=\"date\"\\s+content=\"([^\"]+)\"", RegexOptions.IgnoreCase);
                    string body = Regex.Replace(html, "<title>.*?</title>|<[^>]+>", " ", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    pages.Add(new Page
                    {
                        Url = "http://" + host + path,
                        Title = HttpUtility.HtmlDecode(title.Groups[1].Value.Trim()),
                        Text = Regex.Replace(HttpUtility.HtmlDecode(body), "\\s+", " ").Trim(),
                        Date = date.Success ? DateTime.Parse(date.Groups[1].Value, CultureInfo.InvariantCulture) : File.GetLastWriteTime(file)
                    });
                }
            }
            return pages;
        }

        /// <summary>
        /// 网址是否是收录的页面（不看大小写和结尾的/）
        /// </summary>
        public bool IsIndexed(string url)
        {
            Func<string, string> norm = u => (u.Contains("://") ? u : "http://" + u).TrimEnd('/').ToLowerInvariant();
            return Pages().Any(p => norm(p.Url) == norm(url ?? ""));
        }

        /// <summary>
        /// 百度的 /s?wd=…&amp;pn=…&amp;rn=…（wd按GB2312编码）：按关键词出现的次数（地址里的算20次，标题里的10次，正文1次）排序的结果页
        /// </summary>
        public byte[] Search(string query)
        {
            NameValueCollection q = HttpUtility.ParseQueryString(query, Gb2312);
            string wd = (q["wd"] ?? "").Trim();
            int pn, rn;
            pn = int.TryParse(q["pn"], out pn) ? Math.Max(pn, 0) : 0;
            rn = int.TryParse(q["rn"], out rn) && rn > 0 ? rn : 10;
            StringBuilder sb = new StringBuilder("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=gb2312\"><title>")
                .Append(HttpUtility.HtmlEncode(wd)).Append("_百度搜索</title></head><body>");
            if (NeedsCaptcha(wd))
            {
                sb.Append("<div class=\"vcode\">请输入以下验证码<form action=\"/verify\"><img src=\"/vcode.jpg\"><input name=\"code\"></form></div></body></html>");
                return Gb2312.GetBytes(sb.ToString());
            }
            string[] terms = wd.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var hits = Pages().Select(p => new
            {
                Page = p,
                Score = terms.Sum(t => 20 * Count(p.Url, t) + 10 * Count(p.Title, t) + Count(p.Text, t))
            }).Where(h => h.Score > 0).OrderByDescending(h => h.Score).ThenBy(h => h.Page.Url.Length).ThenBy(h => h.Page.Url, StringComparer.Ordinal).ToList();
            if (hits.Count == 0)
            {
                sb.Append("<div id=\"content_left\">抱歉，没有找到与“").Append(HttpUtility.HtmlEncode(wd)).Append("”相关的网页。</div>");
            }
            else
            {
                sb.Append("<div id=\"content_left\"><div class=\"nums\">百度为您找到相关结果约").Append(hits.Count.ToString("N0", CultureInfo.InvariantCulture)).Append("个</div>");
                int id = pn;
                foreach (var hit in hits.Skip(pn).Take(rn))
                {
                    Page p = hit.Page;
                    sb.AppendFormat("<table class=\"result\" id=\"{0}\"><tr><td class=\"f\"><h3 class=\"t\"><a href=\"{1}\" target=\"_blank\">{2}</a></h3><font size=\"-1\">{3}<br><span class=\"g\">{4} {5}</span></font></td></tr></table>",
                        ++id, p.Url, HttpUtility.HtmlEncode(p.Title), HttpUtility.HtmlEncode(p.Text.Length > 80 ? p.Text.Substring(0, 80) + "..." : p.Text),
                        p.Url.Substring("http://".Length), p.Date.ToString("yyyy-M-d", CultureInfo.InvariantCulture));
                }
                sb.Append("</div>");
            }
            return Gb2312.GetBytes(sb.Append("</body></html>").ToString());
        }

        private bool NeedsCaptcha(string wd)
        {
            int times;
            if (!_captcha.TryGetValue(wd, out times))
            {
                return false;
            }
            lock (_captchaCount)
            {
                int n;
                _captchaCount.TryGetValue(wd, out n);
                _captchaCount[wd] = n + 1;
                return n % (times + 1) < times;
            }
        }

        private static int Count(string text, string term)
        {
            int count = 0;
            for (int i = text.IndexOf(term, StringComparison.OrdinalIgnoreCase); i >= 0; i = text.IndexOf(term, i + term.Length, StringComparison.OrdinalIgnoreCase))
            {
                count++;
            }
            return count;
        }
    }
}
