/*
 * Shows one website's keywords in a DevExpress grid, lets the user filter, search, check and
 * export them, prices the checked rows, and submits status changes for them. Picking a site in the
 * embedded ucSitesList, changing the engine or status box, or pressing Refresh all lead to
 * LoadingKeywords. LoadingKeywords fetches on a worker thread and marshals back to Databind, which
 * rebuilds the sub-domain and rank-bucket filters and ends in RestScore. RestScore rebuilds
 * KeywordsSelectRow from the IsSelected flags, so every action handler works on the selection as
 * last computed there. 优化 and 续期 re-check each selected keyword's rank through a ParallelProcessor
 * before submitting, while 停止 and 删除 submit stored ranks directly. Every submit path ends by
 * reloading the list.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Common;
using DataType;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;

#endregion

namespace BLL.Client
{
    /// <summary>
    /// State lives in three places: _keywordsList holds the full fetched list, bs_keywords holds
    /// the subset the grid shows, and KeywordsSelectRow holds the checked rows. Work started from
    /// clicks runs on new threads and uses Invoke to reach the grid and the progress bar.
    /// </summary>
    public class ucKeywordsManage : BaseClientControl
    {
        /// <summary>
        /// Snapshot of one submission, read through the upData field by the worker thread and the
        /// ParallelProcessor callbacks.
        /// </summary>
        private class UpKeyData
        {
            public Common.UpdateKeywordsAction Action;
            /// <summary>
            /// Stays 0 unless the action is 优化 or 续期, since btnAddTime_Click parses tbDays only for
            /// those.
            /// </summary>
            public int Days = 0;
            internal int rate = 0;
            /// <summary>
            /// btnAddTime_Click replaces this default with a copy of KeywordsSelectRow, so later
            /// RestScore calls that clear and refill KeywordsSelectRow leave this list as it was.
            /// </summary>
            public List<get_keywords.Model> List = new List<get_keywords.Model>();
        }
        #region 01 需要的组件

        /// <summary>
        /// Every model from the last fetch; the URL and rank filters and the search build new lists
        /// from it, and the constructor binds it first.
        /// </summary>
        readonly List<get_keywords.Model> _keywordsList = new List<get_keywords.Model>();
        /// <summary>
        /// Checked rows, rebuilt from IsSelected by RestScore and trimmed by CheckKeywordsAction;
        /// action handlers and the export read it as last computed.
        /// </summary>
        readonly List<get_keywords.Model> KeywordsSelectRow = new List<get_keywords.Model>();
        public ucKeywordsManage(KeywordsType keywordsType)
        {
            InitializeComponent();
            // KeywordsType picks the fetch filter and which buttons SelectedLoadingKeywords
            // enables; in 案例查询 mode the action handlers return at once.
            KeywordsType = keywordsType;
            bs_keywords.DataSource = _keywordsList;
        }

        /// <summary>
        /// Set by SelectedLoadingKeywords and GetKeywords, while _searchEngineer is set only in
        /// GetKeywords, so Refresh and the post-submit reload reuse the last engine actually
        /// fetched.
        /// </summary>
        private string _url;
        private string _searchEngineer;
        public KeywordsType KeywordsType;
        /// <summary>
        /// Distinct FullUrl values in first-seen order, rebuilt on each fetch and fed to cbFullUrl
        /// by Databind.
        /// </summary>
        private List<string> _fullUrlList;

        /// <summary>
        ///   根据URL和搜索引擎获取关键词,并根据关键词类型显示在GridControl上
        /// </summary>
        /// <param name="url"></param>
        /// <param name="searchEngineer"></param>
        private void LoadingKeywords(string url, string searchEngineer)
        {
            // An empty URL or engine, as before any site is chosen, fetches nothing and shows no
            // message.
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(searchEngineer))
            {
                return;
            }
            // The fetch blocks on the network, so it runs on its own thread and the UI thread
            // returns at once.
            Thread thread = new Thread(() => GetKeywords(url, searchEngineer));
            thread.Start();
        }

        /// <summary>
        /// 后台获取关键词
        /// </summary>
        /// <param name="url"></param>
        /// <param name="searchEngineer"></param>
        private void GetKeywords(string url, string searchEngineer)
        {
            // The loading overlay is shown before the request and is hidden inside the try only
            // once a result has come back.
            Loading loading = new Loading();
            loading.ShowLoading(this.FindForm());
            loading.SetText(url + "<br>获取关键词中");

            _url = url;
            _searchEngineer = searchEngineer;
            Keywords keywordsBll = new Keywords();
            get_keywords.Get getKeywords;
            try
            {
                // In 案例查询 mode the search-box text is passed to the service as an extra argument.
                if (KeywordsType == Common.KeywordsType.案例查询)
                {
                    string index = tbxIndex.Text.Trim();
                    getKeywords = keywordsBll.GetKeywords(url, searchEngineer, BaseConfig.UserInfo, Common.GetKeywordsType.GetKeywords, this.KeywordsType, index);
                }
                else
                {
                    getKeywords = keywordsBll.GetKeywords(url, searchEngineer, BaseConfig.UserInfo, Common.GetKeywordsType.GetKeywords, this.KeywordsType);
                }
                loading.HideLoading(base.FindForm());
            }
            catch (Exception ex)
            {
                // When NetWorkErrorMessage returns true, the method stops and the grid keeps its
                // earlier binding; otherwise the exception is rethrown on this worker thread.
                loading.HideLoading(base.FindForm());
                if (NetWorkErrorMessage("错误编号:88", ex)) return;
                throw;
            }
            // Both lists are built here and replace the shown ones on the UI thread, so a null
            // response leaves the grid as it was.
            List<get_keywords.Model> keywordsList = new List<get_keywords.Model>();
            List<string> fullUrlList = new List<string>();
            if (getKeywords == null)
            {
                ShowToolTip(btnIndex, "请求失败,没有返回内容!请重试");
                return;
            }
            if (getKeywords.ModelList != null)
            {
                foreach (get_keywords.Model model in getKeywords.ModelList)
                {
                    try
                    {
                        if (model.ScoreEndTime != null)
                            model.ScoreEndTime = model.ScoreEndTime.Value;
                        if (model.ScoreStartTime != null)
                            model.ScoreStartTime = model.ScoreStartTime.Value;
                    }
                    catch (Exception exception)
                    {
                        // A failure is logged with both times, and the model is still added below.
                        Common.Logs.Error("convert datetime error", exception);
                        OprBugs.Error("convert datetime error", exception, Common.BugProduct.客户端, BaseConfig.UserInfo.Username, model.ScoreStartTime.ToString(), model.ScoreEndTime.ToString());
                    }
                    // The Contains check keeps the URL list distinct, in the order the service
                    // returned the models.
                    if (!fullUrlList.Contains(model.FullUrl))
                    {
                        fullUrlList.Add(model.FullUrl);
                    }
                    keywordsList.Add(model);
                }
            }
            // Databind touches controls and the bound list, so from the worker thread it goes
            // through Invoke, which waits until the UI thread has finished binding.
            InvokeVoid(() =>
            {
                _keywordsList.Clear();
                _keywordsList.AddRange(keywordsList);
                this._fullUrlList = fullUrlList;
                this.Databind(this._keywordsList);
            });
        }

        /// <summary>
        /// 绑定
        /// </summary>
        /// <param name="list"></param>
        private void Databind(List<get_keywords.Model> list)
        {
            // Every model in KeywordsSelectRow is removed from the given list using the model's
            // Equals, unless that list is _keywordsList itself, which keeps every fetched row.
            foreach (get_keywords.Model keyModel in KeywordsSelectRow)
            {
                if (list != _keywordsList) list.Remove(keyModel);
            }
            bs_keywords.DataSource = list;
            bs_keywords.ResetBindings(false);
            gvKeywords.RefreshData();
            // Both filter boxes are rebuilt on every bind and reset to their first items, 子域名 and
            // 排名区间, which the filter handlers treat as "no filter".
            cbFullUrl.Properties.Items.Clear();
            cbFullUrl.Properties.Items.Add("子域名");
            if (_fullUrlList != null)
                cbFullUrl.Properties.Items.AddRange(this._fullUrlList);
            cbFullUrl.Text = "子域名";

            cbKeyRanks.Properties.Items.Clear();
            System.Collections.Generic.List<string> keyRanks = new System.Collections.Generic.List<string>();
            foreach (DataType.get_keywords.Model keyword in list)
            {
                // Ten buckets of ten cover ranks 1 to 100. For example, CurrentRanking 37 matches
                // i = 3, so start is 31, end is 40, and "31 - 40" is added once. A rank of 0 or
                // above 100 adds no bucket.
                for (int i = 0; i < 10; i++)
                {
                    int start = i * 10 + 1;
                    int end = i * 10 + 10;
                    string key = string.Format("{0} - {1}", start, end);
                    if (keyword.CurrentRanking >= start && keyword.CurrentRanking <= end && !keyRanks.Contains(key))
                    {
                        keyRanks.Add(key);
                    }
                }
            }
            // Items are sorted as strings, and cbKeyRanks_SelectedIndexChanged later splits each
            // one on " - ", so the format here and the parsing there must stay in step.
            keyRanks.Sort();
            cbKeyRanks.Properties.Items.Add("排名区间");
            cbKeyRanks.Properties.Items.AddRange(keyRanks);
            cbKeyRanks.Text = "排名区间";
            // {2} is cbxKeywordType's current text and {1} the count of the list just bound, which
            // may be a search result rather than all keywords.
            ShowToolTip(btnIndex, string.Format("{0}<br><color=green>{2}</color>的关键词有:{1}条", _url, list.Count, cbxKeywordType.EditValue));
            // Runs last so that KeywordsSelectRow and the cost label match the rows just bound.
            RestScore();
        }

        #endregion
        #region 028 导出当前页的数据到excel
        private void Button2_Click(object sender, EventArgs e)
        {
            try
            {
                // Pointing the grid at KeywordsSelectRow makes the export walk only the checked
                // rows; afterwards the grid is bound back to bs_keywords.
                this.dgvTasking.DataSource = KeywordsSelectRow;
                ExportDataGridViewToExcel(gvKeywords);
                this.dgvTasking.DataSource = this.bs_keywords;
            }
            catch (Exception ex)
            {
                Logs.Error("保存excel错误,", ex);
                OprBugs.Error("保存excel错误", ex, Common.BugProduct.客户端, BaseConfig.UserInfo.Username);
            }
        }
        /// <summary>
        /// Writes the view's column captions and cell values as tab-separated lines in GB2312 under
        /// an .xls name; it takes any GridView and reads no instance state.
        /// </summary>
        public static void ExportDataGridViewToExcel(GridView gridView)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Execl files (*.xls)|*.xls";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.Title = "导出Excel文件到";
            saveFileDialog.FileName = DateTime.Now.ToString("关键词yyyy-MM-dd");
            if (saveFileDialog.ShowDialog() != DialogResult.OK) return;
            // An existing read-only file stops the export with a message before any stream is
            // opened.
            if (File.Exists(saveFileDialog.FileName))
            {
                FileInfo fileInfoName = new FileInfo(saveFileDialog.FileName);
                if (fileInfoName.IsReadOnly)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("文件已经被其他程序占用打开,请先关闭当前文件", "提示");
                    return;
                }
            }
            FileStream fs = null;
            StreamWriter streamWriter = null;
            string strLine = "";
            try
            {
                fs = new FileStream(saveFileDialog.FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                streamWriter = new StreamWriter(fs, System.Text.Encoding.GetEncoding("gb2312"));
                //表头

                for (int i = 0; i < gridView.Columns.Count; i++)
                {
                    // A tab goes before every column but the first, so each line has exactly
                    // Columns.Count fields.
                    if (i > 0)
                        strLine += "\t";
                    strLine += gridView.Columns[i].Caption;
                }
                streamWriter.WriteLine(strLine);

                //内容 
                for (int k = 0; k < gridView.DataRowCount; k++)
                {
                    string strValue = "";
                    for (int j = 0; j < gridView.Columns.Count; j++)
                    {
                        if (j > 0)
                            strValue += "\t";
                        // KeywordType1 is the unbound status column whose cell holds an image, so
                        // the model's KeywordType value is written instead; every other column
                        // writes its cell value.
                        if (gridView.Columns[j].FieldName=="KeywordType1")
                        {
                            strValue += ((DataType.get_keywords.Model)(gridView.GetRow(k))).KeywordType;
                        }
                        else
                        {
                            // k serves as the row handle; with grouping off, data rows have
                            // handles 0 to DataRowCount - 1 in on-screen order.
                            strValue += gridView.GetRowCellValue(k, gridView.Columns[j]);
                        }
                    }
                    streamWriter.WriteLine(strValue);
                }
                // Closing the writer flushes the buffered text; the finally block closes both
                // streams again, which has no effect on streams already closed.
                streamWriter.Close();
                fs.Close();
                DevExpress.XtraEditors.XtraMessageBox.Show("导出成功", "提示");
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.ToString());
            }
            finally
            {
                if (streamWriter != null)
                    streamWriter.Close();
                if (fs != null)
                    fs.Close();
            }
        }
        #endregion
        #region 029  计分
        /// <summary>
        /// 全选改变事件,重新计算分数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbCheckAll_CheckedChanged(object sender, EventArgs e)
        {
            // Acts on the currently bound list, so with a URL, rank or search filter active only
            // the visible rows change, and hidden rows keep their flags.
            List<get_keywords.Model> list = bs_keywords.DataSource as List<get_keywords.Model>;
            if (list == null) return;
            foreach (get_keywords.Model item in list)
            {
                item.IsSelected = bool.Parse(this.cbCheckAll.EditValue.ToString());
            }
            // The flags were set on the model objects rather than through the grid, so
            // ResetBindings(false) is needed to repaint the check boxes.
            bs_keywords.ResetBindings(false);
            RestScore();
        }

        /// <summary>
        /// 重新计算分数
        /// </summary>
        private int RestScore()
        {
            // PostEditor commits a check box still being edited, so its IsSelected value counts in
            // the loop below.
            this.gvKeywords.PostEditor();
            // tbDays is kept to one to three digits by its mask and by tbDays_EditValueChanged,
            // which resets bad input to 1.
            int tbdays = int.Parse(tbDays.Text);
            int score = BaseConfig.ScoreUsedPerDay;
            int TotalScore = 0;
            int keywordsCount = 0;
            // The selection is rebuilt from the bound list alone, so checked rows hidden by a
            // filter drop out of KeywordsSelectRow.
            KeywordsSelectRow.Clear();
            List<get_keywords.Model> list = this.bs_keywords.DataSource as List<get_keywords.Model>;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].IsSelected == true)
                {
                    keywordsCount++;
                    get_keywords.Model keyModel = list[i];
                    if (!KeywordsSelectRow.Contains(keyModel))
                    {
                        KeywordsSelectRow.Add(keyModel);
                    }
                }
            }
            // A cost is computed only for 百度; any other engine leaves the total at 0. For example,
            // if ScoreUsedPerDay were 10, with 3 checked keywords, 5 days and rate 2, the total
            // would be 10 × 3 × 5 × 2 = 300.
            if (cbSearchEngeer.SelectedItem.ToString() == "百度")
            {
                int rate = Convert.ToInt32(cbRate.SelectedItem);
                TotalScore = score * keywordsCount * tbdays * rate;
            }
            lbScores.Text = string.Format("所需积分：{0}", TotalScore);
            // btnAddTime_Click compares this value with the user's Score, and the 优化 and 续期 path
            // subtracts it after a request.
            return TotalScore;
        }

        /// <summary>
        /// 当天数改变重新计算分数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbDays_EditValueChanged(object sender, EventArgs e)
        {
            string dayscount = tbDays.Text.Trim();
            // Accepts one to three ASCII digits, 0 included. Anything else, including an empty
            // box, shows a message and resets the box to 1, which raises this handler again with
            // valid text.
            if (Regex.IsMatch(dayscount, "^[0-9]{1,3}$"))
            {
                RestScore();
            }
            else
            {
                XtraMessageBox.Show("请输入1-999之间的整数！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbDays.Text = "1";

                tbDays.SelectAll();
                tbDays.Focus();
            }
        }

        /// <summary>
        /// 倍率改变的时候重新计算分数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            RestScore();
        }

        /// <summary>
        /// 勾选关键词的选择框，重新计算分数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void repositoryItemCheckEdit1_CheckStateChanged(object sender, EventArgs e)
        {
            // Fires when a check box in the grid is toggled; RestScore's PostEditor call is what
            // makes the toggle count.
            RestScore();
        }

        #endregion
        /// <summary>
        /// 检查关键词操作
        /// 判断是否符合操作
        /// </summary>
        /// <param name="action">操作类型</param>
        /// <returns></returns>
        private bool CheckKeywordsAction(UpdateKeywordsAction action)
        {
            // Returns false if any selected row breaks the rule for the action. The loop never
            // stops early, so every row still gets its removal check.
            bool allowed = true;
            // Iterates over a copy because rows may be removed from KeywordsSelectRow inside the
            // loop.
            List<get_keywords.Model> TempKeywordsSelectRow = new List<get_keywords.Model>();
            TempKeywordsSelectRow.AddRange(KeywordsSelectRow);
            foreach (get_keywords.Model model in TempKeywordsSelectRow)
            {
                switch (action)
                {
                    // 续期 requires every row to be 正在优化.
                    case Common.UpdateKeywordsAction.续期:
                        if (model.KeywordType != KeywordsType.正在优化)
                        {
                            allowed = false;
                        }
                        break;

                    // 优化 rejects any row that is already 正在优化.
                    case Common.UpdateKeywordsAction.优化:
                        if (model.KeywordType == KeywordsType.正在优化)
                        {
                            allowed = false;
                        }
                        break;

                    // For 停止, rows already 停止优化 are dropped from the selection, while rows in
                    // other non-正在优化 states stay. btnAddTime_Click then overrides the false result
                    // and carries on with what remains.
                    case Common.UpdateKeywordsAction.停止:
                        if (model.KeywordType != KeywordsType.正在优化)
                        {
                            allowed = false;
                            if (model.KeywordType == KeywordsType.停止优化)
                            {
                                KeywordsSelectRow.Remove(model);
                            }
                        }
                        break;

                    // 删除 requires every row to be 停止优化. Rows with IsDel are dropped from the
                    // selection, but the false result still makes btnDel_Click refuse.
                    case Common.UpdateKeywordsAction.删除:
                        if (model.KeywordType != KeywordsType.停止优化)
                        {
                            allowed = false;
                            if (model.IsDel)
                            {
                                KeywordsSelectRow.Remove(model);
                            }
                        }
                        break;
                }
            }
            return allowed;
        }

        /// <summary>
        /// 续期、优化、停止操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddTime_Click(object sender, EventArgs e)
        {
            // Shared Click handler of btnAddTime, btnTask and btnStop; in 案例查询 mode it does
            // nothing.
            if (KeywordsType == Common.KeywordsType.案例查询) return;
            Common.UpdateKeywordsAction action = Common.UpdateKeywordsAction.优化;
            // Refreshes KeywordsSelectRow from the check boxes before the action is validated.
            RestScore();
            SimpleButton button = sender as SimpleButton;
            if (button != null)
            {
                // The action comes from the button caption: 续期 and 停止 are matched, and any other
                // caption, such as btnTask's 优化, keeps the default 优化.
                switch (button.Text)
                {
                    case "续期":
                        action = Common.UpdateKeywordsAction.续期;
                        RestScore();
                        break;

                    case "停止":
                        action = Common.UpdateKeywordsAction.停止;
                        // Stopping is priced at nothing, so the label echoed in the confirmation
                        // reads 0.
                        lbScores.Text = "所需积分：0";
                        break;
                }
            }
            bool allowed = CheckKeywordsAction(action);
            if (!allowed)
            {
                switch (action)
                {
                    case Common.UpdateKeywordsAction.续期:
                        XtraMessageBox.Show("只有优化中的词才可以续期", "提示");
                        break;

                    case Common.UpdateKeywordsAction.优化:
                        XtraMessageBox.Show("您不能优化正在优化中的词", "提示");
                        break;

                    case Common.UpdateKeywordsAction.停止:
                        XtraMessageBox.Show("只能停止优化中的词,继续操作将停止", "提示");
                        // Only the 停止 warning lets the action go on, using the rows
                        // CheckKeywordsAction left in KeywordsSelectRow.
                        allowed = true;
                        break;
                }
            }
            if (allowed == false) return;
            int rate = Convert.ToInt32(cbRate.SelectedItem);
            // Checked after validation because CheckKeywordsAction may have emptied the selection.
            if (KeywordsSelectRow.Count <= 0)
            {
                XtraMessageBox.Show(string.Format("请选择要{0}的关键词！", action), "提示");
                return;
            }
            // {0} is lbScores.Text, which already carries its own caption, followed by 分.
            DialogResult result = XtraMessageBox.Show(string.Format("关  键 词：{4}个\r\n优化时间：{2}天\r\n优化倍率：{3}倍\r\n{0}分\r\n您确定要提交 {1} 操作吗？",
                this.lbScores.Text,
                action,
                this.tbDays.Text, rate, KeywordsSelectRow.Count), "提示", MessageBoxButtons.OKCancel);
            if (result != DialogResult.OK) return;
            int days = 0;
            if (action == Common.UpdateKeywordsAction.优化 || action == Common.UpdateKeywordsAction.续期)
            {
                // Days are validated and charged only for 优化 and 续期; 停止 keeps days at 0.
                if (!Regex.IsMatch(tbDays.Text, @"[1-9]\d{0,2}"))
                {
                    XtraMessageBox.Show("请输入【优化时间】，输入格式为1-999之间的整数。");

                    tbDays.Focus();
                    return;
                }

                // RestScore runs again here, so the charge compared with UserInfo.Score reflects
                // the current boxes, days and rate.
                if (RestScore() > BaseConfig.UserInfo.Score)
                {
                    DialogResult r = XtraMessageBox.Show("您的积分不足,是否选择充值", "提示", MessageBoxButtons.YesNo);
                    if (System.Windows.Forms.DialogResult.Yes == r)
                    {
                        try
                        {
                            System.Windows.Forms.Form form = this.ParentForm;
                            if (form != null)
                            {
                                // ShowPayForm is found by reflection on the parent form. If that
                                // form has no public ShowPayForm, GetMethod returns null, the call
                                // throws, and the catch shows a fallback message.
                                Type type = form.GetType();
                                System.Reflection.MethodInfo method = type.GetMethod("ShowPayForm");
                                method.Invoke(form, null);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logs.Error("打开pay错误:", ex);
                            OprBugs.Error("打开pay错误", ex, Common.BugProduct.客户端, BaseConfig.UserInfo.Username);
                            XtraMessageBox.Show("加载充值错误,请在【首页】选择【积分充值】");
                        }
                    }
                    tbDays.Focus();
                    return;
                }
                days = int.Parse(tbDays.Text);
            }
            // upData is a field, not a local, because the ParallelProcessor callbacks read it; a
            // second click before they finish replaces it.
            upData = new UpKeyData()
            {
                Action = action,
                Days = days,
                rate = rate,
                List = new List<get_keywords.Model>(this.KeywordsSelectRow)
            };
            Thread thread = new Thread(() => UpKeywords(upData));
            thread.Start();
        }
        UpKeyData upData;
        /// <summary>
        /// Runs on a worker thread. 停止 and 删除 submit each selected keyword's stored rank in one
        /// request. 优化 and 续期 first re-check each rank through a ParallelProcessor, whose Stoped
        /// handler sends the request.
        /// </summary>
        private void UpKeywords(UpKeyData upData)
        {
            Loading loading = new Loading();
            loading.SetText("正在" + upData.Action);
            loading.ShowLoading(this.FindForm());
            if (upData.Action == Common.UpdateKeywordsAction.停止 || upData.Action == Common.UpdateKeywordsAction.删除)
            {
                Keywords keywords = new Keywords();
                List<DataType.send_updatekeywords.Model> list = new List<DataType.send_updatekeywords.Model>();
                foreach (get_keywords.Model keyModel in upData.List)
                {
                    DataType.send_updatekeywords.Model model = new DataType.send_updatekeywords.Model();
                    model.KeyRank = keyModel.CurrentRanking;
                    model.KeywordID = keyModel.KeywordID;
                    list.Add(model);
                }
                try
                {
                    // Days and rate are sent as captured, with 0 days for 停止.
                    DataType.send_updatekeywords.Get reply = keywords.UpdateKeywordsStatus(BaseConfig.UserInfo, list, upData.Action, upData.Days, upData.rate);
                    // A null result shows a retry message and ends the method without charging
                    // points or reloading.
                    if (reply == null)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("提交失败,请重试,如果词数较多,请分批提交", "提示");
                        return;
                    }
                    // An error reply is shown, but the code below still reloads.
                    if (reply.IsError)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(reply.Error, "提示");
                    }
                    InvokeVoid(() =>
                    {
                        // Runs on the UI thread: 停止 and 删除 cost nothing, so the score is left
                        // as it is and the same site and engine are fetched again.
                        this.LoadingKeywords(_url, _searchEngineer);
                    });
                    ReLogin();
                }
                catch (Exception ex)
                {
                    loading.HideLoading(base.FindForm());
                    if (NetWorkErrorMessage("错误编号:537", ex))
                    {
                        return;
                    }
                    throw;
                }
            }
            else
            {
                loading.SetText("正在" + upData.Action + "操作<br>验证关键词中");
                // ConcurrencyLevel is 5 for more than 10 keywords and 2 otherwise.
                ParallelProcessor<get_keywords.Model> processor = new ParallelProcessor<get_keywords.Model>(100);
                if (upData.List.Count > 10)
                {
                    processor.ConcurrencyLevel = 5;
                }
                else
                {
                    processor.ConcurrencyLevel = 2;
                }
                // The handlers are attached before Start so that the Started handler can fill the
                // queue and the Stoped handler can send the request.
                processor.Started += new ParallelProcessor<get_keywords.Model>.StartedEventHandler(processor_Started);
                processor.Process += new ParallelProcessor<get_keywords.Model>.ProcessEventHandler(processor_Process);
                processor.Stoped += new ParallelProcessor<get_keywords.Model>.StopedEventHandler(processor_Stoped);
                processor.Start();
            }
        }
        /// <summary>
        /// Enables or disables all five action buttons together, marshalling to the UI thread when
        /// called from a ParallelProcessor callback.
        /// </summary>
        private void SetButtonStatus(bool status)
        {
            if (InvokeRequired)
            {
                Invoke(new System.Threading.ThreadStart(() =>
                {
                    btnAddTime.Enabled = status;
                    btnTask.Enabled = status;
                    btnStop.Enabled = status;
                    btnDel.Enabled = status;
                    btnRefresh.Enabled = status;
                }));
            }
            else
            {
                btnAddTime.Enabled = status;
                btnTask.Enabled = status;
                btnStop.Enabled = status;
                btnDel.Enabled = status;
                btnRefresh.Enabled = status;
            }
        }
        /// <summary>
        /// Locks the action buttons, creates a fresh result list, sizes the progress bar to the
        /// keyword count, queues every keyword from upData, then calls SetAllDataEnqueued.
        /// </summary>
        void processor_Started(ParallelProcessor<get_keywords.Model> sender)
        {
            SetButtonStatus(false);
            // A new list for each run keeps results from an earlier run out of this request.
            send_updatekeywords = new List<DataType.send_updatekeywords.Model>();
            Invoke(new ThreadStart(() =>
            {
                this.pb_updatekey.Maximum = upData.List.Count;
            }));
            foreach (get_keywords.Model model in upData.List)
            {
                sender.Enqueue(model);
            }
            sender.SetAllDataEnqueued();
        }
        /// <summary>
        /// Filled by processor_Process under lock(this) and read by processor_Stoped; it gets one entry per
        /// keyword whose check did not throw.
        /// </summary>
        private List<DataType.send_updatekeywords.Model> send_updatekeywords;
        /// <summary>
        /// Re-enables the buttons and clears the progress bar. If any ranks were collected, it
        /// submits them with upData's action, days and rate, then charges unless the reply is an
        /// error, and reloads as the direct path does.
        /// </summary>
        void processor_Stoped(ParallelProcessor<get_keywords.Model> sender)
        {
            try
            {
                Loading loading = new Loading();
                SetButtonStatus(true);
                Invoke(new ThreadStart(() =>
                {
                    this.pb_updatekey.Maximum = 0;
                    this.pb_updatekey.Value = 0;
                }));
                // If every check threw, nothing is sent and no points are charged.
                if (send_updatekeywords.Count > 0)
                {
                    loading.SetText("正在提交" + upData.Action + "内容");
                    Keywords keywords = new Keywords();
                    DataType.send_updatekeywords.Get reply = keywords.UpdateKeywordsStatus(BaseConfig.UserInfo, send_updatekeywords, upData.Action, upData.Days, upData.rate);
                    loading.HideLoading(base.FindForm());
                    if (reply == null)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("提交失败,请重试,如果词数较多,请分批提交", "提示");
                        return;
                    }
                    if (reply.IsError)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(reply.Error, "提示");
                    }
                    InvokeVoid(() =>
                    {
                        if (!reply.IsError) BaseConfig.UserInfo.Score -= RestScore();
                        this.LoadingKeywords(_url, _searchEngineer);
                    });
                    ReLogin();
                }
                loading.HideLoading(base.FindForm());
            }
            catch (Exception ex)
            {
                new Loading().HideLoading(base.FindForm());
                if (NetWorkErrorMessage("错误编号:619", ex))
                {
                    return;
                }
                throw;
            }
        }

        /// <summary>
        /// Runs on a processor thread for each keyword: it asks Baidu for the live rank of the
        /// keyword on the root of its FullUrl as an ordinary keyword, then records the keyword ID
        /// and rank.
        /// </summary>
        void processor_Process(ParallelProcessor<get_keywords.Model> sender, get_keywords.Model data)
        {
            try
            {
                Baidu baidu = new Baidu();
                Model.Client.KeywordRankInfo rankinfo = baidu.GetRankInfo(data.Keyword, RequestPlus.GetRootUrl(data.FullUrl), Common.KeywordType.普通关键词, "");
                // lock(this) serialises the progress step and the Add, because several checks run
                // at once and List<T> is not thread-safe.
                lock (this)
                {
                    Invoke(new ThreadStart(() =>
                    {
                        this.pb_updatekey.PerformStep();
                    }));
                    // A null result keeps the stored CurrentRanking, so the keyword is still
                    // submitted with its old rank.
                    if (rankinfo != null)
                    {
                        data.CurrentRanking = rankinfo.Rank;
                    }
                    DataType.send_updatekeywords.Model model = new DataType.send_updatekeywords.Model();
                    model.KeyRank = data.CurrentRanking;
                    model.KeywordID = data.KeywordID;
                    send_updatekeywords.Add(model);
                }
            }
            catch (Exception ex)
            {
                // An exception from the rank check skips the keyword entirely: there is no
                // progress step and no entry, so it is left out of the request.
                Logs.Error("跟新排名错误675", ex);
                OprBugs.Error("跟新排名错误675", ex, Common.BugProduct.客户端, BaseConfig.UserInfo.Username);
            }
        }
        /// <summary>
        /// 删除事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Delete uses KeywordsSelectRow as last rebuilt by RestScore and does not rebuild it
            // first.
            if (KeywordsType == Common.KeywordsType.案例查询) return;
            if (!CheckKeywordsAction(Common.UpdateKeywordsAction.删除))
            {
                XtraMessageBox.Show("只能删除停止中的词,请先停止在删除", "提示");
                return;
            }
            if (XtraMessageBox.Show(string.Format("您确定要{0}吗？", Common.UpdateKeywordsAction.删除), "提示",
                                   MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Only keyword ID and current rank are sent for a delete.
                List<DataType.send_updatekeywords.Model> list = new List<DataType.send_updatekeywords.Model>();
                foreach (get_keywords.Model keyModel in KeywordsSelectRow)
                {
                    list.Add(new DataType.send_updatekeywords.Model() { KeyRank = keyModel.CurrentRanking, KeywordID = keyModel.KeywordID });
                }
                // Checked after the confirmation, so an empty selection still asks first.
                if (list.Count <= 0)
                {
                    XtraMessageBox.Show(string.Format("请选择要{0}的项！", Common.UpdateKeywordsAction.删除));
                    return;
                }
                Thread thread = new Thread(() => this.UpdateKeywordsStatus(list, Common.UpdateKeywordsAction.删除));
                thread.Start();
            }
        }

        /// <summary>
        /// 后台控制删除关键词
        /// </summary>
        /// <param name="list"></param>
        /// <param name="action"></param>
        private void UpdateKeywordsStatus(List<DataType.send_updatekeywords.Model> list, Common.UpdateKeywordsAction action)
        {
            Loading loading = new Loading();
            loading.SetText("正在" + action);
            loading.ShowLoading(this.FindForm());
            Keywords keywords = new Keywords();
            // Days and rate go as 0. As with 停止, no points are charged here, and a null reply is
            // passed over silently.
            DataType.send_updatekeywords.Get reply;
            try
            {
                reply = keywords.UpdateKeywordsStatus(BaseConfig.UserInfo, list, action, 0, 0);
            }
            catch (Exception ex)
            {
                loading.HideLoading(base.FindForm());
                if (NetWorkErrorMessage("错误编号:537", ex)) return;
                throw;
            }
            if (reply != null && reply.IsError)
            {
                XtraMessageBox.Show(reply.Error);
            }
            loading.HideLoading(base.FindForm());
            // Reloads from this worker thread; LoadingKeywords starts another thread for the
            // fetch.
            LoadingKeywords(_url, _searchEngineer);
        }

        #region 01 siteView

        /// <summary>
        /// Builds the site list inside the left panel and routes its selection event here; in 正在优化
        /// mode the delete button starts disabled.
        /// </summary>
        void ucKeywordsManage_Load(object sender, EventArgs e)
        {
            _siteList = new ucSitesList(BaseConfig, UrlView.Part);
            _siteList.OnUrlSelected += new ucSitesList.UrlSelected(siteList_OnUrlSelected);
            _siteList.Dock = DockStyle.Fill;
            layoutControl1.Dock = DockStyle.Fill;
            pcLeft.Controls.Add(_siteList);
            if (KeywordsType == Common.KeywordsType.正在优化)
            {
                this.btnDel.Text = "删除";
                this.btnDel.Enabled = false;
            }
        }

        private ucSitesList _siteList;

        /// <summary>
        /// Re-sorts the site list on each pick, then loads that site's keywords.
        /// </summary>
        void siteList_OnUrlSelected(object sender, ucSitesList.UrlSelectedEventArgs e)
        {
            if (_siteList != null)
            {
                _siteList.Sort();
            }
            SelectedLoadingKeywords(e.SearchEngeer, e.Url);
        }

        /// <summary>
        /// 选中某个网站
        /// </summary>
        /// <param name="searchEngeer"></param>
        /// <param name="url"></param>
        public void SelectedLoadingKeywords(string searchEngeer, string url)
        {
            // An empty engine defaults to 百度.
            if (string.IsNullOrEmpty(searchEngeer))
            {
                searchEngeer = "百度";
            }
            _url = url;
            // Button states follow the status filter; 案例查询 and any other value leave the buttons
            // as they were.
            switch (KeywordsType)
            {
                case KeywordsType.全部状态:
                    btnAddTime.Enabled = true;
                    btnTask.Enabled = true;
                    btnStop.Enabled = true;
                    btnDel.Enabled = true;
                    break;
                case KeywordsType.正在优化:
                    btnAddTime.Enabled = true;
                    btnTask.Enabled = false;
                    btnStop.Enabled = true;
                    btnDel.Enabled = false;
                    break;
                case KeywordsType.停止优化:
                    btnAddTime.Enabled = false;
                    btnTask.Enabled = true;
                    btnStop.Enabled = false;
                    btnDel.Enabled = true;
                    break;
                case KeywordsType.已经删除:
                    btnAddTime.Enabled = false;
                    btnTask.Enabled = true;
                    btnStop.Enabled = false;
                    btnDel.Enabled = false;
                    break;
                default:
                    break;
            }
            // Invoke marshals the sort even when already on the UI thread, and it needs the
            // control's handle to exist.
            Invoke(new ThreadStart(() =>
            {
                _siteList.Sort();
            }));
            // Setting SelectedItem can raise cbSearchEngeer_SelectedIndexChanged, which starts its
            // own LoadingKeywords before the call below.
            cbSearchEngeer.SelectedItem = searchEngeer;
            LoadingKeywords(_url, searchEngeer);
        }

        #endregion
        /// <summary>
        /// 搜索引擎改变时重新加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbSearchEngeer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 谷歌 disables btnTask and any other engine enables it, overriding the state
            // SelectedLoadingKeywords set for the status filter.
            if (cbSearchEngeer.SelectedItem != null && cbSearchEngeer.SelectedItem.ToString().Equals("谷歌"))
            {
                btnTask.Enabled = false;
            }
            else
            {
                btnTask.Enabled = true;
            }
            if (cbSearchEngeer.SelectedItem != null)
                LoadingKeywords(_url, cbSearchEngeer.SelectedItem.ToString());
        }

        /// <summary>
        /// 选择完整URL时过滤关键词
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbFullUrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<get_keywords.Model> list = new List<get_keywords.Model>();
            // 子域名 means no URL filter, so the full list is rebound.
            if (cbFullUrl.SelectedItem.ToString() == "子域名")
            {
                bs_keywords.DataSource = _keywordsList;
                bs_keywords.ResetBindings(false);
                RestScore();
                return;
            }
            // Filtering always starts from _keywordsList, so an active search or rank filter is
            // replaced rather than narrowed.
            foreach (get_keywords.Model model in _keywordsList)
            {
                if (model.FullUrl == cbFullUrl.SelectedItem.ToString())
                {
                    list.Add(model);
                }
            }
            bs_keywords.DataSource = list;
            bs_keywords.ResetBindings(false);
            // RestScore after rebinding shrinks the selection to the checked rows in the new view.
            RestScore();
        }

        /// <summary>
        /// 排名过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbKeyRanks_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 排名区间 means no rank filter, so the full list is rebound.
            if (cbKeyRanks.SelectedItem.ToString() == "排名区间")
            {
                bs_keywords.DataSource = _keywordsList;
                bs_keywords.ResetBindings(false);
                RestScore();
                return;
            }
            // "31 - 40" splits into "31" and "40"; an item of any other shape changes nothing.
            string[] ranks = cbKeyRanks.SelectedItem.ToString().Split(new string[] { " - " }, StringSplitOptions.RemoveEmptyEntries);
            if (ranks.Length == 2)
            {
                int start = int.Parse(ranks[0]);
                int end = int.Parse(ranks[1]);
                // Both bounds are inclusive, matching how Databind built the buckets.
                bs_keywords.DataSource = _keywordsList.FindAll((get_keywords.Model keyword) => keyword.CurrentRanking >= start && keyword.CurrentRanking <= end);
                bs_keywords.ResetBindings(false);
                RestScore();
            }
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Repeats the last fetch; before any load the URL is empty and nothing happens.
            if (KeywordsType == Common.KeywordsType.案例查询) return;
            LoadingKeywords(_url, _searchEngineer);
        }

        /// <summary>
        /// 查询关键词源数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIndex_Click(object sender, EventArgs e)
        {
            // Clears the placeholder text first, so it is never used as a search term.
            tbxIndex_Click(sender, null);
            if (KeywordsType == Common.KeywordsType.案例查询)
            {
                // In 案例查询 mode the fetch uses a fixed URL and engine, and GetKeywords adds the
                // search-box text.
                LoadingKeywords("baidu.com", "百度");
                return;
            }
            string keyStr = tbxIndex.Text.Trim();
            // 如果检索词为空
            if (string.IsNullOrEmpty(keyStr))
            {
                // An empty search rebinds the full list, which also clears any earlier search or
                // filter.
                if (_keywordsList != null)
                {
                    this.Databind(_keywordsList);
                    return;
                }
                ShowToolTip(tbxIndex, "当前列表为空,无检索内容");
                return;
            }
            if (_keywordsList == null) return;

            // 如果没有关键词
            if (_keywordsList.Count == 0)
            {
                ShowToolTip(tbxIndex, "关键词列表都没有关键词,你要检索什么?");
                return;
            }
            List<get_keywords.Model> templist = new List<get_keywords.Model>();
            foreach (get_keywords.Model model in this._keywordsList)
            {
                // A plain, case-sensitive substring match over all fetched keywords rather than
                // only the current view.
                if (model.Keyword.Contains(keyStr))
                {
                    templist.Add(model);
                }
            }
            this.Databind(templist);
        }

        /// <summary>
        /// Clears the placeholder 请输入关键词 on the first click and switches the text from the grey
        /// placeholder colour to black.
        /// </summary>
        void tbxIndex_Click(object sender, EventArgs e)
        {
            if (tbxIndex.Text == "请输入关键词")
            {
                tbxIndex.Text = "";
            }
            tbxIndex.ForeColor = Color.Black;
        }

        /// <summary>
        /// 序号应用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvKeywords_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Row handles start at 0, so the indicator shows 1-based numbers; negative handles are
            // skipped.
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }


        /// <summary>
        /// 快速定位网站
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvKeywords_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // Negative handles are not data rows and are ignored.
            if (e.RowHandle < 0) return;
            try
            {
                // Clicking the check column recalculates the cost.
                if (e.Column == IsSelected)
                {
                    RestScore();
                }
                // A click on the keyword opens the URL that UrlHelper builds from the keyword, the
                // engine text and the current rank; an empty URL opens nothing.
                if (e.Column == Keyword)
                {
                    //查看关键词的最优链接
                    get_keywords.Model model = gvKeywords.GetRow(e.RowHandle) as get_keywords.Model;
                    if (model == null) return;
                    string keyword = model.Keyword;
                    int currentRanking = model.CurrentRanking;
                    string url = UrlHelper.GetSearchUrlOfMaxRank(keyword, this.cbSearchEngeer.Text, currentRanking);
                    if (!string.IsNullOrEmpty(url))
                    {
                        UIPlus.LinkUrl(url);
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                Logs.Error("查看关键词 打开网址", ex);
                OprBugs.Error("查看关键词-打开网址", ex, Common.BugProduct.客户端, BaseConfig.UserInfo.Username);
            }
            // A click on the update-rank cell starts UpdateKeyRank on a new thread and passes the
            // row handle, so the worker can write status text back into that row.
            if (e.Column == UpdatekeyRank)
            {
                try
                {
                    // Empty cells and rows already showing 更新中 are ignored, which stops a second
                    // concurrent check on the same row.
                    if (e.CellValue == null || e.CellValue.ToString() == "更新中") return;
                    get_keywords.Model keyModel = gvKeywords.GetRow(e.RowHandle) as get_keywords.Model;
                    if (keyModel != null)
                    {
                        ThreadStart ts = () => UpdateKeyRank(keyModel, cbSearchEngeer.SelectedItem.ToString(), e.RowHandle);
                        Thread td = new Thread(ts);
                        td.Start();
                    }
                }
                catch (Exception ex)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("更新排名失败,请检查文件是否完整,请重新下载或升级到最新版本");
                    Logs.Error("查看关键词 更新排名", ex);
                    OprBugs.Error("查看关键词-更新排名", ex, Common.BugProduct.客户端, BaseConfig.UserInfo.Username);
                }
            }
        }

        /// <summary>
        /// 更新关键词排名
        /// </summary>
        /// <param name="keyModel"></param>
        private void UpdateKeyRank(get_keywords.Model keyModel, string searchEngine, int rowHandle)
        {
            try
            {
                // Each cell write goes through Invoke when off the UI thread; the status text
                // moves from 更新中 to 失败, 完成 or 超时.
                if (this.InvokeRequired)
                {
                    Invoke(new ThreadStart(() => gvKeywords.SetRowCellValue(rowHandle, UpdatekeyRank, "更新中")));
                }
                else
                {
                    gvKeywords.SetRowCellValue(rowHandle, UpdatekeyRank, "更新中");
                }
                Baidu bBll = new Baidu();
                // Unlike the batch check in processor_Process, this one uses the keyword's full URL, its
                // own KeywordClass and its page title.
                Model.Client.KeywordRankInfo rankinfo = bBll.GetRankInfo(keyModel.Keyword, keyModel.FullUrl, keyModel.KeywordClass, keyModel.PageTitle);

                if (rankinfo == null)
                {
                    if (this.InvokeRequired)
                    {
                        Invoke(new ThreadStart(() => gvKeywords.SetRowCellValue(rowHandle, UpdatekeyRank, "失败")));
                    }
                    else
                    {
                        gvKeywords.SetRowCellValue(rowHandle, UpdatekeyRank, "失败");
                    }
                    return;
                }
                // The record sent to the server carries the new rank, link and IncludeNum from the
                // check, plus the root URL and prefix split from FullUrl.
                List<send_keywords.Model> list = new List<send_keywords.Model>();
                list.Add(new send_keywords.Model()
                {
                    Keywords = keyModel.Keyword,
                    LinkUrl = rankinfo.LinkUrl,
                    Ranking = rankinfo.Rank,
                    SearchEngine = searchEngine,
                    Url = RequestPlus.GetRootUrl(keyModel.FullUrl),
                    Title = keyModel.PageTitle,
                    UrlPrefix = RequestPlus.GetUrlPrefix(keyModel.FullUrl),
                    IncludeNum = rankinfo.IncludeNum,
                    KeywordType = keyModel.KeywordClass,
                    PageTitle = keyModel.PageTitle,
                    KeywordID = keyModel.KeywordID.ToString()
                });
                // The old rank is read before the grid write, because setting the CurrentRanking
                // cell updates the bound model.
                int oldKeyRank = keyModel.CurrentRanking;
                if (this.InvokeRequired)
                {
                    Invoke(new ThreadStart(() =>
                    {
                        gvKeywords.SetRowCellValue(rowHandle, UpdatekeyRank, "完成");
                        gvKeywords.SetRowCellValue(rowHandle, CurrentRanking, rankinfo.Rank);
                    }));
                }
                else
                {
                    gvKeywords.SetRowCellValue(rowHandle, UpdatekeyRank, "完成");
                    gvKeywords.SetRowCellValue(rowHandle, CurrentRanking, rankinfo.Rank);
                }
                // When the rank has not changed, nothing is sent to the server.
                if (oldKeyRank == rankinfo.Rank) return;

                Keywords keyWordBll = new Keywords();
                send_keywords.Get get = keyWordBll.UpdateKeywordsRank(BaseConfig.UserInfo, list, this._url, cbSearchEngeer.SelectedItem.ToString());
                // A null reply marks the row 超时; the grid already shows the new rank either way.
                if (get == null)
                {
                    if (this.InvokeRequired)
                    {
                        Invoke(new ThreadStart(() => gvKeywords.SetRowCellValue(rowHandle, UpdatekeyRank, "超时")));
                    }
                    else
                    {
                        gvKeywords.SetRowCellValue(rowHandle, UpdatekeyRank, "超时");
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                if (NetWorkErrorMessage("更新单条关键词错误:", ex))
                    return;
                throw;
            }
        }

        /// <summary>
        /// 关键词类型改变正在改变查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxKeywordType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In 案例查询 mode the status box is ignored.
            if (KeywordsType == Common.KeywordsType.案例查询) return;
            string selectedText = this.cbxKeywordType.EditValue.ToString();
            // The box text maps one-to-one onto KeywordsType; unmatched text keeps the current
            // type.
            switch (selectedText)
            {
                case "正在优化":
                    this.KeywordsType = Common.KeywordsType.正在优化;
                    ShowToolTip(cbxKeywordType, "正在优化");
                    break;
                case "停止优化":
                    this.KeywordsType = Common.KeywordsType.停止优化;
                    ShowToolTip(cbxKeywordType, "停止优化");
                    break;
                case "已经删除":
                    this.KeywordsType = Common.KeywordsType.已经删除;
                    ShowToolTip(cbxKeywordType, "已经删除");
                    break;
                case "全部状态":
                    this.KeywordsType = Common.KeywordsType.全部状态;
                    ShowToolTip(cbxKeywordType, "全部状态");
                    break;
            }
            // Arguments go engine first, then URL. The reload is asynchronous, so the RestScore
            // below still sees the old rows.
            SelectedLoadingKeywords(_searchEngineer, _url);
            RestScore();
            this.dgvTasking.Focus();
        }

        /// <summary>
        /// 处理排名时间和状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvKeywords_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.RowHandle < 0)
            {
                return;
            }
            get_keywords.Model model = this.gvKeywords.GetRow(e.RowHandle) as get_keywords.Model;
            if (model == null) return;
            // IsOptimization is unbound, so its image is supplied here row by row; a status other
            // than the three listed leaves the cell empty.
            if (e.Column == IsOptimization)
            {
                if (model.KeywordType == Common.KeywordsType.正在优化)
                {
                    e.Value = BLL.Properties.Resources.ok;
                }
                if (model.KeywordType == Common.KeywordsType.停止优化)
                {
                    e.Value = BLL.Properties.Resources.no;
                }
                if (model.KeywordType == Common.KeywordsType.已经删除)
                {
                    e.Value = BLL.Properties.Resources.delete;
                }
            }

            if (e.Column == KeywordClass)
            {
                // KeywordClass 0 shows 普通 and any other value 独立; gvKeywords_RowCellStyle matches
                // on that text to colour the cell.
                e.Value = (model.KeywordClass == 0) ? "普通" : "独立";
            }
        }

        /// <summary>
        /// 鼠标移动时提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvKeywords_MouseMove(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = gvKeywords.CalcHitInfo(e.X, e.Y);
            if (gvKeywords.RowCount < 0)
            {
                return;
            }
            // Tooltips appear only over the status, keyword and update-rank columns; elsewhere the
            // hint is hidden.
            if (hi.Column == IsOptimization || hi.Column == Keyword || hi.Column == UpdatekeyRank)
            {
                ToolTipControllerShowEventArgs args = new ToolTipControllerShowEventArgs();
                args.AllowHtmlText = DefaultBoolean.True;
                args.Title = "<b>提示</b>";
                args.ToolTip = "";
                args.ShowBeak = true;
                args.Rounded = true;
                args.RoundRadius = 7;
                args.ToolTipType = ToolTipType.Standard;
                args.IconType = ToolTipIconType.Information;
                args.IconSize = ToolTipIconSize.Large;

                get_keywords.Model model = gvKeywords.GetRow(hi.RowHandle) as get_keywords.Model;
                if (model == null) return;
                if (hi.Column == Keyword)
                {
                    // Without both dates the tooltip shows only keyword and title. With them it
                    // adds start and current rank, the date range, KeywordClass as {4} and FullUrl
                    // as {5}.
                    if (model.ScoreEndTime == null || model.ScoreStartTime == null)
                    {
                        args.ToolTip =
                       string.Format("关  键 词：<color=red>{0}</color><br>网站标题：<color=green>{1}</color>", model.Keyword,
                           model.PageTitle);
                    }
                    else
                    {
                        args.ToolTip =
                        string.Format("{4}：<color=red>{0}</color><br>开始排名：{6}<br>现在排名：{7}<br>优化时间：{2}~{3}<br>网站标题：<color=green>{1}</color><br>{5}",
                         model.Keyword,
                         model.PageTitle,
                         model.ScoreStartTime.Value.ToShortDateString(),
                         model.ScoreEndTime.Value.ToShortDateString(),
                         model.KeywordClass,
                         model.FullUrl,
                         model.StartRanking,
                         model.CurrentRanking);
                    }
                }
                else if (hi.Column == UpdatekeyRank)
                {
                    args.ToolTip = string.Format("更新<color=red>{0}</color>关键词排名<br><color=blue>推荐每天ADSL重新拨号后登陆软件<br></color><color=green>可以加速更新排名和提升优化效果</color>", model.Keyword);
                }
                else
                {
                    switch (model.KeywordType)
                    {
                        case Common.KeywordsType.正在优化:
                            args.ToolTip = string.Format("<color=red>{0}</color><br>正在优化中", model.Keyword);
                            break;
                        case Common.KeywordsType.停止优化:
                            args.ToolTip = string.Format("<color=red>{0}</color><br>已停止优化", model.Keyword);
                            break;
                        case Common.KeywordsType.已经删除:
                            args.ToolTip = string.Format("<color=red>{0}</color><br>已经删除", model.Keyword);
                            break;
                        default:
                            this.toolTipController1.HideHint();
                            break;
                    }
                }
                this.toolTipController1.ShowHint(args);
            }
            else
            {
                this.toolTipController1.HideHint();
            }
        }

        /// <summary>
        /// 全角数字变为半角
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The typed character is converted by FullCodeToHalfCode, then passed on through this
            // control's own OnKeyPress.
            e.KeyChar = e.KeyChar.FullCodeToHalfCode();
            this.OnKeyPress(e);
        }

        /// <summary>
        /// Colours only 快照 cells reading 独立 green; that text comes from
        /// gvKeywords_CustomUnboundColumnData.
        /// </summary>
        private void gvKeywords_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.RowHandle < 0) return;
            if (e.Column == null || e.CellValue == null) return;
            if (e.Column != KeywordClass) return;
            if (e.CellValue.ToString() == "独立")
            {
                e.Appearance.ForeColor = Color.Green;
            }
        }

        /// <summary>
        /// 自定义列排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvKeywords_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            try
            {
                // Only the status column sorts by model.IsOptimization, looking rows up by
                // list-source index in the grid's data list.
                if (e.Column.Name == "IsOptimization")
                {
                    get_keywords.Model model1 = (gvKeywords.DataSource as List<get_keywords.Model>)[e.ListSourceRowIndex1];
                    get_keywords.Model model2 = (gvKeywords.DataSource as List<get_keywords.Model>)[e.ListSourceRowIndex2];
                    // Handled is set only after both rows are found, so a failed lookup leaves the
                    // grid's default comparison, and the empty catch swallows the error.
                    e.Handled = true;
                    e.Result = Comparer.Default.Compare(model1.IsOptimization, model2.IsOptimization);
                }
            }
            catch { }
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The component container owns bs_keywords and toolTipController1, so disposing it
            // releases both.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cbxKeywordType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbFullUrl = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbKeyRanks = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbSearchEngeer = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tbxIndex = new DevExpress.XtraEditors.TextEdit();
            this.btnIndex = new DevExpress.XtraEditors.SimpleButton();
            this.pb_updatekey = new System.Windows.Forms.ProgressBar();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnStop = new DevExpress.XtraEditors.SimpleButton();
            this.cbCheckAll = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cbRate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.btnTask = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddTime = new DevExpress.XtraEditors.SimpleButton();
            this.lbScores = new DevExpress.XtraEditors.LabelControl();
            this.tbDays = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.Button2 = new DevExpress.XtraEditors.SimpleButton();
            this.dgvTasking = new DevExpress.XtraGrid.GridControl();
            this.bs_keywords = new System.Windows.Forms.BindingSource(this.components);
            this.gvKeywords = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.IsSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.Keyword = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.KeywordClass = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UpdatekeyRank = new DevExpress.XtraGrid.Columns.GridColumn();
            this.item_link_updateKeyRank = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.Rate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StartRanking = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CurrentRanking = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CurrentNum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TotalNum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IsOptimization = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.ScoreStartTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ScoreEndTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.pcLeft = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxKeywordType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFullUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbKeyRanks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSearchEngeer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCheckAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTasking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_keywords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKeywords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_link_updateKeyRank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.cbxKeywordType);
            this.panelControl1.Controls.Add(this.cbFullUrl);
            this.panelControl1.Controls.Add(this.cbKeyRanks);
            this.panelControl1.Controls.Add(this.cbSearchEngeer);
            this.panelControl1.Controls.Add(this.tbxIndex);
            this.panelControl1.Controls.Add(this.btnIndex);
            this.panelControl1.Controls.Add(this.pb_updatekey);
            this.panelControl1.Location = new System.Drawing.Point(224, 12);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(865, 45);
            this.panelControl1.TabIndex = 0;
            // 
            // cbxKeywordType
            // 
            this.cbxKeywordType.EditValue = "全部状态";
            this.cbxKeywordType.Location = new System.Drawing.Point(289, 6);
            this.cbxKeywordType.Name = "cbxKeywordType";
            this.cbxKeywordType.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.cbxKeywordType.Properties.Appearance.Options.UseForeColor = true;
            this.cbxKeywordType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxKeywordType.Properties.Items.AddRange(new object[] {
            "全部状态",
            "正在优化",
            "停止优化",
            "已经删除"});
            this.cbxKeywordType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxKeywordType.Size = new System.Drawing.Size(76, 21);
            this.cbxKeywordType.TabIndex = 76;
            this.cbxKeywordType.SelectedIndexChanged += new System.EventHandler(this.cbxKeywordType_SelectedIndexChanged);
            // 
            // cbFullUrl
            // 
            this.cbFullUrl.EditValue = "子域名";
            this.cbFullUrl.Location = new System.Drawing.Point(151, 6);
            this.cbFullUrl.Name = "cbFullUrl";
            this.cbFullUrl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbFullUrl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbFullUrl.Size = new System.Drawing.Size(132, 21);
            this.cbFullUrl.TabIndex = 73;
            this.cbFullUrl.SelectedIndexChanged += new System.EventHandler(this.cbFullUrl_SelectedIndexChanged);
            // 
            // cbKeyRanks
            // 
            this.cbKeyRanks.EditValue = "排名区间";
            this.cbKeyRanks.Location = new System.Drawing.Point(66, 6);
            this.cbKeyRanks.Name = "cbKeyRanks";
            this.cbKeyRanks.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbKeyRanks.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbKeyRanks.Size = new System.Drawing.Size(79, 21);
            this.cbKeyRanks.TabIndex = 72;
            this.cbKeyRanks.SelectedIndexChanged += new System.EventHandler(this.cbKeyRanks_SelectedIndexChanged);
            // 
            // cbSearchEngeer
            // 
            this.cbSearchEngeer.EditValue = "百度";
            this.cbSearchEngeer.Location = new System.Drawing.Point(12, 6);
            this.cbSearchEngeer.Name = "cbSearchEngeer";
            this.cbSearchEngeer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSearchEngeer.Properties.Items.AddRange(new object[] {
            "百度"});
            this.cbSearchEngeer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSearchEngeer.Size = new System.Drawing.Size(48, 21);
            this.cbSearchEngeer.TabIndex = 71;
            this.cbSearchEngeer.SelectedIndexChanged += new System.EventHandler(this.cbSearchEngeer_SelectedIndexChanged);
            // 
            // tbxIndex
            // 
            this.tbxIndex.EditValue = "请输入关键词";
            this.tbxIndex.Location = new System.Drawing.Point(371, 6);
            this.tbxIndex.Name = "tbxIndex";
            this.tbxIndex.Properties.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            this.tbxIndex.Properties.Appearance.Options.UseForeColor = true;
            this.tbxIndex.Size = new System.Drawing.Size(141, 21);
            this.tbxIndex.TabIndex = 74;
            this.tbxIndex.Click += new System.EventHandler(this.tbxIndex_Click);
            // 
            // btnIndex
            // 
            this.btnIndex.Location = new System.Drawing.Point(518, 5);
            this.btnIndex.Name = "btnIndex";
            this.btnIndex.Size = new System.Drawing.Size(75, 23);
            this.btnIndex.TabIndex = 75;
            this.btnIndex.Text = "检索";
            this.btnIndex.Click += new System.EventHandler(this.btnIndex_Click);
            // 
            // pb_updatekey
            // 
            this.pb_updatekey.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pb_updatekey.Location = new System.Drawing.Point(2, 32);
            this.pb_updatekey.Name = "pb_updatekey";
            this.pb_updatekey.Size = new System.Drawing.Size(861, 11);
            this.pb_updatekey.Step = 1;
            this.pb_updatekey.TabIndex = 4;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnStop);
            this.panelControl2.Controls.Add(this.cbCheckAll);
            this.panelControl2.Controls.Add(this.labelControl2);
            this.panelControl2.Controls.Add(this.cbRate);
            this.panelControl2.Controls.Add(this.btnRefresh);
            this.panelControl2.Controls.Add(this.btnDel);
            this.panelControl2.Controls.Add(this.btnTask);
            this.panelControl2.Controls.Add(this.btnAddTime);
            this.panelControl2.Controls.Add(this.lbScores);
            this.panelControl2.Controls.Add(this.tbDays);
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Controls.Add(this.Button2);
            this.panelControl2.Location = new System.Drawing.Point(224, 383);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(865, 36);
            this.panelControl2.TabIndex = 1;
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(569, 6);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(53, 23);
            this.btnStop.TabIndex = 12;
            this.btnStop.Text = "停止";
            this.btnStop.Click += new System.EventHandler(this.btnAddTime_Click);
            // 
            // cbCheckAll
            // 
            this.cbCheckAll.Location = new System.Drawing.Point(10, 8);
            this.cbCheckAll.Name = "cbCheckAll";
            this.cbCheckAll.Properties.Caption = "全选";
            this.cbCheckAll.Size = new System.Drawing.Size(50, 19);
            this.cbCheckAll.TabIndex = 0;
            this.cbCheckAll.CheckedChanged += new System.EventHandler(this.cbCheckAll_CheckedChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(260, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 14);
            this.labelControl2.TabIndex = 11;
            this.labelControl2.Text = "倍率：";
            // 
            // cbRate
            // 
            this.cbRate.EditValue = "1";
            this.cbRate.Location = new System.Drawing.Point(302, 7);
            this.cbRate.Name = "cbRate";
            this.cbRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRate.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cbRate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbRate.Size = new System.Drawing.Size(39, 21);
            this.cbRate.TabIndex = 10;
            this.cbRate.SelectedIndexChanged += new System.EventHandler(this.cbRate_SelectedIndexChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(687, 6);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(53, 23);
            this.btnRefresh.TabIndex = 9;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(628, 6);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(53, 23);
            this.btnDel.TabIndex = 8;
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnTask
            // 
            this.btnTask.Location = new System.Drawing.Point(510, 6);
            this.btnTask.Name = "btnTask";
            this.btnTask.Size = new System.Drawing.Size(53, 23);
            this.btnTask.TabIndex = 7;
            this.btnTask.Text = "优化";
            this.btnTask.Click += new System.EventHandler(this.btnAddTime_Click);
            // 
            // btnAddTime
            // 
            this.btnAddTime.Location = new System.Drawing.Point(451, 6);
            this.btnAddTime.Name = "btnAddTime";
            this.btnAddTime.Size = new System.Drawing.Size(53, 23);
            this.btnAddTime.TabIndex = 6;
            this.btnAddTime.Text = "续期";
            this.btnAddTime.Click += new System.EventHandler(this.btnAddTime_Click);
            // 
            // lbScores
            // 
            this.lbScores.Location = new System.Drawing.Point(347, 10);
            this.lbScores.Name = "lbScores";
            this.lbScores.Size = new System.Drawing.Size(67, 14);
            this.lbScores.TabIndex = 5;
            this.lbScores.Text = "所需积分：0";
            // 
            // tbDays
            // 
            this.tbDays.EditValue = "1";
            this.tbDays.Location = new System.Drawing.Point(208, 7);
            this.tbDays.Name = "tbDays";
            this.tbDays.Properties.Mask.EditMask = "[1-9]\\d{0,2}";
            this.tbDays.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tbDays.Properties.Mask.ShowPlaceHolders = false;
            this.tbDays.Size = new System.Drawing.Size(46, 21);
            this.tbDays.TabIndex = 3;
            this.tbDays.EditValueChanged += new System.EventHandler(this.tbDays_EditValueChanged);
            this.tbDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDays_KeyPress);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(166, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "天数：";
            // 
            // Button2
            // 
            this.Button2.Location = new System.Drawing.Point(66, 6);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(94, 23);
            this.Button2.TabIndex = 1;
            this.Button2.Text = "导出选中关键词";
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            // 
            // dgvTasking
            // 
            this.dgvTasking.DataSource = this.bs_keywords;
            this.dgvTasking.Location = new System.Drawing.Point(224, 61);
            this.dgvTasking.MainView = this.gvKeywords;
            this.dgvTasking.Name = "dgvTasking";
            this.dgvTasking.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemHyperLinkEdit1,
            this.repositoryItemPictureEdit1,
            this.item_link_updateKeyRank});
            this.dgvTasking.Size = new System.Drawing.Size(865, 318);
            this.dgvTasking.TabIndex = 2;
            this.dgvTasking.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvKeywords});
            // 
            // gvKeywords
            // 
            this.gvKeywords.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.IsSelected,
            this.Keyword,
            this.KeywordClass,
            this.UpdatekeyRank,
            this.Rate,
            this.StartRanking,
            this.CurrentRanking,
            this.CurrentNum,
            this.TotalNum,
            this.IsOptimization,
            this.ScoreStartTime,
            this.ScoreEndTime});
            this.gvKeywords.GridControl = this.dgvTasking;
            this.gvKeywords.IndicatorWidth = 40;
            this.gvKeywords.Name = "gvKeywords";
            this.gvKeywords.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvKeywords.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvKeywords.OptionsCustomization.AllowFilter = false;
            this.gvKeywords.OptionsMenu.EnableColumnMenu = false;
            this.gvKeywords.OptionsSelection.MultiSelect = true;
            this.gvKeywords.OptionsView.EnableAppearanceEvenRow = true;
            this.gvKeywords.OptionsView.EnableAppearanceOddRow = true;
            this.gvKeywords.OptionsView.ShowGroupPanel = false;
            this.gvKeywords.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvKeywords_RowCellClick);
            this.gvKeywords.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gvKeywords_CustomDrawRowIndicator);
            this.gvKeywords.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvKeywords_RowCellStyle);
            this.gvKeywords.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gvKeywords_CustomColumnSort);
            this.gvKeywords.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvKeywords_CustomUnboundColumnData);
            this.gvKeywords.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gvKeywords_MouseMove);
            // 
            // IsSelected
            // 
            this.IsSelected.AppearanceHeader.Options.UseTextOptions = true;
            this.IsSelected.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IsSelected.Caption = "选择";
            this.IsSelected.ColumnEdit = this.repositoryItemCheckEdit1;
            this.IsSelected.FieldName = "IsSelected";
            this.IsSelected.MaxWidth = 30;
            this.IsSelected.MinWidth = 40;
            this.IsSelected.Name = "IsSelected";
            this.IsSelected.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.IsSelected.Visible = true;
            this.IsSelected.VisibleIndex = 0;
            this.IsSelected.Width = 40;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.CheckStateChanged += new System.EventHandler(this.repositoryItemCheckEdit1_CheckStateChanged);
            // 
            // Keyword
            // 
            this.Keyword.AppearanceHeader.Options.UseTextOptions = true;
            this.Keyword.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Keyword.Caption = "关键词";
            this.Keyword.ColumnEdit = this.repositoryItemHyperLinkEdit1;
            this.Keyword.FieldName = "Keyword";
            this.Keyword.Name = "Keyword";
            this.Keyword.OptionsColumn.AllowEdit = false;
            this.Keyword.Visible = true;
            this.Keyword.VisibleIndex = 1;
            this.Keyword.Width = 183;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // KeywordClass
            // 
            this.KeywordClass.AppearanceCell.Options.UseTextOptions = true;
            this.KeywordClass.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KeywordClass.AppearanceHeader.Options.UseTextOptions = true;
            this.KeywordClass.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KeywordClass.Caption = "快照";
            this.KeywordClass.FieldName = "KeywordClass1";
            this.KeywordClass.Name = "KeywordClass";
            this.KeywordClass.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.KeywordClass.Visible = true;
            this.KeywordClass.VisibleIndex = 2;
            this.KeywordClass.Width = 45;
            // 
            // UpdatekeyRank
            // 
            this.UpdatekeyRank.AppearanceCell.Options.UseTextOptions = true;
            this.UpdatekeyRank.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UpdatekeyRank.Caption = "更新排名";
            this.UpdatekeyRank.ColumnEdit = this.item_link_updateKeyRank;
            this.UpdatekeyRank.FieldName = "UpdateKeyStatue";
            this.UpdatekeyRank.Name = "UpdatekeyRank";
            this.UpdatekeyRank.OptionsColumn.AllowEdit = false;
            this.UpdatekeyRank.Visible = true;
            this.UpdatekeyRank.VisibleIndex = 3;
            this.UpdatekeyRank.Width = 53;
            // 
            // item_link_updateKeyRank
            // 
            this.item_link_updateKeyRank.AutoHeight = false;
            this.item_link_updateKeyRank.Name = "item_link_updateKeyRank";
            // 
            // Rate
            // 
            this.Rate.AppearanceCell.Options.UseTextOptions = true;
            this.Rate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Rate.AppearanceHeader.Options.UseTextOptions = true;
            this.Rate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Rate.Caption = "倍率";
            this.Rate.FieldName = "Rate";
            this.Rate.MaxWidth = 50;
            this.Rate.MinWidth = 40;
            this.Rate.Name = "Rate";
            this.Rate.OptionsColumn.AllowEdit = false;
            this.Rate.Visible = true;
            this.Rate.VisibleIndex = 4;
            this.Rate.Width = 41;
            // 
            // StartRanking
            // 
            this.StartRanking.AppearanceCell.Options.UseTextOptions = true;
            this.StartRanking.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.StartRanking.AppearanceHeader.Options.UseTextOptions = true;
            this.StartRanking.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.StartRanking.Caption = "初排名";
            this.StartRanking.FieldName = "StartRanking";
            this.StartRanking.MaxWidth = 70;
            this.StartRanking.Name = "StartRanking";
            this.StartRanking.OptionsColumn.AllowEdit = false;
            this.StartRanking.Visible = true;
            this.StartRanking.VisibleIndex = 5;
            this.StartRanking.Width = 53;
            // 
            // CurrentRanking
            // 
            this.CurrentRanking.AppearanceCell.Options.UseTextOptions = true;
            this.CurrentRanking.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CurrentRanking.AppearanceHeader.Options.UseTextOptions = true;
            this.CurrentRanking.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CurrentRanking.Caption = "现排名";
            this.CurrentRanking.FieldName = "CurrentRanking";
            this.CurrentRanking.MaxWidth = 70;
            this.CurrentRanking.Name = "CurrentRanking";
            this.CurrentRanking.OptionsColumn.AllowEdit = false;
            this.CurrentRanking.Visible = true;
            this.CurrentRanking.VisibleIndex = 6;
            this.CurrentRanking.Width = 61;
            // 
            // CurrentNum
            // 
            this.CurrentNum.AppearanceCell.Options.UseTextOptions = true;
            this.CurrentNum.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CurrentNum.AppearanceHeader.Options.UseTextOptions = true;
            this.CurrentNum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CurrentNum.Caption = "今日优化";
            this.CurrentNum.FieldName = "CurrentNum";
            this.CurrentNum.MaxWidth = 70;
            this.CurrentNum.Name = "CurrentNum";
            this.CurrentNum.OptionsColumn.AllowEdit = false;
            this.CurrentNum.Visible = true;
            this.CurrentNum.VisibleIndex = 7;
            this.CurrentNum.Width = 62;
            // 
            // TotalNum
            // 
            this.TotalNum.AppearanceCell.Options.UseTextOptions = true;
            this.TotalNum.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TotalNum.AppearanceHeader.Options.UseTextOptions = true;
            this.TotalNum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TotalNum.Caption = "累计优化";
            this.TotalNum.FieldName = "TotalNum";
            this.TotalNum.MaxWidth = 70;
            this.TotalNum.Name = "TotalNum";
            this.TotalNum.OptionsColumn.AllowEdit = false;
            this.TotalNum.Visible = true;
            this.TotalNum.VisibleIndex = 8;
            this.TotalNum.Width = 62;
            // 
            // IsOptimization
            // 
            this.IsOptimization.AppearanceHeader.Options.UseTextOptions = true;
            this.IsOptimization.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IsOptimization.Caption = "状态";
            this.IsOptimization.ColumnEdit = this.repositoryItemPictureEdit1;
            this.IsOptimization.FieldName = "KeywordType1";
            this.IsOptimization.FieldNameSortGroup = "IsOptimization";
            this.IsOptimization.MaxWidth = 40;
            this.IsOptimization.MinWidth = 40;
            this.IsOptimization.Name = "IsOptimization";
            this.IsOptimization.OptionsColumn.AllowEdit = false;
            this.IsOptimization.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.IsOptimization.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.IsOptimization.Visible = true;
            this.IsOptimization.VisibleIndex = 9;
            this.IsOptimization.Width = 40;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // ScoreStartTime
            // 
            this.ScoreStartTime.AppearanceCell.Options.UseTextOptions = true;
            this.ScoreStartTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ScoreStartTime.AppearanceHeader.Options.UseTextOptions = true;
            this.ScoreStartTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ScoreStartTime.Caption = "开始日期";
            this.ScoreStartTime.DisplayFormat.FormatString = "MM-dd";
            this.ScoreStartTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ScoreStartTime.FieldName = "ScoreStartTime";
            this.ScoreStartTime.MaxWidth = 75;
            this.ScoreStartTime.Name = "ScoreStartTime";
            this.ScoreStartTime.OptionsColumn.AllowEdit = false;
            this.ScoreStartTime.Visible = true;
            this.ScoreStartTime.VisibleIndex = 10;
            this.ScoreStartTime.Width = 66;
            // 
            // ScoreEndTime
            // 
            this.ScoreEndTime.AppearanceCell.Options.UseTextOptions = true;
            this.ScoreEndTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ScoreEndTime.AppearanceHeader.Options.UseTextOptions = true;
            this.ScoreEndTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ScoreEndTime.Caption = "结束日期";
            this.ScoreEndTime.DisplayFormat.FormatString = "MM-dd";
            this.ScoreEndTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ScoreEndTime.FieldName = "ScoreEndTime";
            this.ScoreEndTime.MaxWidth = 75;
            this.ScoreEndTime.Name = "ScoreEndTime";
            this.ScoreEndTime.OptionsColumn.AllowEdit = false;
            this.ScoreEndTime.Visible = true;
            this.ScoreEndTime.VisibleIndex = 11;
            this.ScoreEndTime.Width = 60;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.panelControl2);
            this.layoutControl1.Controls.Add(this.dgvTasking);
            this.layoutControl1.Controls.Add(this.panelControl1);
            this.layoutControl1.Controls.Add(this.pcLeft);
            this.layoutControl1.Location = new System.Drawing.Point(3, 38);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(265, 224, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1101, 431);
            this.layoutControl1.TabIndex = 3;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // pcLeft
            // 
            this.pcLeft.Location = new System.Drawing.Point(12, 12);
            this.pcLeft.Name = "pcLeft";
            this.pcLeft.Size = new System.Drawing.Size(203, 407);
            this.pcLeft.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem5,
            this.splitterItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1101, 431);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "Root";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.pcLeft;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(207, 411);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.panelControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(212, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(0, 49);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(104, 49);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(869, 49);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.dgvTasking;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(212, 49);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(869, 322);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.panelControl2;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(212, 371);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(104, 40);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(869, 40);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(207, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(5, 411);
            // 
            // ucKeywordsManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ucKeywordsManage";
            this.Size = new System.Drawing.Size(1172, 463);
            this.Load += new System.EventHandler(this.ucKeywordsManage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbxKeywordType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFullUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbKeyRanks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSearchEngeer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCheckAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTasking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_keywords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKeywords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_link_updateKeyRank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnIndex;
        private DevExpress.XtraEditors.TextEdit tbxIndex;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        /// <summary>
        /// The RegEx mask [1-9]\d{0,2} limits typing to 1-999; tbDays_EditValueChanged and
        /// btnAddTime_Click check the text again.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit tbDays;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton Button2;
        private DevExpress.XtraEditors.CheckEdit cbCheckAll;
        /// <summary>
        /// The designer binds this grid to bs_keywords, but Button2_Click rebinds it directly to
        /// lists.
        /// </summary>
        private DevExpress.XtraGrid.GridControl dgvTasking;
        private DevExpress.XtraGrid.Views.Grid.GridView gvKeywords;
        private DevExpress.XtraEditors.LabelControl lbScores;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private DevExpress.XtraEditors.SimpleButton btnTask;
        private DevExpress.XtraEditors.SimpleButton btnAddTime;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private DevExpress.XtraGrid.Columns.GridColumn IsSelected;
        private DevExpress.XtraGrid.Columns.GridColumn Keyword;
        private DevExpress.XtraGrid.Columns.GridColumn Rate;
        private DevExpress.XtraGrid.Columns.GridColumn StartRanking;
        private DevExpress.XtraGrid.Columns.GridColumn CurrentRanking;
        private DevExpress.XtraGrid.Columns.GridColumn CurrentNum;
        private DevExpress.XtraGrid.Columns.GridColumn TotalNum;
        /// <summary>
        /// Unbound column with FieldName KeywordType1 showing an image, sorted through
        /// FieldNameSortGroup IsOptimization and gvKeywords_CustomColumnSort.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn IsOptimization;
        private DevExpress.XtraGrid.Columns.GridColumn ScoreStartTime;
        private DevExpress.XtraGrid.Columns.GridColumn ScoreEndTime;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.ComboBoxEdit cbSearchEngeer;
        private DevExpress.XtraEditors.ComboBoxEdit cbKeyRanks;
        private DevExpress.XtraEditors.ComboBoxEdit cbFullUrl;
        /// <summary>
        /// Offers 1 to 10 as strings; Convert.ToInt32 turns the selected item into the rate.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbRate;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.PanelControl pcLeft;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraEditors.ComboBoxEdit cbxKeywordType;
        private DevExpress.XtraEditors.SimpleButton btnStop;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        /// <summary>
        /// DataSource is swapped between _keywordsList and filtered lists; RestScore and
        /// cbCheckAll_CheckedChanged cast it back to List&lt;get_keywords.Model&gt;.
        /// </summary>
        private System.Windows.Forms.BindingSource bs_keywords;
        /// <summary>
        /// Bound to UpdateKeyStatue; holds the status text that UpdateKeyRank writes.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn UpdatekeyRank;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit item_link_updateKeyRank;
        /// <summary>
        /// Unbound string column with FieldName KeywordClass1; its text is filled in by
        /// gvKeywords_CustomUnboundColumnData.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn KeywordClass;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        /// <summary>
        /// Step is 1: processor_Started sets Maximum to the keyword count, and processor_Process steps once for
        /// each finished check.
        /// </summary>
        private System.Windows.Forms.ProgressBar pb_updatekey;
        /// <summary>
        /// Shows the hints built in gvKeywords_MouseMove.
        /// </summary>
        DevExpress.Utils.ToolTipController toolTipController1;

    }
}
