/*
 * Picks an encoding name for a page body; HttpClient.GetString uses it when the response header
 * names no charset.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace Common
{
    /// <summary>
    /// 识别网页内容的编码
    /// </summary>
    public class IdentifyEncoding
    {
        /// <summary>
        /// 先看页面里声明的charset，再看内容是否是合法的UTF-8，否则当作gb2312
        /// </summary>
        public string GetEncodingName(byte[] buffer)
        {
            // Only the first 2048 bytes are scanned, decoded as ASCII. Non-ASCII bytes become '?'
            // there, so they cannot disturb the pattern.
            string head = Encoding.ASCII.GetString(buffer, 0, System.Math.Min(buffer.Length, 2048));
            // Matches forms such as charset=utf-8, charset = "gbk" and charset='GB2312'. The
            // captured name is lowercased, e.g. GB2312 gives gb2312.
            Match m = Regex.Match(head, "charset\\s*=\\s*[\"']?([\\w-]+)", RegexOptions.IgnoreCase);
            if (m.Success)
            {
                return m.Groups[1].Value.ToLower();
            }
            try
            {
                // This decoder throws on invalid bytes, so a decode that succeeds means the whole
                // buffer is valid UTF-8. Plain ASCII passes as well.
                new UTF8Encoding(false, true).GetString(buffer);
                return "utf-8";
            }
            catch (DecoderFallbackException)
            {
                return "gb2312";
            }
        }
    }
}
