/*
 * Reads a Bing result page through UrlHelper.GetRanking, using only h3 links inside sb_tlst divs.
 * The other interface members throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace ClientBLL
{
    public class Bing : ISearchEnginer
    {
        /// <summary>
        /// The spaces inside the lookarounds are part of the markers, so the captured count holds
        /// no surrounding spaces.
        /// </summary>
        private string _RegexResult = "(?<=共 ).+(?= 条)";
        public KeywordRankInfo GetRanking(string html, string url)
        {
            return UrlHelper.GetRanking(html, url, "//div[@class='sb_tlst']/h3/a", _RegexResult);
        }

        public int GetResultNum(string html)
        {
            throw new NotSupportedException();
        }

        public void InputKeywords(TabControl tab, List<TasksInfo> tasks)
        {
            throw new NotSupportedException();
        }

        public event Completed OnCompleted;
    }
}
