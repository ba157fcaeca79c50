/*
 * Entity holding only a Guid id and an IsDel flag.
 */
using System;

namespace Model
{
    /// <summary>
    /// QQ访客统计
    /// </summary>
    public class QQVisitorCountInfo
    {
        public Guid id { get; set; }
        public bool IsDel { get; set; }
    }
}
