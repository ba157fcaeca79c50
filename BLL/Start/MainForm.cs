/*
 * Builds the main window as one tab control that fills the form, with three pages added in a fixed
 * order: home, sites, then keywords. Each panel is docked to fill its page. Other code reaches the
 * panels later in two ways. FindControl walks the whole control tree to locate a panel.
 * OnlyShowPannel switches pages by turning the enum value straight into a tab index. Because of
 * that, the enum order and the order of the AddPage calls must stay in step. ShowPayForm only
 * shows a notice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BLL.Tools;
using Common;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Model.Client;

namespace BLL.Client
{
    /// <summary>
    /// 主窗口：xtcMain的页卡里放首页、网站和关键词管理面板，面板通过反射调用这里的方法
    /// </summary>
    public class MainForm : BaseForm
    {
        /// <summary>
        /// Holds the three pages. Their index order comes from the sequence of AddPage calls in the
        /// constructor.
        /// </summary>
        private readonly XtraTabControl xtcMain = new XtraTabControl { Name = "xtcMain", Dock = DockStyle.Fill };

        public MainForm(BaseConfigInfo baseConfig)
        {
            // The username here is the one Program.Login writes into the config after a successful
            // login.
            Text = "SEO 客户端 - " + baseConfig.UserInfo.Username;
            Size = new Size(1000, 680);
            ucIndex index = new ucIndex(baseConfig) { Name = "ucindex" };
            // Clicking a tool only pops up that tool's name.
            index.ClickTool += (sender, e) => XtraMessageBox.Show(e.Tool.Name, "工具");
            AddPage("首页", index);
            AddPage("网站管理", new ucSites(baseConfig) { Name = "ucsites" });
            // The keyword panel takes its config through a property initializer rather than a
            // constructor argument.
            AddPage("关键词管理", new ucKeywordsManage(KeywordsType.全部状态) { Name = "uckeywords", BaseConfig = baseConfig });
            Controls.Add(xtcMain);
        }

        /// <summary>
        /// Wraps a panel in a new page and appends it, so each call adds the next tab index: 0, 1,
        /// 2.
        /// </summary>
        private void AddPage(string text, Control panel)
        {
            XtraTabPage page = new XtraTabPage { Text = text };
            panel.Dock = DockStyle.Fill;
            page.Controls.Add(panel);
            xtcMain.TabPages.Add(page);
        }

        /// <summary>
        /// 找出窗口里某个类型（和名字）的面板
        /// </summary>
        public BaseClientControl FindControl(Type controlType, string controlName)
        {
            // Breadth-first search starting at the form itself, so the first match nearest the top
            // wins. A null or empty controlName matches any name. If the matching control is not a
            // BaseClientControl, the as-cast yields null. Null is also returned when nothing
            // matches.
            Queue<Control> queue = new Queue<Control>(new Control[] { this });
            while (queue.Count > 0)
            {
                Control control = queue.Dequeue();
                if (controlType.IsInstanceOfType(control) && (String.IsNullOrEmpty(controlName) || control.Name == controlName))
                {
                    return control as BaseClientControl;
                }
                foreach (Control child in control.Controls)
                {
                    queue.Enqueue(child);
                }
            }
            return null;
        }

        /// <summary>
        /// 显示某个页卡，网站页再选它的第index页
        /// </summary>
        public void OnlyShowPannel(ClientPannelName pannel, int index)
        {
            // The enum value is used directly as the tab index, so a value outside 0–2 selects no
            // valid page.
            xtcMain.SelectedTabPageIndex = (int)pannel;
            // For the sites page, index picks its inner tab (0 list, 1 add). If FindControl
            // returned null, this call would throw.
            if (pannel == ClientPannelName.网站管理)
            {
                ((ucSites)FindControl(typeof(ucSites), "")).SelectTabIndex(index);
            }
        }

        /// <summary>
        /// 充值：支付服务在这里是替身，总是回答未付款
        /// </summary>
        public void ShowPayForm()
        {
            // Only a message box is shown; no payment is made.
            XtraMessageBox.Show("支付服务不可用，本次充值未付款", "积分充值");
        }
    }
}
