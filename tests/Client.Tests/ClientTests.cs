/*
 * Drives the real MainForm and its panels through the Ui helpers Run, Find, WaitFor and WaitShown,
 * while the client talks HTTP to the seeded server as user demo. Each test opens at most one
 * window with Open. Dispose waits for the window's start-up service check, closes it, deletes the
 * per-test save folder and kills youhua processes whose parent is this test process. Central
 * reroutes only the central service host by replacing WebRequest.DefaultWebProxy, and ServiceDown
 * wraps it to check each panel's network-error path. Grid clicks are fed to the grid's WndProc as
 * window messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BLL.Client;
using Common;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Model.Client;
using Xunit;
using static Client.Tests.Ui;
using Keyword = DataType.get_keywords.Model;
using Update = DataType.send_updatekeywords.Model;

namespace Client.Tests
{
    /// <summary>The client and its panels in the real main window, against the web stand-in, as the seeded user demo.</summary>
    public class ClientTests : IDisposable
    {
        /// <summary>
        /// Set by Open so Dispose can close the window. It stays null when a test never opens one.
        /// </summary>
        private MainForm _form;
        /// <summary>
        /// The folder is unique per test instance, so the Single() file checks see only files saved
        /// during that test.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "client-tests-" + Guid.NewGuid().ToString("N"));

        public ClientTests()
        {
            Directory.CreateDirectory(_dir);
            // Clearing the static Ui.Shown under its lock keeps boxes recorded by an earlier test
            // out of this test's checks.
            lock (Ui.Shown) Ui.Shown.Clear();
            // Save dialogs write into this per-test folder, which is where the export and
            // verification-file checks look.
            Ui.SaveDir = _dir;
        }

        public void Dispose()
        {
            if (_form != null)
            {
                // after the home panel's start-up check (which starts the youhua stand-in); then end that child
                WaitFor(() => Find<Control>(_form, "lb_serviceStatus").Text != "检测中...", "the youhua check");
                Run(() => _form.Close());
            }
            // The recursive delete also removes the exported and verification files.
            Directory.Delete(_dir, true);
            // A /proc stat line reads "pid (name) state ppid …". Cutting at the last ')' avoids
            // splitting inside the name. The split then yields an empty string, the state, and the
            // parent id at index 2. For "(youhua) S 4321 …", index 2 is "4321", so only youhua
            // processes started by this process are killed.
            int self = Process.GetCurrentProcess().Id;
            foreach (Process p in Process.GetProcessesByName("youhua"))
            {
                string stat = File.ReadAllText("/proc/" + p.Id + "/stat");
                if (stat.Substring(stat.LastIndexOf(')') + 1).Split(' ')[2] == self.ToString()) p.Kill();
            }
        }

        private MainForm Open()
        {
            // The window is built, shown and stored in _form before any assertion runs, so Dispose
            // still closes it if the test fails.
            return _form = Run(() =>
            {
                MainForm form = new MainForm(Program.Login("demo", "demo123"));
                form.Show();
                return form;
            });
        }

        /// <summary>
        /// While it lives, the central service is unreachable (empty false) or answers an empty page (empty true);
        /// the other hosts still go through the stand-in.
        /// </summary>
        private sealed class Central : IWebProxy, IDisposable
        {
            /// <summary>
            /// Field initialisers run before the constructor body, so this captures the proxy in
            /// use before the constructor installs this object.
            /// </summary>
            private readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;
            private readonly HttpListener _listener;
            /// <summary>
            /// With empty false, the central host is sent to port 1 on loopback, where this class
            /// opens no listener, so its requests fail to connect.
            /// </summary>
            private readonly Uri _to = new Uri("http://127.0.0.1:1");

            public Central(bool empty)
            {
                if (empty)
                {
                    // Binding a TcpListener to port 0 lets the system pick a free port. The port
                    // is released at once so HttpListener can take it.
                    System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                    free.Start();
                    int port = ((IPEndPoint)free.LocalEndpoint).Port;
                    free.Stop();
                    _to = new Uri("http://127.0.0.1:" + port);
                    _listener = new HttpListener();
                    // The wildcard prefix accepts requests for any host name on that port, since a
                    // proxied request still names the service's host.
                    _listener.Prefixes.Add("http://*:" + port + "/");
                    _listener.Start();
                    _listener.BeginGetContext(Answer, null);
                }
                WebRequest.DefaultWebProxy = this;
            }

            /// <summary>
            /// Re-arms BeginGetContext before answering so the next request is also accepted, then
            /// closes the response with no body, which gives the client an empty page. After
            /// Dispose closes the listener, EndGetContext throws and the empty catch ends the loop.
            /// </summary>
            private void Answer(IAsyncResult result)
            {
                try
                {
                    HttpListenerContext context = _listener.EndGetContext(result);
                    _listener.BeginGetContext(Answer, null);
                    context.Response.Close();
                }
                catch (Exception) { }
            }

            /// <summary>
            /// Only the central service host is redirected. Every other URI gets whatever the saved
            /// proxy returns.
            /// </summary>
            public Uri GetProxy(Uri uri) { return uri.Host == "api.seo.example" ? _to : _proxy.GetProxy(uri); }

            /// <summary>
            /// The central host is never bypassed, so GetProxy is always consulted for it.
            /// </summary>
            public bool IsBypassed(Uri uri) { return uri.Host != "api.seo.example" && _proxy.IsBypassed(uri); }

            public ICredentials Credentials { get; set; }

            /// <summary>
            /// Restores the saved proxy before closing the listener. _listener is null when empty
            /// was false, hence the null-conditional call.
            /// </summary>
            public void Dispose()
            {
                WebRequest.DefaultWebProxy = _proxy;
                _listener?.Close();
            }
        }

        /// <summary>
        /// Looks only at direct children named loading, since searchAllChildren is false.
        /// </summary>
        private static bool LoadingShown(Form form) { return form.Controls.Find("loading", false).Any(c => c.Visible); }

        /// <summary>
        /// Runs the action with the central service unreachable, waits for its network box (title) and the DNS
        /// box after it, then for the window to take clicks again with the loading notice hidden.
        /// </summary>
        private static void ServiceDown(Form form, string title, Action action)
        {
            // Counts recorded boxes that mention 选择自动修改. Taking the count before the action lets
            // the final wait detect a new DNS box even if one was recorded earlier in the test.
            Func<int> dns = () => Seen().Count(s => s.Contains("选择自动修改"));
            int before = dns();
            using (new Central(false))
            {
                action();
                // The titled box must carry ConnectFailure while Central is still installed. The
                // DNS box and the re-enabled window are awaited only after the proxy is restored.
                WaitShown(title, "ConnectFailure");
            }
            WaitFor(() => dns() > before && form.Enabled && !LoadingShown(form), "the network boxes answered, loading hidden");
        }

        /// <summary>
        /// A new login through BLL.User reads the server's current settings, independent of the
        /// window's cached BaseConfig.
        /// </summary>
        private static BaseConfigInfo Fresh() { return new BLL.User().Login("demo", "demo123", Guid.Empty).BaseConfig; }

        private static string Text(Control root, string name) { return Run(() => Find<Control>(root, name).Text); }

        private static void Click(Control root, string name) { Run(() => Find<Button>(root, name).PerformClick()); }

        /// <summary>Picks an entry in the drop-down list of a DevExpress editor.</summary>
        private static void Choose(Control root, string name, object item)
        {
            // Takes the editor's first child control as its ComboBox. An int picks by index; any
            // other item is looked up with IndexOf, which gives -1 and clears the selection when
            // the item is missing.
            ComboBox box = (ComboBox)Find<Control>(root, name).Controls[0];
            box.SelectedIndex = item is int ? (int)item : box.Items.IndexOf(item);
        }

        /// <summary>The stand-in's Baidu keywords of www.example-shop.com.</summary>
        private static List<Keyword> KeywordsOf(UserInfo user)
        {
            // Fetches through ClientBLL rather than the grid, so assertions compare the window
            // with the server's state.
            return new ClientBLL.Keywords().GetKeywords("www.example-shop.com", "百度", user, GetKeywordsType.GetKeywords, KeywordsType.全部状态).ModelList;
        }

        [Fact]
        public void Login_OpensTheMainWindowWithThePanels_OrShowsTheError()
        {
            BaseConfigInfo config = Run(() => Program.Login("demo", "demo123"));
            // A successful login returns the config the main window is built from, and it must
            // carry the user and at least one site.
            Assert.Equal("demo", config.UserInfo.Username);
            Assert.NotEmpty(config.UrlList);
            MainForm form = Open();
            Run(() =>
            {
                XtraTabControl tabs = Find<XtraTabControl>(form, "xtcMain");
                // The tab order matters because ClientPannelName values are cast to ints and used
                // as tab indexes elsewhere in these tests.
                Assert.Equal(new[] { "首页", "网站管理", "关键词管理" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Same(tabs.TabPages[0].Controls[0], form.FindControl(typeof(ucIndex), "ucindex"));
                Assert.IsType<ucSites>(tabs.TabPages[1].Controls[0]);
                Assert.IsType<ucKeywordsManage>(tabs.TabPages[2].Controls[0]);
            });

            // A wrong password returns null and shows the error box instead of throwing.
            Assert.Null(Run(() => Program.Login("demo", "wrong")));
            WaitShown("用户名或密码错误");

            // the service unreachable: the network box, no window
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // A proxy on port 1 of loopback makes the login's request fail to connect, which
            // covers the 提示 network box with no window opened.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            try { Assert.Null(Run(() => Program.Login("demo", "demo123"))); }
            finally { WebRequest.DefaultWebProxy = proxy; }
            WaitShown("提示", "ConnectFailure", "登录");
        }

        [Fact]
        public void HomePanel()
        {
            MainForm form = Open();
            ucIndex index = Run(() => Find<ucIndex>(form, "ucindex"));
            BaseConfigInfo config = index.BaseConfig;
            Assert.Contains("demo", Text(index, "lbUserName"));
            Assert.Equal("剩余积分：" + config.UserInfo.Score + " 点", Text(index, "lbScore"));
            Assert.Equal("账户余额：" + config.UserInfo.Money + " 元", Text(index, "lbMoney"));

            // one button per tool; a click reaches the main window through ClickTool
            List<SimpleButton> tools = Run(() => Find<FlowLayoutPanel>(index, "flpTools").Controls.OfType<SimpleButton>().ToList());
            // Button captions must match the HomeTools names in order, which is what lets tools[1]
            // be picked by position.
            Assert.Equal(config.HomeTools.Select(t => t.Name), tools.Select(b => b.Text));
            Run(() => tools[1].PerformClick());
            WaitShown("工具", tools[1].Text);

            // the start-up notice poll (alerts, unread count) and youhua check
            WaitShown("您有新的消息", "积分赠送");
            // The unread count's value isn't fixed, so only the 通知(n) form is checked.
            WaitFor(() => Regex.IsMatch(Find<Control>(index, "btn_Message").Text, @"^通知\(\d+\)$"), "unread count");
            WaitFor(() => Find<Control>(index, "lb_serviceStatus").Text == "优化正常", "youhua running");

            // points spent elsewhere (a renewal): 刷新 shows the service's score
            Keyword keyword = KeywordsOf(config.UserInfo)[0];
            // A 续期 of one keyword spends points on the server without going through the window, so
            // the home panel's cached score becomes stale.
            DataType.send_updatekeywords.Get renewed = new ClientBLL.Keywords().UpdateKeywordsStatus(config.UserInfo,
                new List<Update> { new Update { KeywordID = keyword.KeywordID, KeyRank = keyword.CurrentRanking } }, UpdateKeywordsAction.续期, 1, 1);
            Assert.False(renewed.IsError, renewed.Error);
            int score = Fresh().UserInfo.Score;
            // Guards that the renewal really changed the score. Otherwise the refresh wait below
            // could pass without any refresh.
            Assert.NotEqual(config.UserInfo.Score, score);
            Click(index, "btn_ReLogin");
            WaitFor(() => Find<Control>(index, "lbScore").Text == "剩余积分：" + score + " 点", "refreshed score");
        }

        private static void Fill(ucSitesAdd add, string url, string name)
        {
            Run(() =>
            {
                Find<TextEdit>(add, "tbxUrl").Text = url;
                Find<TextEdit>(add, "tbxUrlName").Text = name;
                // Index 0 in each of the five lookups fills the form without depending on their
                // item texts.
                foreach (string lookup in new[] { "luBigType", "luSmallType", "luSiteType", "luPrivince", "luCity" }) Choose(add, lookup, 0);
            });
        }

        /// <summary>Shows the add-site wizard by its tabs: true on step 1, false on step 2.</summary>
        private static bool OnStep1(MainForm form, ucSitesAdd add)
        {
            return Run(() =>
            {
                // Selecting the tabs first matters because a control inside a hidden tab reports
                // Visible false whatever its own setting, so without this both steps could read as
                // hidden.
                Find<XtraTabControl>(form, "xtcMain").SelectedIndex = (int)ClientPannelName.网站管理;
                Find<XtraTabControl>(form, "xtcSites").SelectedIndex = 1;
                bool step1 = Find<Control>(add, "pcStep1").Visible;
                // Exactly one of the two step panels must be visible.
                Assert.NotEqual(step1, Find<Control>(add, "pcStep2").Visible);
                return step1;
            });
        }

        [Fact]
        public void AddSite_TipsAndReachability()
        {
            MainForm form = Open();
            Run(() => form.OnlyShowPannel(ClientPannelName.网站管理, 1));
            ucSitesAdd add = Run(() => Find<ucSitesAdd>(form));
            Click(add, "btnNext");
            WaitShown("提示", "请输入网址");

            Fill(add, "www.no-such-site.example", "无此网站");
            Click(add, "btnNext");
            WaitShown("http://www.no-such-site.example", "请确认输入的网址正确");
            WaitFor(() => Find<Control>(add, "btnNext").Enabled, "next enabled again");
            Assert.True(OnStep1(form, add));
            // A fresh login shows the unreachable address was never added to the user's site list.
            Assert.DoesNotContain(Fresh().UrlList, u => u.Url == "www.no-such-site.example");

            // the service unreachable: the network box, the button back, still on step 1
            Fill(add, "www.risky-game.com", "测试网站");
            ServiceDown(form, "错误180", () => Click(add, "btnNext"));
            WaitFor(() => Find<Control>(add, "btnNext").Enabled, "next enabled after the network error");
            Assert.True(OnStep1(form, add));
        }

        [Fact]
        public void EditSite_LoadsAVerifiedSiteAndSavesItsName()
        {
            MainForm form = Open();
            ucSites sites = Run(() => Find<ucSites>(form));
            ucSitesAdd add = Run(() => Find<ucSitesAdd>(form));
            Run(() => Find<ListBox>(sites, "lbSites").SelectedItem = "www.example-shop.com");
            Assert.True(OnStep1(form, add));
            Assert.Equal("www.example-shop.com", Text(add, "tbxUrl"));
            // An existing site's address is locked while it is being edited.
            Assert.False(Run(() => Find<Control>(add, "tbxUrl").Enabled));
            Assert.Equal(sites.BaseConfig.UrlList.Single(u => u.Url == "www.example-shop.com").UrlName, Text(add, "tbxUrlName"));
            // Ticks % 1000 makes the name vary between runs, so the saved-name wait isn't met by a
            // name left from an earlier run unless the remainders happen to match.
            string name = "商城" + DateTime.Now.Ticks % 1000;
            Run(() => Find<TextEdit>(add, "tbxUrlName").Text = name);
            Click(add, "btnNext");
            WaitFor(() => Fresh().UrlList.Single(u => u.Url == "www.example-shop.com").UrlName == name, "the new name saved");

            // 添加网站 afterwards: an empty step 1 that takes a new address
            Run(() => form.OnlyShowPannel(ClientPannelName.网站管理, 1));
            // Opening the add page again must drop the edit state: step 1, an empty address and an
            // editable field.
            Assert.True(OnStep1(form, add));
            Assert.Equal("", Text(add, "tbxUrl"));
            Assert.True(Run(() => Find<Control>(add, "tbxUrl").Enabled));
        }

        [Fact]
        public void AddSite_Step2_Back_Skip_Bind()
        {
            MainForm form = Open();
            ucSites sites = Run(() => Find<ucSites>(form));
            // Added sites persist on the server, so the first of two candidate domains not yet
            // listed is used. First throws once both have been added.
            string url = new[] { "www.risky-game.com", "www.phish-bank.com" }.First(u => sites.BaseConfig.UrlList.All(s => s.Url != u));
            Run(() => form.OnlyShowPannel(ClientPannelName.网站管理, 1));
            ucSitesAdd add = Run(() => Find<ucSitesAdd>(form));
            Fill(add, url, "测试网站");
            Click(add, "btnNext");
            // added: the re-login lists it, the main window is back on the home page
            ListBox list = Run(() => Find<ListBox>(sites, "lbSites"));
            // The add counts as finished only when the site shows in the list and the main tab is
            // back at index 0.
            WaitFor(() => list.Items.Contains(url) && Find<XtraTabControl>(form, "xtcMain").SelectedIndex == 0, "the new site listed");
            Action pick = () => Run(() =>
            {
                form.OnlyShowPannel(ClientPannelName.网站管理, 0);
                // Clearing the selection first makes setting the same item a real change, so the
                // selection handler runs on every call to pick.
                list.SelectedIndex = -1;
                list.SelectedItem = url;
            });

            // picking the unverified site opens step 2; back gives an empty step 1
            pick();
            Assert.False(OnStep1(form, add));
            Assert.Equal(url, Text(add, "lbSite"));
            Click(add, "sbPrev");
            Assert.True(OnStep1(form, add));
            Assert.Equal("", Text(add, "tbxUrl"));

            // skip: back to the site list
            pick();
            Click(add, "btn_jump");
            // Skipping returns the site panel's inner tabs to page 0, and the fresh login confirms
            // the site stayed unbound.
            Assert.Equal(0, Run(() => Find<XtraTabControl>(sites, "xtcSites").SelectedIndex));
            Assert.True(OnStep1(form, add));
            Assert.False(Fresh().UrlList.Single(u => u.Url == url).IsBind);

            // save the verification file, put it on the site, verify: bound
            pick();
            LinkLabel link = Run(() => Find<LinkLabel>(add, "linkLabel4"));
            // LinkLabel.OnLinkClicked is protected, so it is called by reflection to raise
            // LinkClicked for the first link as a click would.
            Run(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) }));
            WaitShown("文件已经保存");
            string file = Directory.GetFiles(_dir).Single();
            // WebClient goes through the default proxy to the seeded site host. The file keeps its
            // saved name, so the verification finds it at the site root.
            new WebClient().UploadData("http://" + url + "/" + Path.GetFileName(file), "PUT", File.ReadAllBytes(file));
            // the service unreachable, then answering nothing: a box each, still on step 2
            ServiceDown(form, "错误181", () => Click(add, "sbDone"));
            // An empty response from the service is a separate failure from a refused connection
            // and shows its own box.
            using (new Central(true))
            {
                Click(add, "sbDone");
                WaitShown("提交失败,可能网络超时");
                WaitFor(() => form.Enabled && !LoadingShown(form), "loading hidden");
            }
            Assert.False(OnStep1(form, add));
            // bound: the wizard and the main window change on the UI thread
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                Click(add, "sbDone");
                WaitFor(() => Find<XtraTabControl>(form, "xtcMain").SelectedIndex == 0, "back on the home page");
            }
            finally { Control.CheckForIllegalCrossThreadCalls = false; }
            Assert.True(OnStep1(form, add));
            // Reading IsBind from a fresh login confirms the server recorded the binding, not just
            // the window.
            Assert.True(Fresh().UrlList.Single(u => u.Url == url).IsBind);
        }

        private static List<Keyword> Rows(ucKeywordsManage manager)
        {
            // Rows are read by DataRowCount and GetRow on the main view, so the list follows the
            // rows the current filter shows.
            GridView view = (GridView)Find<GridControl>(manager).MainView;
            return Enumerable.Range(0, view.DataRowCount).Select(i => (Keyword)view.GetRow(i)).ToList();
        }

        /// <summary>Clicks a cell of the keyword's row with the mouse (a click on its check box ticks or unticks it).</summary>
        private static void Tick(ucKeywordsManage manager, Guid keywordId, string column = "IsSelected")
        {
            // WaitFor repeats the attempt until the row exists and its cell has a non-empty
            // display rectangle. A missing row gives Rectangle.Empty, so the attempt returns
            // false.
            WaitFor(() =>
            {
                GridControl grid = Find<GridControl>(manager);
                int row = Rows(manager).FindIndex(k => k.KeywordID == keywordId);
                Rectangle cell = row < 0 ? Rectangle.Empty : grid.GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
                if (cell.IsEmpty) return false;
                // The point packs y into the high 16 bits and x into the low 16. A cell at X 100,
                // Y 40, width 60, height 20 gives x 130 and y 50, so the value is 50 << 16 | 130 =
                // 3276930.
                IntPtr at = (IntPtr)((cell.Y + cell.Height / 2) << 16 | (cell.X + cell.Width / 2));
                // The two messages are sent in this order to form the click, the first carrying a
                // wParam of 1.
                foreach (int message in new[] { 0x201, 0x202 })
                {
                    Message m = Message.Create(grid.Handle, message, (IntPtr)(message == 0x201 ? 1 : 0), at);
                    // WndProc is protected, so it is invoked by reflection on the grid, which
                    // handles the messages as if they came from the window.
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { m });
                }
                return true;
            }, "the cell shown");
        }

        [Fact]
        public void KeywordManager()
        {
            MainForm form = Open();
            Run(() => form.OnlyShowPannel(ClientPannelName.关键词管理, 0));
            ucKeywordsManage manager = Run(() => Find<ucKeywordsManage>(form));
            BaseConfigInfo config = manager.BaseConfig;
            // Snapshot of the server's keywords before the test changes anything; the target, the
            // counts and the other keyword all come from it.
            List<Keyword> standIn = KeywordsOf(config.UserInfo);
            Keyword target = standIn.First(k => k.KeywordType == KeywordsType.正在优化);
            int optimising = standIn.Count(k => k.KeywordType == KeywordsType.正在优化);

            // picking the site loads its Baidu keywords
            Run(() => Find<ListBox>(manager, "lbSites").SelectedItem = "www.example-shop.com");
            // The IDs are compared as sorted lists, so the grid's row order does not matter.
            WaitFor(() => Rows(manager).Select(k => k.KeywordID).OrderBy(i => i).SequenceEqual(standIn.Select(k => k.KeywordID).OrderBy(i => i)), "the site's keywords");

            // status filter
            Run(() => Choose(manager, "cbxKeywordType", "正在优化"));
            WaitFor(() => Rows(manager).Count == optimising && Rows(manager).All(k => k.KeywordType == KeywordsType.正在优化), "正在优化 rows");

            // 更新排名 of one keyword: 完成, and the rank found is sent to the service
            Tick(manager, target.KeywordID, "UpdatekeyRank");
            WaitFor(() => Rows(manager).Single(k => k.KeywordID == target.KeywordID).UpdateKeyStatue == "完成", "完成");
            // The server's stored rank must come to equal the rank the grid shows after the check.
            WaitFor(() => KeywordsOf(config.UserInfo).Single(k => k.KeywordID == target.KeywordID).CurrentRanking
                == Rows(manager).Single(k => k.KeywordID == target.KeywordID).CurrentRanking, "the new rank sent");

            // check-all and the points (per day x keywords x days x rate)
            Run(() => Find<CheckEdit>(manager, "cbCheckAll").Checked = true);
            // With every 正在优化 row ticked, the label shows ScoreUsedPerDay times their count. For
            // example, 10 per day and 3 rows give 所需积分：30.
            Assert.Equal("所需积分：" + config.ScoreUsedPerDay * optimising, Text(manager, "lbScores"));
            Run(() => Find<CheckEdit>(manager, "cbCheckAll").Checked = false);
            // Unticking all and then ticking the target leaves one selected row, so the cost falls
            // to a single ScoreUsedPerDay.
            Tick(manager, target.KeywordID);
            Assert.Equal("所需积分：" + config.ScoreUsedPerDay, Text(manager, "lbScores"));
            // an empty search shows every row, the ticked one too, still ticked
            Click(manager, "btnIndex");
            Assert.Equal(optimising, Run(() => Rows(manager).Count));
            Assert.Equal("所需积分：" + config.ScoreUsedPerDay, Text(manager, "lbScores"));

            // 停止 the ticked keyword: stopped on the stand-in, gone from the reloaded grid
            Click(manager, "btnStop");
            WaitShown("您确定要提交 停止 操作吗");
            // The grid reloads under the 正在优化 filter, so the stopped keyword drops out and the row
            // count falls by one.
            WaitFor(() => Rows(manager).Count == optimising - 1, "reloaded after 停止");
            Assert.Equal(KeywordsType.停止优化, KeywordsOf(config.UserInfo).Single(k => k.KeywordID == target.KeywordID).KeywordType);

            // 优化 it again (rank re-checked first)
            Run(() => Choose(manager, "cbxKeywordType", "停止优化"));
            WaitFor(() => Rows(manager).Any(k => k.KeywordID == target.KeywordID) && Rows(manager).All(k => k.KeywordType == KeywordsType.停止优化), "停止优化 rows");
            Tick(manager, target.KeywordID);
            // 删除 with the service unreachable: the network box, the loading notice hidden, nothing deleted
            ServiceDown(form, "错误编号:537", () => Click(manager, "btnDel"));
            // The keyword is still on the server, so the failed 删除 removed nothing.
            Assert.Contains(KeywordsOf(config.UserInfo), k => k.KeywordID == target.KeywordID);
            // 优化 whose request cannot reach the service: the network box, the loading notice hidden
            ServiceDown(form, "错误编号:619", () => Click(manager, "btnTask"));
            // With the proxy restored, the same click goes through after the confirmation box.
            Click(manager, "btnTask");
            WaitShown("您确定要提交 优化 操作吗");
            // The keyword now has status 正在优化, so it leaves the 停止优化 view on reload.
            WaitFor(() => Rows(manager).All(k => k.KeywordID != target.KeywordID), "reloaded after 优化");
            Assert.Equal(KeywordsType.正在优化, KeywordsOf(config.UserInfo).Single(k => k.KeywordID == target.KeywordID).KeywordType);

            // export the ticked rows, then one of them over the same file
            Run(() => Choose(manager, "cbxKeywordType", "全部状态"));
            WaitFor(() => Rows(manager).Count == standIn.Count, "all rows");
            Keyword other = standIn.Single(k => k.Keyword == "二手球鞋");
            Tick(manager, target.KeywordID);
            Tick(manager, other.KeywordID);
            // a cancelled save dialog writes nothing
            Ui.SaveDir = null;
            // Comparing the working folder's files before and after, together with the missing
            // 导出成功 box, shows the cancelled export wrote nothing there.
            string[] before = Directory.GetFiles(Environment.CurrentDirectory);
            Click(manager, "Button2");
            Ui.SaveDir = _dir;
            Assert.Equal(before, Directory.GetFiles(Environment.CurrentDirectory));
            Assert.DoesNotContain(Seen(), s => s.Contains("导出成功"));
            Click(manager, "Button2");
            WaitShown("导出成功");
            string file = Directory.GetFiles(_dir).Single();
            // Two ticked rows give three lines. After other is unticked, the same file is
            // overwritten with two lines, and lines[1] holds the target's tab-separated fields.
            Assert.Equal(3, File.ReadAllLines(file).Length);
            Tick(manager, other.KeywordID);
            Click(manager, "Button2");
            // The export is read as GB2312 so the Chinese keyword compares equal.
            string[] lines = File.ReadAllLines(file, Encoding.GetEncoding("gb2312"));
            Assert.Equal(2, lines.Length);
            Assert.Contains(target.Keyword, lines[1].Split('\t'));

            // after an export the grid follows a search again
            Run(() => Find<TextEdit>(manager, "tbxIndex").Text = other.Keyword);
            Click(manager, "btnIndex");
            // A search for other's text leaves just that row, so the grid still follows searches
            // after the export.
            Assert.Equal(new[] { other.KeywordID }, Run(() => Rows(manager).Select(k => k.KeywordID).ToArray()));

            // a network error while fetching: the network box, the loading notice hidden
            ServiceDown(form, "错误编号:88", () => Click(manager, "btnRefresh"));
        }

        [Fact]
        public void ReLogin_RefreshesScoreMoneyAndSites()
        {
            MainForm form = Open();
            ucSites sites = Run(() => Find<ucSites>(form));
            ucIndex index = Run(() => Find<ucIndex>(form, "ucindex"));
            BaseConfigInfo config = sites.BaseConfig;
            Run(() =>
            {
                // Corrupting the cached config and redrawing it with Sort and SetScore gives the
                // refresh something visible to undo.
                config.UserInfo.Score = -1;
                config.UserInfo.Money = -1;
                config.UrlList.Clear();
                sites.Sort();
                index.SetScore();
            });
            Assert.Equal("剩余积分：-1 点", Text(index, "lbScore"));

            // ReLogin must reload the site list and also update the home panel's score and money
            // from a new login.
            Run(() => sites.ReLogin());
            BaseConfigInfo fresh = Fresh();
            ListBox list = Run(() => Find<ListBox>(sites, "lbSites"));
            WaitFor(() => list.Items.Count == fresh.UrlList.Count && Find<Control>(index, "lbScore").Text == "剩余积分：" + fresh.UserInfo.Score + " 点", "refreshed");
            Assert.Equal("账户余额：" + fresh.UserInfo.Money + " 元", Text(index, "lbMoney"));
            // The refreshed list is expected sorted by address.
            Assert.Equal(fresh.UrlList.Select(u => u.Url).OrderBy(u => u), Run(() => list.Items.Cast<string>().ToList()));

            // with the site lists taken off the window, the refresh still reaches the site panel
            Run(() =>
            {
                // FindControl returns one match at a time, so the loop removes ucSitesList
                // instances, each from its own parent, until none is found.
                for (Control l; (l = form.FindControl(typeof(ucSitesList), "")) != null;) l.Parent.Controls.Remove(l);
                config.UrlList.Clear();
                sites.Sort();
            });
            Run(() => sites.ReLogin());
            // The site panel's own list must still refresh when no ucSitesList remains in the
            // window.
            WaitFor(() => list.Items.Count == fresh.UrlList.Count, "the site panel refreshed");
        }
    }
}
