/*
 * 客户端界面的基础部件：面板基类、窗体基类、加载提示和后台线程。
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace BaseControl
{
    /// <summary>
    /// 所有面板的基类
    /// </summary>
    public class ControlBase : UserControl
    {
        /// <summary>
        /// 在控件的线程上执行
        /// </summary>
        protected void InvokeVoid(Action action)
        {
            // Invoke is synchronous, so the caller waits until the action finishes on the UI
            // thread.
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}

namespace BLL.Tools
{
    /// <summary>
    /// 弹出窗口的基类
    /// </summary>
    public class BaseForm : Form
    {
    }
}

namespace BLL.Client
{
    /// <summary>
    /// 窗体上的加载提示。每个窗体一个，任何线程都可调用；HideLoading可用另一个实例去掉。
    /// </summary>
    public class Loading
    {
        /// <summary>
        /// Static and keyed by form, so there is one label per form shared by all instances. This
        /// is why HideLoading works from a different instance. The dictionary is only touched
        /// inside actions run on the form's thread.
        /// </summary>
        private static readonly Dictionary<Form, Label> _labels = new Dictionary<Form, Label>();
        /// <summary>
        /// Remembered for SetText. If SetText is called before ShowLoading, this is null and OnForm
        /// does nothing.
        /// </summary>
        private Form _form;

        private static void OnForm(Form form, Action action)
        {
            // Calls on a null or disposed form, or one whose handle doesn't exist yet, are dropped
            // rather than queued.
            if (form == null || form.IsDisposed || !form.IsHandleCreated)
            {
                return;
            }
            if (form.InvokeRequired)
            {
                // BeginInvoke doesn't block the calling worker thread. Posted actions still run in
                // order.
                form.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        public void ShowLoading(Form form)
        {
            _form = form;
            OnForm(form, () =>
            {
                Label label;
                if (!_labels.TryGetValue(form, out label))
                {
                    // Created only on the first show for a form; later shows reuse it.
                    label = new Label { AutoSize = false, Size = new Size(240, 40), BackColor = Color.LightYellow, BorderStyle = BorderStyle.FixedSingle, TextAlign = ContentAlignment.MiddleCenter, Name = "loading" };
                    _labels[form] = label;
                    form.Controls.Add(label);
                }
                // Re-centred on every show. For example, a 640×400 client area puts the 240×40
                // label at (200, 180).
                label.Location = new Point((form.ClientSize.Width - label.Width) / 2, (form.ClientSize.Height - label.Height) / 2);
                label.Text = "加载中...";
                label.BringToFront();
                label.Visible = true;
            });
        }

        public void SetText(string text)
        {
            Form form = _form;
            OnForm(form, () =>
            {
                Label label;
                if (_labels.TryGetValue(form, out label))
                {
                    // A Label doesn't render markup, so each line break tag becomes a space.
                    label.Text = text.Replace("<br>", " ");
                }
            });
        }

        public void HideLoading(Form form)
        {
            OnForm(form, () =>
            {
                Label label;
                if (_labels.TryGetValue(form, out label))
                {
                    // Only hidden; the label stays in the form and in the dictionary for the next
                    // show.
                    label.Visible = false;
                }
            });
        }
    }

    /// <summary>
    /// 在后台线程执行工作，End在窗体的线程上引发OnCompleted
    /// </summary>
    public class ThreadProgress
    {
        public delegate void CompletedDelegate(object sender, EventArgs e);

        public event CompletedDelegate OnCompleted;

        public void Progress(ThreadStart work)
        {
            // A background thread, so unfinished work doesn't keep the process alive after the
            // last window closes.
            new Thread(work) { IsBackground = true }.Start();
        }

        public void End(Form form, EventArgs e)
        {
            if (OnCompleted != null)
            {
                // Invoke blocks the worker until every handler has run on the form's thread. A
                // null e is replaced with EventArgs.Empty.
                form.Invoke(new ThreadStart(() => OnCompleted(this, e ?? EventArgs.Empty)));
            }
        }
    }
}
