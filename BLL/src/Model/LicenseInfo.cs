/*
 * Entity with a Guid id and an IsDel flag only.
 */
using System;

namespace Model
{
    /// <summary>
    /// 序列号表
    /// </summary>
    public class LicenseInfo
    {
        public Guid id { get; set; }
        public bool IsDel { get; set; }
    }
}
