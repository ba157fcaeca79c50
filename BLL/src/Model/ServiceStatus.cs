/*
 * Entity for the ServiceStatus DAL: a Guid id and the IsDel flag.
 */
using System;

namespace Model
{
    /// <summary>
    /// 服务状态
    /// </summary>
    public class ServiceStatus
    {
        public Guid id { get; set; }
        public bool IsDel { get; set; }
    }
}
