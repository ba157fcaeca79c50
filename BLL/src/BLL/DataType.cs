/*
 * 客户端与中心服务交换的数据包（登录、网站、消息、Bug、快速收录）。
 * 关键词的数据包和SendBase、GetBase在ClientBLL里。
 */
using System;
using System.Collections.Generic;

namespace DataType.send_login
{
    /// <summary>
    /// Login request; the site ID comes from app settings in Program.Login.
    /// </summary>
    public class Send : SendBase
    {
        public Guid SiteID { get; set; }
    }

    public class Get : GetBase
    {
        /// <summary>
        /// Program.Login treats a null value here as a failed login.
        /// </summary>
        public Model.Client.BaseConfigInfo BaseConfig { get; set; }
    }
}

namespace DataType.send_site
{
    public class Send : SendBase
    {
        public string Url { get; set; }
        public string UrlName { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Category and region are sent as Guids. Any left unset go as Guid.Empty.
        /// </summary>
        public Guid BigType { get; set; }
        public Guid SmallType { get; set; }
        public Guid SiteType { get; set; }
        public Guid Privince { get; set; }
        public Guid City { get; set; }
    }

    public class Get : GetBase
    {
        /// <summary>
        /// The reply says whether the site was added and gives its ID.
        /// </summary>
        public bool IsAdd { get; set; }
        public Guid Id { get; set; }
    }
}

namespace DataType.send_bindurl
{
    public class Send : SendBase
    {
        /// <summary>
        /// Binding identifies the site both by its ID and by its URL.
        /// </summary>
        public Guid UrlID { get; set; }
        public string Url { get; set; }
        public Guid SiteID { get; set; }
    }

    public class Get : GetBase
    {
        public bool IsBind { get; set; }
    }
}

namespace DataType.get_message
{
    public class Send : SendBase
    {
    }

    public class Get : GetBase
    {
        public List<Model> List { get; set; }
        /// <summary>
        /// The unread count comes alongside the list and is independent of the list's length.
        /// </summary>
        public int NoReadCount { get; set; }
    }

    public class Model
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime SendTime { get; set; }
    }
}

namespace DataType.send_bug
{
    /// <summary>
    /// Neither bug type derives from SendBase or GetBase, so NewSend can't build them and no
    /// identity fields are sent.
    /// </summary>
    public class Send
    {
        public global::Model.OprBugsInfo BugInfo { get; set; }
    }

    public class Get
    {
        /// <summary>
        /// Pre-created, so it stays non-null when the reply has no Result field.
        /// </summary>
        public Result Result { get; set; } = new Result();
    }

    public class Result
    {
        public bool IsSuccess { get; set; }
    }
}

namespace DataType.send_includeurl
{
    public class Send : SendBase
    {
        public string Url { get; set; }
        public Common.IncludeType IncludeType { get; set; }
        /// <summary>
        /// The site ID is a string in the include packets but a Guid in the login packet.
        /// </summary>
        public string SiteID { get; set; }
    }

    public class Get : GetBase
    {
        public Guid UrlID { get; set; }
    }
}

namespace DataType.get_includeurl
{
    public class Send : SendBase
    {
        public Common.IncludeType IncludeType { get; set; }
        public string SiteID { get; set; }
    }

    public class Get : GetBase
    {
        public List<Model> List { get; set; }
    }

    public class Model
    {
        public Guid UrlID { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Tells whether this URL is already included.
        /// </summary>
        public bool IsInclude { get; set; }
    }
}

namespace DataType.send_includecheck
{
    public class Send : SendBase
    {
        public Common.IncludeType IncludeType { get; set; }
        public string SiteID { get; set; }
        /// <summary>
        /// Checks one stored URL by its ID, under the given include type and site.
        /// </summary>
        public Guid UrlID { get; set; }
    }

    public class Get : GetBase
    {
        public bool IsInclude { get; set; }
    }
}
