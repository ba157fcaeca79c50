/*
 * Entry point that logs in with the username and password given on the command line, then runs the
 * main window with the returned config. The exit code is 1 when arguments are missing or login
 * fails. It is 0 once the window closes.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using Model.Client;

namespace BLL.Client
{
    public static class Program
    {
        /// <summary>
        /// 用命令行的用户名和密码登录，成功后打开主窗口
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Needs at least two arguments; any beyond the first two are ignored.
            if (args.Length < 2)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("用法：SeoClient.exe 用户名 密码", "提示");
                return 1;
            }
            BaseConfigInfo config = Login(args[0], args[1]);
            if (config == null)
            {
                return 1;
            }
            Application.Run(new MainForm(config));
            return 0;
        }

        /// <summary>
        /// 登录，失败时显示服务的错误并返回null
        /// </summary>
        public static BaseConfigInfo Login(string userName, string password)
        {
            DataType.send_login.Get result;
            try
            {
                // SiteID comes from the app settings. A missing or malformed value makes the Guid
                // constructor throw, which the catch below handles like any other login error.
                result = new User().Login(userName, password, new Guid(ConfigurationManager.AppSettings["SiteID"]));
            }
            catch (Exception ex)
            {
                // NetWorkErrorMessage returns true when it has already reported the error itself.
                // Otherwise the raw exception message is shown.
                if (!BaseClientControl.NetWorkErrorMessage("登录", ex))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "提示");
                }
                return null;
            }
            // A null reply, an error flag, or a missing config all count as failure. The service's
            // own error text is shown when present, otherwise a generic message.
            if (result == null || result.IsError || result.BaseConfig == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(result != null && result.Error != null ? result.Error : "登录失败", "提示");
                return null;
            }
            // Stores the typed username in the config, which the main window title reads.
            result.BaseConfig.UserInfo.Username = userName;
            return result.BaseConfig;
        }
    }
}
