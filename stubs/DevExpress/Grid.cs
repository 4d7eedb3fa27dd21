// Stand-in for the DevExpress grid control and its views (not available here), built on a Windows Forms DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    public class StyleFormatCondition
    {
        AppearanceObject oAppearance = new AppearanceObject();
        public AppearanceObject Appearance { get { return oAppearance; } }
        public GridColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool ApplyToRow { get; set; }

        /// <summary>
        /// Between, NotBetween and Expression never match in this stub, while DevExpress tests
        /// Between and NotBetween against Value1 and Value2 and evaluates Expression conditions.
        /// </summary>
        internal bool Matches(object oValue)
        {
            int iCmp;
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return Val.Same(oValue, Value1);
                case FormatConditionEnum.NotEqual: return !Val.Same(oValue, Value1);
                case FormatConditionEnum.Less: case FormatConditionEnum.Greater: case FormatConditionEnum.LessOrEqual: case FormatConditionEnum.GreaterOrEqual:
                    try { iCmp = Convert.ToDecimal(oValue).CompareTo(Convert.ToDecimal(Value1)); } catch { return false; }
                    return Condition == FormatConditionEnum.Less ? iCmp < 0 : Condition == FormatConditionEnum.Greater ? iCmp > 0 : Condition == FormatConditionEnum.LessOrEqual ? iCmp <= 0 : iCmp >= 0;
                default: return false;
            }
        }
    }

    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat) { SummaryType = summaryType; FieldName = fieldName; ShowInGroupColumnFooter = showInGroupColumnFooter; DisplayFormat = displayFormat; }
        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridLevelNode
    {
        readonly List<GridLevelNode> oNodes = new List<GridLevelNode>();
        public GridLevelNodeCollection Nodes { get { return new GridLevelNodeCollection(oNodes); } }
        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
    }

    public class GridLevelNodeCollection
    {
        readonly List<GridLevelNode> oList;
        internal GridLevelNodeCollection(List<GridLevelNode> l) { oList = l; }
        public int Count { get { return oList.Count; } }
        public void AddRange(GridLevelNode[] a) { oList.AddRange(a); }
    }

    public class ViewRepositoryCollection : IEnumerable<BaseView>
    {
        readonly List<BaseView> oList = new List<BaseView>();
        public int Count { get { return oList.Count; } }
        public void AddRange(BaseView[] a) { foreach (var v in a) if (!oList.Contains(v)) oList.Add(v); }
        public IEnumerator<BaseView> GetEnumerator() { return oList.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return oList.GetEnumerator(); }
    }

    /// <summary>Shows its main view's rows in a DataGridView that fills the control.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = -2147483648;
        internal readonly EditGrid Grid;
        internal readonly InPlaceEditor Editor;
        internal bool Initializing;
        BaseView oMainView;
        object oDataSource;
        /// <summary>
        /// The level tree is stored but never read in this stub, so no detail views ever open.
        /// DevExpress shows each node's LevelTemplate view for rows of the named relation.
        /// </summary>
        readonly GridLevelNode oLevelTree = new GridLevelNode();
        readonly ViewRepositoryCollection oViews = new ViewRepositoryCollection();
        readonly RepositoryItemCollection oRepository = new RepositoryItemCollection();
        ToolTipController oToolTip;

        public GridControl()
        {
            Grid = new EditGrid
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, AutoGenerateColumns = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersWidth = 24, BackgroundColor = SystemColors.Window,
                AllowUserToResizeRows = false
            };
            Controls.Add(Grid);
            Editor = new InPlaceEditor(Grid, (r, c, v) => View == null || View.CommitCell(r, c, v));
            Grid.CellFormatting += (s, e) => { if (View != null) View.FormatCell(e); };
            Grid.CellClick += (s, e) => { if (View != null) View.CellClicked(e.RowIndex, e.ColumnIndex); };
            Grid.CellPainting += (s, e) => { if (View != null) View.PaintCell(e); };
            Grid.CurrentCellChanged += (s, e) => { if (View != null) View.CurrentChanged(); };
            Grid.Scroll += (s, e) => Editor.Close(true);
            Grid.HandleCreated += (s, e) => { if (View != null) View.BuildColumns(); };
            Grid.ColumnWidthChanged += (s, e) => Editor.Close(true);
            Grid.DataError += (s, e) => e.ThrowException = false;
            Grid.KeyDown += (s, e) => { if (View != null) View.GridKey(e, true); if (!e.Handled) OnKeyDown(e); };
            Grid.KeyUp += (s, e) => { if (View != null) View.GridKey(e, false); if (!e.Handled) OnKeyUp(e); };
            Grid.MouseDown += (s, e) => { if (View != null) View.GridMouseDown(e); OnMouseDown(e); };
            Grid.MouseUp += (s, e) => OnMouseUp(e);
            Grid.MouseMove += (s, e) => OnMouseMove(e);
            Grid.Click += (s, e) => OnClick(e);
            Grid.MouseClick += (s, e) => OnMouseClick(e);
            Grid.DoubleClick += (s, e) => { if (View != null) View.GridDoubleClick(); OnDoubleClick(e); };
            Grid.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            ContextMenuStripChanged += (s, e) => Grid.ContextMenuStrip = ContextMenuStrip;
        }

        internal ColumnView View { get { return oMainView as ColumnView; } }

        public object DataSource
        {
            get { return oDataSource; }
            set { oDataSource = value; if (View != null) View.Bind(); }
        }

        public BaseView MainView
        {
            get { return oMainView; }
            set
            {
                if (oMainView == value) return;
                Editor.Close(false);
                oMainView = value;
                if (value != null) { value.SetGrid(this); oViews.AddRange(new[] { value }); }
                if (View != null) View.Bind(); else Grid.DataSource = null;
            }
        }

        public BaseView FocusedView { get { return oMainView; } }
        public BaseView DefaultView { get { return oMainView; } }
        public GridLevelNode LevelTree { get { return oLevelTree; } }
        public ViewRepositoryCollection ViewCollection { get { return oViews; } }
        public RepositoryItemCollection RepositoryItems { get { return oRepository; } }

        public ToolTipController ToolTipController
        {
            get { return oToolTip; }
            set { oToolTip = value; if (value != null) value.Attach(this, Grid); }
        }

        public void RefreshDataSource() { if (View != null) View.Bind(true); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Grid.Focus(); }
        public BaseView GetViewAt(Point pt) { return ClientRectangle.Contains(pt) ? oMainView : null; }
        public void ExportToXls(string sPath) { if (View != null) View.Export(sPath, "xls", false); }
        public void BeginInit() { Initializing = true; }
        public void EndInit() { Initializing = false; if (View != null) View.Bind(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumnGrid
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
    }

    public class GridColumn
    {
        string sCaption, sFieldName = "";
        int iVisibleIndex = -1, iWidth = 75;
        internal bool VisibilitySet, FitPending;
        internal ColumnView View;
        readonly OptionsColumnGrid oOptions = new OptionsColumnGrid();
        readonly OptionsColumnFilter oFilter = new OptionsColumnFilter();
        readonly FormatInfo oFormat = new FormatInfo();
        readonly AppearanceObject oHeader = new AppearanceObject(), oCell = new AppearanceObject();
        RepositoryItem oEdit;

        public string Name { get; set; }
        public string FieldName { get { return sFieldName; } set { sFieldName = value ?? ""; Changed(); } }
        public string Caption { get { return string.IsNullOrEmpty(sCaption) ? sFieldName : sCaption; } set { sCaption = value; Changed(); } }
        public RepositoryItem ColumnEdit { get { return oEdit; } set { oEdit = value; Changed(); } }
        public OptionsColumnGrid OptionsColumn { get { return oOptions; } }
        public OptionsColumnFilter OptionsFilter { get { return oFilter; } }
        public FormatInfo DisplayFormat { get { return oFormat; } }
        public AppearanceObject AppearanceHeader { get { return oHeader; } }
        public AppearanceObject AppearanceCell { get { return oCell; } }
        /// <summary>
        /// UnboundType is stored but never read in this stub. A column whose FieldName is not in
        /// the table therefore always shows empty cells, while DevExpress fills unbound columns
        /// through its unbound-data event or expression.
        /// </summary>
        public UnboundColumnType UnboundType { get; set; }
        /// <summary>
        /// Setting SortOrder here only stores the value and does not reorder rows. In DevExpress,
        /// setting it sorts the view. Here rows follow the view's SortInfo through GroupSort, or
        /// else the source view's sort.
        /// </summary>
        public ColumnSortOrder SortOrder { get; set; }
        public int MinWidth { get; set; }
        public int Width { get { return iWidth; } set { iWidth = value; Changed(); } }
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
        public object Tag { get; set; }

        public bool Visible
        {
            get { return iVisibleIndex >= 0; }
            set { if (value == Visible) { VisibilitySet = true; return; } VisibleIndex = value ? (View == null ? 0 : View.Columns.Select(c => c.VisibleIndex).DefaultIfEmpty(-1).Max() + 1) : -1; }
        }

        public int VisibleIndex
        {
            get { return iVisibleIndex; }
            set { iVisibleIndex = value < 0 ? -1 : value; VisibilitySet = true; Changed(); }
        }

        public void BestFit() { FitPending = true; Changed(); }
        internal void Changed() { if (View != null) View.LayoutChanged(); }
        public override string ToString() { return Caption; }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        readonly List<GridColumn> oList = new List<GridColumn>();
        readonly ColumnView oView;
        internal GridColumnCollection(ColumnView view) { oView = view; }
        public int Count { get { return oList.Count; } }
        public GridColumn this[int i] { get { return oList[i]; } }
        public GridColumn this[string sName]
        {
            get
            {
                return oList.FirstOrDefault(c => c.FieldName == sName) ?? oList.FirstOrDefault(c => c.Name == sName)
                    ?? oList.FirstOrDefault(c => string.Equals(c.FieldName, sName, StringComparison.OrdinalIgnoreCase));
            }
        }
        public int IndexOf(GridColumn c) { return oList.IndexOf(c); }

        // Columns added by the designer show in the order given unless their visibility was set.
        public void AddRange(GridColumn[] a)
        {
            foreach (var c in a)
            {
                if (oList.Contains(c)) continue;
                if (!c.VisibilitySet) c.VisibleIndex = oList.Count(x => x.Visible);
                Add(c);
            }
        }

        public GridColumn AddField(string sField) { var c = new GridColumn { FieldName = sField, Name = "col" + sField }; Add(c); return c; }
        internal void Add(GridColumn c) { if (oList.Contains(c)) return; oList.Add(c); c.View = oView; oView.LayoutChanged(); }
        public void Remove(GridColumn c) { oList.Remove(c); oView.LayoutChanged(); }
        public void Clear() { oList.Clear(); oView.LayoutChanged(); }
        public IEnumerator<GridColumn> GetEnumerator() { return oList.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return oList.GetEnumerator(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    public class GridColumnSortInfoCollection : List<GridColumnSortInfo>
    {
        public new void AddRange(IEnumerable<GridColumnSortInfo> a) { base.AddRange(a); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class BaseView : Component, ISupportInitialize
    {
        GridControl oGrid;
        public string Name { get; set; }
        public object Tag { get; set; }

        public GridControl GridControl
        {
            get { return oGrid; }
            set { oGrid = value; if (value != null && value.MainView == null) value.MainView = this; }
        }

        internal void SetGrid(GridControl g) { oGrid = g; }
        internal bool IsShown { get { return oGrid != null && oGrid.MainView == this; } }
        public virtual BaseEdit ActiveEditor { get { return IsShown ? oGrid.Editor.Editor : null; } }
        public virtual void PostEditor() { if (IsShown) oGrid.Editor.Post(); }
        public virtual void RefreshData() { }
        public virtual int RowCount { get { return 0; } }
        public void BeginInit() { }
        public virtual void EndInit() { }
    }

    /// <summary>
    /// The rows of the grid's data source, shown through a private DataView over the same table so that
    /// sorting here never reorders the caller's view. Row handle = position in that DataView.
    /// </summary>
    public class ColumnView : BaseView
    {
        readonly GridColumnCollection oColumns;
        internal DataView Data;
        DataView oSource;
        string sSourceSort;
        int iFocused = GridControl.InvalidRowHandle;
        bool bSyncing, bLayoutDirty;
        GridColumn oFocusedColumn;

        public ColumnView() { oColumns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get { return oColumns; } }
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        DataGridView G
        {
            get
            {
                if (!IsShown) return null;
                var g = GridControl.Grid;
                if (g.MultiSelect != MultiSelectOn) g.MultiSelect = MultiSelectOn;
                return g;
            }
        }
        internal virtual bool MultiSelectOn { get { return false; } }
        internal virtual bool EditableOn { get { return true; } }

        public override int RowCount { get { return Data == null ? 0 : Data.Count; } }

        public GridColumn FocusedColumn
        {
            get { return oFocusedColumn ?? VisibleColumns().FirstOrDefault(); }
            set { oFocusedColumn = value; FocusCell(); }
        }

        public int FocusedRowHandle
        {
            get { return iFocused >= 0 && iFocused < RowCount ? iFocused : (RowCount > 0 && iFocused != GridControl.InvalidRowHandle ? RowCount - 1 : GridControl.InvalidRowHandle); }
            set { SetFocused(value >= 0 && value < RowCount ? value : GridControl.InvalidRowHandle); }
        }

        public DataRow GetDataRow(int iHandle) { return Data != null && iHandle >= 0 && iHandle < Data.Count ? Data[iHandle].Row : null; }

        public int GetDataSourceRowIndex(int iHandle)
        {
            DataRow r = GetDataRow(iHandle);
            return r == null ? -1 : r.Table.Rows.IndexOf(r);
        }

        public int[] GetSelectedRows()
        {
            if (!MultiSelectOn || G == null) return FocusedRowHandle >= 0 ? new[] { FocusedRowHandle } : new int[0];
            return G.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        public object GetRowCellValue(int iHandle, GridColumn oCol)
        {
            DataRow r = GetDataRow(iHandle);
            if (r == null || oCol == null || !r.Table.Columns.Contains(oCol.FieldName) || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Detached) return null;
            return r[oCol.FieldName];
        }

        internal void SetFocused(int iHandle)
        {
            int iOld = FocusedRowHandle;
            iFocused = iHandle;
            FocusCell();
            if (iOld != FocusedRowHandle) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(iOld, FocusedRowHandle));
        }

        void FocusCell()
        {
            var g = G;
            if (g == null || iFocused < 0 || iFocused >= g.Rows.Count) return;
            GridColumn c = FocusedColumn;
            DataGridViewColumn oCol = g.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Tag == c) ?? g.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Visible);
            if (oCol == null) return;
            bSyncing = true;
            try
            {
                if (g.CurrentCell == null || g.CurrentCell.RowIndex != iFocused || g.CurrentCell.ColumnIndex != oCol.Index) g.CurrentCell = g.Rows[iFocused].Cells[oCol.Index];
                if (!MultiSelectOn) { g.ClearSelection(); g.Rows[iFocused].Selected = true; }
            }
            catch { }
            finally { bSyncing = false; }
        }

        internal void CurrentChanged()
        {
            var g = G;
            if (g == null || bSyncing || g.CurrentCell == null) return;
            oFocusedColumn = g.Columns[g.CurrentCell.ColumnIndex].Tag as GridColumn ?? oFocusedColumn;
            int iOld = FocusedRowHandle;
            iFocused = g.CurrentCell.RowIndex;
            if (iOld != iFocused) { GridControl.Editor.Close(true); FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(iOld, iFocused)); }
        }

        public void SelectRow(int iHandle) { if (G != null && iHandle >= 0 && iHandle < G.Rows.Count) G.Rows[iHandle].Selected = true; }
        public void UnselectRow(int iHandle) { if (G != null && iHandle >= 0 && iHandle < G.Rows.Count) G.Rows[iHandle].Selected = false; }
        public void ClearSelection() { if (G != null) G.ClearSelection(); }
        public bool IsRowSelected(int iHandle) { return GetSelectedRows().Contains(iHandle); }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public void DeleteRow(int iHandle) { DataRow r = GetDataRow(iHandle); if (r != null) r.Delete(); }

        static DataView ToView(object o)
        {
            if (o is DataView) return (DataView)o;
            if (o is DataTable) return ((DataTable)o).DefaultView;
            if (o is DataSet && ((DataSet)o).Tables.Count > 0) return ((DataSet)o).Tables[0].DefaultView;
            return null;
        }

        internal virtual string GroupSort(DataTable t) { return null; }

        /// <summary>Rebinds to the grid control's DataSource.</summary>
        internal void Bind(bool bRefresh = false)
        {
            var oGrid = IsShown ? GridControl : null;
            if (oGrid == null || oGrid.Initializing) return;
            oGrid.Editor.Close(false);
            DataView oNew = ToView(oGrid.DataSource);
            if (bRefresh && Data != null && oNew == oSource)
            {
                // Same source: keep the private view, its sort and the focused row.
                Data.RowFilter = oSource.RowFilter;
                BuildColumns();
                G.Refresh();
                SetFocused(RowCount == 0 ? GridControl.InvalidRowHandle : iFocused < 0 ? 0 : Math.Min(iFocused, RowCount - 1));
                return;
            }
            if (oSource != oNew)
            {
                if (oSource != null) oSource.ListChanged -= SourceChanged;
                oSource = oNew;
                if (oSource != null) oSource.ListChanged += SourceChanged;
            }
            int iOld = FocusedRowHandle;
            sSourceSort = oSource == null ? null : oSource.Sort;
            Data = oSource == null ? null : new DataView(oSource.Table, oSource.RowFilter, GroupSort(oSource.Table) ?? oSource.Sort, oSource.RowStateFilter);
            if (Data != null && oColumns.Count == 0)
                foreach (DataColumn dc in Data.Table.Columns) oColumns.AddRange(new[] { new GridColumn { FieldName = dc.ColumnName, Name = "col" + dc.ColumnName } });
            BuildColumns();
            bSyncing = true;
            try { G.DataSource = Data; } finally { bSyncing = false; }
            iFocused = RowCount > 0 ? 0 : GridControl.InvalidRowHandle;
            FocusCell();
            if (iOld != FocusedRowHandle) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(iOld, FocusedRowHandle));
        }

        // A new filter or sort on the caller's view is carried over to the private one.
        void SourceChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.Reset || Data == null || oSource == null) return;
            if (Data.RowFilter != oSource.RowFilter) Data.RowFilter = oSource.RowFilter;
            if (sSourceSort != oSource.Sort) { sSourceSort = oSource.Sort; if (GroupSort(Data.Table) == null) Data.Sort = oSource.Sort; }
        }

        internal virtual List<GridColumn> VisibleColumns()
        {
            return oColumns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => oColumns.IndexOf(c)).ToList();
        }

        internal virtual string HeaderText(GridColumn c) { return c.Caption; }

        internal void LayoutChanged()
        {
            if (G == null) return;
            bool bScheduled = bLayoutDirty;
            bLayoutDirty = true;
            if (!bScheduled && G.IsHandleCreated) G.BeginInvoke((Action)(() => { if (bLayoutDirty && G != null && !G.IsDisposed) BuildColumns(); }));
        }

        internal void BuildColumns()
        {
            bLayoutDirty = false;
            var g = G;
            if (g == null) return;
            g.MultiSelect = MultiSelectOn;
            var oList = VisibleColumns();
            bool bSame = g.Columns.Count == oList.Count;
            for (int i = 0; bSame && i < oList.Count; i++) bSame = g.Columns[i].Tag == oList[i] && g.Columns[i].HeaderText == HeaderText(oList[i]);
            if (!bSame)
            {
                bSyncing = true;
                try
                {
                    g.Columns.Clear();
                    foreach (GridColumn c in oList)
                    {
                        DataGridViewColumn d = new DataGridViewTextBoxColumn();
                        d.DataPropertyName = Data != null && Data.Table.Columns.Contains(c.FieldName) ? c.FieldName : "";
                        d.HeaderText = HeaderText(c);
                        d.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
                        d.Tag = c;
                        d.Width = Math.Max(c.Width, Math.Max(c.MinWidth, 20));
                        d.SortMode = c.OptionsColumn.AllowSort == DefaultBoolean.False ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
                        g.Columns.Add(d);
                    }
                }
                finally { bSyncing = false; }
            }
            g.AutoSizeColumnsMode = AutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            g.RowHeadersVisible = IndicatorOn;
            foreach (DataGridViewColumn d in g.Columns)
            {
                var c = (GridColumn)d.Tag;
                if (c.FitPending && !AutoWidth) { c.FitPending = false; try { g.AutoResizeColumn(d.Index); } catch { } }
            }
            g.Invalidate();
        }

        internal virtual bool AutoWidth { get { return false; } }
        internal virtual bool IndicatorOn { get { return true; } }

        public override void RefreshData()
        {
            if (G == null) return;
            BuildColumns();
            G.Refresh();
        }

        // The editor settings of one cell: the CustomRowCellEdit choice, else the column's editor.
        internal virtual RepositoryItem CellItem(int iRow, GridColumn c) { return c.ColumnEdit; }

        internal string CellText(int iRow, GridColumn c)
        {
            object v = GetRowCellValue(iRow, c);
            RepositoryItem oItem = CellItem(iRow, c);
            if (oItem is RepositoryItemCheckEdit) return ((RepositoryItemCheckEdit)oItem).IsChecked(v) ? "Yes" : "No";
            if (oItem != null && !(oItem.GetType() == typeof(RepositoryItemTextEdit))) return oItem.GetDisplayText(v);
            return c.DisplayFormat.Format(v);
        }

        internal virtual void FormatCell(DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var c = G.Columns[e.ColumnIndex].Tag as GridColumn;
            if (c == null) return;
            object v = GetRowCellValue(e.RowIndex, c);
            RepositoryItem oItem = CellItem(e.RowIndex, c);
            e.Value = oItem is RepositoryItemCheckEdit ? "" : CellText(e.RowIndex, c);
            e.FormattingApplied = true;
            StyleCell(e.RowIndex, c, v, e.CellStyle);
        }

        // Cells edited by a check editor are drawn as a check box showing ValueChecked.
        internal void PaintCell(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || G == null) return;
            var c = G.Columns[e.ColumnIndex].Tag as GridColumn;
            var oCheck = c == null ? null : CellItem(e.RowIndex, c) as RepositoryItemCheckEdit;
            if (oCheck == null) return;
            bool bSelected = (e.State & DataGridViewElementStates.Selected) != 0;
            e.PaintBackground(e.ClipBounds, bSelected);
            int iSize = Math.Min(13, e.CellBounds.Height - 4);
            var r = new Rectangle(e.CellBounds.X + (e.CellBounds.Width - iSize) / 2, e.CellBounds.Y + (e.CellBounds.Height - iSize) / 2, iSize, iSize);
            ControlPaint.DrawCheckBox(e.Graphics, r, oCheck.IsChecked(GetRowCellValue(e.RowIndex, c)) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
            e.Handled = true;
        }

        internal virtual void StyleCell(int iRow, GridColumn c, object v, DataGridViewCellStyle oStyle) { }

        internal bool CanEdit(int iRow, GridColumn c, RepositoryItem oItem)
        {
            return EditableOn && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly && GetDataRow(iRow) != null;
        }

        internal void CellClicked(int iRow, int iCol)
        {
            var g = G;
            if (g == null || iRow < 0 || iCol < 0) return;
            var c = g.Columns[iCol].Tag as GridColumn;
            if (c == null) return;
            RepositoryItem oItem = CellItem(iRow, c);
            if (!CanEdit(iRow, c, oItem)) return;
            if (!(oItem is RepositoryItemCheckEdit) && !GridControl.Grid.ClickOnCurrentRow) return;
            if (oItem == null) oItem = new RepositoryItemTextEdit();
            BaseEdit oEd = GridControl.Editor.Open(iRow, iCol, oItem, GetRowCellValue(iRow, c));
            if (oEd is CheckEdit) { if (!oItem.ReadOnly) ((CheckEdit)oEd).Toggle(); GridControl.Editor.Close(true); }
        }

        internal bool CommitCell(int iRow, int iCol, object v)
        {
            var c = G == null || iCol >= G.Columns.Count ? null : G.Columns[iCol].Tag as GridColumn;
            DataRow r = GetDataRow(iRow);
            if (c == null || r == null || !r.Table.Columns.Contains(c.FieldName)) return true;
            try
            {
                if (v == null || (v is string && (string)v == "" && r.Table.Columns[c.FieldName].DataType != typeof(string))) v = DBNull.Value;
                if (!Val.Same(r[c.FieldName], v)) r[c.FieldName] = v;
                return true;
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Invalid value", MessageBoxButtons.OK, MessageBoxIcon.Warning); return false; }
        }

        internal virtual void GridKey(KeyEventArgs e, bool bDown)
        {
            if (bDown && e.KeyCode == Keys.F2 && G.CurrentCell != null) { GridControl.Grid.ClickOnCurrentRow = true; CellClicked(G.CurrentCell.RowIndex, G.CurrentCell.ColumnIndex); e.Handled = true; }
        }

        internal virtual void GridMouseDown(MouseEventArgs e) { }
        internal virtual void GridDoubleClick() { }

        internal void Export(string sPath, string sKind, bool bLandscape)
        {
            var oCols = VisibleColumns();
            var oRows = new List<string[]>();
            for (int i = 0; i < RowCount; i++) oRows.Add(oCols.Select(c => CellText(i, c)).ToArray());
            TableExport.Write(sPath, sKind, Name, oCols.Select(c => HeaderText(c)).ToList(), oRows, bLandscape);
        }

        public override void EndInit() { if (IsShown) Bind(); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }
    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
    }
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }
    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
    }
    public class GridOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }
    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }
    public class GridOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
        public bool ExpandAllDetails { get; set; }
    }
    public class GridViewAppearances
    {
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
    }

    public class GridSummaryItemCollection : List<GridSummaryItem>
    {
        public new void AddRange(IEnumerable<GridSummaryItem> a) { base.AddRange(a); }
    }

    public class StyleFormatConditionCollection : List<StyleFormatCondition>
    {
        public new void AddRange(IEnumerable<StyleFormatCondition> a) { base.AddRange(a); }
    }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem) { RowHandle = rowHandle; Column = column; RepositoryItem = repositoryItem; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class GridView : ColumnView
    {
        readonly GridOptionsView oView = new GridOptionsView();
        readonly GridOptionsSelection oSelection = new GridOptionsSelection();
        readonly GridOptionsMenu oMenu = new GridOptionsMenu();
        readonly GridOptionsCustomization oCustom = new GridOptionsCustomization();
        readonly GridOptionsFilter oFilter = new GridOptionsFilter();
        readonly GridOptionsBehavior oBehavior = new GridOptionsBehavior();
        readonly GridOptionsPrint oPrint = new GridOptionsPrint();
        readonly GridViewAppearances oAppearance = new GridViewAppearances();
        readonly GridColumnSortInfoCollection oSort = new GridColumnSortInfoCollection();
        readonly GridSummaryItemCollection oSummary = new GridSummaryItemCollection();
        readonly StyleFormatConditionCollection oConditions = new StyleFormatConditionCollection();

        public GridOptionsView OptionsView { get { return oView; } }
        public GridOptionsSelection OptionsSelection { get { return oSelection; } }
        public GridOptionsMenu OptionsMenu { get { return oMenu; } }
        public GridOptionsCustomization OptionsCustomization { get { return oCustom; } }
        public GridOptionsFilter OptionsFilter { get { return oFilter; } }
        public GridOptionsBehavior OptionsBehavior { get { return oBehavior; } }
        public GridOptionsPrint OptionsPrint { get { return oPrint; } }
        public GridViewAppearances Appearance { get { return oAppearance; } }
        public GridColumnSortInfoCollection SortInfo { get { return oSort; } }
        public GridSummaryItemCollection GroupSummary { get { return oSummary; } }
        public StyleFormatConditionCollection FormatConditions { get { return oConditions; } }
        public int GroupCount { get; set; }

        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event MouseEventHandler MouseDown;

        internal override bool MultiSelectOn { get { return oSelection.MultiSelect; } }
        internal override bool EditableOn { get { return oBehavior.Editable && !oBehavior.ReadOnly; } }
        internal override bool AutoWidth { get { return oView.ColumnAutoWidth; } }
        internal override bool IndicatorOn { get { return oView.ShowIndicator; } }

        public object FocusedValue { get { return FocusedRowHandle >= 0 && FocusedColumn != null ? GetRowCellValue(FocusedRowHandle, FocusedColumn) : null; } }

        // Grouping is shown as sorting on the group and sort columns.
        internal override string GroupSort(DataTable t)
        {
            var oParts = oSort.Where(s => s.Column != null && s.SortOrder != ColumnSortOrder.None && t.Columns.Contains(s.Column.FieldName))
                .Select(s => "[" + s.Column.FieldName + "]" + (s.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC")).ToList();
            return oParts.Count == 0 ? null : string.Join(",", oParts);
        }

        internal override RepositoryItem CellItem(int iRow, GridColumn c)
        {
            if (CustomRowCellEdit == null) return c.ColumnEdit;
            var e = new CustomRowCellEditEventArgs(iRow, c, c.ColumnEdit);
            CustomRowCellEdit(this, e);
            return e.RepositoryItem;
        }

        internal override void StyleCell(int iRow, GridColumn c, object v, DataGridViewCellStyle oStyle)
        {
            foreach (StyleFormatCondition f in oConditions)
                if ((f.Column == c || (f.ApplyToRow && f.Column != null)) && f.Matches(f.Column == c ? v : GetRowCellValue(iRow, f.Column))) f.Appearance.ApplyTo(oStyle);
        }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            var oInfo = new GridHitInfo();
            if (!IsShown) return oInfo;
            var g = GridControl.Grid;
            Point p = g.PointToClient(GridControl.PointToScreen(pt));
            DataGridView.HitTestInfo h = g.HitTest(p.X, p.Y);
            oInfo.RowHandle = h.RowIndex >= 0 ? h.RowIndex : GridControl.InvalidRowHandle;
            oInfo.Column = h.ColumnIndex >= 0 ? g.Columns[h.ColumnIndex].Tag as GridColumn : null;
            if (h.Type == DataGridViewHitTestType.Cell) oInfo.HitTest = GridHitTest.RowCell;
            else if (h.Type == DataGridViewHitTestType.ColumnHeader) oInfo.HitTest = GridHitTest.Column;
            else if (h.Type == DataGridViewHitTestType.RowHeader) oInfo.HitTest = GridHitTest.RowIndicator;
            else if (h.Type == DataGridViewHitTestType.None && ClientContains(g, p)) oInfo.HitTest = GridHitTest.EmptyRow;
            return oInfo;
        }

        static bool ClientContains(Control c, Point p) { return c.ClientRectangle.Contains(p); }

        public int LocateByDisplayText(int iStartRowHandle, GridColumn oColumn, string sText)
        {
            for (int i = Math.Max(0, iStartRowHandle); i < RowCount; i++) if (CellText(i, oColumn) == sText) return i;
            return GridControl.InvalidRowHandle;
        }

        /// <summary>
        /// This does nothing in this stub, which never shows group rows. DevExpress expands every
        /// group row.
        /// </summary>
        public void ExpandAllGroups() { }

        public void ColumnsCustomization()
        {
            if (GridControl == null) return;
            var oCols = Columns.Where(c => c.OptionsColumn.ShowInCustomizationForm).ToList();
            ColumnChooser.Show(GridControl, oCols.Select(c => c.Caption).ToList(), oCols.Select(c => c.Visible).ToList(), (i, b) => oCols[i].Visible = b);
        }

        public void SaveLayoutToXml(string sPath) { LayoutXml.Save(sPath, Columns.Select(c => new[] { c.Name, c.FieldName, c.VisibleIndex.ToString(), c.Width.ToString() })); }

        public void RestoreLayoutFromXml(string sPath)
        {
            LayoutXml.Restore(sPath, (sName, sField, iVis, iWidth) =>
            {
                GridColumn c = Columns.FirstOrDefault(x => x.Name == sName) ?? Columns[sField ?? ""];
                if (c == null) return;
                if (iVis != int.MinValue) c.VisibleIndex = iVis;
                if (iWidth > 0) c.Width = iWidth;
            });
        }

        internal override void GridKey(KeyEventArgs e, bool bDown)
        {
            base.GridKey(e, bDown);
            if (bDown) KeyDown?.Invoke(this, e); else KeyUp?.Invoke(this, e);
        }

        internal override void GridMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal override void GridDoubleClick() { DoubleClick?.Invoke(this, EventArgs.Empty); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, RowCell, Column, RowIndicator, EmptyRow, Row, GroupPanel }

    public class GridHitInfo
    {
        public GridHitInfo() { RowHandle = GridControl.InvalidRowHandle; }
        public GridColumn Column { get; internal set; }
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; }
        public bool InRow { get { return RowHandle >= 0 && (HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.Row); } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn
    {
        internal GridBand OwnerBand;
    }

    public class GridBandOptions
    {
        public bool AllowMove { get; set; } = true;
        public bool AllowPress { get; set; } = true;
    }

    public class GridBand
    {
        string sCaption;
        bool bVisible = true;
        internal BandedGridView View;
        internal readonly List<BandedGridColumn> ColumnList = new List<BandedGridColumn>();
        readonly AppearanceObject oHeader = new AppearanceObject();
        readonly GridBandOptions oOptions = new GridBandOptions();
        public GridBand() { Columns = new GridBandColumnCollection(this); }
        public string Name { get; set; }
        public string Caption { get { return sCaption ?? ""; } set { sCaption = value; if (View != null) View.LayoutChanged(); } }
        public bool Visible { get { return bVisible; } set { bVisible = value; if (View != null) View.LayoutChanged(); } }
        public int Index { get { return View == null ? -1 : View.Bands.IndexOf(this); } }
        public AppearanceObject AppearanceHeader { get { return oHeader; } }
        public GridBandOptions OptionsBand { get { return oOptions; } }
        public GridBandColumnCollection Columns { get; private set; }
        public int Width { get; set; }
    }

    public class GridBandColumnCollection : IEnumerable<BandedGridColumn>
    {
        readonly GridBand oBand;
        internal GridBandColumnCollection(GridBand band) { oBand = band; }
        public int Count { get { return oBand.ColumnList.Count; } }
        public BandedGridColumn this[int i] { get { return oBand.ColumnList[i]; } }
        public void Add(BandedGridColumn c)
        {
            if (c.OwnerBand != null) c.OwnerBand.ColumnList.Remove(c);
            c.OwnerBand = oBand;
            oBand.ColumnList.Add(c);
            if (oBand.View != null) { oBand.View.Columns.Add(c); oBand.View.LayoutChanged(); }
        }
        public IEnumerator<BandedGridColumn> GetEnumerator() { return oBand.ColumnList.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return oBand.ColumnList.GetEnumerator(); }
    }

    public class GridBandCollection : IEnumerable<GridBand>
    {
        readonly List<GridBand> oList = new List<GridBand>();
        readonly BandedGridView oView;
        internal GridBandCollection(BandedGridView view) { oView = view; }
        public int Count { get { return oList.Count; } }
        public GridBand this[int i] { get { return oList[i]; } }
        public GridBand this[string sName] { get { return oList.FirstOrDefault(b => b.Name == sName) ?? oList.FirstOrDefault(b => b.Caption == sName); } }
        public int IndexOf(GridBand b) { return oList.IndexOf(b); }
        public void Add(GridBand b)
        {
            oList.Add(b); b.View = oView;
            foreach (var c in b.ColumnList) oView.Columns.Add(c);
            oView.LayoutChanged();
        }
        public void AddRange(GridBand[] a) { foreach (var b in a) Add(b); }
        public void RemoveAt(int i)
        {
            GridBand b = oList[i];
            oList.RemoveAt(i);
            foreach (var c in b.ColumnList) oView.Columns.Remove(c);
            b.View = null;
            oView.LayoutChanged();
        }
        public IEnumerator<GridBand> GetEnumerator() { return oList.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return oList.GetEnumerator(); }
    }

    public class BandedGridView : GridView
    {
        public BandedGridView() { Bands = new GridBandCollection(this); }
        public GridBandCollection Bands { get; private set; }

        // Columns show band by band; a band's caption prefixes its columns' headers.
        internal override List<GridColumn> VisibleColumns()
        {
            var oList = new List<GridColumn>();
            foreach (GridBand b in Bands)
                if (b.Visible) oList.AddRange(b.ColumnList.Where(c => c.Visible && Columns.IndexOf(c) >= 0));
            return oList;
        }

        internal override string HeaderText(GridColumn c)
        {
            var b = ((BandedGridColumn)c).OwnerBand;
            return b == null || string.IsNullOrEmpty(b.Caption) ? c.Caption : b.Caption + ": " + c.Caption;
        }

        public void ExportToXls(string sPath) { Export(sPath, "xls", false); }
        public void ExportToHtml(string sPath) { Export(sPath, "html", false); }
        public void ExportToPdf(string sPath) { Export(sPath, "pdf", false); }
    }
}
