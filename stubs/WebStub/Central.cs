/*
 * Stand-in part: the central service (api.seo.example/Interface.aspx). Form fields action and data
 * (the JSON of the project's DataType Send classes); answers the JSON of the Get class the caller
 * reads. Users, sites, keywords, notices and fast-indexing addresses live in memory, seeded from
 * seed.json.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Common;
using Model.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WebStub
{
    /// <summary>
    /// seed.json
    /// </summary>
    internal class Seed
    {
        public int ScoreUsedPerDay;
        public List<User> Users = new List<User>();
        public List<Site> Sites = new List<Site>();
        public List<KeywordRecord> Keywords = new List<KeywordRecord>();
        public List<Notice> Notices = new List<Notice>();
        public List<string> HomeTools = new List<string>();
        public List<ProvinceInfo> Zone = new List<ProvinceInfo>();
        public List<SiteClassInfo> SiteClass = new List<SiteClassInfo>();
        public List<ChannelInfo> SiteTypes = new List<ChannelInfo>();
        public Dictionary<string, int> CaptchaKeywords = new Dictionary<string, int>();
        public List<string> PhishSites = new List<string>();
        public List<string> UnsafeSites = new List<string>();
    }

    internal class User : UserInfo
    {
    }

    internal class Site : UrlInfo
    {
        public string User;
        /// <summary>
        /// 种子里按名字写的分类（"大类/小类"）、地区（"省/市"）和网站类型
        /// </summary>
        public string Class;
        public string Place;
        public string Type;
        /// <summary>
        /// 添加网站时客户端送来的网页标题
        /// </summary>
        public string Title;
    }

    internal class KeywordRecord : DataType.get_keywords.Model
    {
        public string User;
        public string Engine;
    }

    internal class Notice : DataType.get_message.Model
    {
        public string User;
        public bool Read;
    }

    internal class IncludeRecord
    {
        public Guid UrlID;
        public string User;
        public string Url;
    }

    internal class Central
    {
        private readonly Seed _seed;
        private readonly Sites _sites;
        private readonly List<IncludeRecord> _includes = new List<IncludeRecord>();

        public Central(Seed seed, Sites sites)
        {
            _seed = seed;
            _sites = sites;
            // 种子里的ID都由名字算出，每次启动都一样
            foreach (Site s in seed.Sites)
            {
                s.ID = IdOf(s.User + "/" + s.Url);
                s.BigType = IdOf((s.Class ?? "").Split('/')[0]);
                s.SmaillType = IdOf(s.Class);
                s.Privince = IdOf((s.Place ?? "").Split('/')[0]);
                s.City = IdOf(s.Place);
                s.SiteType = IdOf(s.Type);
            }
            seed.Keywords.ForEach(k => k.KeywordID = IdOf(k.User + "/" + k.Keyword + "/" + k.FullUrl + "/" + k.Engine));
            seed.Users.ForEach(u => u.SiteID = IdOf(u.SiteUrl));
            seed.Zone.ForEach(p => FillIds(p, p.Cities));
            seed.SiteClass.ForEach(c => FillIds(c, c.SiteSmallType));
            seed.SiteTypes.ForEach(t => t.ID = IdOf(t.ChannelName));
        }

        private static void FillIds(ChannelInfo parent, List<ChannelInfo> items)
        {
            parent.ID = IdOf(parent.ChannelName);
            items.ForEach(c => c.ID = IdOf(parent.ChannelName + "/" + c.ChannelName));
        }

        private static Guid IdOf(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")));
            }
        }

        /// <summary>
        /// 复制成调用者读的类型（去掉替身自己的字段）
        /// </summary>
        private static T Copy<T>(object o)
        {
            return JObject.FromObject(o).ToObject<T>();
        }

        private static T Fail<T>(string error) where T : DataType.GetBase, new()
        {
            return new T { IsError = true, Error = error };
        }

        private static T Read<T>(string data)
        {
            return JsonConvert.DeserializeObject<T>(data);
        }

        private static string Root(string url)
        {
            return RequestPlus.GetRootUrl(url ?? "");
        }

        public string Do(string action, string data)
        {
            lock (this)
            {
                object reply;
                try
                {
                    reply = Dispatch(action, data ?? "");
                }
                catch (JsonException)
                {
                    reply = Fail<DataType.GetBase>("数据格式不正确");
                }
                return JsonConvert.SerializeObject(reply);
            }
        }

        private object Dispatch(string action, string data)
        {
            DataType.SendBase who = JsonConvert.DeserializeObject<DataType.SendBase>(data);
            User user = who == null ? null : _seed.Users.Find(u => u.Username == who.UserName && u.Password == who.Password);
            if (user == null)
            {
                return Fail<DataType.GetBase>("用户名或密码错误");
            }
            switch (action)
            {
                case "send_login":
                    return new DataType.send_login.Get { BaseConfig = BaseConfig(user) };
                case "get_keywords":
                    return GetKeywords(user, Read<DataType.get_keywords.Send>(data));
                case "send_keywords":
                    return SendKeywords(user, Read<DataType.send_keywords.Send>(data));
                case "send_updatekeywords":
                    return UpdateKeywords(user, Read<DataType.send_updatekeywords.Send>(data));
                case "send_keyrank":
                    return KeyRank(Read<DataType.send_keyrank.Send>(data));
                case "send_site":
                    return AddSite(user, Read<DataType.send_site.Send>(data));
                case "send_bindurl":
                    return BindUrl(user, Read<DataType.send_bindurl.Send>(data));
                case "get_messageList":
                    return Messages(user);
                case "send_includeurl":
                    return AddInclude(user, Read<DataType.send_includeurl.Send>(data));
                case "get_includeurl":
                    return new DataType.get_includeurl.Get
                    {
                        List = _includes.Where(i => i.User == user.Username).Select(i => new DataType.get_includeurl.Model { UrlID = i.UrlID, Url = i.Url, IsInclude = _sites.IsIndexed(i.Url) }).ToList()
                    };
                case "send_includecheck":
                    DataType.send_includecheck.Send check = Read<DataType.send_includecheck.Send>(data);
                    IncludeRecord record = _includes.Find(i => i.User == user.Username && i.UrlID == check.UrlID);
                    return record == null ? Fail<DataType.send_includecheck.Get>("网址不存在") : new DataType.send_includecheck.Get { IsInclude = _sites.IsIndexed(record.Url) };
                default:
                    return Fail<DataType.GetBase>("未知的操作：" + action);
            }
        }

        private List<Site> SitesOf(User user)
        {
            return _seed.Sites.Where(s => s.User == user.Username).ToList();
        }

        private BaseConfigInfo BaseConfig(User user)
        {
            return new BaseConfigInfo
            {
                UserInfo = Copy<UserInfo>(user),
                UrlList = SitesOf(user).Select(Copy<UrlInfo>).ToList(),
                Zone = _seed.Zone,
                SiteClass = _seed.SiteClass,
                SiteType = _seed.SiteTypes,
                HomeTools = _seed.HomeTools.Select(n => new ToolInfo { Name = n }).ToList(),
                ScoreUsedPerDay = _seed.ScoreUsedPerDay
            };
        }

        /// <summary>
        /// 按网站（根域名）、搜索引擎和状态取用户的关键词；案例查询取所有用户含搜索文字的关键词
        /// </summary>
        private object GetKeywords(User user, DataType.get_keywords.Send send)
        {
            KeywordsType type = (KeywordsType)send.KeywordsType;
            string root = Root(send.Url);
            if (type != KeywordsType.案例查询 && !SitesOf(user).Any(s => Root(s.Url) == root))
            {
                return Fail<DataType.get_keywords.Get>("网站不存在");
            }
            IEnumerable<KeywordRecord> list = _seed.Keywords.Where(k => String.IsNullOrEmpty(send.SearchEngine) || k.Engine == send.SearchEngine);
            if (type == KeywordsType.案例查询)
            {
                list = list.Where(k => k.KeywordType != KeywordsType.已经删除 && k.Keyword.Contains(send.Search ?? ""));
            }
            else
            {
                list = list.Where(k => k.User == user.Username && Root(k.FullUrl) == root
                    && (type == KeywordsType.全部状态 ? k.KeywordType != KeywordsType.已经删除 : k.KeywordType == type));
            }
            // 每个关键词的“更新排名”列给出链接文字“更新”
            List<DataType.get_keywords.Model> models = list.Select(Copy<DataType.get_keywords.Model>).ToList();
            models.ForEach(m => m.UpdateKeyStatue = "更新");
            return new DataType.get_keywords.Get { ModelList = models };
        }

        private KeywordRecord FindKeyword(User user, Guid id)
        {
            return _seed.Keywords.Find(k => k.KeywordID == id && (user == null || k.User == user.Username));
        }

        /// <summary>
        /// 添加关键词（停止优化状态）；IsUrlTask时按KeywordID更新当前排名
        /// </summary>
        private object SendKeywords(User user, DataType.send_keywords.Send send)
        {
            List<DataType.send_keywords.Model> models = send.ModelList ?? new List<DataType.send_keywords.Model>();
            if (send.IsUrlTask)
            {
                Guid id;
                List<KeywordRecord> found = models.Select(m => Guid.TryParse(m.KeywordID, out id) ? FindKeyword(user, id) : null).ToList();
                if (found.Contains(null))
                {
                    return Fail<DataType.send_keywords.Get>("关键词不存在");
                }
                for (int i = 0; i < found.Count; i++)
                {
                    found[i].CurrentRanking = models[i].Ranking;
                }
                return new DataType.send_keywords.Get { CanAdd = true };
            }
            string root = Root(send.Url);
            if (!SitesOf(user).Any(s => Root(s.Url) == root))
            {
                return Fail<DataType.send_keywords.Get>("网站不存在");
            }
            if (models.Any(m => String.IsNullOrWhiteSpace(m.Keywords)))
            {
                return Fail<DataType.send_keywords.Get>("关键词不能为空");
            }
            List<KeywordRecord> added = new List<KeywordRecord>();
            foreach (DataType.send_keywords.Model m in models)
            {
                KeywordRecord k = new KeywordRecord
                {
                    User = user.Username,
                    Engine = String.IsNullOrEmpty(m.SearchEngine) ? send.SearchEngine : m.SearchEngine,
                    Keyword = m.Keywords.Trim(),
                    FullUrl = "http://" + (String.IsNullOrEmpty(m.UrlPrefix) ? "www" : m.UrlPrefix) + "." + root + "/",
                    PageTitle = String.IsNullOrEmpty(m.PageTitle) ? send.PageTitle : m.PageTitle,
                    KeywordClass = m.KeywordType,
                    KeywordType = KeywordsType.停止优化,
                    Rate = Math.Max(send.Rate, 1),
                    StartRanking = m.Ranking,
                    CurrentRanking = m.Ranking,
                    KeywordID = Guid.NewGuid()
                };
                if (!_seed.Keywords.Concat(added).Any(o => o.User == k.User && o.Keyword == k.Keyword && o.Engine == k.Engine && o.FullUrl == k.FullUrl && o.KeywordType != KeywordsType.已经删除))
                {
                    added.Add(k);
                }
            }
            if (added.Count == 0 && models.Count > 0)
            {
                return Fail<DataType.send_keywords.Get>("关键词已经存在");
            }
            _seed.Keywords.AddRange(added);
            return new DataType.send_keywords.Get { CanAdd = true };
        }

        /// <summary>
        /// 优化（扣积分：每词每天ScoreUsedPerDay乘倍率）、续期（同样扣分，结束日期延后）、停止、删除
        /// </summary>
        private object UpdateKeywords(User user, DataType.send_updatekeywords.Send send)
        {
            UpdateKeywordsAction action = (UpdateKeywordsAction)send.Action;
            if (!Enum.IsDefined(typeof(UpdateKeywordsAction), action))
            {
                return Fail<DataType.send_updatekeywords.Get>("未知的操作");
            }
            List<DataType.send_updatekeywords.Model> models = send.ModelList ?? new List<DataType.send_updatekeywords.Model>();
            List<KeywordRecord> found = models.Select(m => FindKeyword(user, m.KeywordID)).ToList();
            if (found.Contains(null))
            {
                return Fail<DataType.send_updatekeywords.Get>("关键词不存在");
            }
            bool charged = action == UpdateKeywordsAction.优化 || action == UpdateKeywordsAction.续期;
            int rate = Math.Max(send.Rate, 1);
            if (charged)
            {
                if (send.Days < 1)
                {
                    return Fail<DataType.send_updatekeywords.Get>("天数不正确");
                }
                int cost = _seed.ScoreUsedPerDay * send.Days * rate * found.Count;
                if (cost > user.Score)
                {
                    return Fail<DataType.send_updatekeywords.Get>(String.Format("积分不足，需要{0}积分，剩余{1}积分", cost, user.Score));
                }
                user.Score -= cost;
            }
            for (int i = 0; i < found.Count; i++)
            {
                KeywordRecord k = found[i];
                k.CurrentRanking = models[i].KeyRank;
                switch (action)
                {
                    case UpdateKeywordsAction.优化:
                        k.KeywordType = KeywordsType.正在优化;
                        k.Rate = rate;
                        k.StartRanking = models[i].KeyRank;
                        k.ScoreStartTime = DateTime.Today;
                        k.ScoreEndTime = DateTime.Today.AddDays(send.Days);
                        break;
                    case UpdateKeywordsAction.续期:
                        k.ScoreEndTime = (k.ScoreEndTime ?? DateTime.Today).AddDays(send.Days);
                        break;
                    case UpdateKeywordsAction.停止:
                        k.KeywordType = KeywordsType.停止优化;
                        break;
                    case UpdateKeywordsAction.删除:
                        k.KeywordType = KeywordsType.已经删除;
                        k.IsDel = true;
                        break;
                }
                k.IsOptimization = k.KeywordType == KeywordsType.正在优化 ? 1 : 0;
            }
            return new DataType.send_updatekeywords.Get();
        }

        /// <summary>
        /// 任务关键词的排名（任何用户的关键词）
        /// </summary>
        private object KeyRank(DataType.send_keyrank.Send send)
        {
            List<DataType.send_keyrank.Model> models = send.KeywordList ?? new List<DataType.send_keyrank.Model>();
            if (models.Any(m => FindKeyword(null, m.KeywordID) == null))
            {
                return Fail<DataType.send_keyrank.Get>("关键词不存在");
            }
            models.ForEach(m => FindKeyword(null, m.KeywordID).CurrentRanking = m.Rank);
            return new DataType.send_keyrank.Get();
        }

        private object AddSite(User user, DataType.send_site.Send send)
        {
            string url = (send.Url ?? "").Trim().ToLowerInvariant();
            url = url.Contains("://") ? url.Substring(url.IndexOf("://") + 3) : url;
            url = url.TrimEnd('/');
            if (url == "")
            {
                return Fail<DataType.send_site.Get>("网址不能为空");
            }
            // The same address again is an edit of that site; another one of the same root already exists.
            Site site = SitesOf(user).Find(s => Root(s.Url) == Root(url));
            if (site != null && site.Url != url)
            {
                return Fail<DataType.send_site.Get>("网站已经存在");
            }
            if (site == null)
            {
                site = new Site { ID = Guid.NewGuid(), User = user.Username, Url = url };
                _seed.Sites.Add(site);
            }
            site.UrlName = send.UrlName;
            site.Title = send.Title;
            site.BigType = send.BigType;
            site.SmaillType = send.SmallType;
            site.SiteType = send.SiteType;
            site.Privince = send.Privince;
            site.City = send.City;
            return new DataType.send_site.Get { IsAdd = true, Id = site.ID };
        }

        /// <summary>
        /// 读网站上的验证文件 http://www.网站/MD5(网站ID).txt，内容要是这个MD5
        /// </summary>
        private object BindUrl(User user, DataType.send_bindurl.Send send)
        {
            Site site = SitesOf(user).Find(s => s.ID == send.UrlID);
            if (site == null)
            {
                return Fail<DataType.send_bindurl.Get>("网站不存在");
            }
            string md5 = StringPlus.MD5(site.ID.ToString());
            string host = new Uri(RequestPlus.GetHttpWWWUrl(site.Url)).Host;
            string contentType;
            byte[] file = _sites.Hosts().Contains(host) ? _sites.Get(host, "/" + md5 + ".txt", out contentType) : null;
            if (file == null || Encoding.UTF8.GetString(file).Trim() != md5)
            {
                return Fail<DataType.send_bindurl.Get>("验证文件不正确");
            }
            site.IsBind = true;
            return new DataType.send_bindurl.Get { IsBind = true };
        }

        /// <summary>
        /// 用户的通知（新的在前）和未读数；回答后都记为已读
        /// </summary>
        private object Messages(User user)
        {
            List<Notice> notices = _seed.Notices.Where(n => n.User == user.Username).OrderByDescending(n => n.SendTime).ToList();
            DataType.get_message.Get get = new DataType.get_message.Get
            {
                List = notices.Select(Copy<DataType.get_message.Model>).ToList(),
                NoReadCount = notices.Count(n => !n.Read)
            };
            notices.ForEach(n => n.Read = true);
            return get;
        }

        private object AddInclude(User user, DataType.send_includeurl.Send send)
        {
            string url = (send.Url ?? "").Trim();
            if (url == "")
            {
                return Fail<DataType.send_includeurl.Get>("网址不能为空");
            }
            IncludeRecord record = _includes.Find(i => i.User == user.Username && i.Url == url);
            if (record == null)
            {
                record = new IncludeRecord { UrlID = Guid.NewGuid(), User = user.Username, Url = url };
                _includes.Add(record);
            }
            return new DataType.send_includeurl.Get { UrlID = record.UrlID };
        }
    }
}
