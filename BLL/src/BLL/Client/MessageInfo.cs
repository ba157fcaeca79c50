/*
 * Fetches the client's message list by sending the user's credentials, this assembly's version,
 * machine info and client type through NetIO with the get_messageList action. Unlike the
 * fast-indexing requests, it sends no site ID. Errors from NetIO are not caught.
 */
using System;

using Common;
using DataType.get_message;

namespace BLL.Client
{
    /// <summary>
    /// 客户端消息接口
    /// </summary>
    public class MessageInfo
    {
        public Get GetMessageList(string userName, string password)
        {
            Send send = new Send();
            send.UserName = userName;
            send.Password = password;
            send.Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            send.ClientNo = GetInfo.GetMcInfo();
            send.ClientType = ClientConfig.Instance.ClientType;
            NetIO request = new NetIO();
            Get get = request.Request<Get>(send, IOAction.get_messageList);
            return get;
        }
    }
}
