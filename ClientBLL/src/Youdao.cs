/*
 * Reads a Youdao result page through UrlHelper.GetRanking, treating every h3 link as a candidate
 * result. The other interface members throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace ClientBLL
{
    public class Youdao : ISearchEnginer
    {
        /// <summary>
        /// The optional 约 in the lookbehind lets the count match whether or not that character
        /// follows 共.
        /// </summary>
        string _RegexResult = "(?<=共约?).+(?=条结果)";
        public KeywordRankInfo GetRanking(string html, string url)
        {
            return UrlHelper.GetRanking(html, url, "//h3/a", _RegexResult);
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
