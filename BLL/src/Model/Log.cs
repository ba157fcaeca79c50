/*
 * Minimal entity: a Guid id plus the IsDel soft-delete flag.
 */
using System;

namespace Model
{
    /// <summary>
    /// 日志
    /// </summary>
    public class Log
    {
        public Guid id { get; set; }
        public bool IsDel { get; set; }
    }
}
