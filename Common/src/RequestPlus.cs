/*
 * Reduces addresses to hosts, root domains and subdomain prefixes, and uses the root domain to
 * decide whether a search-result link belongs to a site. GetHost is the shared first step.
 * GetRootUrl keeps the last two labels, or three when a two-letter ending follows one of the
 * listed second-level names. GetUrlPrefix and GetHttpWWWUrl build on both.
 */
using System;
using HtmlAgilityPack;

namespace Common
{
    /// <summary>
    /// 网址处理
    /// </summary>
    public class RequestPlus
    {
        /// <summary>
        /// 常见的二级后缀，出现在最后时根域名要多取一段
        /// </summary>
        private static readonly string[] SecondLevelSuffixes = { "com", "net", "org", "gov", "edu", "ac" };

        /// <summary>
        /// 去掉协议、路径和端口后的主机名（小写）
        /// </summary>
        private static string GetHost(string url)
        {
            string host = url.Trim().ToLower();
            int index = host.IndexOf("://");
            if (index >= 0)
            {
                host = host.Substring(index + 3);
            }
            // Cuts at the first path, query, fragment or port character, e.g. "Abc.com:8080/x"
            // gives "abc.com".
            index = host.IndexOfAny(new char[] { '/', '?', '#', ':' });
            return index >= 0 ? host.Substring(0, index) : host;
        }

        /// <summary>
        /// 根域名，如 http://bbs.abc.com.cn/a.html 得 abc.com.cn
        /// </summary>
        public static string GetRootUrl(string url)
        {
            string[] parts = GetHost(url).Split('.');
            int count = 2;
            // E.g. bbs.abc.com.cn has four labels, ends in a two-letter label and has "com" before
            // it, so three labels are kept. bbs.abc.cn keeps two, giving abc.cn.
            if (parts.Length > 2 && parts[parts.Length - 1].Length == 2 && Array.IndexOf(SecondLevelSuffixes, parts[parts.Length - 2]) >= 0)
            {
                count = 3;
            }
            // A host with no more labels than are to be kept comes back whole, e.g. "localhost" or
            // "abc.com".
            if (parts.Length <= count)
            {
                return String.Join(".", parts);
            }
            return String.Join(".", parts, parts.Length - count, count);
        }

        /// <summary>
        /// 子域名前缀，如 bbs.abc.com 得 bbs，根域名本身得空
        /// </summary>
        public static string GetUrlPrefix(string url)
        {
            string host = GetHost(url);
            string root = GetRootUrl(url);
            // Removes the root and the dot before it, e.g. bbs.abc.com minus abc.com gives bbs.
            // Equal lengths mean the host is the root itself, which gives "".
            return host.Length > root.Length ? host.Substring(0, host.Length - root.Length - 1) : "";
        }

        /// <summary>
        /// 带http://的地址，根域名补上www.
        /// </summary>
        public static string GetHttpWWWUrl(string url)
        {
            string host = GetHost(url);
            return "http://" + (GetUrlPrefix(url) == "" ? "www." : "") + host;
        }

        /// <summary>
        /// 搜索结果的链接是否属于此根域名；独立关键词还要求链接文字含有页面标题
        /// </summary>
        public static bool IsMatchRootUrl(HtmlNode node, string rootUrl, KeywordType keywordType, string pageTitle)
        {
            // A link with no href gives an empty host, which matches no non-empty rootUrl.
            string host = GetHost(node.GetAttributeValue("href", ""));
            // Requiring a dot before the root keeps myabc.com from matching abc.com, while
            // bbs.abc.com still matches. The host is lowercased but the comparison is
            // case-sensitive, so rootUrl must be lowercase to match.
            bool match = host == rootUrl || host.EndsWith("." + rootUrl);
            if (match && keywordType == KeywordType.独立关键词 && !String.IsNullOrEmpty(pageTitle))
            {
                // The link text is decoded from HTML entities before the substring test, and that
                // test is case-sensitive.
                match = HtmlEntity.DeEntitize(node.InnerText).Contains(pageTitle);
            }
            return match;
        }
    }
}
