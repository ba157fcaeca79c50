/*
 * Desktop helpers: start a program from this program's folder unless a process of that name
 * already runs, force a full garbage collection, and open a web address in a browser.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Common
{
    /// <summary>
    /// 界面相关的辅助
    /// </summary>
    public class UIPlus
    {
        /// <summary>
        /// 程序没有运行时启动它（在本程序目录下找appName.exe，没有时找appName）
        /// </summary>
        public void ProcessApp(string appName)
        {
            // Any running process with this name counts, wherever it was started from.
            if (Process.GetProcessesByName(appName).Length > 0)
            {
                return;
            }
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, appName);
            // With UseShellExecute false the file is started directly, so a path without .exe must
            // itself be executable.
            Process.Start(new ProcessStartInfo(File.Exists(path + ".exe") ? path + ".exe" : path) { UseShellExecute = false });
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        public static void ClearMemory()
        {
            // WaitForPendingFinalizers blocks until the finalizers queued by this collection have
            // run.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// 用默认浏览器打开网址
        /// </summary>
        public static void LinkUrl(string url)
        {
            // 不在Windows上时交给xdg-open（没有桌面浏览器时它用$BROWSER）
            if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start(new ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false });
            else Process.Start(url);
        }
    }
}
