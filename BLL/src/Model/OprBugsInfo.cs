/*
 * Bug report entity. Every property name, Attr1 and Attr2 included, must match a column, because
 * SQLData's writer sends all public properties. CreateTime defaults to DateTime.MinValue.
 */
using System;

namespace Model
{
    /// <summary>
    /// Bug报告
    /// </summary>
    public class OprBugsInfo
    {
        public Guid id { get; set; }
        public string Product { get; set; }
        public string Title { get; set; }
        public string ExceptionType { get; set; }
        public string Message { get; set; }
        public string BugInfo { get; set; }
        public string Reporter { get; set; }
        public DateTime CreateTime { get; set; }
        public string Attr1 { get; set; }
        public string Attr2 { get; set; }
        public bool IsDel { get; set; }
    }
}
