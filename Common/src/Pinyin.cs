using System.Text;

namespace Common
{
    /// <summary>
    /// Chinese Pinyin
    /// </summary>
    public static class Pinyin
    {
        /// <summary>
        /// return Pinying initials of Chinese characters
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string GetInitials(string text)
        {
            // GetPinyin returns characters it has no entry for unchanged, so their first character
            // is kept as well.
            text = text.Trim();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < text.Length; ++i)
            {
                string tmp = GetPinyin(text[i]);
                if (tmp != "")
                {
                    sb.Append(tmp[0]);
                }
            }
            // Also upper-cases any Latin letters passed through.
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// return Pinying initials of Chinese characters
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string GetInitials(string text, Encoding encoding)
        {
            // trim to utf8
            string utf8_text = ConvertEncoding(text, encoding, Encoding.UTF8);

            return ConvertEncoding(GetInitials(utf8_text), Encoding.UTF8, encoding);
        }



        /// <summary>
        /// return Chinese Pinyin of a Chinese string
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string GetPinyin(string text)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < text.Length; ++i)
            {
                string tmp = GetPinyin(text[i]);
                if (tmp != "")
                {
                    sb.Append(tmp);
                }
            }
            // Spaces in the input have no entry and pass through, so only leading and trailing
            // ones are trimmed.
            return sb.ToString().Trim();
        }

        /// <summary>
        /// return Chinese Pinyin of a Chinese string
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string GetPinyin(string text, Encoding encoding)
        {
            // trim to utf8
            string utf8_text = ConvertEncoding(text.Trim(), encoding, Encoding.UTF8);

            return ConvertEncoding(GetPinyin(utf8_text), Encoding.UTF8, encoding);
        }
        
        /// <summary>
        /// return one Chinese character for a pinyin
        /// </summary>
        /// <param name="pinyin"></param>
        /// <returns></returns>
        public static string GetChineseText(string pinyin)
        {
            string py = pinyin.Trim().ToLower();
            foreach (var str in PyCode.codes)
            {
                // Requiring a space or colon after the pinyin gives exact matches only, so "zh"
                // never matches a "zhang" entry.
                if (str.StartsWith(py + " ") || str.StartsWith(py + ":"))
                {
                    // Returns the whole character list of the first matching entry. The characters
                    // start at column 7.
                    return str.Substring(7);
                }
            }
            return "";
        }

        public static string GetChineseText(string pinyin, Encoding encoding)
        {
            string utf8_text = ConvertEncoding(pinyin, encoding, Encoding.UTF8);

            return ConvertEncoding(GetChineseText(utf8_text), Encoding.UTF8, encoding);
        }

        /// <summary>
        /// Gets a specified Chinese character’s pingyin.
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static string GetPinyin(char ch)
        {
            // The bucket is the char code modulo the number of code entries. For example, with 400
            // entries, code 20013 gives bucket 13. PyHash.hashes must have a row for every bucket.
            short index = GetHashIndex(ch);
            for (int j = 0; j < PyHash.hashes[index].Length; ++j)
            {
                short codeIndex = PyHash.hashes[index][j];
                // Searching from index 7 skips the pinyin columns, so letters are never matched
                // against them.
                int chineseIndex = PyCode.codes[codeIndex].IndexOf(ch, 7);
                if (chineseIndex != -1)
                {
                    // The first six columns hold the space-padded pinyin.
                    return PyCode.codes[codeIndex].Substring(0, 6).Trim();
                }
            }

            // Characters without an entry are returned unchanged.
            return ch.ToString();
        }

        /// <summary>
        /// Gets a specified Chinese character’s pingyin.
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static string GetPinyin(char ch, Encoding encoding)
        {
            // Only the first character after conversion is looked up.
            ch = ConvertEncoding(ch.ToString(), encoding, Encoding.UTF8)[0];
            return ConvertEncoding(GetPinyin(ch), Encoding.UTF8, encoding);
        }

        /// <summary>
        /// Convert text from srcEncoding to dstEncoding
        /// </summary>
        /// <param name="text">text that will be converted</param>
        /// <param name="srcEncoding"></param>
        /// <param name="dstEncoding"></param>
        /// <returns></returns>
        public static string ConvertEncoding(string text, Encoding srcEncoding, Encoding dstEncoding)
        {
            byte[] srcBytes = srcEncoding.GetBytes(text);
            byte[] unicodeBytes = Encoding.Convert(srcEncoding, dstEncoding, srcBytes);
            return dstEncoding.GetString(unicodeBytes);
        }

        /// <summary>
        /// Calculate hash value for ch
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        private static short GetHashIndex(char ch)
        {
            return (short)(ch % PyCode.codes.Length);
        }
    }
}
