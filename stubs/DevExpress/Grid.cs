// Stand-in for the DevExpress WinForms grid (DevExpress.XtraGrid), written from the calls in
// BLL/src/BLL/Client/ucKeywordsManage.cs and built on System.Windows.Forms.DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A DataGridView that shows the rows of DataSource (a list, BindingSource or DataTable) through
    /// its MainView; the view refreshes when a bound BindingSource reports a change.
    /// </summary>
    public class GridControl : DataGridView
    {
        object dataSource;
        BaseView mainView;

        public GridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
        }

        public ItemCollection<RepositoryItem> RepositoryItems { get; } = new ItemCollection<RepositoryItem>();
        public ItemCollection<BaseView> ViewCollection { get; } = new ItemCollection<BaseView>();

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null && value.GridControl != this) value.GridControl = this;
            }
        }

        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource is IBindingList oldList) oldList.ListChanged -= OnListChanged;
                dataSource = value;
                if (value is IBindingList newList) newList.ListChanged += OnListChanged;
                mainView?.RefreshData();
            }
        }

        internal IList List => Helpers.List(dataSource);

        void OnListChanged(object sender, ListChangedEventArgs e) { mainView?.RefreshData(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public DefaultBoolean AllowSort { get; set; }
        public bool AllowEdit { get; set; } = true;
    }

    public class GridColumn
    {
        bool visible;
        int visibleIndex = -1;

        public string Name { get; set; }
        public string Caption { get; set; }
        /// <summary>The property of the row shown; unbound columns get their values from CustomUnboundColumnData.</summary>
        public string FieldName { get; set; }
        public string FieldNameSortGroup { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        /// <summary>
        /// Setting Visible leaves VisibleIndex unchanged in this stub, whereas in DevExpress
        /// showing a column also gives it a VisibleIndex and hiding it sets VisibleIndex to -1.
        /// </summary>
        public bool Visible { get { return visible; } set { visible = value; } }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; visible = value >= 0; } }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        /// <summary>
        /// MaxWidth is never applied by Build here, unlike DevExpress, which keeps the column from
        /// being widened past it.
        /// </summary>
        public int MaxWidth { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        /// <summary>
        /// AppearanceCell and AppearanceHeader are never read in this stub, so they change nothing
        /// on screen, unlike DevExpress, which styles the column's cells and header with them.
        /// </summary>
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        GridControl gridControl;
        internal bool Initializing;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value == null) return;
                Attach(value);
                if (value.MainView != this) value.MainView = this;
            }
        }

        internal virtual void Attach(GridControl grid) { }
        public virtual void RefreshData() { }
        void ISupportInitialize.BeginInit() { Initializing = true; }
        void ISupportInitialize.EndInit() { Initializing = false; RefreshData(); }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public int ListSourceRowIndex1 { get; internal set; }
        public int ListSourceRowIndex2 { get; internal set; }
        public object Value1 { get; internal set; }
        public object Value2 { get; internal set; }
        public bool Handled { get; set; }
        public int Result { get; set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; }
        public object Value { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; }
    }

    public class IndicatorObjectInfoArgs
    {
        public bool IsRowIndicator { get; internal set; }
        public string DisplayText { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class RowCellClickEventArgs : EventArgs
    {
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public object CellValue { get; internal set; }
    }

    public class RowCellStyleEventArgs : RowCellClickEventArgs
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public int RowHandle { get; internal set; }
        public IndicatorObjectInfoArgs Info { get; } = new IndicatorObjectInfoArgs { IsRowIndicator = true };
    }

    public class ViewOptions
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool AllowFilter { get; set; } = true;
        public bool EnableColumnMenu { get; set; } = true;
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }

    /// <summary>
    /// Shows the grid control's rows in its columns. A row handle is the row's place on screen;
    /// clicking a column header sorts by it (CustomColumnSort may decide the order).
    /// </summary>
    public class GridView : BaseView
    {
        int[] order = new int[0];
        GridColumn sortColumn;
        bool descending, busy, built;

        public GridView() { Columns.Changed = () => built = false; }

        public ItemCollection<GridColumn> Columns { get; } = new ItemCollection<GridColumn>();
        public int IndicatorWidth { get; set; }
        /// <summary>
        /// Of these option groups only OptionsSelection.MultiSelect is read, in Build; every other
        /// flag is stored and ignored, while in DevExpress these settings change how the view
        /// behaves and looks.
        /// </summary>
        public ViewOptions OptionsBehavior { get; } = new ViewOptions();
        public ViewOptions OptionsCustomization { get; } = new ViewOptions();
        public ViewOptions OptionsMenu { get; } = new ViewOptions();
        public ViewOptions OptionsSelection { get; } = new ViewOptions();
        public ViewOptions OptionsView { get; } = new ViewOptions();

        public event RowCellClickEventHandler RowCellClick;
        public event RowCellStyleEventHandler RowCellStyle;
        /// <summary>
        /// Raised here once per row when the data is refreshed, and only Info.DisplayText is used,
        /// as the row header's value; DevExpress raises it each time the indicator is painted and
        /// lets the handler draw it.
        /// </summary>
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event MouseEventHandler MouseMove;

        /// <summary>The bound list (the list inside a BindingSource).</summary>
        public object DataSource => GridControl?.List;
        public int RowCount => order.Length;
        public int DataRowCount => order.Length;

        internal override void Attach(GridControl grid)
        {
            grid.CellFormatting += OnCellFormatting;
            grid.CellValueChanged += OnCellValueChanged;
            grid.CellClick += OnCellClick;
            grid.ColumnHeaderMouseClick += OnHeaderClick;
            grid.MouseMove += (s, e) => MouseMove?.Invoke(this, e);
            grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewCheckBoxCell) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            // Mono toggles a check box on a click without marking the cell dirty: the click commits it
            grid.CellContentClick += (s, e) =>
            {
                if (grid.IsCurrentCellInEditMode && grid.CurrentCell is DataGridViewCheckBoxCell) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
        }

        /// <summary>Reads the bound list again and redraws every row.</summary>
        public override void RefreshData()
        {
            GridControl grid = GridControl;
            if (Initializing || grid == null) return;
            if (!built) Build(grid);
            IList list = grid.List;
            order = Enumerable.Range(0, list.Count).ToArray();
            if (sortColumn != null) Sort(list);
            bool was = busy;
            busy = true;
            try
            {
                grid.Rows.Clear();
                if (Columns.Count == 0) return;
                for (int row = 0; row < order.Length; row++)
                {
                    grid.Rows.Add(Columns.Select(column => GetRowCellValue(row, column)).ToArray());
                    RowIndicatorCustomDrawEventArgs e = new RowIndicatorCustomDrawEventArgs { RowHandle = row };
                    CustomDrawRowIndicator?.Invoke(this, e);
                    grid.Rows[row].HeaderCell.Value = e.Info.DisplayText;
                }
            }
            finally { busy = was; }
        }

        /// <summary>Commits a cell still being edited (a toggled check box) to its row.</summary>
        public void PostEditor()
        {
            GridControl grid = GridControl;
            if (!busy && grid != null && grid.IsCurrentCellDirty) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        public object GetRow(int rowHandle)
        {
            IList list = GridControl?.List;
            if (list == null || rowHandle < 0 || rowHandle >= order.Length || order[rowHandle] >= list.Count) return null;
            return list[order[rowHandle]];
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null) return null;
            if (column.UnboundType == UnboundColumnType.Bound) return Helpers.Field(row, column.FieldName);
            CustomColumnDataEventArgs e = new CustomColumnDataEventArgs { Column = column, RowHandle = rowHandle };
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }

        /// <summary>Writes the value to the row's property and shows it in the cell.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null) return;
            Helpers.SetField(row, column.FieldName, value);
            GridControl grid = GridControl;
            int index = Columns.IndexOf(column);
            if (index < 0 || index >= grid.Columns.Count || rowHandle >= grid.Rows.Count) return;
            bool was = busy;
            busy = true;
            try { grid.Rows[rowHandle].Cells[index].Value = GetRowCellValue(rowHandle, column); }
            finally { busy = was; }
        }

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            DataGridView.HitTestInfo hit = GridControl.HitTest(x, y);
            return new GridHitInfo { RowHandle = hit.RowIndex, Column = ColumnAt(hit.ColumnIndex) };
        }

        GridColumn ColumnAt(int index)
        {
            GridControl grid = GridControl;
            return index >= 0 && index < grid.Columns.Count ? grid.Columns[index].Tag as GridColumn : null;
        }

        void Build(GridControl grid)
        {
            grid.Columns.Clear();
            if (IndicatorWidth > 0) grid.RowHeadersWidth = IndicatorWidth;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            foreach (GridColumn column in Columns)
            {
                DataGridViewColumn cell = column.ColumnEdit is RepositoryItemCheckEdit ? new DataGridViewCheckBoxColumn()
                    : column.ColumnEdit is RepositoryItemPictureEdit ? new DataGridViewImageColumn()
                    : column.ColumnEdit is RepositoryItemHyperLinkEdit ? new DataGridViewLinkColumn()
                    : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                cell.Name = column.Name;
                cell.HeaderText = column.Caption;
                cell.Tag = column;
                cell.Visible = column.Visible;
                cell.MinimumWidth = Math.Max(5, column.MinWidth);
                cell.Width = Math.Max(column.Width, cell.MinimumWidth);
                cell.ReadOnly = !column.OptionsColumn.AllowEdit;
                cell.SortMode = column.OptionsColumn.AllowSort == DefaultBoolean.False ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Programmatic;
                cell.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
                if (cell is DataGridViewImageColumn) cell.DefaultCellStyle.NullValue = null;
                grid.Columns.Add(cell);
            }
            int place = 0;
            foreach (GridColumn column in Columns.OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex))
            {
                grid.Columns[Columns.IndexOf(column)].DisplayIndex = place++;
            }
            built = true;
        }

        /// <summary>Orders the rows by the sort column, stable, asking CustomColumnSort first.</summary>
        void Sort(IList list)
        {
            GridColumn column = sortColumn;
            object[] values = order.Select(i => string.IsNullOrEmpty(column.FieldNameSortGroup)
                ? GetRowCellValue(i, column) : Helpers.Field(list[i], column.FieldNameSortGroup)).ToArray();
            Comparison<int> compare = (a, b) =>
            {
                CustomColumnSortEventArgs e = new CustomColumnSortEventArgs
                {
                    Column = column, ListSourceRowIndex1 = a, ListSourceRowIndex2 = b, Value1 = values[a], Value2 = values[b]
                };
                CustomColumnSort?.Invoke(this, e);
                int result = e.Handled ? e.Result : CompareValues(values[a], values[b]);
                return descending ? -result : result;
            };
            order = order.OrderBy(i => i, Comparer<int>.Create(compare)).ToArray();
        }

        static int CompareValues(object a, object b)
        {
            try { return Comparer.Default.Compare(a, b); }
            catch (ArgumentException) { return 0; }
        }

        void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (column == null || column.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            descending = column == sortColumn && !descending;
            sortColumn = column;
            RefreshData();
            foreach (DataGridViewColumn cell in GridControl.Columns)
            {
                cell.HeaderCell.SortGlyphDirection = cell.Index != e.ColumnIndex ? SortOrder.None
                    : descending ? SortOrder.Descending : SortOrder.Ascending;
            }
        }

        void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (column == null || e.RowIndex < 0) return;
            RowCellClick?.Invoke(this, new RowCellClickEventArgs { RowHandle = e.RowIndex, Column = column, CellValue = GetRowCellValue(e.RowIndex, column) });
        }

        /// <summary>A value edited in a cell (a toggled check box) is written to the row.</summary>
        void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (busy || column == null || e.RowIndex < 0) return;
            busy = true;
            try
            {
                Helpers.SetField(GetRow(e.RowIndex), column.FieldName, GridControl.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                (column.ColumnEdit as RepositoryItemCheckEdit)?.OnCheckStateChanged(GridControl);
            }
            finally { busy = false; }
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (RowCellStyle == null || column == null || e.RowIndex < 0) return;
            RowCellStyleEventArgs args = new RowCellStyleEventArgs { RowHandle = e.RowIndex, Column = column, CellValue = e.Value };
            RowCellStyle(this, args);
            // Only ForeColor and BackColor of the handler's appearance reach the cell here;
            // DevExpress also applies the appearance's other settings, such as the font and text
            // alignment.
            if (!args.Appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = args.Appearance.ForeColor;
            if (!args.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = args.Appearance.BackColor;
        }
    }
}
