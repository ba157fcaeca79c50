/*
 * Reads and writes INI file entries by calling the ANSI variants of the Windows profile-string
 * functions in kernel32 through P/Invoke. Each call names the section, key and file path itself,
 * and no state is kept between calls.
 */
using System.Text;
using System.Runtime.InteropServices;
namespace Common
{
    /// <summary>
    /// INI文件操作类。
    /// </summary>
    public class Ini
    {
        #region API函数声明
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        #endregion

        #region 类方法
        /// <summary>
        /// 写INI文件值
        /// </summary>
        /// <param name="Section">段名</param>
        /// <param name="Key">键名</param>
        /// <param name="Value">键值</param>
        /// <param name="IniPath">INI文件路径</param>
        /// <returns>成功返回true,失败返回false</returns>
        public static bool IniWriteValue(string Section, string Key, string Value, string IniPath)
        {
            // Returns false only if the call throws, for example when the native function cannot
            // be reached.
            try
            {
                WritePrivateProfileString(Section, Key, Value, IniPath);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 读取INI文件键值
        /// 读取INI文件值
        /// </summary>
        /// <param name="Section">段名</param>
        /// <param name="Key">键名</param>
        /// <param name="IniPath">INI文件路径</param>
        /// <returns></returns>
        public static string IniReadValue(string Section, string Key, string IniPath)
        {
            // The buffer holds 255 characters including the terminator, so longer values come back
            // cut short. A missing key or section yields the empty default.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, IniPath);
            return temp.ToString();
        }
        #endregion
    }
}
