/*
 * Payment entity linked to a URL record by UrlID. Days, OpenType and QQPayType are plain integers,
 * and CreateTime holds DateTime.MinValue until assigned.
 */
using System;

namespace Model
{
    /// <summary>
    /// QQ支付信息表;QQOpen 每次开通记一行
    /// </summary>
    public class QQPayment
    {
        public Guid id { get; set; }
        public Guid UrlID { get; set; }
        public string CreateUser { get; set; }
        public int Days { get; set; }
        public int OpenType { get; set; }
        public int QQPayType { get; set; }
        public string PayInfo { get; set; }
        public DateTime CreateTime { get; set; }
        public bool IsDel { get; set; }
    }
}
