/*
 * 主窗口里的网站面板和首页的几个对话框面板，用最简单的WinForms控件显示登录返回的配置。
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Common;
using Model.Client;

namespace BLL.Client
{
    /// <summary>
    /// 网站列表：选中网站时引发OnUrlSelected
    /// </summary>
    public class ucSitesList : BaseClientControl
    {
        /// <summary>
        /// Carries the chosen URL string. This list always sends an empty search engine value.
        /// </summary>
        public class UrlSelectedEventArgs : EventArgs
        {
            public string Url { get; set; }
            public string SearchEngeer { get; set; }
        }

        public delegate void UrlSelected(object sender, UrlSelectedEventArgs e);

        /// <summary>
        /// Raised only for user selections, not while Sort rebuilds the list.
        /// </summary>
        public event UrlSelected OnUrlSelected;

        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, Name = "lbSites" };

        public UrlView UrlView { get; private set; }

        /// <summary>
        /// 排序时重新选中不引发OnUrlSelected
        /// </summary>
        private bool _sorting;

        public ucSitesList(BaseConfigInfo baseConfig, UrlView urlView)
        {
            BaseConfig = baseConfig;
            UrlView = urlView;
            Controls.Add(_list);
            // _sorting suppresses the events that Items.Clear and the reselect inside Sort would
            // otherwise raise.
            _list.SelectedIndexChanged += (s, e) =>
            {
                if (!_sorting && _list.SelectedItem != null && OnUrlSelected != null)
                {
                    OnUrlSelected(this, new UrlSelectedEventArgs { Url = _list.SelectedItem.ToString(), SearchEngeer = "" });
                }
            };
            // Fills the list once at construction from the login config.
            Sort();
        }

        /// <summary>
        /// 按网址排序重新列出，保留选中项
        /// </summary>
        public void Sort()
        {
            // The selection is remembered by its URL string, because every item is recreated
            // below.
            object selected = _list.SelectedItem;
            _sorting = true;
            _list.BeginUpdate();
            _list.Items.Clear();
            // Reads BaseConfig.UrlList again on each call, so added or removed sites show up after
            // Sort. Duplicate URLs are kept.
            _list.Items.AddRange(BaseConfig.UrlList.Select(u => u.Url).OrderBy(u => u).ToArray());
            _list.EndUpdate();
            // Restored only if the same URL is still listed; otherwise nothing stays selected.
            if (selected != null && _list.Items.Contains(selected))
            {
                _list.SelectedItem = selected;
            }
            _sorting = false;
        }
    }

    /// <summary>
    /// 网站页：第一页网站列表，第二页添加网站
    /// </summary>
    public class ucSites : BaseClientControl
    {
        /// <summary>
        /// Page 0 is the site list and page 1 is the add-site panel.
        /// </summary>
        private readonly DevExpress.XtraTab.XtraTabControl _tabs = new DevExpress.XtraTab.XtraTabControl { Dock = DockStyle.Fill, Name = "xtcSites" };
        private readonly ucSitesList _list;
        private readonly ucSitesAdd _add;

        public ucSites(BaseConfigInfo baseConfig)
        {
            BaseConfig = baseConfig;
            _list = new ucSitesList(baseConfig, UrlView.All) { Dock = DockStyle.Fill };
            _add = new ucSitesAdd(baseConfig) { Dock = DockStyle.Fill, Name = "ucSitesAdd" };
            AddPage("网站列表", _list);
            AddPage("添加网站", _add);
            Controls.Add(_tabs);
            // 打开添加网站时是空的第一步
            _tabs.SelectedIndexChanged += (s, e) =>
            {
                // Any switch to the add page through the tabs resets it to the blank first step.
                if (_tabs.SelectedIndex == 1) _add.SetVisiblePanel(true, "", "");
            };
            // 选中未验证的网站时，到添加网站的第二步下载验证文件并验证；已验证的网站进入编辑
            _list.OnUrlSelected += (s, e) =>
            {
                // Looks up the first site whose URL exactly matches the list item. If none
                // matches, nothing happens.
                UrlInfo url = BaseConfig.UrlList.Find(u => u.Url == e.Url);
                if (url != null)
                {
                    // The tab must be switched first, because switching resets the add panel to
                    // blank. Loading the site before this would have it wiped.
                    SelectTabIndex(1);
                    if (url.IsBind)
                    {
                        _add.EditUrl(url);
                    }
                    else
                    {
                        // An unbound site goes to the second step with its URL and its ID as text.
                        _add.SetVisiblePanel(false, url.Url, url.ID.ToString());
                    }
                }
            };
        }

        private void AddPage(string text, Control control)
        {
            DevExpress.XtraTab.XtraTabPage page = new DevExpress.XtraTab.XtraTabPage { Text = text };
            // Not docked here; both panels set Dock themselves when created.
            page.Controls.Add(control);
            _tabs.TabPages.Add(page);
        }

        public void SelectTabIndex(int index)
        {
            // 已在添加网站时不会引发SelectedIndexChanged，在这里清空
            if (index == 1 && _tabs.SelectedTabPageIndex == 1) _add.SetVisiblePanel(true, "", "");
            _tabs.SelectedTabPageIndex = index;
        }

        public void Sort()
        {
            // Rebuilds the inner list from the current config.
            _list.Sort();
        }
    }

    /// <summary>
    /// 用户资料
    /// </summary>
    public class ucUserData : BaseClientControl
    {
        public ucUserData(BaseConfigInfo baseConfig)
        {
            BaseConfig = baseConfig;
            UserInfo user = baseConfig.UserInfo;
            // The text is built once at construction, so later changes to score, balance or site
            // count don't appear.
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Name = "lbUserData",
                Text = string.Format("用户名：{0}\r\n用户类型：{1}\r\n剩余积分：{2} 点\r\n账户余额：{3} 元\r\n网站数：{4}", user.Username, user.UserLevel, user.Score, user.Money, baseConfig.UrlList.Count)
            });
        }
    }

    /// <summary>
    /// 挂机记录：正在优化的网站
    /// </summary>
    public class ucOnLine : BaseClientControl
    {
        public ucOnLine(BaseConfigInfo baseConfig)
        {
            BaseConfig = baseConfig;
            ListBox list = new ListBox { Dock = DockStyle.Fill, Name = "lbOnLine" };
            // Lists only sites whose IsBind is true.
            list.Items.AddRange(baseConfig.UrlList.Where(u => u.IsBind).Select(u => u.Url).ToArray());
            Controls.Add(list);
        }
    }

    /// <summary>
    /// 通知消息列表
    /// </summary>
    public class ucMessageList : BaseClientControl
    {
        public ucMessageList(BaseConfigInfo baseConfig)
        {
            BaseConfig = baseConfig;
            ListBox list = new ListBox { Dock = DockStyle.Fill, Name = "lbMessages" };
            Controls.Add(list);
            try
            {
                // A synchronous network call inside the constructor, so the UI waits for the
                // reply.
                DataType.get_message.Get result = new MessageInfo().GetMessageList(baseConfig.UserInfo.Username, baseConfig.UserInfo.Password);
                if (result != null && result.List != null)
                {
                    // Each message becomes one line: the send date as yyyy-MM-dd, then the title,
                    // then the content.
                    list.Items.AddRange(result.List.Select(m => string.Format("{0:yyyy-MM-dd}  {1}  {2}", m.SendTime, m.Title, m.Content)).ToArray());
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays empty and the constructor doesn't throw. Errors not
                // reported as network errors are written to the log.
                if (!NetWorkErrorMessage("读取通知", ex))
                {
                    Logs.Error("读取通知", ex);
                }
            }
        }
    }

    /// <summary>
    /// 优化异常时的常见问题
    /// </summary>
    public class ucError : BaseClientControl
    {
        public ucError(BaseConfigInfo baseConfig)
        {
            BaseConfig = baseConfig;
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Name = "lbError",
                Text = "优化服务没有运行：\r\n1.请确认安装目录下的youhua程序没有被安全软件拦截或删除\r\n2.请重新启动本软件，软件会自动唤醒优化服务\r\n3.如还不能解决，请联系客服"
            });
        }
    }
}

namespace Common.Tools
{
    using BLL.Client;

    /// <summary>
    /// 首页右侧：网站和绑定状态
    /// </summary>
    public class ucSitesManage : BaseClientControl
    {
        public ucSitesManage(BaseConfigInfo baseConfig)
        {
            BaseConfig = baseConfig;
            ListBox list = new ListBox { Dock = DockStyle.Fill, Name = "lbSites" };
            // Each line holds URL, site name and its verified or unverified state.
            list.Items.AddRange(baseConfig.UrlList.Select(u => string.Format("{0}  {1}  {2}", u.Url, u.UrlName, u.IsBind ? "已验证" : "未验证")).ToArray());
            Controls.Add(list);
        }
    }
}
