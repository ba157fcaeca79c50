/*
 * Enumerations shared across the program, several with Chinese member names. Most give explicit
 * values, so a member's number does not depend on its position in the list.
 */
namespace Common
{
    /// <summary>
    /// 搜索引擎名称（中文名用于界面和地址）
    /// </summary>
    public enum EngineName
    {
        百度,
        谷歌,
        搜狗,
        搜搜,
        有道,
        必应
    }

    /// <summary>
    /// 搜索引擎
    /// </summary>
    public enum Engine
    {
        /// <summary>
        /// Engine lists the same six engines in the same order as EngineName, so a value's number
        /// maps directly from one enum to the other, e.g. 2 is 搜狗 and sogou.
        /// </summary>
        baidu,
        google,
        sogou,
        soso,
        youdao,
        bing
    }

    /// <summary>
    /// 关键词类型：普通关键词按根域名匹配排名，独立关键词还要求结果标题含有页面标题
    /// </summary>
    public enum KeywordType
    {
        普通关键词 = 0,
        独立关键词 = 1
    }

    /// <summary>
    /// 关键词状态
    /// </summary>
    public enum KeywordsType
    {
        /// <summary>
        /// 全部状态 is 0 and so is the default value of a KeywordsType field.
        /// </summary>
        全部状态 = 0,
        正在优化 = 1,
        停止优化 = 2,
        已经删除 = 3,
        案例查询 = 4
    }

    /// <summary>
    /// 获取关键词的方式
    /// </summary>
    public enum GetKeywordsType
    {
        GetKeywords = 0
    }

    /// <summary>
    /// 关键词操作
    /// </summary>
    public enum UpdateKeywordsAction
    {
        /// <summary>
        /// Numbering starts at 1, so a default (0) value matches no action.
        /// </summary>
        优化 = 1,
        续期 = 2,
        停止 = 3,
        删除 = 4
    }

    public enum UserLevel
    {
        免费用户 = 0,
        企业用户 = 1
    }

    public enum BugProduct
    {
        客户端 = 0,
        服务端 = 1
    }

    /// <summary>
    /// 主窗口的页卡
    /// </summary>
    public enum ClientPannelName
    {
        首页 = 0,
        网站管理 = 1,
        关键词管理 = 2
    }

    public enum IncludeType
    {
        快速收录 = 0
    }

    /// <summary>
    /// 网站列表的显示方式
    /// </summary>
    public enum UrlView
    {
        All,
        Part
    }
}
