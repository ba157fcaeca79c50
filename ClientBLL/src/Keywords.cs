/*
 * Exchanges keyword data with the central service. Each operation serializes a DataType request to
 * indented JSON and posts it to Config.Instance.InterFace as the form fields "action" and "data",
 * then deserializes the reply. Most operations run inside constructors, so constructing the object
 * performs a blocking network call and stores the reply in one of three fields. CanAdd, Error,
 * IsSendRankError and GetResult read those fields. GetKeywords reports through OnCompleted
 * instead. Every request carries the machine id from Common.GetInfo.GetMcInfo, the executing
 * assembly's version and Config.Instance.ClientType.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DataType.send_keywords;

namespace ClientBLL
{
    public class Keywords
    {
        #region Delegate
        /// <summary>
        /// On success IsError is false and ModelList holds the reply's list. On failure IsError is
        /// true, Error holds a message, and ModelList is the empty list created here rather than
        /// null.
        /// </summary>
        public class KeywordsEventArgs : EventArgs
        {
            private bool _IsError;
            public bool IsError
            {
                get { return _IsError; }
                set { _IsError = value; }
            }
            private string _error;
            public string Error
            {
                get { return _error; }
                set { _error = value; }
            }
            private List<DataType.get_keywords.Model> _ModelList = new List<DataType.get_keywords.Model>();
            public List<DataType.get_keywords.Model> ModelList
            {
                get { return _ModelList; }
                set { _ModelList = value; }
            }
        }

        public delegate void CompletedDelegate(object sender, KeywordsEventArgs e);
        #endregion

        #region Event
        /// <summary>
        /// Raised only by GetKeywords, on the calling thread, and skipped when no handler is
        /// attached.
        /// </summary>
        public event CompletedDelegate OnCompleted;
        #endregion

        #region Fields
        private string _username = "";
        private string _password = "";
        /// <summary>
        /// These three start as freshly constructed replies, so the accessors return their default
        /// values on instances whose constructor never filled that field.
        /// </summary>
        private Get _get = new Get();
        private DataType.send_updatekeywords.Get _getOfUpdateKeywords = new DataType.send_updatekeywords.Get();
        private DataType.send_keyrank.Get _rankGet = new DataType.send_keyrank.Get();
        #endregion

        #region Methods

        public Keywords()
        {
        }

        /// <summary>
        /// Building and serializing the request happen before the try, so failures there reach the
        /// caller. Only the HTTP exchange and the handler call are covered. A handler that throws
        /// during the success call is caught below, so it receives a second event with IsError
        /// true.
        /// </summary>
        public void GetKeywords(string Url, string SearchEngine, UserInfo userinfo, Common.GetKeywordsType actionType)
        {
            var send = new DataType.get_keywords.Send()
            {
                ClientNo = Common.GetInfo.GetMcInfo(),
                Url = Common.RequestPlus.GetRootUrl(Url),
                SearchEngine = SearchEngine,
                Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                ClientType = Config.Instance.ClientType,
                Password = userinfo.Password,
                UserName = userinfo.Username,
                ActionType = (int)actionType
            };
            string jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(send, Newtonsoft.Json.Formatting.Indented);
            try
            {
                Common.HttpClient httpClient = new Common.HttpClient(Config.Instance.InterFace);
                httpClient.PostingData.Add("action", "get_keywords");
                httpClient.PostingData.Add("data", jsonData);
                // The raw reply string goes straight to Json.NET. A reply that is not valid JSON
                // for get_keywords.Get throws and ends in the error event.
                DataType.get_keywords.Get get = Newtonsoft.Json.JsonConvert.DeserializeObject<DataType.get_keywords.Get>(httpClient.GetString());
                KeywordsEventArgs e = new KeywordsEventArgs();
                e.IsError = false;
                e.ModelList = get.ModelList;
                if (OnCompleted != null)
                {
                    OnCompleted(this, e);
                }
            }
            catch
            {
                KeywordsEventArgs e = new KeywordsEventArgs();
                e.IsError = true;
                // The message is the same whatever the failure was.
                e.Error = "连接服务器出错";
                if (OnCompleted != null)
                {
                    OnCompleted(this, e);
                }
            }
        }

        /// <summary>
        /// 按关键词状态（和案例查询的搜索文字）取关键词，直接返回回复；出错时抛出
        /// </summary>
        public DataType.get_keywords.Get GetKeywords(string Url, string SearchEngine, UserInfo userinfo, Common.GetKeywordsType actionType, Common.KeywordsType keywordsType, string search = "")
        {
            var send = new DataType.get_keywords.Send()
            {
                ClientNo = Common.GetInfo.GetMcInfo(),
                Url = Common.RequestPlus.GetRootUrl(Url),
                SearchEngine = SearchEngine,
                Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                ClientType = Config.Instance.ClientType,
                Password = userinfo.Password,
                UserName = userinfo.Username,
                ActionType = (int)actionType,
                KeywordsType = (int)keywordsType,
                Search = search
            };
            Common.HttpClient httpClient = new Common.HttpClient(Config.Instance.InterFace);
            httpClient.PostingData.Add("action", "get_keywords");
            httpClient.PostingData.Add("data", Newtonsoft.Json.JsonConvert.SerializeObject(send, Newtonsoft.Json.Formatting.Indented));
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DataType.get_keywords.Get>(httpClient.GetString());
        }

        /// <summary>
        /// 优化、续期、停止或删除关键词，返回服务的回复
        /// </summary>
        public DataType.send_updatekeywords.Get UpdateKeywordsStatus(UserInfo userInfo, List<DataType.send_updatekeywords.Model> list, Common.UpdateKeywordsAction Action, int Days, int Rate)
        {
            return new Keywords(userInfo, list, Action, Days, Rate).GetResult();
        }

        /// <summary>
        /// 上传关键词的新排名，返回服务的回复
        /// </summary>
        public Get UpdateKeywordsRank(UserInfo userInfo, List<DataType.send_keywords.Model> list, string Url, string SearchEngine)
        {
            return new Keywords(userInfo, list, Url, SearchEngine)._get;
        }

        /// <summary>
        /// Sends a keyword list with Days and Rate as send_keywords. No exception is caught, so
        /// network or parse errors propagate out of the constructor. The reply lands in _get for
        /// CanAdd and Error.
        /// </summary>
        public Keywords(UserInfo userInfo,
            List<DataType.send_keywords.Model> list,
            int Days,
            string Url,
            string SearchEngine,
            int Rate)
        {
            _username = userInfo.Username;
            _password = userInfo.Password;
            Send send = new Send();
            send.ClientNo = Common.GetInfo.GetMcInfo();
            send.UserName = _username;
            send.Password = _password;
            send.Days = Days;
            send.Rate = Rate;
            send.Url = Common.RequestPlus.GetRootUrl(Url);
            send.Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            send.ClientType = Config.Instance.ClientType;
            send.PageTitle = UrlHelper.GetTitle("http://www." + send.Url);
            send.ModelList = list;
            send.SearchEngine = SearchEngine;
            string jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(send, Newtonsoft.Json.Formatting.Indented);
            Common.HttpClient httpClient = new Common.HttpClient(Config.Instance.InterFace);
            httpClient.PostingData.Add("action", "send_keywords");
            httpClient.PostingData.Add("data", jsonData);
            _get = Newtonsoft.Json.JsonConvert.DeserializeObject<Get>(httpClient.GetString());
        }

        /// <summary>
        /// 上传URL任务的关键词
        /// </summary>
        public Keywords(UserInfo userInfo, List<DataType.send_keywords.Model> list, string Url, string SearchEngine)
        {
            Send send = new Send();
            send.ClientNo = Common.GetInfo.GetMcInfo();
            send.UserName = userInfo.Username;
            send.Password = userInfo.Password;
            send.Url = Common.RequestPlus.GetRootUrl(Url);
            send.PageTitle = UrlHelper.GetTitle("http://www." + send.Url);
            send.ModelList = list;
            send.IsUrlTask = true;
            send.SearchEngine = SearchEngine;
            send.Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            send.ClientType = Config.Instance.ClientType;
            string jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(send, Newtonsoft.Json.Formatting.Indented);
            Common.HttpClient httpClient = new Common.HttpClient(Config.Instance.InterFace);
            httpClient.PostingData.Add("action", "send_keywords");
            httpClient.PostingData.Add("data", jsonData);
            _get = Newtonsoft.Json.JsonConvert.DeserializeObject<Get>(httpClient.GetString());
        }

        /// <summary>
        /// Sends send_updatekeywords with the Action enum as its integer value. This request has no
        /// Url or PageTitle. The reply is read only through GetResult, not through CanAdd or Error.
        /// </summary>
        public Keywords(UserInfo userInfo,
            List<DataType.send_updatekeywords.Model> list,
            Common.UpdateKeywordsAction Action,
            int Days,
            int Rate)
        {
            _username = userInfo.Username;
            _password = userInfo.Password;
            DataType.send_updatekeywords.Send send = new DataType.send_updatekeywords.Send();
            send.ClientNo = Common.GetInfo.GetMcInfo();
            send.UserName = _username;
            send.Password = _password;
            send.Days = Days;
            send.Rate = Rate;
            send.Action = (int)Action;
            send.Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            send.ClientType = Config.Instance.ClientType;
            send.ModelList = list;
            string jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(send, Newtonsoft.Json.Formatting.Indented);
            Common.HttpClient httpClient = new Common.HttpClient(Config.Instance.InterFace);
            httpClient.PostingData.Add("action", "send_updatekeywords");
            httpClient.PostingData.Add("data", jsonData);
            _getOfUpdateKeywords = Newtonsoft.Json.JsonConvert.DeserializeObject<DataType.send_updatekeywords.Get>(httpClient.GetString());
        }

        /// <summary>
        /// Returns a default Get unless this instance was built by the update constructor.
        /// </summary>
        public DataType.send_updatekeywords.Get GetResult()
        {
            return _getOfUpdateKeywords;
        }

        /// <summary>
        /// 发送任务关键词排名给服务器统计
        /// </summary>
        public Keywords(UserInfo userInfo, List<DataType.send_keyrank.Model> list)
        {
            DataType.send_keyrank.Send send = new DataType.send_keyrank.Send();
            send.ClientNo = Common.GetInfo.GetMcInfo();
            send.UserName = userInfo.Username;
            send.Password = userInfo.Password;
            send.Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            send.ClientType = Config.Instance.ClientType;
            send.KeywordList = list;
            string jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(send, Newtonsoft.Json.Formatting.Indented);
            Common.HttpClient httpClient = new Common.HttpClient(Config.Instance.InterFace);
            httpClient.PostingData.Add("action", "send_keyrank");
            httpClient.PostingData.Add("data", jsonData);
            _rankGet = Newtonsoft.Json.JsonConvert.DeserializeObject<DataType.send_keyrank.Get>(httpClient.GetString());
        }

        #endregion

        #region 属性
        /// <summary>
        /// Reads _get, which only the two send_keywords constructors fill. Any other instance
        /// returns the default of a new Get.
        /// </summary>
        public bool CanAdd()
        {
            return _get.CanAdd;
        }

        public string Error
        {
            get
            {
                return _get.Error;
            }
        }

        /// <summary>
        /// Reads the send_keyrank reply, so it reflects the server's answer only on instances built
        /// by the ranking constructor.
        /// </summary>
        public bool IsSendRankError
        {
            get
            {
                return _rankGet.IsError;
            }
        }
        #endregion
    }
}
