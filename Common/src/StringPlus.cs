/*
 * Static string helpers for a web application: splitting and joining comma lists, trimming and
 * truncating text, quoting values for SQL text, regex extraction, MD5 hex digests, full-width to
 * half-width conversion, HTML-to-text, and reading the client IP from the current HTTP request.
 * The methods keep no state between calls. Several helpers route their empty checks through
 * IsNotNull, so whitespace-only input counts as empty across the class. GetIPAddress relies on
 * IsIPAddress to vet each candidate address.
 */
using System;
using System.Collections.Specialized;
using System.Management;
using System.Security.Cryptography;
using System.Web;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using HtmlAgilityPack;

namespace Common
{
    public class StringPlus
    {
        /// <summary>
        /// 获取数组str
        /// </summary>
        /// <param name="str">字符串</param>
        public static string[] GetStrArray(string str)
        {
            // Empty fields are kept, so "a,,b" gives three items with an empty middle one, and ""
            // gives one empty item.
            return str.Split(',');
        }
        /// <summary>
        /// 获取字符串Str
        /// </summary>
        /// <param name="list">传入list</param>
        /// <param name="separator">分割符</param>
        /// <returns>将集合列表内容转换字符串</returns>
        public static string GetArrayStr(List<string> list, string separator)
        {
            StringBuilder strArray = new StringBuilder();
            // The separator goes only between items, so ["a","b"] with "|" gives "a|b" and an
            // empty list gives "".
            for (int i = 0; i < list.Count; i++)
            {
                if (i == list.Count - 1)
                {
                    strArray.Append(list[i]);
                }
                else
                {
                    strArray.Append(list[i]);
                    strArray.Append(separator);
                }
            }
            return strArray.ToString();
        }
        /// <summary>
        /// 网址URl编码
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>返回密文</returns>
        public static string UrlEncode(string str)
        {
            StringBuilder sb = new StringBuilder();
            byte[] byStr = System.Text.Encoding.UTF8.GetBytes(str);
            // Every UTF-8 byte is escaped, letters and digits included, as two lowercase hex
            // digits: "A" gives "%41" and "é" gives "%c3%a9".
            for (int i = 0; i < byStr.Length; i++)
            {
                sb.Append(@"%" + Convert.ToString(byStr[i], 16).PadLeft(2, '0'));
            }

            return (sb.ToString());
        }

        /// <summary>
        /// 去掉最后一个逗号
        /// </summary>
        public static string DelLastComma(string str)
        {
            return DelLastChar(str, ",");
        }
        /// <summary>
        /// 去掉指定的后缀字符串
        /// </summary>
        public static string DelLastChar(string str, string strchar)
        {
            // The suffix is removed once, so "a,," with "," gives "a,".
            if (IsNotNull(str) && str.Length > 0 && str.EndsWith(strchar))
                return str.Substring(0, str.LastIndexOf(strchar));
            else
                return str;
        }
        /// <summary>
        /// 截取指定长度字符串
        /// </summary>
        public static string Left(string str, int length)
        {
            // A length of zero or less returns the string unchanged.
            if (str.Length > length && length > 0)
            {
                return str.Substring(0, length);
            }
            else
            {
                return str;
            }
        }
        /// <summary>
        /// 截取指定长度字符串
        /// </summary>
        /// <param name="str">要截取的字符串</param>
        /// <param name="length">指定长度</param>
        /// <param name="endstr">尾附加符</param>
        /// <returns>返回新的字符串</returns>
        public static string Left(string str, int length, string endstr)
        {
            // The trimmed copy is returned only when no cut happens; the cut itself is taken from
            // the untrimmed string.
            string Outstr = str.Trim();
            // A null, empty or whitespace-only suffix becomes "…".
            if (!IsNotNull(endstr)) endstr = "…";
            if (str.Length > length && length > 0)
            {
                // The suffix counts toward the length: "abcdefghij" with length 5 and "…" keeps
                // four characters and gives "abcd…". If the suffix is longer than the length,
                // Math.Max keeps zero characters, so the result is the suffix alone.
                Outstr = str.Substring(0, Math.Max(0, length - endstr.Length));
                Outstr += endstr;
            }
            return Outstr;
        }
        public static string Left(object str, int length, string endstr)
        {
            // A null object gives "" instead of being passed on.
            string Outstr = "";
            if (str != null)
            {
                Outstr = Left(str.ToString(), length, endstr);
            }
            return Outstr;
        }
        /// <summary>
        /// 防止SQL注入式攻击,返回安全的int型。
        /// </summary>
        /// <returns>安全的int型</returns>
        public static string SafeInt(string str)
        {
            // Whatever PageValidate.IsNumber accepts is returned as given; anything else becomes
            // the text "0".
            if (PageValidate.IsNumber(str))
            {
                return str;
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// 防止SQL注入式攻击,返回安全的string型。
        /// </summary>
        /// <returns>安全的string型</returns>
        public static string SafeStr(string str)
        {
            // Null, empty and whitespace-only input all give "".
            if (!IsNotNull(str))
                return "";
            if (str.Contains("'"))
            {
                // Each single quote is doubled, as in a SQL string literal: "it's" becomes
                // "it''s".
                return str.Replace("'", "''");
            }
            else
            {
                return str;
            }
        }

        /// <summary>
        /// 安全获取数组中指定位置的值,越界或为null时返回空字符串。
        /// </summary>
        /// <returns>数组元素值</returns>
        public static string SafeArrayValue(string[] array, int index)
        {
            string result = "";
            if (array == null)
            {
                result = "";
            }
            else
            {
                if (index < 0 || index >= array.Length)
                {
                    result = "";
                }
                else
                {
                    result= array[index];
                }
            }
            return result;
        }

        /// <summary>
        /// 防止SQL注入式攻击,返回安全的string(N)型。
        /// </summary>
        /// <returns>安全的string(N)型</returns>
        public static string SafeStrN(string str)
        {
            // Wraps the quoted text as an N-prefixed literal, so "a'b" becomes "N'a''b'" and null
            // becomes "N''".
            string s = "N'" + SafeStr(str) + "'";
            return s;
        }

        /// <summary>
        /// 防止SQL注入式攻击,返回安全的string(N)型。
        /// </summary>
        /// <returns>安全的string(N)型</returns>
        public static string SafeStrN(Guid id)
        {
            return SafeStrN(id.ToString());
        }

        #region 验证非空
        /// <summary>
        /// 验证非空
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>非空返回true</returns>
        public static bool IsNotNull(string str)
        {
            // Trimming first makes whitespace-only text count as empty: "  " returns false.
            if (str != null)
                str = str.Trim();
            return !string.IsNullOrEmpty(str);
        }
        #endregion

        #region 把日期类型转为短日期格式
        /// <summary>
        /// 把日期类型转为短日期格式(非日期型或为null时返回空字符串)
        /// </summary>
        public static string ToShortDate(string text)
        {
            string result = "";
            if (IsNotNull(text))
            {
                try
                {
                    // Parsing and the short date format both follow the current thread culture.
                    result = Convert.ToDateTime(text).ToShortDateString();
                }
                catch (Exception e)
                {
                    // A failed parse is logged and gives "" instead of throwing.
                    Logs.Error(e);
                    result = "";
                }
            }
            return result;
        }
        #endregion

        #region 正则表达式输出
        /// <summary>
        /// 返回正则表达式结果
        /// </summary>
        /// <param name="Expression">正则表达式</param>
        /// <param name="Input">正则表达式查询值</param>
        /// <returns></returns>
        public static string RegularInput(string Expression, string Input)
        {
            // A new Regex is built on each call. Only the first match is used, and a zero-length
            // match returns "".
            Regex reg = new Regex(Expression);
            Match ma = reg.Match(Input);
            if (ma.Length > 0)
            {
                return ma.Value.Trim();
            }
            return "";
        }

        /// <summary>
        /// 返回正则表达式结果
        /// </summary>
        /// <param name="Expression">正则表达式</param>
        /// <param name="Input">正则表达式查询值</param>
        /// <param name="rOptions">正则对象选项值</param>
        /// <returns></returns>
        public static string RegularInput(string Expression, string Input, RegexOptions rOptions)
        {
            // Same as the overload above, but the caller's RegexOptions are applied.
            Regex reg = new Regex(Expression, rOptions);
            Match ma = reg.Match(Input);
            if (ma.Length > 0)
            {
                return ma.Value.Trim();
            }
            return "";
        }

        /// <summary>
        /// 返回正则表达式结果集合
        /// </summary>
        /// <param name="Expression">正则表达式</param>
        /// <param name="Input">正则表达式查询值</param>
        /// <returns></returns>
        public static StringCollection RegularsInput(string Expression, string Input)
        {
            StringCollection strResult = new StringCollection();
            Regex reg = new Regex(Expression);
            MatchCollection mc = reg.Matches(Input);
            // Zero-length matches are skipped, and unlike RegularInput the values kept are not
            // trimmed.
            foreach (Match ma in mc)
            {
                if (ma.Length > 0)
                {
                    strResult.Add(ma.Value);
                }
            }
            return strResult;
        }
        #endregion

        #region MD5 加密方法
        public static string MD5(string text)
        {
            string pwd = "";
            byte[] hash;
            //计算文本的MD5
            using (MD5 md5 = new MD5CryptoServiceProvider())
                hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
            // BitConverter writes uppercase pairs joined by dashes; removing the dashes leaves 32
            // uppercase hex characters for the 16-byte digest.
            pwd = BitConverter.ToString(hash);
            //将MD5中的"-"替换掉
            pwd = pwd.Replace("-", "");
            return pwd;
        }
        #endregion

        #region 按字节长度截取字符串
        /// <summary>
        /// 按字节长度截取字符串(1个汉字长度为2),超出时追加"..."
        /// </summary>
        /// <param name="str">传入内容</param>
        /// <param name="n">截取长度</param>
        /// <returns></returns>
        public static string stringformat(string str, int n)
        {
            string tempString = string.Empty;
            // Text that fits under Encoding.Default's byte count is returned unchanged, with no
            // "..." added.
            if (Encoding.Default.GetByteCount(str) <= n)
            {
                return str;
            }
            int i = 0;
            char[] c = str.ToCharArray();
            // The loop stops once the count reaches n. Because a CJK character adds 2, the count
            // can pass n: with n=3, "中文字" keeps "中" (2) and "文" (4), then stops and returns
            // "中文...".
            for (int j = 0; j < c.Length && i < n; j++)
            {
                // Only the CJK Unified Ideographs range U+4E00 to U+9FA5 counts as two; every
                // other character, full-width punctuation included, counts as one.
                if (c[j] >= 0x4e00 && c[j] <= 0x9fa5)
                {
                    tempString = tempString + c[j];
                    i += 2;
                }
                else
                {
                    tempString = tempString + c[j];
                    i++;
                }
            }
            return (tempString + "...");
        }
        #endregion

        /// <summary>
        /// 获取客户端的Ip地址
        /// </summary>
        public static string GetIPAddress
        {
            get
            {
                string Result = string.Empty;

                // HttpContext.Current must be set, so this property works only inside a request.
                // The forwarded header is checked before the socket address.
                Result = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                if (Result != null && Result != string.Empty)
                {
                    //可能有代理   
                    if (Result.IndexOf(".") == -1)        //没有“.”肯定是非IPv4格式  
                        Result = null;
                    else
                    {
                        // Several proxies are listed with commas. Spaces and single quotes are
                        // removed, then the list is split on commas or semicolons.
                        if (Result.IndexOf(",") != -1)
                        {
                            //有“,”，估计多个代理。取第一个不是内网的IP。  
                            Result = Result.Replace(" ", "").Replace("'", "");
                            
                            string[] ips = Result.Split(",;".ToCharArray());
                            for (int i = 0; i < ips.Length; i++)
                            {
                                // IsIPAddress guarantees at least 7 characters, so both Substring
                                // calls stay in range. Only the prefixes "10.", "192.168" and
                                // "172.16." count as internal here.
                                if (IsIPAddress(ips[i])
                                    && ips[i].Substring(0, 3) != "10."
                                    && ips[i].Substring(0, 7) != "192.168"
                                    && ips[i].Substring(0, 7) != "172.16.")
                                {
                                    return ips[i];    //找到不是内网的地址  
                                }
                            }
                            // When every entry is internal or invalid, the header is dropped and
                            // the socket address is used instead.
                            Result = null;        //全是内网地址，取IP
                        }
                        else if (IsIPAddress(Result)) //代理即是IP格式  
                            return Result;
                        else
                            Result = null;        //代理中的内容 非IP，取IP  
                    }

                }

                // Falls back first to REMOTE_ADDR, then to UserHostAddress, and returns whichever
                // of these is not empty.
                if (Result == null || Result == string.Empty)
                    Result = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];

                if (Result == null || Result == string.Empty)
                    Result = HttpContext.Current.Request.UserHostAddress;

                return Result;
            }
        }

        /// <summary>
        /// 判断是否是IPv4格式   
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool IsIPAddress(string ip)
        {
            if (ip == null || ip == string.Empty || ip.Length < 7 || ip.Length > 15) return false;

            // Only the shape is tested: four groups of one to three digits separated by dots, with
            // nothing else before or after.
            string regformat = @"^\d{1,3}[\.]\d{1,3}[\.]\d{1,3}[\.]\d{1,3}$";

            Regex regex = new Regex(regformat, RegexOptions.IgnoreCase);

            return regex.IsMatch(ip);
        }

        /// <summary>
        /// 是否已经存在相同的值
        /// </summary>
        public static bool IsAlreadyHave(string s, string[] ss)
        {
            bool res = false;
            // string.Equals is ordinal and case-sensitive, and an empty array returns false.
            foreach (string w in ss)
            {
                if (w.Equals(s))
                {
                    res = true;
                    break;
                }
            }
            return res;
        }


        /// <summary>
        /// 获取HTML中的纯文本
        /// </summary>
        /// <returns>纯文本内容</returns>
        public static string GetHtmlText(string html)
        {
            string result = "";
            var doc = new HtmlDocument();
            // Parsing goes through HtmlAgilityPack, and the root node's InnerText joins the text
            // of all descendant nodes.
            doc.LoadHtml(html);
            result = doc.DocumentNode.InnerText;
            return result;
        }


        /// <summary>
        /// 转换全角的符号为半角
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static char FullCodeToHalfCode(char c)
        {

            // Encoding.Unicode is UTF-16 little-endian, so b[0] is the low byte and b[1] the high
            // byte; the sum rebuilds the char's code unit.
            var b = System.Text.Encoding.Unicode.GetBytes(c.ToString());
            var i = b[1] * 256 + b[0];
            // Characters from U+FF01 to U+FF5E shift down by 65248 into 33 to 126: '！' (65281)
            // becomes '!' (33).
            if (i >= 65281 && i <= 65374)
            {
                b[0] = Convert.ToByte(i - 65248);
                b[1] = 0;
            }
            else if (i == 12288)//全角空格
            {
                b[0] = 32;
                b[1] = 0;
            }
            else
            {
                // Any other character is returned as it is.
                return c;
            }
            return Convert.ToChar(System.Text.Encoding.Unicode.GetString(b));

        }
        /// <summary>
        /// 转换全角的符号为半角
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string FullCodeToHalfCode(string input)
        {
            var array = input.ToCharArray();
            for (var i = 0; i < array.Length; i++)
            {
                // Each character is converted on its own, so anything outside the full-width
                // ranges stays as it is and the length never changes.
                array[i] = FullCodeToHalfCode(array[i]);
            }
            return new string(array);
        }
    }
}
