/*
 * Contract for reading a site's ranking for a keyword from a search results page.
 */
using Common;
using Model.Client;

namespace BLL.Client
{
    /// <summary>
    /// 搜索引擎：从结果页读出网站的排名
    /// </summary>
    public interface ISearchEnginer
    {
        KeywordRankInfo GetRanking(string html, string url, KeywordType KeyType, string PageTitle);
    }
}
