// Stand-in for DevExpress WinForms (DevExpress.Utils, DevExpress.Data, XtraBars.Alerter, XtraTab,
// XtraLayout), written from the calls in BLL/src/BLL/Client and built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum FormatType { None, Numeric, DateTime }
    public enum ToolTipType { Default, Standard, SuperTip }
    public enum ToolTipIconType { None, Information, Hand }
    public enum ToolTipIconSize { Small, Large }

    /// <summary>A list that tells its owner when it changes.</summary>
    public class ItemCollection<T> : Collection<T>
    {
        internal Action Changed;

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items) Items.Add(item);
            Changed?.Invoke();
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    /// <summary>Colours of a control or cell; ForeColor is applied to the owning control.</summary>
    public class AppearanceObject
    {
        readonly Control owner;
        Color foreColor;

        public AppearanceObject() { }
        internal AppearanceObject(Control owner) { this.owner = owner; }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; if (owner != null) owner.ForeColor = value; }
        }
        public Color BackColor { get; set; }
        /// <summary>
        /// Options and TextOptions are never read in this stub, so UseForeColor, UseBackColor or
        /// HAlignment change nothing, unlike DevExpress, where they decide whether the colours and
        /// alignment apply.
        /// </summary>
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class AppearanceOptions
    {
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class FormatInfo
    {
        public string FormatString { get; set; }
        /// <summary>
        /// FormatType is ignored here and FormatString always becomes the cell style format in
        /// GridView's Build, whereas DevExpress does not apply the format string when FormatType is
        /// None.
        /// </summary>
        public FormatType FormatType { get; set; }
    }

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public DefaultBoolean AllowHtmlText { get; set; }
        public string Title { get; set; }
        public string ToolTip { get; set; }
        public bool ShowBeak { get; set; }
        public bool Rounded { get; set; }
        public int RoundRadius { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipIconType IconType { get; set; }
        public ToolTipIconSize IconSize { get; set; }
    }

    /// <summary>Shows a hint (title and text) in a small window that closes after AutoPopDelay.</summary>
    public class ToolTipController : Component
    {
        PopupForm hint;

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container.Add(this); }

        public int AutoPopDelay { get; set; } = 5000;

        public void ShowHint(ToolTipControllerShowEventArgs args)
        {
            ShowHint(args, Control.MousePosition + new Size(12, 16));
        }

        public void ShowHint(ToolTipControllerShowEventArgs args, Control control)
        {
            ShowHint(args, control.PointToScreen(new Point(0, control.Height)));
        }

        public void ShowHint(ToolTipControllerShowEventArgs args, Point screenPoint)
        {
            if (Helpers.PassToUi(() => ShowHint(args, screenPoint))) return;
            // HTML tags are removed rather than rendered, and ShowBeak, Rounded, RoundRadius,
            // ToolTipType and the icon settings are ignored, unlike DevExpress, which draws the
            // hint with them.
            bool html = args.AllowHtmlText == DefaultBoolean.True;
            string title = html ? Helpers.Strip(args.Title) : args.Title;
            string text = html ? Helpers.Strip(args.ToolTip) : args.ToolTip;
            if (!string.IsNullOrEmpty(title)) text = title + Environment.NewLine + text;
            if (hint == null || hint.IsDisposed) hint = new PopupForm(null);
            hint.SetText(text);
            hint.Location = screenPoint;
            hint.Popup(AutoPopDelay);
        }

        public void HideHint()
        {
            if (Helpers.PassToUi(HideHint)) return;
            if (hint != null && !hint.IsDisposed) hint.Close();
            hint = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && hint != null && !hint.IsDisposed) hint.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A small top-most window that does not take focus, shows text and closes after a delay.</summary>
    internal class PopupForm : Form
    {
        internal readonly Label Body = new Label { Dock = DockStyle.Fill, Padding = new Padding(6) };
        readonly Timer timer = new Timer();
        readonly int minWidth;

        internal PopupForm(string caption)
        {
            FormBorderStyle = caption == null ? FormBorderStyle.None : FormBorderStyle.FixedToolWindow;
            Text = caption ?? "";
            minWidth = caption == null ? 0 : 220;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = SystemColors.Info;
            Controls.Add(Body);
            timer.Tick += (s, e) => Close();
        }

        protected override bool ShowWithoutActivation => true;

        internal void SetText(string text)
        {
            Body.Text = text;
            Size size = TextRenderer.MeasureText(text ?? "", Body.Font, new Size(400, 0), TextFormatFlags.WordBreak);
            ClientSize = new Size(Math.Max(size.Width + 14, minWidth), size.Height + 14);
        }

        internal void Popup(int delay)
        {
            timer.Stop();
            if (delay > 0)
            {
                timer.Interval = delay;
                timer.Start();
            }
            if (!Visible) Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }

    internal static class Helpers
    {
        /// <summary>Removes the HTML-like tags (&lt;b&gt;, &lt;color=…&gt;), turning &lt;br&gt; into a line break.</summary>
        internal static string Strip(string text)
        {
            if (text == null) return null;
            text = Regex.Replace(text, @"<br\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase);
            return Regex.Replace(text, @"</?[a-zA-Z]+(=[^>]*)?>", "");
        }

        /// <summary>The value of the named property of a row (a list item or a DataRowView).</summary>
        internal static object Field(object row, string name)
        {
            if (row == null || string.IsNullOrEmpty(name)) return null;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(name, false);
            return property?.GetValue(row);
        }

        internal static void SetField(object row, string name, object value)
        {
            if (row == null || string.IsNullOrEmpty(name)) return;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(name, false);
            if (property == null || property.IsReadOnly) return;
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            property.SetValue(row, value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type));
        }

        /// <summary>The rows of a data source: a list, a BindingSource or a DataTable.</summary>
        internal static IList List(object source)
        {
            if (source is BindingSource binding) source = binding.List;
            if (source is IListSource listSource) source = listSource.GetList();
            return source as IList ?? new object[0];
        }

        /// <summary>Called off the UI thread, passes the action to the first open form's thread and returns true.</summary>
        internal static bool PassToUi(Action action)
        {
            Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (main == null || !main.InvokeRequired) return false;
            main.BeginInvoke(action);
            return true;
        }
    }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, String, Object }
}

namespace DevExpress.XtraBars.Alerter
{
    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

    public class AlertClickEventArgs : EventArgs { }

    public class AlertButton
    {
        public string Name { get; set; }
    }

    /// <summary>Shows alerts (caption and text) at the bottom right of the screen; clicking one raises AlertClick.</summary>
    public class AlertControl : Component
    {
        static readonly List<Form> open = new List<Form>();

        public AlertControl() { }
        public AlertControl(IContainer container) { container.Add(this); }

        public bool AllowHtmlText { get; set; }
        public int AutoFormDelay { get; set; } = 7000;
        /// <summary>
        /// Buttons are stored but never shown on an alert, unlike DevExpress, which puts them on
        /// the alert window.
        /// </summary>
        public ItemCollection<AlertButton> Buttons { get; } = new ItemCollection<AlertButton>();
        public event AlertClickEventHandler AlertClick;

        public void Show(Form owner, string caption, string text)
        {
            PopupForm form = new PopupForm((AllowHtmlText ? Helpers.Strip(caption) : caption) ?? "");
            form.SetText(AllowHtmlText ? Helpers.Strip(text) : text);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            form.Location = new Point(area.Right - form.Width, area.Bottom - form.Height * (open.Count + 1));
            form.Body.Cursor = Cursors.Hand;
            form.Body.Click += (s, e) =>
            {
                form.Close();
                AlertClick?.Invoke(this, new AlertClickEventArgs());
            };
            form.FormClosed += (s, e) => open.Remove(form);
            open.Add(form);
            form.Popup(AutoFormDelay);
        }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl
    {
        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }
    }

    public class XtraTabPage : TabPage { }
}

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left, Right, Top, Bottom;
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, Custom }

    /// <summary>Layout items only hold where their control sits; the controls keep their own bounds.</summary>
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public bool TextVisible { get; set; } = true;
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; }
    }

    public class SplitterItem : BaseLayoutItem
    {
        public bool AllowHotTrack { get; set; }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
        public ItemCollection<BaseLayoutItem> Items { get; } = new ItemCollection<BaseLayoutItem>();
        public Utils.Padding Spacing { get; set; }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    /// <summary>A panel holding the laid-out controls.</summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        /// <summary>
        /// Root is only stored: nothing here sizes or moves the controls, whereas the DevExpress
        /// LayoutControl arranges them from its item tree.
        /// </summary>
        public LayoutControlGroup Root { get; set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
