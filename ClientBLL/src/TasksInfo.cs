/*
 * Holds the state of one keyword-ranking task: the task id, site address and keyword, the engine
 * name and its home page, the ranking found, and flags and times for its progress. Every member is
 * a plain get/set pair with no validation or side effects.
 */
using System;

namespace ClientBLL
{
    /// <summary>
    /// Serializable applies to every instance field, including the hidden backing field of the
    /// KeywordType auto-property.
    /// </summary>
    [Serializable]
    public class TasksInfo
    {
        private string _taskid;
        private string _url;
        private string _keyword;
        /// <summary>
        /// Nullable, so a ranking that was never assigned stays null and is told apart from any
        /// number, including 0.
        /// </summary>
        private int? _ranking;
        private bool _isend;
        private bool _iserror;
        private string _errorinfo;
        /// <summary>
        /// Only CreateTime can be null. StartTime and EndTime fall back to DateTime.MinValue when
        /// never assigned.
        /// </summary>
        private DateTime? _createtime;
        private DateTime _endtime;
        private string _searchenginehomepage;
        /// <summary>
        /// Holds the address used to look this keyword up, kept apart from Url.
        /// </summary>
        private string _UrlForCheckKeywords;
        private string _SearchEngineName;
        /// <summary>
        /// IsClicked and StartTime belong together: the doc comments mark StartTime as the click
        /// time, while EndTime is documented as the end time.
        /// </summary>
        private bool _IsClicked;
        private DateTime _StartTime;
        /// <summary>
        /// Page title carried with the task, with no default beyond null.
        /// </summary>
        private string _PageTitle;
        public TasksInfo()
        { }
        
        /// <summary>
        /// 是否被点击
        /// </summary>
        public bool IsClicked
        {
            get { return _IsClicked; }
            set { _IsClicked = value; }
        }

        /// <summary>
        /// 搜索引擎的名称
        /// </summary>
        public string SearchEngineName
        {
            get { return _SearchEngineName; }
            set { _SearchEngineName = value; }
        }

        /// <summary>
        /// 用于查询此关键词的url
        /// </summary>
        public string UrlForCheckKeywords
        {
            get { return _UrlForCheckKeywords; }
            set { _UrlForCheckKeywords = value; }
        }
        public string TaskID
        {
            set { _taskid = value; }
            get { return _taskid; }
        }
        public string Url
        {
            set { _url = value; }
            get { return _url; }
        }
        public string Keyword
        {
            set { _keyword = value; }
            get { return _keyword; }
        }
        public int? Ranking
        {
            set { _ranking = value; }
            get { return _ranking; }
        }
        public bool IsEnd
        {
            set { _isend = value; }
            get { return _isend; }
        }
        public bool IsError
        {
            set { _iserror = value; }
            get { return _iserror; }
        }
        public string ErrorInfo
        {
            set { _errorinfo = value; }
            get { return _errorinfo; }
        }
        public DateTime? CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// 点击时间
        /// </summary>
        public DateTime StartTime
        {
            set { _StartTime = value; }
            get { return _StartTime; }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            set { _endtime = value; }
            get { return _endtime; }
        }
        public string SearchEngineHomePage
        {
            set { _searchenginehomepage = value; }
            get { return _searchenginehomepage; }
        }

        /// <summary>
        /// 关键词类型
        /// </summary>
        public Common.KeywordType KeywordType { get; set; }

        /// <summary>
        /// 页面标题
        /// </summary>
        public string PageTitle
        {
            get { return _PageTitle; }
            set { _PageTitle = value; }
        }
    }
}
