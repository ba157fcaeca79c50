/*
 * Visit entity that the QQVisits DAL reads and upserts. Its five property names are the table's
 * column names.
 */
using System;

namespace Model
{
    /// <summary>
    /// QQ访问记录;QQVisitsAdd 从 XML 写入
    /// </summary>
    public class QQVisits
    {
        public Guid id { get; set; }
        public Guid UrlID { get; set; }
        public string QQ { get; set; }
        public DateTime VisitTime { get; set; }
        public bool IsDel { get; set; }
    }
}
