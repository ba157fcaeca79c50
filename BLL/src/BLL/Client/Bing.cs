/*
 * Hands results-page HTML to UrlHelper.GetRanking with a title-link XPath and a count regex that
 * takes the text between "共 " and " 条", passing on its keyword type and title arguments.
 */
using Common;
using BLL.Client;
using Model.Client;
using System.Windows.Forms;

namespace BLL.Client
{
    /// <summary>
    /// 必应
    /// </summary>
    public class Bing : ISearchEnginer
    {
        private string _RegexResult = "(?<=共 ).+(?= 条)";

        #region ISearchEnginer 成员

        public KeywordRankInfo GetRanking(string html, string url, KeywordType KeyType = KeywordType.普通关键词, string PageTitle = "")
        {
            return UrlHelper.GetRanking(html, url, "//div[@class='sb_tlst']/h3/a", _RegexResult, Engine.bing, KeyType, PageTitle);
        }
        #endregion

        #region ISearchApi 成员
        public event Completed OnCompleted;
        #endregion
    }
}
