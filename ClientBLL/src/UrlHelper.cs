/*
 * Builds search-engine query addresses, fetches a page's title, and turns a result page's HTML
 * into a KeywordRankInfo. GetRanking picks candidate links with an engine-specific XPath and takes
 * the first one that Common.RequestPlus.IsMatchRootUrl accepts as the 1-based rank. It then reads
 * the result count through GetResultNum. Engines arrive either as Common.EngineName values or as
 * their member names, which are parsed with Enum.Parse. All of UrlHelper is static and shares no
 * state.
 */
using System;
using System.Text;
using System.Web;
using HtmlAgilityPack;

namespace ClientBLL
{
    public class UrlHelper
    {
        /// <summary>
        /// 显示的关键词最小长度
        /// </summary>
        public const int ShowSiteUrlMin = 30;

        /// <summary>
        /// 显示的关键词最大长度
        /// </summary>
        public const int ShowSiteUrlMax = 60;

        /// <summary>
        /// 根据关键词和搜索引擎返回搜索url
        /// </summary>
        public static string GetSearchUrl(string keyword, Common.EngineName en)
        {
            // Any engine value not handled in the switch falls through to default and returns this
            // empty string.
            string searchURL = "";

            switch (en)
            {
                case Common.EngineName.百度:
                    // Baidu, Sogou and Soso encode the keyword with Encoding.Default, the system
                    // ANSI code page. Google, Youdao and Bing use HttpUtility's UTF-8 default.
                    searchURL = "http://www.baidu.com/s?wd=" + HttpUtility.UrlEncode(keyword, System.Text.Encoding.Default);
                    break;
                case Common.EngineName.谷歌:
                    searchURL = "http://www.google.com.hk/search?q=" + HttpUtility.UrlEncode(keyword) + "&hl=zh-CN";
                    break;
                case Common.EngineName.搜狗:
                    searchURL = "http://www.sogou.com/web?query=" + HttpUtility.UrlEncode(keyword, System.Text.Encoding.Default);
                    break;
                case Common.EngineName.搜搜:
                    searchURL = "http://www.soso.com/q?w=" + HttpUtility.UrlEncode(keyword, System.Text.Encoding.Default);
                    break;
                case Common.EngineName.有道:
                    searchURL = "http://www.youdao.com/search?q=" + HttpUtility.UrlEncode(keyword);
                    break;
                case Common.EngineName.必应:
                    searchURL = "http://cn.bing.com/search?q=" + HttpUtility.UrlEncode(keyword);
                    break;
                default:
                    break;
            }
            return searchURL;
        }

        /// <summary>
        /// 获取最大排名的搜索url
        /// </summary>
        public static string GetSearchUrlOfMaxRank(string keyword, string engineName, int rank)
        {
            string searchURL = "";
            // Enum.Parse is case-sensitive here and throws ArgumentException when the name is not
            // an EngineName member.
            Common.EngineName name = (Common.EngineName)Enum.Parse(typeof(Common.EngineName), engineName);
            switch (name)
            {
                case Common.EngineName.百度:
                    // rn=100 asks for 100 results on one page. The rank goes into the fragment, so
                    // rank 37 gives "...&rn=100#37". The part after # is not sent to the server.
                    searchURL = "http://www.baidu.com/s?wd=" + HttpUtility.UrlEncode(keyword, System.Text.Encoding.Default) + "&rn=100#" + rank;
                    break;
                case Common.EngineName.谷歌:
                    // Google and Sogou ask for 100 results with num=100. Soso, Youdao and Bing get
                    // exactly the same address as GetSearchUrl.
                    searchURL = "http://www.google.com.hk/search?q=" + HttpUtility.UrlEncode(keyword) + "&hl=zh-CN&num=100";
                    break;
                case Common.EngineName.搜狗:
                    searchURL = "http://www.sogou.com/web?query=" + HttpUtility.UrlEncode(keyword, System.Text.Encoding.Default) + "&num=100";
                    break;
                case Common.EngineName.搜搜:
                    searchURL = "http://www.soso.com/q?w=" + HttpUtility.UrlEncode(keyword, System.Text.Encoding.Default);
                    break;
                case Common.EngineName.有道:
                    searchURL = "http://www.youdao.com/search?q=" + HttpUtility.UrlEncode(keyword);
                    break;
                case Common.EngineName.必应:
                    searchURL = "http://cn.bing.com/search?q=" + HttpUtility.UrlEncode(keyword);
                    break;
                default:
                    break;
            }
            return searchURL;
        }

        /// <summary>
        /// 根据关键词和搜索引擎返回搜索url
        /// </summary>
        public static string GetSearchUrl(string keyword, string searchEnginerName)
        {
            // Same as the enum overload once the name is parsed. An unknown name throws before any
            // address is built.
            Common.EngineName en = (Common.EngineName)Enum.Parse(typeof(Common.EngineName), searchEnginerName);
            string searchURL = GetSearchUrl(keyword, en);
            return searchURL;
        }

        /// <summary>
        /// 获取此Url的标题
        /// </summary>
        public static string GetTitle(string Url)
        {
            // Stays empty when the page has no title element or when any step inside the try
            // fails, because the catch swallows every exception.
            string title = "";
            Common.HttpClient request = new Common.HttpClient(Url);
            request.AllowAutoRedirect = true;
            // Follows up to five redirects, so a site root that forwards elsewhere still yields
            // the final page's title.
            request.MaximumAutomaticRedirections = 5;
            try
            {
                Common.IdentifyEncoding identifyEncoding = new Common.IdentifyEncoding();
                byte[] buffer = request.GetBytes();
                // The charset comes from Common.IdentifyEncoding run on the raw bytes. An unknown
                // name makes Encoding.GetEncoding throw, which ends as an empty title.
                Encoding encoding = Encoding.GetEncoding(identifyEncoding.GetEncodingName(buffer));
                string htmlcontent = encoding.GetString(buffer);
                HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(htmlcontent);
                HtmlNode titleNode = doc.DocumentNode.SelectSingleNode("//title");
                if (titleNode != null)
                {
                    title = titleNode.InnerText.Trim();
                }
            }
            catch
            {
            }
            return title;
        }

        /// <summary>
        /// 返回匹配此域名下url的正则表达式
        /// </summary>
        public static string GetUrlReg(string url)
        {
            string reg = "^http://[^/]*" + url + "/?.*[^#]?$";
            return reg;
        }

        /// <summary>
        ///  获取此页(html)的排名
        /// </summary>
        public static KeywordRankInfo GetRanking(string html, string url, string xPath, string regIncludeNum, Common.KeywordType KeyType = Common.KeywordType.普通关键词, string PageTitle = "")
        {
            // KeyType and PageTitle are passed through unchanged to IsMatchRootUrl, which decides
            // whether a link belongs to the site.
            KeywordRankInfo info = new KeywordRankInfo();
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(html);
            // HtmlAgilityPack returns null rather than an empty collection when nothing matches,
            // which selects the else branch.
            HtmlAgilityPack.HtmlNodeCollection nodelist = doc.DocumentNode.SelectNodes(xPath);

            if (nodelist != null)
            {
                // Both the root and each href are lower-cased, so LinkUrl is always stored in
                // lower case.
                string rootUrl = Common.RequestPlus.GetRootUrl(url).ToLower();
                for (int i = 0; i < nodelist.Count; i++)
                {
                    HtmlAgilityPack.HtmlNode node = nodelist[i];
                    string linkURL = node.Attributes["href"].Value.ToLower();
                    if (node != null && Common.RequestPlus.IsMatchRootUrl(node, rootUrl, KeyType, PageTitle))
                    {
                        // Rank is the link's position among the XPath matches on this page. The
                        // third candidate gives 3. When no link matches, Rank stays 0 while
                        // KeywordTitle and LinkUrl stay null, not the empty strings the else
                        // branch sets.
                        info.Rank = i + 1;
                        info.KeywordTitle = node.InnerText;
                        info.LinkUrl = linkURL;
                        break;
                    }
                }
                // The result count is read even when no link matched, so IncludeNum can be
                // non-zero while Rank is 0.
                info.IncludeNum = GetResultNum(html, regIncludeNum);

            }
            else
            {
                info.Rank = 0;
                info.KeywordTitle = "";
                info.LinkUrl = "";
                info.IncludeNum = 0;
            }

            return info;
        }

        /// <summary>
        /// 带搜索引擎的排名：搜狗的结果节点是h3，取它下面的链接
        /// </summary>
        public static KeywordRankInfo GetRanking(string html, string url, string xPath, string regIncludeNum, Common.Engine engine, Common.KeywordType KeyType, string PageTitle)
        {
            return GetRanking(html, url, engine == Common.Engine.sogou ? xPath + "/a" : xPath, regIncludeNum, KeyType, PageTitle);
        }

        /// <summary>
        /// 获取收录数
        /// </summary>
        internal static int GetResultNum(string html, string regexString)
        {
            // Returns 0 when the pattern finds nothing.
            int resultNum = 0;
            string tempNum = Common.StringPlus.RegularInput(regexString, html);
            if (Common.StringPlus.IsNotNull(tempNum))
            {
                // "约1,230,000" becomes "1230000" and then 1230000; a value above int.MaxValue
                // counts as int.MaxValue. Any other leftover text makes long.Parse throw to the caller.
                tempNum = tempNum.Replace(",", "");
                tempNum = tempNum.Replace("约", "");
                resultNum = (int)Math.Min(long.Parse(tempNum), int.MaxValue);
            }
            return resultNum;
        }
    }


}

namespace Model.Client
{
    /// <summary>
    /// Plain result holder filled by UrlHelper.GetRanking. Rank 0 means no matching link was found.
    /// </summary>
    public class KeywordRankInfo
    {
        /// <summary>
        /// 排名(0为未排名)
        /// </summary>
        private int rank;
        /// <summary>
        /// 关键词标题
        /// </summary>
        private string keywordTitle;
        /// <summary>
        /// 对应排名的url
        /// </summary>
        private string linkUrl;
        /// <summary>
        /// 收录数
        /// </summary>
        private int includeNum;

        /// <summary>
        /// 排名(0为未排名)
        /// </summary>
        public int Rank
        {
            get { return rank; }
            set { rank = value; }
        }

        /// <summary>
        /// 关键词标题
        /// </summary>
        public string KeywordTitle
        {
            get { return keywordTitle; }
            set { keywordTitle = value; }
        }

        /// <summary>
        /// 对应排名的url
        /// </summary>
        public string LinkUrl
        {
            get { return linkUrl; }
            set { linkUrl = value; }
        }

        /// <summary>
        /// 收录数
        /// </summary>
        public int IncludeNum
        {
            get { return includeNum; }
            set { includeNum = value; }
        }
    }
}
