// Stand-in for DevExpress WinForms editors (DevExpress.XtraEditors and its Controls, Mask and
// Repository parts), written from the calls in BLL/src/BLL/Client and built on System.Windows.Forms.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }
    public enum BorderStyles { Default, NoBorder, Simple }
    public enum PictureSizeMode { Clip, Stretch, Zoom }
    public enum TextEditStyles { Standard, DisableTextEditor }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption)
        {
            FieldName = fieldName;
            Caption = caption;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, RegEx }

    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
        /// <summary>
        /// ShowPlaceHolders is stored but never read here; DevExpress shows placeholders for a mask
        /// when it is true.
        /// </summary>
        public bool ShowPlaceHolders { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of an editor (its Properties) or of a grid column's editor.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        AppearanceObject appearance;
        internal Control Owner;
        internal Action Changed;

        protected void OnChanged() { Changed?.Invoke(); }

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance => appearance ?? (appearance = new AppearanceObject(Owner));
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;

        public ItemCollection<EditorButton> Buttons { get; } = new ItemCollection<EditorButton>();
        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; OnChanged(); }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Items.Changed = OnChanged; }
        public ItemCollection<object> Items { get; } = new ItemCollection<object>();
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        object dataSource;
        string valueMember, displayMember, nullText;

        /// <summary>
        /// Columns are stored but not shown here. The drop-down is a single list of DisplayMember
        /// texts, whereas DevExpress shows a grid with these columns and captions.
        /// </summary>
        public ItemCollection<LookUpColumnInfo> Columns { get; } = new ItemCollection<LookUpColumnInfo>();
        public object DataSource { get { return dataSource; } set { dataSource = value; OnChanged(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value; OnChanged(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value; OnChanged(); } }
        public string NullText { get { return nullText; } set { nullText = value; OnChanged(); } }

        /// <summary>Widens the drop-down list to its longest entry.</summary>
        public void BestFit() { (Owner as LookUpEdit)?.FitDropDown(); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        /// <summary>
        /// Caption reads and writes the owning CheckEdit's text. An item with no owner, such as a
        /// grid column's, gives null and ignores a new value, unlike DevExpress, which keeps the
        /// caption in the item.
        /// </summary>
        public string Caption
        {
            get { return Owner?.Text; }
            set { if (Owner != null) Owner.Text = value; }
        }

        public event EventHandler CheckStateChanged;
        internal void OnCheckStateChanged(object editor) { CheckStateChanged?.Invoke(editor, EventArgs.Empty); }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        BorderStyles borderStyle;
        PictureSizeMode sizeMode;

        public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; OnChanged(); } }
        public PictureSizeMode SizeMode { get { return sizeMode; } set { sizeMode = value; OnChanged(); } }
        /// <summary>
        /// Ignored here; in DevExpress, true shows the picture's context menu.
        /// </summary>
        public bool ShowMenu { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        /// <summary>
        /// Shows a plain WinForms MessageBox, not DevExpress's skinned dialog.
        /// </summary>
        public static DialogResult Show(string text) { return OnUi(() => MessageBox.Show(text)); }
        public static DialogResult Show(string text, string caption) { return OnUi(() => MessageBox.Show(text, caption)); }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return OnUi(() => MessageBox.Show(text, caption, buttons));
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return OnUi(() => MessageBox.Show(text, caption, buttons, icon));
        }

        /// <summary>Called from a worker thread, the box is shown on the UI thread and its answer awaited.</summary>
        static DialogResult OnUi(Func<DialogResult> show)
        {
            Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            return main != null && main.InvokeRequired ? (DialogResult)main.Invoke(show) : show();
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; }
    }

    /// <summary>A label; with AllowHtmlString it shows its text with the tags removed.</summary>
    public class LabelControl : Label
    {
        string text;
        bool allowHtmlString;

        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }

        public bool AllowHtmlString
        {
            get { return allowHtmlString; }
            set { allowHtmlString = value; Text = text; }
        }

        public new string Text
        {
            get { return text ?? base.Text; }
            // DevExpress renders supported tags such as bold and color as formatting; here they
            // are only removed, so the text shows unformatted.
            set { text = value; base.Text = allowHtmlString ? Helpers.Strip(value) : value; }
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;

        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A text box; EditValue is its text. A RegEx mask refuses keys that would break it.</summary>
    public class TextEdit : TextBox
    {
        public TextEdit() { Properties = new RepositoryItemTextEdit { Owner = this }; }

        public RepositoryItemTextEdit Properties { get; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
        }

        /// <summary>After the KeyPress handlers: applies a changed KeyChar and the mask.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char typed = e.KeyChar;
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar)) return;
            string key = e.KeyChar.ToString();
            MaskProperties mask = Properties.Mask;
            // The whole text after the key must match the pattern, so a mask such as [0-9]{3}
            // refuses the first digit. DevExpress RegEx masks accept incomplete input that can
            // still grow into a match.
            if (mask.MaskType == MaskType.RegEx && !string.IsNullOrEmpty(mask.EditMask)
                && !Regex.IsMatch(Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, key), "^(" + mask.EditMask + ")$"))
            {
                e.Handled = true;
            }
            else if (e.KeyChar != typed)
            {
                SelectedText = key;
                e.Handled = true;
            }
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit { Owner = this }; }

        public RepositoryItemCheckEdit Properties { get; }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value != null && Convert.ToBoolean(value); }
        }
    }

    public class PictureEdit : PictureBox
    {
        System.Windows.Forms.ToolTip tip;
        string toolTip, toolTipTitle;

        public PictureEdit()
        {
            Properties = new RepositoryItemPictureEdit { Owner = this };
            Properties.Changed = () =>
            {
                BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
                SizeMode = Properties.SizeMode == PictureSizeMode.Zoom ? PictureBoxSizeMode.Zoom
                    : Properties.SizeMode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal;
            };
        }

        public RepositoryItemPictureEdit Properties { get; }

        public object EditValue
        {
            get { return Image; }
            set { Image = value as Image; }
        }

        public string ToolTip { get { return toolTip; } set { toolTip = value; SetTip(); } }
        public string ToolTipTitle { get { return toolTipTitle; } set { toolTipTitle = value; SetTip(); } }
        /// <summary>
        /// Stored only; the tooltip appears without the icon DevExpress would draw.
        /// </summary>
        public ToolTipIconType ToolTipIconType { get; set; }

        void SetTip()
        {
            if (tip == null) tip = new System.Windows.Forms.ToolTip();
            tip.ToolTipTitle = toolTipTitle ?? "";
            tip.SetToolTip(this, toolTip);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && tip != null) tip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// An editor that picks its value from a drop-down list (an inner ComboBox); EditValue is the
    /// value, the list shows the entries' texts, and picking an entry sets EditValue.
    /// </summary>
    public abstract class PopupBaseEdit : Control
    {
        internal readonly ComboBox Box = new ComboBox { Dock = DockStyle.Fill };
        object editValue;
        bool sync;

        protected PopupBaseEdit()
        {
            Controls.Add(Box);
            Box.SelectedIndexChanged += (s, e) =>
            {
                if (!sync && Box.SelectedIndex >= 0) EditValue = ValueAt(Box.SelectedIndex);
            };
            Box.TextChanged += (s, e) =>
            {
                if (!sync && Typing) EditValue = Box.Text;
            };
            Box.KeyPress += (s, e) => e.Handled = !Typing && !char.IsControl(e.KeyChar);
        }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                int oldIndex = Index;
                editValue = value;
                ShowValue();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
                if (oldIndex != Index) OnIndexChanged();
            }
        }

        protected abstract int Count { get; }
        protected abstract int Index { get; }
        protected abstract object ValueAt(int index);
        protected abstract string TextAt(int index);
        protected virtual string EmptyText => Convert.ToString(editValue);
        protected virtual bool Typing => false;
        protected virtual void OnIndexChanged() { }

        /// <summary>Refills the list after the items or the data source changed.</summary>
        internal void RefreshItems()
        {
            sync = true;
            try
            {
                Box.Items.Clear();
                for (int i = 0; i < Count; i++) Box.Items.Add(TextAt(i) ?? "");
            }
            finally { sync = false; }
            ShowValue();
        }

        void ShowValue()
        {
            sync = true;
            try
            {
                int index = Index;
                if (index < Box.Items.Count && Box.SelectedIndex != index) Box.SelectedIndex = index;
                if (index < 0 && Box.Text != EmptyText) Box.Text = EmptyText;
            }
            finally { sync = false; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Box.Focus();
        }
    }

    /// <summary>Lists Properties.Items; EditValue is the picked item (or typed text).</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox { Owner = this };
            Properties.Changed = RefreshItems;
        }

        public RepositoryItemComboBox Properties { get; }
        public event EventHandler SelectedIndexChanged;

        public object SelectedItem
        {
            get { return Index >= 0 ? Properties.Items[Index] : null; }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return Convert.ToString(EditValue); }
            set { EditValue = value; }
        }

        protected override int Count => Properties.Items.Count;
        protected override int Index => Properties == null ? -1 : Properties.Items.IndexOf(EditValue);
        protected override object ValueAt(int index) { return Properties.Items[index]; }
        protected override string TextAt(int index) { return Convert.ToString(Properties.Items[index]); }
        protected override bool Typing => Properties != null && Properties.TextEditStyle != TextEditStyles.DisableTextEditor;
        protected override void OnIndexChanged() { SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>
    /// Lists the rows of Properties.DataSource by DisplayMember; EditValue is the ValueMember of the
    /// picked row, ItemIndex its position and Text its display text.
    /// </summary>
    public class LookUpEdit : PopupBaseEdit
    {
        public LookUpEdit()
        {
            Properties = new RepositoryItemLookUpEdit { Owner = this };
            Properties.Changed = RefreshItems;
        }

        public RepositoryItemLookUpEdit Properties { get; }
        public int ItemIndex => Index;

        public override string Text
        {
            get { int index = Index; return index >= 0 ? TextAt(index) : ""; }
            set { base.Text = value; }
        }

        IList Rows => Helpers.List(Properties.DataSource);

        protected override int Count => Rows.Count;
        protected override string EmptyText => Properties.NullText ?? "";

        protected override int Index
        {
            get
            {
                object value = EditValue;
                if (Properties == null || value == null) return -1;
                IList rows = Rows;
                for (int i = 0; i < rows.Count; i++)
                {
                    object rowValue = ValueAt(i);
                    if (rowValue != null && (rowValue.Equals(value) || rowValue.ToString() == value.ToString())) return i;
                }
                return -1;
            }
        }

        protected override object ValueAt(int index)
        {
            object row = Rows[index];
            return string.IsNullOrEmpty(Properties.ValueMember) ? row : Helpers.Field(row, Properties.ValueMember);
        }

        protected override string TextAt(int index)
        {
            object row = Rows[index];
            return Convert.ToString(string.IsNullOrEmpty(Properties.DisplayMember) ? row : Helpers.Field(row, Properties.DisplayMember));
        }

        internal void FitDropDown()
        {
            int width = Math.Max(Width, 1);
            foreach (object item in Box.Items) width = Math.Max(width, TextRenderer.MeasureText(item.ToString(), Font).Width + 24);
            Box.DropDownWidth = width;
        }
    }
}
