/*
 * Data shapes for the login reply, read and written with Newtonsoft.Json. BaseConfigInfo bundles
 * the signed-in user, the user's sites, the province/city and site-class option trees, the
 * site-type options, the home-page tools and the daily per-keyword score cost. Every list property
 * and UserInfo start out already created, so a reply that omits them leaves empty values rather
 * than null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Model.Client
{
    /// <summary>
    /// 登录用户
    /// </summary>
    public class UserInfo
    {
        public string Username { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// 代理站点的id和地址
        /// </summary>
        public Guid SiteID { get; set; }
        public string SiteUrl { get; set; }
        public int Score { get; set; }
        public decimal Money { get; set; }
        public Common.UserLevel UserLevel { get; set; }
    }

    /// <summary>
    /// 登录返回的配置
    /// </summary>
    public class BaseConfigInfo
    {
        public UserInfo UserInfo { get; set; } = new UserInfo();
        public List<UrlInfo> UrlList { get; set; } = new List<UrlInfo>();
        public List<ProvinceInfo> Zone { get; set; } = new List<ProvinceInfo>();
        public List<SiteClassInfo> SiteClass { get; set; } = new List<SiteClassInfo>();
        public List<ChannelInfo> SiteType { get; set; } = new List<ChannelInfo>();
        public List<ToolInfo> HomeTools { get; set; } = new List<ToolInfo>();
        /// <summary>
        /// 每个关键词每天消耗的积分
        /// </summary>
        public int ScoreUsedPerDay { get; set; }
    }

    /// <summary>
    /// 用户的网站
    /// </summary>
    public class UrlInfo
    {
        public Guid ID { get; set; }
        public string Url { get; set; }
        public string UrlName { get; set; }
        public bool IsBind { get; set; }
        public Guid BigType { get; set; }
        public Guid SmaillType { get; set; }
        public Guid SiteType { get; set; }
        public Guid Privince { get; set; }
        public Guid City { get; set; }
    }

    /// <summary>
    /// 地区、分类等可选项
    /// </summary>
    public class ChannelInfo
    {
        public Guid ID { get; set; }
        public string ChannelName { get; set; }
    }

    /// <summary>
    /// A province is itself an option (ID and ChannelName) and also carries its cities as plain
    /// options.
    /// </summary>
    public class ProvinceInfo : ChannelInfo
    {
        public List<ChannelInfo> Cities { get; set; } = new List<ChannelInfo>();
    }

    /// <summary>
    /// A site class is an option that also carries its smaller types as plain options.
    /// </summary>
    public class SiteClassInfo : ChannelInfo
    {
        public List<ChannelInfo> SiteSmallType { get; set; } = new List<ChannelInfo>();
    }

    /// <summary>
    /// 首页推荐工具
    /// </summary>
    public class ToolInfo
    {
        public string Name { get; set; }
        /// <summary>
        /// Left out of JSON, so after deserializing Image stays null unless code sets it.
        /// </summary>
        [JsonIgnore]
        public System.Drawing.Image Image { get; set; }
    }
}
