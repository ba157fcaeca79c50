/*
 * Ranks a URL in fetched results-page HTML through UrlHelper.GetRanking. Results are h3 elements
 * with a class under classed divs, and the count is the digits after "totalItems " that end at
 * "-->". The keyword type and title arguments are passed on.
 */
using Common;
using Model.Client;
using System.Windows.Forms;

namespace BLL.Client
{
    /// <summary>
    /// 搜狗搜索 
    /// </summary>
    public class Sogou : ISearchEnginer
    {
        //搜索结果
        private string _RegexResult = "(?<=totalItems )\\d+(?=-->)";

        #region ISearchApi 成员
        public KeywordRankInfo GetRanking(string html, string url, KeywordType KeyType = KeywordType.普通关键词, string PageTitle = "")
        {
            return UrlHelper.GetRanking(html, url, "//div[@class]/h3[@class]", _RegexResult, Engine.sogou, KeyType, PageTitle);
        }

        public event Completed OnCompleted;
        #endregion
    }
}
