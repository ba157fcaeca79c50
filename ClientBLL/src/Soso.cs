/*
 * Reads a Soso result page by passing it to the shared UrlHelper.GetRanking with Soso's XPath and
 * count pattern. The other interface members throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ClientBLL
{
    public class Soso : ISearchEnginer
    {
        /// <summary>
        /// Lookbehind and lookahead keep the surrounding words out of the match, so only the count
        /// text between them is captured.
        /// </summary>
        private string _RegexResult = @"(?<=搜索到约).+(?=项结果)";

        public KeywordRankInfo GetRanking(string html, string url)
        {
            return UrlHelper.GetRanking(html, url, "//h3/a[@class='tt tu']", _RegexResult, Common.KeywordType.普通关键词);
        }

        public int GetResultNum(string html)
        {
            throw new NotSupportedException();
        }

        public void InputKeywords(TabControl tab, List<TasksInfo> tasks)
        {
            throw new NotSupportedException();
        }

        public event  Completed OnCompleted;
    }
}
