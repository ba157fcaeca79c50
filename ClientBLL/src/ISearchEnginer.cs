/*
 * Contract for search-engine handlers: rank and result count parsed from page HTML, keyword entry
 * into a TabControl, and a completion event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ClientBLL
{
    public delegate void Completed(object sender, EventArgs e);

    /// <summary>
    /// 搜索引擎
    /// </summary>
    public interface ISearchEnginer
    {
        KeywordRankInfo GetRanking(string html, string url);

        int GetResultNum(string html);

        void InputKeywords(TabControl tab, List<TasksInfo> tasks);

        event Completed OnCompleted;
    }
}
