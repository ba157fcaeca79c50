/*
 * Collects a new site's address, name, three-level type and region on the first panel, then checks
 * and submits it on a background worker. For free accounts it also runs two safety checks. The
 * server's id for the new site is kept in linkLabel4.Tag, which links that step to the second
 * panel. There, the verification-file download and the binding call both read that id.
 * SetVisiblePanel and EditUrl switch between the two panels and refill or clear the inputs, and
 * the cascading lookups only get their child lists after a parent value changes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Common;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using System.IO;
using DataType;
using Model;
using Model.Client;
using System.Data;

namespace BLL.Client
{
    /// <summary>
    /// 添加网站页面
    /// </summary>
    public partial class ucSitesAdd : BaseClientControl
    {
        #region 委托
        public delegate void AddedDelegate(object sender, EventArgs e);
        /// <summary>
        /// 网站添加之后触发
        /// </summary>
        public event AddedDelegate OnAdded;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="baseConfig">基础配置</param>
        public ucSitesAdd(BaseConfigInfo baseConfig)
        {
            InitializeComponent();
            // Both panels fill the control and sit on top of each other, so visibility alone
            // decides which step is shown; the control starts on step 1.
            pcStep1.Dock = DockStyle.Fill;
            pcStep1.Visible = true;
            pcStep2.Dock = DockStyle.Fill;
            pcStep2.Visible = false;

            this.BaseConfig = baseConfig;
            // Each lookup stores the item's ID as its value and shows ChannelName. AddSite later
            // parses these IDs as Guids, so ValueMember must stay "ID".
            luPrivince.Properties.ValueMember = "ID";
            luPrivince.Properties.DisplayMember = "ChannelName";
            luPrivince.Properties.NullText = "选择地区";
            luPrivince.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ChannelName",
                "选择地区"));
            luPrivince.Properties.DataSource = BaseConfig.Zone;
            luPrivince.Properties.BestFit();

            luBigType.Properties.ValueMember = "ID";
            luBigType.Properties.DisplayMember = "ChannelName";
            luBigType.Properties.NullText = "网站类别";
            luBigType.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ChannelName",
                "选择分类"));
            luBigType.Properties.DataSource = BaseConfig.SiteClass;
            luBigType.Properties.BestFit();

            // luSmallType and luCity get no data source here; they are filled only when a parent
            // category or region is picked.
            luSiteType.Properties.ValueMember = "ID";
            luSiteType.Properties.DisplayMember = "ChannelName";
            luSiteType.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ChannelName",
                "网站类别"));
            luSiteType.Properties.DataSource = BaseConfig.SiteType;
            luSiteType.Properties.BestFit();
        }

        /// <summary>
        /// 检查网站是否合法，并添加网站
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbxUrl.Text.Trim()))
            {
                ShowToolTip(tbxUrl, "请输入网址", 5000);
                tbxUrl.Focus();
                return;
            }
            if (tbxUrl.Text.Trim().Length > 49)
            {
                ShowToolTip(tbxUrl, "请输入的网站在49位以内", 5000);
                tbxUrl.Focus();
                return;
            }
            if (string.IsNullOrEmpty(tbxUrlName.Text.Trim()))
            {
                ShowToolTip(tbxUrlName, "请输入网站名称", 5000);
                tbxUrlName.Focus();
                return;
            }
            if (tbxUrlName.Text.Trim().Length > 20)
            {
                ShowToolTip(tbxUrlName, "网站名称为管理网站所用，非实际优化相关。<br>请输入的网站名称在20位以内", 5000);
                tbxUrlName.Focus();
                return;
            }
            // ItemIndex is -1 when a lookup has no selection, which is also the state
            // SetVisiblePanel leaves them in.
            if (luBigType.ItemIndex < 0)
            {
                ShowToolTip(luBigType, "请选择网站类型", 5000);
                luBigType.Focus();
                return;
            }
            if (luSmallType.ItemIndex < 0)
            {
                ShowToolTip(luSmallType, "请选择网站类型", 5000);
                luSmallType.Focus();
                return;
            }
            if (luSiteType.ItemIndex < 0)
            {
                ShowToolTip(luSiteType, "请选择网站类型", 5000);
                luSiteType.Focus();
                return;
            }
            if (luPrivince.ItemIndex < 0)
            {
                ShowToolTip(luPrivince, "请选择所在地区", 5000);
                luPrivince.Focus();
                return;
            }
            if (luCity.ItemIndex < 0)
            {
                ShowToolTip(luCity, "请选择所在市区", 5000);
                luCity.Focus();
                return;
            }
            lbMessage.Text = "";
            // The button stays disabled while the worker runs; each failure path in AddSite and
            // the completion handler turn it back on.
            btnNext.Enabled = false;

            ThreadProgress siteAddThread = new ThreadProgress();
            siteAddThread.OnCompleted += new ThreadProgress.CompletedDelegate(siteAddThread_OnCompleted);
            siteAddThread.Progress(() =>
            {
                AddSite(siteAddThread);
            });
        }

        /// <summary>
        /// 添加网站方法
        /// </summary>
        private void AddSite(ThreadProgress thread)
        {
            // Runs on the ThreadProgress worker, so changes to the button go through Invoke to
            // reach the control's own thread.
            var loading = new Loading();
            loading.ShowLoading(ParentForm);
            loading.SetText("尝试请求网站中...");
            var url = tbxUrl.Text.Trim().ToLower();
            if (!CheckUrl(url))
            {
                loading.HideLoading(ParentForm);
                btnNext.Invoke(new ThreadStart(() =>
                {
                    btnNext.Enabled = true;
                    tbxUrl.Focus();
                }));
                XtraMessageBox.Show(RequestPlus.GetHttpWWWUrl(url) + "\r\n为了便于优化和提高效果,请确认输入的网址正确,并且根域名或带www的网址可以正常打开.例:www.abc.com\r\n本软件已经添加常用的域名后缀,如果是比较冷门的域名后缀,请联系客服添加", "提示");
                return;
            }

            loading.SetText("正在验证网站安全中...");
            // Both safety checks apply only to free accounts; other levels skip straight to
            // submission. A flagged or risky site ends the add with a warning, and the form stays
            // on step 1.
            if (BaseConfig.UserInfo.UserLevel == UserLevel.免费用户)
            {
                if (SiteSafe.IsPhish(url, SiteSafe.TimeStamp))
                {
                    XtraMessageBox.Show("该网站金山检测为非法钓鱼网站,请用企业用户添加使用", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    loading.HideLoading(ParentForm);
                    btnNext.Invoke(new ThreadStart(() =>
                    {
                        btnNext.Enabled = true;
                        tbxUrl.Focus();
                    }));
                    return;
                }

                if (!SiteSafe.IsSafe(url))
                {
                    XtraMessageBox.Show("该网站在百度安全检测中存在风险，请用企业用户添加使用", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    loading.HideLoading(ParentForm);
                    btnNext.Invoke(new ThreadStart(() =>
                    {
                        btnNext.Enabled = true;
                        tbxUrl.Focus();
                    }));
                    return;
                }
            }
            
            loading.SetText("请求数据中...");

            var urls = new Urls();
            string webTitle = UrlHelper.GetTitle(url);
            try
            {
                // Each EditValue must hold a Guid string from the lookup's ID column; because of
                // the validation above, none of the five is unselected here.
                DataType.send_site.Get result = urls.AddSite(BaseConfig.UserInfo.Username,
                                                             BaseConfig.UserInfo.Password, tbxUrl.Text.Trim(),
                                                             tbxUrlName.Text.Trim(), webTitle,
                                                             new Guid(luBigType.EditValue.ToString()),
                                                             new Guid(luSmallType.EditValue.ToString()),
                                                             new Guid(luSiteType.EditValue.ToString()),
                                                             new Guid(luPrivince.EditValue.ToString()),
                                                             new Guid(luCity.EditValue.ToString()));
                if (result != null)
                {
                    if (result.IsAdd)
                    {
                        // The new site's id is kept on the download link so that the verification
                        // file and ValidateWeb can use it on step 2.
                        linkLabel4.Tag = result.Id;
                    }
                    else
                    {
                        // A rejected add stays on step 1 with the button re-enabled; the server's
                        // error text is shown only when one came back.
                        if (result.Error!=null)
                        {
                            XtraMessageBox.Show(result.Error, "提示");
                        }
                        
                        loading.HideLoading(ParentForm);

                        btnNext.Invoke(new ThreadStart(() =>
                        {
                            btnNext.Enabled = true;
                            tbxUrl.Focus();
                        })); 

                        return;
                    }
                }
                else
                {
                    XtraMessageBox.Show("提交失败,可能网络超时,请重试", "提示");
                    loading.HideLoading(ParentForm);
                    btnNext.Invoke(new ThreadStart(() => btnNext.Enabled = true));
                    return;
                }

                // Reached only after a successful add.
                thread.End(ParentForm, null);
            }
            catch (Exception ex)
            {
                // Exceptions that NetWorkErrorMessage does not handle are rethrown with their
                // original stack.
                loading.HideLoading(ParentForm);
                btnNext.Invoke(new ThreadStart(() => btnNext.Enabled = true));
                if (!NetWorkErrorMessage("错误180", ex))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 添加网站事件
        /// </summary>
        private void siteAddThread_OnCompleted(object sender, EventArgs e)
        {
            Loading loading = new Loading();
            loading.HideLoading(ParentForm);
            btnNext.Enabled = true;
            // The trimmed address is copied to lbSite because ValidateWeb reads the site from that
            // label, not from the input box.
            lbSite.Text = tbxUrl.Text.Trim();
            ReLogin();
            // Requires the parent form to hold a control named xtcMain somewhere in its tree; the
            // search includes nested children.
            DevExpress.XtraTab.XtraTabControl xtcMain = (ParentForm.Controls.Find("xtcMain", true)[0]) as DevExpress.XtraTab.XtraTabControl;
            xtcMain.SelectedTabPageIndex = 0;
        }

        /// <summary>
        /// 编辑网站
        /// </summary>
        /// <param name="urlinfo"></param>
        public void EditUrl(UrlInfo urlinfo)
        {
            // Loads an existing site into step 1 for editing, with the address box locked so only
            // the other fields can change.
            pcStep2.Visible = false;
            pcStep1.Visible = true;
            tbxUrl.Enabled = false;
            tbxUrl.Text = urlinfo.Url;
            tbxUrlName.Text = urlinfo.UrlName;
            // Parents are set before children so that their EditValueChanged handlers load the
            // small-type and city lists before those values are assigned.
            luBigType.EditValue = urlinfo.BigType;
            luSmallType.EditValue = urlinfo.SmaillType;
            luSiteType.EditValue = urlinfo.SiteType;
            luPrivince.EditValue = urlinfo.Privince;
            luCity.EditValue = urlinfo.City;
        }

        /// <summary>
        /// 点击上一步
        /// </summary>
        private void sbPrev_Click(object sender, EventArgs e)
        {
            // Going back also clears every field and the stored site id, so the next submission
            // starts from an empty form.
            SetVisiblePanel(true, "", "");
        }
        
        /// <summary>
        /// 点击验证网站
        /// </summary>
        private void sbDone_Click(object sender, EventArgs e)
        {
            // ValidateWeb runs on a plain thread so the binding request does not block the UI
            // while the loading overlay is shown.
            Loading loading = new Loading();
            loading.ShowLoading(FindForm());
            loading.SetText("正在验证网站...");
            var thread = new System.Threading.Thread(ValidateWeb);
            thread.Start();
        }

        private void ValidateWeb()
        {
            // Builds the request address from lbSite, which siteAddThread_OnCompleted or
            // SetVisiblePanel filled in.
            var url = RequestPlus.GetHttpWWWUrl(lbSite.Text.ToLower().Trim());

            //绑定网站到服务器
            Urls urls = new Urls();
            // Needs the site id that AddSite stored in linkLabel4.Tag, plus the user's SiteID from
            // the shared config.
            Loading loading = new Loading();
            DataType.send_bindurl.Get result;
            try
            {
                result = urls.BindUrl(BaseConfig.UserInfo.Username,
                                                            BaseConfig.UserInfo.Password, new Guid(linkLabel4.Tag.ToString()), url, 
                BaseConfig.UserInfo.SiteID);
            }
            catch (Exception ex)
            {
                loading.HideLoading(FindForm());
                if (NetWorkErrorMessage("错误181", ex)) return;
                throw;
            }

            loading.HideLoading(FindForm());
            if (result == null)
            {
                XtraMessageBox.Show("提交失败,可能网络超时,请重试", "提示");
                return;
            }

            // A failed bind shows the server's message and leaves step 2 showing so the user can
            // retry; success refreshes the login, returns to step 1 and opens the first main tab.
            if (!result.IsBind)
            {
                XtraMessageBox.Show(result.Error, "提示");
                return;
            }
            else
            {
                ReLogin();
                InvokeVoid(() =>
                {
                    pcStep2.Visible = false;
                    pcStep1.Visible = true;
                    DevExpress.XtraTab.XtraTabControl xtcMain = (ParentForm.Controls.Find("xtcMain", true)[0]) as DevExpress.XtraTab.XtraTabControl;
                    xtcMain.SelectedTabPageIndex = 0;
                });
            }
        }

        /// <summary>
        /// 点击下载验证文件
        /// </summary>
        private void linkLabel4_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The file's name and its only content are both the MD5 of the site id. SaveFileDialog
            // adds the .txt extension from the filter to the suggested name.
            string siteID = linkLabel4.Tag.ToString();
            string fileName = Security.Md5(siteID);
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "保存文件";
            dialog.FileName = fileName;
            dialog.Filter = "txt文件(*.txt)|*.txt";
            DialogResult dr = dialog.ShowDialog(this);
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                // The false argument overwrites any existing file at the chosen path instead of
                // appending to it.
                StreamWriter sw = new StreamWriter(dialog.FileName, false);
                sw.Write(Security.Md5(siteID));
                sw.Close();
                XtraMessageBox.Show("文件已经保存");
            }
        }

        /// <summary>
        /// 选择地区事件
        /// </summary>
        private void luPrivince_EditValueChanged(object sender, EventArgs e)
        {
            // The chosen region is matched by its display text against BaseConfig.Zone, and the
            // first item with that ChannelName supplies the city list.
            if (luPrivince.ItemIndex > -1)
            {
                string privince = luPrivince.Text;
                foreach (ProvinceInfo item in this.BaseConfig.Zone)
                {
                    if (item.ChannelName == privince)
                    {
                        luCity.Properties.ValueMember = "ID";
                        luCity.Properties.DisplayMember = "ChannelName";
                        luCity.Properties.NullText = "选择城市";
                        // Columns are cleared before adding, so switching regions several times
                        // leaves one column, not a growing set of duplicates.
                        luCity.Properties.Columns.Clear();
                        luCity.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ChannelName",
                                                                                                           "选择城市"));
                        luCity.Properties.DataSource = item.Cities;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 选择网站分类事件
        /// </summary>
        private void luBigType_EditValueChanged(object sender, EventArgs e)
        {
            // Mirrors the region handler: the first SiteClass entry whose ChannelName equals the
            // shown text supplies luSmallType's list.
            if (luBigType.ItemIndex > -1)
            {
                string type = luBigType.Text;
                foreach (SiteClassInfo item in this.BaseConfig.SiteClass)
                {
                    if (item.ChannelName == type)
                    {
                        luSmallType.Properties.ValueMember = "ID";
                        luSmallType.Properties.DisplayMember = "ChannelName";
                        luSmallType.Properties.NullText = "网站分类";
                        luSmallType.Properties.Columns.Clear();
                        luSmallType.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ChannelName",
                                                                                                                 "选择分类"));
                        luSmallType.Properties.DataSource = item.SiteSmallType;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 检查域名是否合法
        /// </summary>
        private bool CheckUrl(string url)
        {
            // A site counts as reachable when fetching its http/www form completes without an
            // exception; any failure is logged with the address and reported as unreachable.
            string httpUrl = RequestPlus.GetHttpWWWUrl(url);
            try
            {
                var request = new HttpClient(httpUrl);
                request.GetString();
            }
            catch (Exception e)
            {
                Logs.Error("添加网站" + url, e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 点击跳过验证，跳转到前台
        /// </summary>
        private void btn_jump_Click(object sender, EventArgs e)
        {
            // Skips ownership verification. It refreshes the login, resets this control to an
            // empty step 1 and brings the sites list to its first tab, sorted.
            ReLogin();

            //添加网站成功是进入前台，并跳转到网站添加前台
            SetVisiblePanel(true, "", "");
            var control = FindControl(typeof(ucSites), "") as ucSites;
            control.SelectTabIndex(0);
            control.Sort();
        }


        #region 设置panel可见性

        /// <summary>
        /// 设置显示panel面板
        /// </summary>
        public void SetVisiblePanel(bool status, string url, string urlId)
        {
            // True shows step 1, false shows step 2; the given url and id become the site shown on
            // step 2 and the one the download link uses.
            pcStep1.Visible = status;
            pcStep2.Visible = !status;
            linkLabel4.Tag = urlId;
            lbSite.Text = url;
            //点击上一部清空其他信息
            tbxUrlName.Text = "";
            // Re-enables the address box that EditUrl disables, so a reset always allows a new
            // address.
            tbxUrl.Enabled = true;
            tbxUrl.Text = "";
            luBigType.EditValue = null;
            luSmallType.EditValue = null;
            luSiteType.EditValue = null;
            luPrivince.EditValue = null;
            luCity.EditValue = null;
        } 
        #endregion

        /// <summary>
        /// 全角转半角功能
        /// </summary>
        private void tbxUrl_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Each typed full-width character is changed to its half-width form before the box
            // takes it, so a full-width "ｗ" becomes "w".
            e.KeyChar = StringPlus.FullCodeToHalfCode(e.KeyChar);
            base.OnKeyPress(e);
        }
    }
}
