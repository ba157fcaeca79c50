/*
 * Sent-message entity. ID is capitalized, and CreateTime is a non-nullable DateTime, so a new
 * instance holds DateTime.MinValue until it is set.
 */
using System;

namespace Model
{
    /// <summary>
    /// 消息发送表
    /// </summary>
    public class MessageSendInfo
    {
        public Guid ID { get; set; }
        public string Sender { get; set; }
        public string Receiver { get; set; }
        public DateTime CreateTime { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public string FileUrl { get; set; }
        public Guid SiteID { get; set; }
        public bool IsDel { get; set; }
    }
}
