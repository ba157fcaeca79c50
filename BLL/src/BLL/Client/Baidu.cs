/*
 * Looks up a site's rank and the result count for a keyword on the engine's results page, and
 * reads a site's snapshot date. GetRankInfo fetches the page and retries once on a timeout or
 * captcha text. It then passes the HTML, with this class's XPath and count regex, to
 * UrlHelper.GetRanking. GetRanking and GetResultNum apply the same settings to HTML fetched
 * elsewhere.
 */
using System;
using System.Text;
using Common;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Web;
using HtmlAgilityPack;

using BLL.Client;
using Model.Client;

namespace BLL.Client
{
    public class Baidu : ISearchEnginer
    {
        #region 接口
        private int _coreIndex;
        public int CoreIndex
        {
            get { return _coreIndex; }
            set { _coreIndex = value; }
        }

        #endregion

        /// <summary>
        /// Captures the digits and commas between the result-count phrase and 个; for
        /// "找到相关结果约1,230个" the match is "1,230".
        /// </summary>
        private string _RegexResult = "(?<=找到相关结果约?)[\\d,]+(?=个)";
        public string RegexResult
        {
            get { return _RegexResult; }
            set { _RegexResult = value; }
        }

        private string _XPath = "//table[@class='result' or @mu]//h3/a";

        public KeywordRankInfo GetRanking(string html, string url, KeywordType KeyType, string PageTitle)
        {
            return UrlHelper.GetRanking(html, url, _XPath, _RegexResult, Engine.baidu, KeyType, PageTitle);
        }

        public KeywordRankInfo GetRankInfo(string keyword, string url, KeywordType KeyType = KeywordType.普通关键词, string PageTitle = "")
        {
            string html = "";
            // Encoded in the system ANSI code page, so the bytes sent depend on the machine's
            // Windows locale.
            keyword = HttpUtility.UrlEncode(keyword, System.Text.Encoding.Default);
            string SearchUrl = string.Format(BLL.Baidu.GetBaiduUrl() + "/s?wd={0}&pn=0&rn=100", keyword);

            HttpClient hc = new HttpClient();
            hc.Url = SearchUrl;

            html = hc.GetString();

            #region 验证码关键词判断
            // A captcha page is treated like a timeout, so the single retry below also covers it.
            if (html.Contains("请输入以下验证码"))   //让判断更准确
            {
                hc.ResponseStatus = WebExceptionStatus.Timeout;
            }
            #endregion

            if (hc.ResponseStatus == WebExceptionStatus.Timeout)
            {
                hc.Url = string.Format(BLL.Baidu.GetBaiduUrl() + "/s?wd={0}&pn=0&rn=100", keyword);
                html = hc.GetString();
            }


            KeywordRankInfo m_kr = UrlHelper.GetRanking(html, url, _XPath, _RegexResult, Engine.baidu, KeyType, PageTitle);

            // Rank -1 marks a failed lookup: either the final status is a timeout or the last page
            // still holds the captcha text.
            if ((hc.ResponseStatus == WebExceptionStatus.Timeout) || html.Contains("请输入以下验证码"))
            {
                m_kr.Rank = -1;
            }
            return m_kr;
        }

        public DateTime GetSiteShotTime(string url)
        {
            DateTime shottime = DateTime.MinValue;
            string SearchUrl = string.Format("{0}/s?wd={1}", BLL.Baidu.GetBaiduUrl(), url);
            {
                HttpClient hc = new HttpClient(SearchUrl);
                HtmlAgilityPack.HtmlDocument xdoc = new HtmlAgilityPack.HtmlDocument();
                xdoc.LoadHtml(hc.GetString());
                HtmlNode xnode = xdoc.DocumentNode.SelectSingleNode("//span[@class='g']");
                if (xnode != null)
                {
                    string shot = xnode.InnerText;
                    // The backreference forces one separator throughout: 2013-5-12 and 2013.05.12
                    // match, but 2013-5/12 does not.
                    string regexDate = "\\d{4}(\\-|\\/|\\.)\\d{1,2}\\1\\d{1,2}";

                    string result = StringPlus.RegularInput(regexDate, shot);

                    if (PageValidate.IsDateTime(result))
                    {
                        shottime = DateTime.Parse(result);
                    }
                }


            }
            // Stays DateTime.MinValue when the span is missing or its text holds no valid date.
            return shottime;
        }


        public int GetResultNum(string html)
        {
            int count = UrlHelper.GetResultNum(html, _RegexResult);
            return count;
        }
    }
}
