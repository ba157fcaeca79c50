/*
 * Fills the home panel from the shared BaseConfig once the control loads: user labels, one button
 * per recommended tool, the site-management control and a promo page. Load then starts two
 * System.Timers.Timer objects, an hourly notice poll and a 15-minute check that a process named
 * youhua is running. It also runs both checks once on a new thread, so results appear without
 * waiting a full interval. Those handlers run off the UI thread, so every control change goes
 * through BeginInvoke, and each handler returns early once the control is disposed or has no
 * handle. Tool clicks leave the control through the ClickTool event for the host to handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using DevExpress.XtraEditors;
using Model.Client;
using Common.Tools;
using BLL.Tools;
using System.Diagnostics;
using System.Threading;
using DevExpress.XtraBars.Alerter;

namespace BLL.Client
{
    /// <summary>
    /// Every handler reads BaseConfig.UserInfo, so the config passed to the constructor must carry
    /// a user before Load runs.
    /// </summary>
    public class ucIndex : BaseClientControl
    {

        #region ClickTool
        /// <summary>
        /// Carries the ToolInfo taken from the clicked tool button's Tag.
        /// </summary>
        public class ClickToolEventArgs : EventArgs
        {
            public Model.Client.ToolInfo Tool { get; set; }
        }
        public delegate void ClickToolHandler(object sender, ClickToolEventArgs e);
        /// <summary>
        /// Raised on the UI thread from simpleButton_Click, once per click on a recommended-tool
        /// button.
        /// </summary>
        public event ClickToolHandler ClickTool;
        #endregion

        /// <summary>
        /// Hourly timer built in messageListTimer; its Elapsed handler runs on a thread-pool
        /// thread, not the UI thread.
        /// </summary>
        System.Timers.Timer messageTimer = null;//消息提醒

        /// <summary>
        /// 15-minute timer built in initTimerYouhua; StopTimer stops only this one.
        /// </summary>
        System.Timers.Timer initTimer = null;//优化服务

        /// <summary>
        /// Only stores the config; labels, tools and timers are filled in Load, after the caller
        /// has set BaseConfig here.
        /// </summary>
        public ucIndex(BaseConfigInfo baseConfig)
            : base()
        {
            InitializeComponent();
            this.BaseConfig = baseConfig;
        }

        //初始化
        private void iniUser()
        {
            // Enterprise users get no idle-record button; every other level sees it.
            if (BaseConfig.UserInfo.UserLevel == UserLevel.企业用户)
            {
                this.btn_online.Visible = false;
            }
            else {
                this.btn_online.Visible = true;
            }
            // The label has AllowHtmlString set, so the level tag renders bold and coloured; any
            // level other than the free one is shown as enterprise.
            lbUserName.Text = string.Format("欢迎用户：{0}", BaseConfig.UserInfo.Username) + (BaseConfig.UserInfo.UserLevel == UserLevel.免费用户 ? " (<b><color=#336699>普通用户</color></b>)" : " (<b><color=#336699>企业用户</color></b>)");
            SetScore();
        }
        /// <summary>
        /// Reads only BaseConfig.UserInfo, so calling it again after score or money change
        /// refreshes both labels.
        /// </summary>
        public void SetScore()
        {
            lbScore.Text = string.Format("剩余积分：{0} 点", BaseConfig.UserInfo.Score);
            lbMoney.Text = string.Format("账户余额：{0} 元", BaseConfig.UserInfo.Money);
        }

        //常用工具推荐按钮
        private void initTools()
        {
            // A null or empty list leaves the tools panel blank.
            if (BaseConfig.HomeTools != null && BaseConfig.HomeTools.Count > 0)
            {
                foreach (ToolInfo t in BaseConfig.HomeTools)
                {
                    SimpleButton btn = new SimpleButton();
                    btn.Text = t.Name;
                    btn.Width = 119;
                    btn.Height = 35;
                    btn.Image = t.Image;
                    // The Tag carries the ToolInfo, so the shared click handler can pass it on
                    // without a lookup.
                    btn.Tag = t;
                    // Focus moves back to the control itself whenever a tool button receives it.
                    btn.GotFocus += new EventHandler(this.simpleButton_GotFocus);
                    btn.Click += new EventHandler(this.simpleButton_Click);
                    flpTools.Controls.Add(btn);
                }
            }
        }
        //解决滚动条问题
        private void simpleButton_GotFocus(object sender, EventArgs e)
        {
            this.Focus();
        }
        private void simpleButton_Click(object sender, EventArgs e)
        {
            // Reads back the ToolInfo stored in the Tag by initTools.
            ToolInfo tool = (sender as SimpleButton).Tag as ToolInfo;
            ClickToolEventArgs args = new ClickToolEventArgs { Tool = tool };
            this.ClickTool(this, args);
        }


        //网站体检
        private void iniSites()
        {
            try
            {

                // Any failure while building the site manager or starting navigation is logged and
                // reported, so Load carries on without site content.
                ucSitesManage ucTool = new ucSitesManage(this.BaseConfig);
                ucTool.Dock = DockStyle.Fill;
                this.pcRight.Controls.Add(ucTool);

                //推荐软件地址
                wbAD.Navigate(string.Format("http://{0}/SoftInfo.aspx", this.BaseConfig.UserInfo.SiteUrl));
                // Keeps the browser behind the other controls in z-order.
                wbAD.SendToBack();
            }
            catch (Exception ex)
            {
                Logs.Error("loading site error", ex);
                OprBugs.Error("loading site error", ex, BugProduct.客户端, BaseConfig.UserInfo.Username);
            }
        }

        /// <summary>
        /// 更新资料
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // Modal; ShowDialog blocks until the profile dialog closes.
            BaseForm form = new BaseForm() { Height = 480, Width = 420, ShowIcon = false, Text = "更新资料", StartPosition = FormStartPosition.CenterParent, MaximizeBox = false, MinimizeBox = false };
            form.Controls.Add(new ucUserData(BaseConfig) { Dock = DockStyle.Fill });
            form.ShowDialog();
            form.Dispose();
        }

        //刷新并重新登录
        private void btn_ReLogin_Click(object sender, EventArgs e)
        {
            ReLogin();
        }

        /// <summary>
        /// 积分充值
        /// </summary>
        private void sbPay_Click(object sender, EventArgs e)
        {
            // The host form is reached by reflection, so any parent form with a public
            // parameterless ShowPayForm works; the call runs synchronously.
            Type type = this.ParentForm.GetType();
            System.Reflection.MethodInfo method = type.GetMethod("ShowPayForm");
            method.Invoke(this.ParentForm, null);
        }

        //挂机记录
        private void btn_online_Click(object sender, EventArgs e)
        {
            BaseForm form = new BaseForm() { StartPosition = FormStartPosition.CenterParent, Height = 310, Width = 570, ShowIcon = false, MaximizeBox = false, MinimizeBox = false, Text = "挂机记录" };
            form.Controls.Add(new ucOnLine(BaseConfig) { Dock = DockStyle.Fill });
            form.ShowDialog();
            form.Dispose();
        }
        //消息提示
        private void btn_Message_Click(object sender, EventArgs e)
        {
            BaseForm form = new BaseForm() { StartPosition = FormStartPosition.CenterParent, Height = 310, Width = 570, ShowIcon = false, MaximizeBox = false, MinimizeBox = false, Text = "重要通知消息" };
            form.Controls.Add(new ucMessageList(BaseConfig) { Dock = DockStyle.Fill });
            form.ShowDialog();
            form.Dispose();
        }
        //异常链接
        private void pic_serviceStatus_Click(object sender, EventArgs e)
        {
            // Only the abnormal state opens the help dialog; clicks during the checking or normal
            // state are ignored. This depends on the exact label text that initTimer_Elapsed sets.
            if (lb_serviceStatus.Text != "优化异常")
            {
                return;
            }
            BaseForm form = new BaseForm() { StartPosition = FormStartPosition.CenterParent, Height = 310, Width = 570, ShowIcon = false, MaximizeBox = false, MinimizeBox = false, Text = "常见问题" };
            form.Controls.Add(new ucError(BaseConfig) { Dock = DockStyle.Fill });
            form.ShowDialog();
            form.Dispose();
        }

        private void ucIndex_Load(object sender, EventArgs e)
        {
            // User labels and tools come first, then site content, then the timers.
            iniUser();
            initTools();
            iniSites();
            initTimerYouhua();

            messageListTimer();

            // Both checks run once at startup on a separate thread, so network and process calls
            // do not block the UI. The timers first fire only after one hour and after 15 minutes.
            ThreadStart job = new ThreadStart(() =>
            {
                //重要通知消息提醒
                messageTimer_Elapsed(null, null);
                //优化服务检测
                initTimer_Elapsed(null, null);
            });

            Thread runThread = new Thread(job);
            runThread.Start();
        }

        /// <summary>
        /// Clicking any popup opens the same notice list as the notice button.
        /// </summary>
        void alertControl1_AlertClick(object sender, AlertClickEventArgs e)
        {
            btn_Message_Click(null, null);
        }

        /// <summary>
        /// 信息提示
        /// </summary>
        private void messageListTimer()
        {
            // 1000*60*60 ms = 1 hour; AutoReset keeps it repeating.
            messageTimer = new System.Timers.Timer(1000 * 60 * 60);
            messageTimer.Elapsed += new System.Timers.ElapsedEventHandler(messageTimer_Elapsed);
            messageTimer.Enabled = true;
            messageTimer.AutoReset = true;
            messageTimer.Start();
        }

        /// <summary>
        /// 重要消息提示
        /// </summary>
        private void messageTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // A disposed control or one without a handle cannot take BeginInvoke, so the tick
                // is skipped.
                if (IsDisposed || !IsHandleCreated)
                {
                    return;
                }
                MessageInfo messageInfo = new MessageInfo();
                DataType.get_message.Get result = messageInfo.GetMessageList(BaseConfig.UserInfo.Username, BaseConfig.UserInfo.Password);
                if (result != null && result.List != null)
                {
                    foreach (DataType.get_message.Model Model in result.List)
                    {
                        // Shows one popup per titled notice. With C# 5 foreach, each iteration
                        // gets its own Model, so each queued lambda shows its own title.
                        if (Model.Title != null && btn_Message.IsHandleCreated)
                        {
                            btn_Message.BeginInvoke((ThreadStart)(() =>
                            {
                                alertControl1.Show(this.FindForm(), "您有新的消息", Model.Title);
                            }));
                        }
                    }

                    //显示未读数量
                    if (btn_Message.IsHandleCreated)
                    {
                        btn_Message.BeginInvoke((ThreadStart)(() =>
                        {
                            // Shows the unread count, for example 3 gives 通知(3).
                            btn_Message.Text = string.Format("通知({0})", result.NoReadCount);
                        }));
                    }
                }
                else if (btn_Message.IsHandleCreated)
                {
                    btn_Message.BeginInvoke((ThreadStart)(() =>
                    {
                        btn_Message.Text = "通知";
                    }));

                }
            }
            catch (Exception ex)
            {
                // Exceptions whose message contains Error parsing NaN are dropped silently; all
                // others are logged and reported.
                if (ex.Message.Contains("Error parsing NaN"))
                {
                    return;
                }
                Logs.Error("提醒消息错误", ex);
                OprBugs.Error("提醒消息错误", ex, BugProduct.客户端, BaseConfig.UserInfo.Username);
            }
        }

        /// <summary>
        /// 优化服务定时器
        /// </summary>
        private void initTimerYouhua()
        {
            // 1000*60*15 ms = 15 minutes; AutoReset keeps it repeating.
            initTimer = new System.Timers.Timer(1000 * 60 * 15);
            initTimer.Elapsed += new System.Timers.ElapsedEventHandler(initTimer_Elapsed);
            initTimer.Enabled = true;
            initTimer.AutoReset = true;
            initTimer.Start();
        }

        public void StopTimer()
        {
            if (initTimer != null)
            {
                initTimer.Stop();
            }
        }

        /// <summary>
        /// 优化服务 15分钟检测一次
        /// </summary>
        private void initTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The same guard as the notice handler, because this also runs from the startup thread
            // and the timer thread.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            //先唤醒服务，再检测
            try
            {
                // Starting youhua comes first, so the process check below sees the result of this
                // attempt.
                Common.UIPlus uiPlus = new Common.UIPlus();
                uiPlus.ProcessApp("youhua");
            }
            catch (Exception ex)
            {
                Logs.Error(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType, "唤醒优化服务", ex);
                // Access-denied, not-valid and file-not-found failures are only logged locally;
                // any other error is also sent to OprBugs.
                if (!ex.Message.Contains("拒绝访问") && !ex.Message.Contains("不是有效的") && !ex.Message.Contains("找不到指定的文件"))
                {
                    OprBugs.Error("唤醒优化服务", ex, BugProduct.客户端, BaseConfig.UserInfo.Username);
                }
            }

            // The status depends only on whether any process named youhua exists now, whatever the
            // wake-up call did.
            Process[] process = Process.GetProcessesByName("youhua");
            try
            {
                if (process.Length > 0)
                {
                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke((ThreadStart)(() =>
                        {
                            pic_serviceStatus.Image = BLL.Properties.Resources.scan1;
                            lb_serviceStatus.Text = "优化正常";
                            lb_serviceStatus.ForeColor = Color.Green;
                        }));
                    }
                }
                else
                {
                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke((ThreadStart)(() =>
                        {
                            pic_serviceStatus.Image = BLL.Properties.Resources.scan2;
                            lb_serviceStatus.Text = "优化异常";
                            lb_serviceStatus.ForeColor = Color.Red;
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Error("check service error:", ex);
                OprBugs.Error("check service error", ex, BugProduct.客户端, BaseConfig.UserInfo.Username);
            }
            // Runs after every check, including checks that failed.
            Common.UIPlus.ClearMemory();
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container, which owns alertControl1, and both timers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && messageTimer != null) messageTimer.Dispose();
            if (disposing && initTimer != null) initTimer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a fixed-width left column for user info and tools, the site group box on the
        /// right and the browser along the bottom. It also wires the click handlers and Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraBars.Alerter.AlertButton alertButton1 = new DevExpress.XtraBars.Alerter.AlertButton();
            DevExpress.XtraBars.Alerter.AlertButton alertButton2 = new DevExpress.XtraBars.Alerter.AlertButton();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.wbAD = new System.Windows.Forms.WebBrowser();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.gcTools = new DevExpress.XtraEditors.GroupControl();
            this.flpTools = new System.Windows.Forms.FlowLayoutPanel();
            this.gcUserInfo = new DevExpress.XtraEditors.GroupControl();
            this.btn_Message = new DevExpress.XtraEditors.SimpleButton();
            this.lbUserName = new DevExpress.XtraEditors.LabelControl();
            this.btn_online = new DevExpress.XtraEditors.SimpleButton();
            this.lb_serviceStatus = new DevExpress.XtraEditors.LabelControl();
            this.lbMoney = new DevExpress.XtraEditors.LabelControl();
            this.btn_ReLogin = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.sbPay = new DevExpress.XtraEditors.SimpleButton();
            this.lbScore = new DevExpress.XtraEditors.LabelControl();
            this.pic_serviceStatus = new DevExpress.XtraEditors.PictureEdit();
            this.pcRight = new DevExpress.XtraEditors.GroupControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.alertControl1 = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcTools)).BeginInit();
            this.gcTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcUserInfo)).BeginInit();
            this.gcUserInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_serviceStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.wbAD);
            this.layoutControl1.Controls.Add(this.panelControl2);
            this.layoutControl1.Controls.Add(this.pcRight);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(569, 202, 250, 388);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(797, 536);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // wbAD
            // 
            this.wbAD.IsWebBrowserContextMenuEnabled = false;
            this.wbAD.Location = new System.Drawing.Point(12, 388);
            this.wbAD.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbAD.Name = "wbAD";
            this.wbAD.ScriptErrorsSuppressed = true;
            this.wbAD.ScrollBarsEnabled = false;
            this.wbAD.Size = new System.Drawing.Size(773, 136);
            this.wbAD.TabIndex = 0;
            this.wbAD.WebBrowserShortcutsEnabled = false;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.gcTools);
            this.panelControl2.Controls.Add(this.gcUserInfo);
            this.panelControl2.Location = new System.Drawing.Point(12, 12);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(265, 372);
            this.panelControl2.TabIndex = 5;
            // 
            // gcTools
            // 
            this.gcTools.Controls.Add(this.flpTools);
            this.gcTools.Location = new System.Drawing.Point(2, 173);
            this.gcTools.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.gcTools.Name = "gcTools";
            this.gcTools.Size = new System.Drawing.Size(261, 176);
            this.gcTools.TabIndex = 1;
            this.gcTools.Text = "SEO工具推荐";
            // 
            // flpTools
            // 
            this.flpTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTools.Location = new System.Drawing.Point(2, 23);
            this.flpTools.Name = "flpTools";
            this.flpTools.Padding = new System.Windows.Forms.Padding(2, 15, 2, 0);
            this.flpTools.Size = new System.Drawing.Size(257, 151);
            this.flpTools.TabIndex = 0;
            // 
            // gcUserInfo
            // 
            this.gcUserInfo.Controls.Add(this.btn_Message);
            this.gcUserInfo.Controls.Add(this.lbUserName);
            this.gcUserInfo.Controls.Add(this.btn_online);
            this.gcUserInfo.Controls.Add(this.lb_serviceStatus);
            this.gcUserInfo.Controls.Add(this.lbMoney);
            this.gcUserInfo.Controls.Add(this.btn_ReLogin);
            this.gcUserInfo.Controls.Add(this.simpleButton2);
            this.gcUserInfo.Controls.Add(this.sbPay);
            this.gcUserInfo.Controls.Add(this.lbScore);
            this.gcUserInfo.Controls.Add(this.pic_serviceStatus);
            this.gcUserInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcUserInfo.Location = new System.Drawing.Point(2, 2);
            this.gcUserInfo.Name = "gcUserInfo";
            this.gcUserInfo.Size = new System.Drawing.Size(261, 173);
            this.gcUserInfo.TabIndex = 0;
            this.gcUserInfo.Text = "用户信息";
            // 
            // btn_Message
            // 
            this.btn_Message.Location = new System.Drawing.Point(9, 139);
            this.btn_Message.Name = "btn_Message";
            this.btn_Message.Size = new System.Drawing.Size(75, 23);
            this.btn_Message.TabIndex = 11;
            this.btn_Message.Text = "通知";
            this.btn_Message.Click += new System.EventHandler(this.btn_Message_Click);
            // 
            // lbUserName
            // 
            this.lbUserName.AllowHtmlString = true;
            this.lbUserName.Location = new System.Drawing.Point(14, 32);
            this.lbUserName.Name = "lbUserName";
            this.lbUserName.Size = new System.Drawing.Size(95, 15);
            this.lbUserName.TabIndex = 0;
            this.lbUserName.Text = "当前用户：demo";
            // 
            // btn_online
            // 
            this.btn_online.Location = new System.Drawing.Point(90, 139);
            this.btn_online.Name = "btn_online";
            this.btn_online.Size = new System.Drawing.Size(75, 23);
            this.btn_online.TabIndex = 9;
            this.btn_online.Text = "挂机记录";
            this.btn_online.Click += new System.EventHandler(this.btn_online_Click);
            // 
            // lb_serviceStatus
            // 
            this.lb_serviceStatus.Location = new System.Drawing.Point(204, 86);
            this.lb_serviceStatus.Name = "lb_serviceStatus";
            this.lb_serviceStatus.Size = new System.Drawing.Size(48, 14);
            this.lb_serviceStatus.TabIndex = 8;
            this.lb_serviceStatus.Text = "检测中...";
            // 
            // lbMoney
            // 
            this.lbMoney.Location = new System.Drawing.Point(14, 85);
            this.lbMoney.Name = "lbMoney";
            this.lbMoney.Size = new System.Drawing.Size(83, 14);
            this.lbMoney.TabIndex = 5;
            this.lbMoney.Text = "账户余额：0 元";
            // 
            // btn_ReLogin
            // 
            this.btn_ReLogin.Location = new System.Drawing.Point(177, 110);
            this.btn_ReLogin.Name = "btn_ReLogin";
            this.btn_ReLogin.Size = new System.Drawing.Size(75, 23);
            this.btn_ReLogin.TabIndex = 4;
            this.btn_ReLogin.Tag = "";
            this.btn_ReLogin.Text = "刷新";
            this.btn_ReLogin.Click += new System.EventHandler(this.btn_ReLogin_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(90, 110);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(75, 23);
            this.simpleButton2.TabIndex = 3;
            this.simpleButton2.Text = "修改资料";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // sbPay
            // 
            this.sbPay.Appearance.ForeColor = System.Drawing.Color.FromArgb(51, 102, 153);
            this.sbPay.Appearance.Options.UseForeColor = true;
            this.sbPay.Location = new System.Drawing.Point(9, 110);
            this.sbPay.Name = "sbPay";
            this.sbPay.Size = new System.Drawing.Size(75, 23);
            this.sbPay.TabIndex = 2;
            this.sbPay.Text = "积分充值";
            this.sbPay.Click += new System.EventHandler(this.sbPay_Click);
            // 
            // lbScore
            // 
            this.lbScore.Location = new System.Drawing.Point(14, 58);
            this.lbScore.Name = "lbScore";
            this.lbScore.Size = new System.Drawing.Size(104, 14);
            this.lbScore.TabIndex = 1;
            this.lbScore.Text = "剩余积分：0000 点";
            // 
            // pic_serviceStatus
            // 
            this.pic_serviceStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_serviceStatus.EditValue = BLL.Properties.Resources.scan3;
            this.pic_serviceStatus.Location = new System.Drawing.Point(205, 32);
            this.pic_serviceStatus.Name = "pic_serviceStatus";
            this.pic_serviceStatus.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pic_serviceStatus.Properties.Appearance.Options.UseBackColor = true;
            this.pic_serviceStatus.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pic_serviceStatus.Properties.ShowMenu = false;
            this.pic_serviceStatus.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pic_serviceStatus.Size = new System.Drawing.Size(48, 47);
            this.pic_serviceStatus.TabIndex = 7;
            this.pic_serviceStatus.ToolTip = "如果出现异常可以单击图标查看解决办法";
            this.pic_serviceStatus.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.pic_serviceStatus.ToolTipTitle = "提示";
            this.pic_serviceStatus.Click += new System.EventHandler(this.pic_serviceStatus_Click);
            // 
            // pcRight
            // 
            this.pcRight.Location = new System.Drawing.Point(281, 12);
            this.pcRight.Name = "pcRight";
            this.pcRight.Size = new System.Drawing.Size(504, 372);
            this.pcRight.TabIndex = 6;
            this.pcRight.Text = "网站信息";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem1,
            this.layoutControlItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(797, 536);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.panelControl2;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(269, 0);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(269, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(269, 376);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.pcRight;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(269, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(508, 376);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.wbAD;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 376);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(777, 140);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // alertControl1
            // 
            this.alertControl1.AllowHtmlText = true;
            this.alertControl1.AutoFormDelay = 86400000;
            alertButton1.Name = "已取";
            alertButton2.Name = "删除";
            this.alertControl1.Buttons.Add(alertButton1);
            this.alertControl1.Buttons.Add(alertButton2);
            this.alertControl1.AlertClick += new DevExpress.XtraBars.Alerter.AlertClickEventHandler(this.alertControl1_AlertClick);
            // 
            // ucIndex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ucIndex";
            this.Size = new System.Drawing.Size(797, 536);
            this.Load += new System.EventHandler(this.ucIndex_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcTools)).EndInit();
            this.gcTools.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcUserInfo)).EndInit();
            this.gcUserInfo.ResumeLayout(false);
            this.gcUserInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_serviceStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.GroupControl gcTools;
        private DevExpress.XtraEditors.GroupControl gcUserInfo;
        private DevExpress.XtraEditors.SimpleButton btn_ReLogin;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton sbPay;
        private DevExpress.XtraEditors.LabelControl lbScore;
        private DevExpress.XtraEditors.LabelControl lbUserName;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.GroupControl pcRight;
        private System.Windows.Forms.FlowLayoutPanel flpTools;
        private DevExpress.XtraEditors.LabelControl lbMoney;
        private System.Windows.Forms.WebBrowser wbAD;
        private DevExpress.XtraEditors.PictureEdit pic_serviceStatus;
        private DevExpress.XtraEditors.LabelControl lb_serviceStatus;
        private DevExpress.XtraEditors.SimpleButton btn_online;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.SimpleButton btn_Message;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl1;

        #endregion
    }
}
