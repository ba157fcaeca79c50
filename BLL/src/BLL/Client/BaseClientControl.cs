/*
 * Gives every client panel shared plumbing: it calls the host form's FindControl and
 * OnlyShowPannel methods by reflection to reach sibling panels and switch tabs, and it holds the
 * login configuration each panel reads. ReLogin starts ThreadLogin on a worker thread. Under a
 * static lock, ThreadLogin copies score, money, password and the URL list from a fresh login into
 * the existing config object. It then posts a score update and re-sorts of the site lists to the
 * UI thread. Static helpers show DevExpress tooltips and turn connection failures into a dialog
 * that can apply public DNS servers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Common;
using DataType.send_login;
using DataType;
using DevExpress.Utils;
using System.Reflection;

namespace BLL.Client
{
    public class BaseClientControl : BaseControl.ControlBase
    {
        public BaseClientControl()
        { }

        /// <summary>
        /// Static, so every panel shares one lock, and concurrent ReLogin calls from any panel send
        /// their login requests one at a time.
        /// </summary>
        private static object _loginLock = new object();

        /// <summary>
        /// FindControl 用于重新刷新页面内容
        /// </summary>
        public virtual void FocusUrl(string Url)
        { }

        /// <summary>
        /// 用于查找当前窗口内的某个类型的winform对象
        /// </summary>
        /// <param name="controlType"></param>
        /// <param name="controlName"></param>
        /// <returns></returns>
        public BaseClientControl FindControl(Type controlType, string controlName = "")
        {
            // Stays null when the host form has no public FindControl method, when the returned
            // object is not a BaseClientControl, or when the call throws, so callers must handle
            // null.
            BaseClientControl control = null;
            try
            {

                // ParentForm is null while the panel is not on a form; the resulting exception is
                // caught below, logged and reported, and null is returned.
                var type = this.ParentForm.GetType();
                if (type != null)
                {
                    // Lookup is by name only, and the call passes two arguments, so the form's
                    // FindControl must take a Type and a string.
                    var method = type.GetMethod("FindControl");
                    if (method != null)
                    {
                        var found = method.Invoke(this.ParentForm, new object[] { controlType, controlName });
                        if (found != null)
                        {
                            control = found as BaseClientControl;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logs.Error("FindControl error", e);
                OprBugs.Error("FindControl error", e, BugProduct.客户端, _BaseConfig.UserInfo.Username,
                    new string[] { controlType.FullName, controlName });
            }
            return control;
        }

        /// <summary>
        /// 用于显示主面板下的某个页卡
        /// </summary>
        /// <param name="pannel"></param>
        public void OnlyShowPannel(Common.ClientPannelName pannel, int index)
        {
            // Unlike FindControl, nothing here is caught: a missing parent form, or a form without
            // a public OnlyShowPannel(ClientPannelName, int), makes this throw to the caller.
            var type = this.ParentForm.GetType();
            var method = type.GetMethod("OnlyShowPannel", new Type[] { typeof(ClientPannelName), typeof(int) });
            method.Invoke(this.ParentForm, new object[] { pannel, index });
        }

        /// <summary>
        /// ThreadLogin changes this object's UserInfo and UrlList in place rather than replacing
        /// it, so any panel given this same object through BaseConfig sees the refreshed values.
        /// </summary>
        Model.Client.BaseConfigInfo _BaseConfig = new Model.Client.BaseConfigInfo();
        /// <summary>
        /// 登陆返回的参数
        /// </summary>
        public Model.Client.BaseConfigInfo BaseConfig
        {
            get
            {
                return _BaseConfig;
            }
            set
            {
                _BaseConfig = value;
            }
        }

        /// <summary>
        /// 重新登陆服务器,用于重连,刷新积分,为了保证服务器资源,会清空搜索结果排名信息
        /// </summary>
        /// <returns></returns>
        public virtual void ReLogin()
        {
            // Each call starts a new thread and returns at once; the screen refresh happens later
            // through BeginInvoke.
            Thread thread = new Thread(this.ThreadLogin);
            thread.Start();
        }

        private void ThreadLogin()
        {
            // The loading indicator is shown before the lock is taken, so a second ReLogin shows
            // its own indicator while it waits.
            Loading loading = new Loading();
            loading.ShowLoading(this.FindForm());
            try
            {
                lock (_loginLock)
                {
                    loading.SetText("数据请求中...");
                    User user = new User();
                    DataType.send_login.Get result =
                       user.Login(_BaseConfig.UserInfo.Username, _BaseConfig.UserInfo.Password, _BaseConfig.UserInfo.SiteID);

                    // A null or partial reply leaves the config untouched; only score, money,
                    // password and the URL list are copied, and all other fields keep their old
                    // values.
                    if (result != null && result.BaseConfig != null && result.BaseConfig.UserInfo != null)
                    {
                        _BaseConfig.UserInfo.Score = result.BaseConfig.UserInfo.Score;
                        _BaseConfig.UserInfo.Money = result.BaseConfig.UserInfo.Money;
                        _BaseConfig.UserInfo.Password = result.BaseConfig.UserInfo.Password;
                        if (result.BaseConfig.UrlList != null)
                        {
                            // Clear then AddRange keeps the same List instance, so holders of
                            // UrlList see the new entries; GetRange(0, Count) spans every element,
                            // for example all 3 of 3 URLs.
                            _BaseConfig.UrlList.Clear();
                            _BaseConfig.UrlList.AddRange(result.BaseConfig.UrlList.GetRange(0, result.BaseConfig.UrlList.Count));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logs.Error("重新登陆获取数据错误", e);
                OprBugs.Error("重新登陆获取数据错误", e, BugProduct.客户端, _BaseConfig.UserInfo.Username, new string[0]);
            }

            // This block runs even when the login failed, so the panels are refreshed with
            // whatever data the config still holds.
            try
            {
                loading.SetText("数据刷新中...");
                // ucIndex is looked up by type and the name ucindex, while the two site-list
                // panels below are looked up by type alone and skipped when missing.
                ucIndex index = this.FindControl(typeof(ucIndex), "ucindex") as ucIndex;
                if (index != null)
                {
                    // BeginInvoke posts the work to the UI thread that owns index, because
                    // controls must not be touched from this worker thread; the worker does not
                    // wait for it to finish.
                    index.BeginInvoke(new ThreadStart(() =>
                    {
                        index.SetScore();

                        ((ucSitesList)this.FindControl(typeof(ucSitesList)))?.Sort();
                        ((ucSites)this.FindControl(typeof(ucSites)))?.Sort();

                    }));
                }

                loading.HideLoading(this.FindForm());
            }
            catch (Exception e)
            {
                Logs.Error("重新登陆刷新界面错误", e);
                OprBugs.Error("重新登陆刷新界面错误", e, BugProduct.客户端, _BaseConfig.UserInfo.Username, new string[0]);
            }
        }

        /// <summary>
        /// 显示鼠标气泡提示信息
        /// </summary>
        /// <param name="text"></param>
        public static void ShowToolTip(Control control, string showToolTip, int autoPopDelay = 5000)
        {
            // AllowHtmlText makes the bold tags in Title render. Several initializer values are
            // overridden below: the type becomes Standard, and a large information icon is added.
            ToolTipControllerShowEventArgs arg = new ToolTipControllerShowEventArgs() //实例化一个ToolTipControllerShowEventArgs 类
            {
                AllowHtmlText = DefaultBoolean.True,
                Title = "<b>提示</b>",
                ToolTip = "",
                ShowBeak = true,
                Rounded = true,
                RoundRadius = 7,
                ToolTipType = ToolTipType.SuperTip
            };
            arg.ToolTipType = DevExpress.Utils.ToolTipType.Standard;
            arg.IconType = DevExpress.Utils.ToolTipIconType.Information;
            arg.IconSize = ToolTipIconSize.Large;
            arg.ToolTip = showToolTip ?? "";

            // Each call creates a new controller. AutoPopDelay is in milliseconds, so the default
            // of 5000 keeps the hint up for five seconds.
            ToolTipController tool = new ToolTipController();
            tool.AutoPopDelay = autoPopDelay;
            // If both the control and the text are null, the hint is hidden. If only the control
            // is null, or it is disposed, the hint is shown without an anchor control. Otherwise
            // it is shown at the control.
            if (control == null && showToolTip == null)
            {
                tool.HideHint();
                return;
            }
            if (control == null)
            {
                tool.ShowHint(arg);
                return;
            }
            if (control.IsDisposed)
            {
                tool.ShowHint(arg);
                return;
            }
            // Invoke blocks the calling thread until the control's UI thread has shown the hint.
            if (control.InvokeRequired)
            {
                control.Invoke(new ThreadStart(() =>
                {
                    tool.ShowHint(arg, control);
                }));
            }
            else
            {
                tool.ShowHint(arg, control);
            }
        }

        /// <summary>
        /// Shows the hint at the current mouse position in screen coordinates. No AutoPopDelay is
        /// set, so the controller's default applies.
        /// </summary>
        public static void ShowToolTip(string showToolTip)
        {
            ToolTipControllerShowEventArgs arg = new ToolTipControllerShowEventArgs() //实例化一个ToolTipControllerShowEventArgs 类
            {
                AllowHtmlText = DefaultBoolean.True,
                Title = "<b>提示</b>",
                ToolTip = "",
                ShowBeak = true,
                Rounded = true,
                RoundRadius = 7,
                ToolTipType = ToolTipType.SuperTip
            };
            arg.ToolTipType = DevExpress.Utils.ToolTipType.Standard;
            arg.IconType = DevExpress.Utils.ToolTipIconType.Information;
            arg.IconSize = ToolTipIconSize.Large;
            arg.ToolTip = showToolTip ?? "";

            ToolTipController tool = new ToolTipController();//实例化一个DevExpress.Utils.ToolTipController类
            tool.ShowHint(arg, Control.MousePosition);
        }


        /// <summary>
        /// 显示网络错误提示信息
        /// 如果是网络问提示th,返回true;否则返回false
        /// </summary>
        /// <param name="title"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool NetWorkErrorMessage(string title, Exception ex)
        {
            // Every error is logged, whether or not it turns out to be a network error.
            Logs.Error(title, ex);
            var msg = ex.Message;
            // The server host name in the message is replaced with a notice to contact support, so
            // the dialog never shows the raw host.
            if (msg.Contains("lordero.com"))
            {
                msg = msg.Replace("lordero.com", "连接服务异常.请及时联系客服");
            }
            // Matching uses substrings in Chinese and English, and only the "connect to the remote
            // server" check ignores case. For example, "The operation has timed out" matches
            // through "timed out".
            if (msg.Contains("无法解析") || msg.Contains("无法连接到远程服务器") ||
                msg.Contains("The remote name could not be resolved") ||
                msg.ToLower().Contains("connect to the remote server") ||
                msg.Contains("超时") || msg.Contains("time out") || msg.Contains("timed out") ||
                msg.Contains("连接尝试失败") ||
                msg.Contains("connection was closed") || msg.Contains("连接关闭") ||
                msg.Contains("ConnectFailure") || msg.Contains("NameResolutionFailure"))
            {
                // The OK button stands for changing DNS automatically, and Cancel leaves the
                // settings as they are.
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(msg + "\r\n" + title +
                    "\r\n\r\n出现该错误说明网络不稳定或dns解析有问题\r\n请重试操作,如还出现该问题请按如下方法逐一尝试解决：\r\n1.请检查网络是否正常\r\n2.相关网址网页是否可以正常打开\r\n3.检查是否使用代理造成网络异常\r\n4.请尝试重新拨号或重启路由\r\n5.是否设置防火墙或安全软件禁止本程序访问网络\r\n6.如若还不能访问请继续以下步骤\r\n请把您的DNS设置为我们提供的两个DNS：114.114.114.114和114.114.115.115；\r\n（此为国内通用的DNS，不会影响您访问其他网站，请您放心使用！）\r\n具体位置：网络连接－本地连接－常规－属性－双击internet协议（tcp/ip）－修改DNS。\r\n如果以上方式都试过不行,需要自动修改DNS请选择 '确定' 否则请手动更改或联系客服",
                    "提示", MessageBoxButtons.OKCancel);

                if (DialogResult.OK == result)
                {
                    try
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("选择自动修改可能或引起部分安全软件误报,请选择允许操作,或加入信任白名单", "提示");
                        // Applies the two public DNS addresses named in the dialog. Any failure is
                        // swallowed, and the method still returns true.
                        NetworkSetting.SetDNS(new string[] { "114.114.114.114", "114.114.115.115" });
                    }
                    catch (Exception) { }
                }
                // true means the user has already been shown the network dialog; false leaves
                // reporting the error to the caller.
                return true;
            }
            return false;
        }
    }
}
