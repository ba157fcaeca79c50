/*
 * 与中心服务交换关键词的数据包。Send 是请求，Get 是回复，Model 是列表里的一项。
 */
using System;
using System.Collections.Generic;

namespace DataType
{
    /// <summary>
    /// 每个请求都带的身份信息
    /// </summary>
    public class SendBase
    {
        /// <summary>
        /// ClientBLL.Keywords fills this from Common.GetInfo.GetMcInfo on every request.
        /// </summary>
        public string ClientNo { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Set to the executing assembly's version string.
        /// </summary>
        public string Version { get; set; }
        public string ClientType { get; set; }
    }

    /// <summary>
    /// 回复的出错信息
    /// </summary>
    public class GetBase
    {
        /// <summary>
        /// Keywords.IsSendRankError reads IsError on the send_keyrank reply, and Keywords.Error
        /// reads Error on the send_keywords reply.
        /// </summary>
        public bool IsError { get; set; }
        public string Error { get; set; }
    }
}

namespace DataType.get_keywords
{
    public class Send : SendBase
    {
        /// <summary>
        /// Holds Common.RequestPlus.GetRootUrl of the page address, not the full URL.
        /// </summary>
        public string Url { get; set; }
        public string SearchEngine { get; set; }
        /// <summary>
        /// Integer value of Common.GetKeywordsType. The event-raising GetKeywords sets neither
        /// KeywordsType nor Search, so they are sent as 0 and null.
        /// </summary>
        public int ActionType { get; set; }
        /// <summary>
        /// 关键词状态（Common.KeywordsType）
        /// </summary>
        public int KeywordsType { get; set; }
        /// <summary>
        /// 搜索的关键词，空为全部
        /// </summary>
        public string Search { get; set; }
    }

    public class Get : GetBase
    {
        /// <summary>
        /// Starts as an empty list, so a reply that omits ModelList still gives a list to iterate.
        /// </summary>
        public List<Model> ModelList { get; set; } = new List<Model>();
    }

    public class Model
    {
        public Guid KeywordID { get; set; }
        public string Keyword { get; set; }
        public string FullUrl { get; set; }
        public string PageTitle { get; set; }
        /// <summary>
        /// The names cross over: KeywordClass is a Common.KeywordType and KeywordType is a
        /// Common.KeywordsType. Json.NET's default settings write both as integers.
        /// </summary>
        public Common.KeywordType KeywordClass { get; set; }
        public Common.KeywordsType KeywordType { get; set; }
        public int IsOptimization { get; set; }
        public bool IsDel { get; set; }
        public bool IsSelected { get; set; }
        public string UpdateKeyStatue { get; set; }
        public int Rate { get; set; }
        public int StartRanking { get; set; }
        public int CurrentRanking { get; set; }
        public int CurrentNum { get; set; }
        public int TotalNum { get; set; }
        public DateTime? ScoreStartTime { get; set; }
        public DateTime? ScoreEndTime { get; set; }
    }
}

namespace DataType.send_keywords
{
    public class Send : SendBase
    {
        public string Url { get; set; }
        public string PageTitle { get; set; }
        public string SearchEngine { get; set; }
        public int Days { get; set; }
        public int Rate { get; set; }
        /// <summary>
        /// True only from the URL-task constructor, which also leaves Days and Rate at 0.
        /// </summary>
        public bool IsUrlTask { get; set; }
        public List<Model> ModelList { get; set; }
    }

    public class Get : GetBase
    {
        public bool CanAdd { get; set; }
    }

    public class Model
    {
        /// <summary>
        /// A string here, while the other packets carry KeywordID as a Guid.
        /// </summary>
        public string KeywordID { get; set; }
        public string Keywords { get; set; }
        public string LinkUrl { get; set; }
        public int Ranking { get; set; }
        public string SearchEngine { get; set; }
        public string Url { get; set; }
        public string UrlPrefix { get; set; }
        public string Title { get; set; }
        public string PageTitle { get; set; }
        public int IncludeNum { get; set; }
        public Common.KeywordType KeywordType { get; set; }
    }
}

namespace DataType.send_updatekeywords
{
    public class Send : SendBase
    {
        /// <summary>
        /// Integer value of Common.UpdateKeywordsAction.
        /// </summary>
        public int Action { get; set; }
        public int Days { get; set; }
        public int Rate { get; set; }
        public List<Model> ModelList { get; set; }
    }

    public class Get : GetBase
    {
    }

    public class Model
    {
        public Guid KeywordID { get; set; }
        public int KeyRank { get; set; }
    }
}

namespace DataType.send_keyrank
{
    public class Send : SendBase
    {
        /// <summary>
        /// Named KeywordList, not ModelList, so its JSON field differs from the other requests.
        /// </summary>
        public List<Model> KeywordList { get; set; }
    }

    public class Get : GetBase
    {
    }

    public class Model
    {
        public Guid KeywordID { get; set; }
        public int Rank { get; set; }
    }
}
