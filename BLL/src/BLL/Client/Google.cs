/*
 * Ranks a URL in an already fetched results page through UrlHelper.GetRanking, treating title
 * links that carry onmousedown and target=_blank as results, with the keyword type and title it
 * receives. InputKeywords does nothing.
 */
using System.Collections.Generic;
using System.Web;

using Common;
using Model.Client;
using System.Windows.Forms;

namespace BLL.Client
{
    /// <summary>
    /// Google搜索
    /// </summary>
    public class Google : ISearchEnginer
    {
        //搜索结果
        private string _RegexResult = "(?<=[找到约,获得] ).+(?= 条结果)";

        #region ISearchApi 成员
        public KeywordRankInfo GetRanking(string html, string url, KeywordType KeyType = KeywordType.普通关键词, string PageTitle = "")
        {
            return UrlHelper.GetRanking(html, url, "//h3/a[@onmousedown][@target='_blank']", _RegexResult, Engine.google, KeyType, PageTitle);
        }

        public  void InputKeywords(TabControl tab, List<TasksInfo> tasks)
        {
        }

        public event Completed OnCompleted;
        #endregion
    }
}
