/*
 * Entity holding just a Guid id and the IsDel flag.
 */
using System;

namespace Model
{
    /// <summary>
    /// QQ数据缓冲表
    /// </summary>
    public class QQPool
    {
        public Guid id { get; set; }
        public bool IsDel { get; set; }
    }
}
