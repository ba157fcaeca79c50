/*
 * Turns text into a string of initial letters. Printable ASCII passes through unchanged, and every
 * other character is looked up one at a time by GetPYChar, which encodes it with the default code
 * page and maps the two-byte value to a letter through ascending range bounds. Two separate checks
 * report whether a string holds only ASCII letters, or any character in the U+4E00 to U+9FA5
 * range.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Common
{
    //中文转换类
    public class ChineseConvertor
    {
        /// <summary>  
        /// 把汉字转换成拼音首字母.会把其他字符一起返回，
        /// </summary>
        public static string GetPYString(string str)
        {
            string tempStr = "";
            // Builds the result one character at a time. A space (32) falls outside 33 to 126, so
            // it reaches GetPYChar and is dropped, while a character GetPYChar cannot place
            // becomes "*".
            foreach (char c in str)
            {
                if (c >= 33 && c <= 126)
                {//字母和符号原样保留
                    tempStr += c.ToString();
                }
                else
                {//累加拼音声母
                    tempStr += GetPYChar(c.ToString());
                }
            }
            return tempStr;
        }

        /// <summary>
        /// 查询字符串是否纯英文
        /// </summary>
        /// <param name="strin"></param>
        /// <returns></returns>
        public static Boolean IsEnglishCharacter(String strin)
        {
            // Only a to z and A to Z pass, so digits, spaces and accented letters return false. An
            // empty string never enters the loop and returns true.
            for (int i = 0; i < strin.Length; i++)
            {
                char tt = strin[i];

                if (tt <= 'z' && tt >= 'a')
                {
                    continue;
                }
                if (tt <= 'Z' && tt >= 'A')
                {
                    continue;
                }
                return false;
            }
            return true;
        }
        //查询字符串中是否有中文
        public static bool HaveChineseCode(string testString)
        {
            if (Regex.IsMatch(testString, @"[\u4e00-\u9fa5]+"))
            {
                return true;
            }
            return false;
        }

        /// <summary>  
        /// 取单个字符的拼音声母  
        /// </summary>  
        /// <param name="c">要转换的单个汉字</param>  
        /// <returns>拼音声母</returns>  
        public static string GetPYChar(string c)
        {
            if (c == " ")
            {
                return "";
            }
            // Encoding.Default is the machine's ANSI code page, so the letter returned depends on
            // that setting. A single-byte result, such as an ASCII character, gives "*".
            byte[] array = System.Text.Encoding.Default.GetBytes(c);
            if (array.Length < 2) return "*";
            // The first two bytes form a big-endian number, which is tested against ascending
            // upper bounds; the first bound it falls below picks the letter. Example: bytes 0xB0
            // and 0xC5 give 0xB0C5, which is not below 0xB0C5 but is below 0xB2C1, so the result
            // is "b". Values below the first bound, or at or above the last, give "*".
            int i = array[0] * 256 + array[1];
            if (i < 0xB0A1) return "*";
            if (i < 0xB0C5) return "a";
            if (i < 0xB2C1) return "b";
            if (i < 0xB4EE) return "c";
            if (i < 0xB6EA) return "d";
            if (i < 0xB7A2) return "e";
            if (i < 0xB8C1) return "f";
            if (i < 0xB9FE) return "g";
            if (i < 0xBBF7) return "h";
            if (i < 0xBFA6) return "j";//i,u,v都不做声母, 跟随前面的字母
            if (i < 0xC0AC) return "k";
            if (i < 0xC2E8) return "l";
            if (i < 0xC4C3) return "m";
            if (i < 0xC5B6) return "n";
            if (i < 0xC5BE) return "o";
            if (i < 0xC6DA) return "p";
            if (i < 0xC8BB) return "q";
            if (i < 0xC8F6) return "r";
            if (i < 0xCBFA) return "s";
            if (i < 0xCDDA) return "t";
            if (i < 0xCEF4) return "w";
            if (i < 0xD1B9) return "x";
            if (i < 0xD4D1) return "y";
            if (i < 0xD7FA) return "z";
            return "*";
        }
    }
}
