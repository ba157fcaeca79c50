/*
 * Appends error entries to a per-day log file. The two shorter overloads forward to the
 * three-argument one, which builds one timestamped entry and writes it under a shared static lock.
 */
using System;
using System.IO;

namespace Common
{
    /// <summary>
    /// 错误日志：每条错误连同时间、来源和异常写入程序目录下的 Logs\yyyy-MM-dd.log
    /// </summary>
    public class Logs
    {
        private static readonly object _lock = new object();

        public static void Error(Exception ex)
        {
            Error(null, null, ex);
        }

        public static void Error(string message, Exception ex)
        {
            Error(null, message, ex);
        }

        public static void Error(Type type, string message, Exception ex)
        {
            // The source is the type's full name if a type is given, otherwise the exception's
            // Source, otherwise empty; with both null the entry shows [].
            string source = type != null ? type.FullName : (ex != null ? ex.Source : "");
            // Concatenating a null exception adds nothing, so an entry can carry only a message.
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + source + "] " + message + Environment.NewLine + ex + Environment.NewLine;
            // Only IOException is swallowed; any other exception from creating the folder or
            // writing the file reaches the caller.
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
                // The lock serializes writers within this process, so entries from different
                // threads do not interleave. It has no effect on other processes.
                lock (_lock)
                {
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), line);
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
