/*
 * Thin wrappers that forward MD5 hashing and full-width to half-width character conversion to
 * StringPlus.
 */
namespace Common
{
    /// <summary>
    /// 加密
    /// </summary>
    public class Security
    {
        public static string Md5(string text)
        {
            return StringPlus.MD5(text);
        }
    }

    public static class StringPlusExtensions
    {
        /// <summary>
        /// 全角转半角
        /// </summary>
        public static char FullCodeToHalfCode(this char c)
        {
            return StringPlus.FullCodeToHalfCode(c);
        }
    }
}
