/*
 * Passes fetched results-page HTML to UrlHelper.GetRanking, treating anchors of class "tt tu" as
 * result links and reading the count between "搜索到约" and "项结果", with the keyword type and
 * title it is given.
 */
using Common;
using Model.Client;
using System.Windows.Forms;

namespace BLL.Client
{
    /// <summary>
    /// 搜搜搜索 
    /// </summary>
    public class Soso : ISearchEnginer
    {
        //搜索结果
        private string _RegexResult = "(?<=搜索到约).+(?=项结果)";

        #region ISearchApi 成员
        public KeywordRankInfo GetRanking(string html, string url, KeywordType KeyType = KeywordType.普通关键词, string PageTitle = "")
        {
            return UrlHelper.GetRanking(html, url, "//h3/a[@class='tt tu']", _RegexResult, Engine.soso, KeyType, PageTitle);
        }

        public event Completed OnCompleted;
        #endregion

    }
}
