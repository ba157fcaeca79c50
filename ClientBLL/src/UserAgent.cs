/*
 * Always returns the same fixed MSIE 8.0 user-agent string; nothing in the method varies between
 * calls.
 */
namespace ClientBLL
{
    public class UserAgent
    {
        public string GetRandomUserAgent()
        {
            return "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.2; Trident/4.0; .NET CLR 1.1.4322; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729; .NET4.0C; .NET4.0E; InfoPath.2)";
        }
    }
}
