/*
 * Message receipt entity keyed by a capitalized ID. SQLData's read mapping matches column names to
 * properties ignoring case.
 */
using System;

namespace Model
{
    /// <summary>
    /// 消息接受表;IsSend 为用户登录后已送达
    /// </summary>
    public class MessageReceiverInfo
    {
        public Guid ID { get; set; }
        public Guid MessageID { get; set; }
        public string Receiver { get; set; }
        public bool IsSend { get; set; }
        public bool IsDel { get; set; }
    }
}
