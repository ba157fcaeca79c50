using System;

namespace Model
{
    /// <summary>
    /// 数据历史汇总表;EndTime 为 QQ 统计到期时间(QQOpen 延长)
    /// </summary>
    public class QQUrl
    {
        public Guid id { get; set; }
        public DateTime? EndTime { get; set; }
        public bool IsDel { get; set; }
    }
}
