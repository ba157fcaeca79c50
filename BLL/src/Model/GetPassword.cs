/*
 * Entity with only a Guid id and an IsDel soft-delete flag.
 */
using System;

namespace Model
{
    /// <summary>
    /// 找回密码
    /// </summary>
    public class GetPassword
    {
        public Guid id { get; set; }
        public bool IsDel { get; set; }
    }
}
