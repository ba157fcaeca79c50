/*
 * Entity with only a Guid id and the IsDel flag.
 */
using System;

namespace Model
{
    /// <summary>
    /// 数据临时存放表
    /// </summary>
    public class QQCollect
    {
        public Guid id { get; set; }
        public bool IsDel { get; set; }
    }
}
