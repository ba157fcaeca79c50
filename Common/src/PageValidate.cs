/*
 * Static checks on text input: IsNumber accepts only ASCII digits, and IsDateTime accepts whatever
 * DateTime.TryParse accepts.
 */
using System;
using System.Text.RegularExpressions;

namespace Common
{
    /// <summary>
    /// 页面数据校验
    /// </summary>
    public class PageValidate
    {
        private static readonly Regex RegNumber = new Regex("^[0-9]+$");

        /// <summary>
        /// 是否数字字符串（不含符号）
        /// </summary>
        public static bool IsNumber(string inputData)
        {
            // Null and "" both give false. The pattern needs at least one digit and allows nothing
            // else, so "-1" and "1.5" fail.
            return inputData != null && RegNumber.IsMatch(inputData);
        }

        /// <summary>
        /// 是否日期
        /// </summary>
        public static bool IsDateTime(string inputData)
        {
            DateTime result;
            // TryParse follows the current culture, so the same string can parse on one machine
            // and fail on another. Null gives false.
            return DateTime.TryParse(inputData, out result);
        }
    }
}
