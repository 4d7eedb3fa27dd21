// Stand-in for the DevExpress TreeList control (not available here), built on Windows Forms: a DataGridView shows the expanded nodes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        /// <summary>
        /// AllowSize is never read in this stub, so the grid columns stay resizable by the user
        /// even when it is false, unlike DevExpress.
        /// </summary>
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class TreeListColumn
    {
        internal TreeList Tree;
        internal int PendingVisibleIndex = int.MinValue;
        internal bool FitPending;
        string sCaption, sFieldName = "";
        int iWidth = 75;
        SortOrder eSort;
        RepositoryItem oEdit;
        readonly TreeListOptionsColumn oOptions = new TreeListOptionsColumn();
        readonly FormatInfo oFormat = new FormatInfo();
        readonly AppearanceObject oCell = new AppearanceObject(), oHeader = new AppearanceObject();

        public string Name { get; set; }
        public string FieldName { get { return sFieldName; } set { sFieldName = value ?? ""; Changed(); } }
        public string Caption { get { return string.IsNullOrEmpty(sCaption) ? sFieldName : sCaption; } set { sCaption = value; Changed(); } }
        public RepositoryItem ColumnEdit { get { return oEdit; } set { oEdit = value; Changed(); } }
        public TreeListOptionsColumn OptionsColumn { get { return oOptions; } }
        public FormatInfo Format { get { return oFormat; } }
        public AppearanceObject AppearanceCell { get { return oCell; } }
        public AppearanceObject AppearanceHeader { get { return oHeader; } }
        public DevExpress.XtraTreeList.Data.UnboundColumnType UnboundType { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// MinWidth is stored but never passed to the grid column, so it does not limit how narrow
        /// the column gets, unlike DevExpress.
        /// </summary>
        public int MinWidth { get; set; }
        public int Width { get { return iWidth; } set { iWidth = value; Changed(); } }
        public int AbsoluteIndex { get { return Tree == null ? -1 : Tree.Columns.IndexOf(this); } }
        public TreeList TreeList { get { return Tree; } }

        public SortOrder SortOrder
        {
            get { return eSort; }
            set { eSort = value; if (Tree != null) Tree.SortChanged(this); }
        }

        public int VisibleIndex
        {
            get { return Tree == null ? Math.Max(-1, PendingVisibleIndex) : Tree.Columns.VisibleIndexOf(this); }
            set { if (Tree == null) PendingVisibleIndex = value < 0 ? -1 : value; else Tree.Columns.SetVisibleIndex(this, value); }
        }

        public bool Visible
        {
            get { return VisibleIndex >= 0; }
            set { if (value != Visible) VisibleIndex = value ? int.MaxValue : -1; }
        }

        public void BestFit() { FitPending = true; Changed(); }
        internal void Changed() { if (Tree != null) Tree.LayoutChanged(); }
        internal void SortOrderSilently(SortOrder e) { eSort = e; }
        internal void WidthSilently(int i) { iWidth = i; }
        public override string ToString() { return Caption; }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        readonly List<TreeListColumn> oList = new List<TreeListColumn>();
        internal readonly List<TreeListColumn> Order = new List<TreeListColumn>();
        readonly TreeList oTree;
        internal TreeListColumnCollection(TreeList tree) { oTree = tree; }

        public int Count { get { return oList.Count; } }
        public TreeListColumn this[int i] { get { return i >= 0 && i < oList.Count ? oList[i] : null; } }

        public TreeListColumn this[string sName]
        {
            get
            {
                return oList.FirstOrDefault(c => c.FieldName == sName) ?? oList.FirstOrDefault(c => string.Equals(c.FieldName, sName, StringComparison.OrdinalIgnoreCase))
                    ?? oList.FirstOrDefault(c => c.Name == sName);
            }
        }

        public int IndexOf(TreeListColumn c) { return oList.IndexOf(c); }
        internal int VisibleIndexOf(TreeListColumn c) { return Order.IndexOf(c); }

        internal void SetVisibleIndex(TreeListColumn c, int i)
        {
            Order.Remove(c);
            if (i >= 0) Order.Insert(Math.Min(i, Order.Count), c);
            oTree.LayoutChanged();
        }

        public TreeListColumn Add() { var c = new TreeListColumn(); Add(c, int.MinValue); return c; }
        public void Add(TreeListColumn c) { Add(c, int.MinValue); }

        // Designer columns show in the order given unless a visible index was set before.
        public void AddRange(TreeListColumn[] a) { foreach (var c in a) Add(c, int.MaxValue); }

        public TreeListColumn AddField(string sField)
        {
            var c = new TreeListColumn { FieldName = sField, Name = "col" + sField };
            Add(c, -1);
            return c;
        }

        void Add(TreeListColumn c, int iDefault)
        {
            if (oList.Contains(c)) return;
            int iVis = c.PendingVisibleIndex != int.MinValue ? c.PendingVisibleIndex : iDefault;
            if (iVis == int.MinValue) iVis = -1;
            oList.Add(c);
            c.Tree = oTree;
            if (iVis >= 0) Order.Insert(Math.Min(iVis, Order.Count), c);
            oTree.LayoutChanged();
        }

        public void Remove(TreeListColumn c) { oList.Remove(c); Order.Remove(c); c.Tree = null; oTree.LayoutChanged(); }
        public void Clear() { foreach (var c in oList) c.Tree = null; oList.Clear(); Order.Clear(); oTree.LayoutChanged(); }
        public TreeListColumn ColumnByFieldName(string s) { return this[s]; }
        public IEnumerator<TreeListColumn> GetEnumerator() { return oList.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal TreeList Tree;
        internal TreeListNode Parent;
        internal readonly TreeListNodes Children;
        internal DataRow Row;
        internal object[] Values;
        internal int NodeId;
        internal bool ExpandedFlag, HasChildrenFlag;

        internal TreeListNode(TreeList tree, TreeListNode parent) { Tree = tree; Parent = parent; Children = new TreeListNodes(tree, this); }

        public int Id { get { return NodeId; } }
        public TreeList TreeList { get { return Tree; } }
        public TreeListNode ParentNode { get { return Parent; } }
        public TreeListNodes Nodes { get { return Children; } }
        public object Tag { get; set; }
        /// <summary>
        /// Checked is a plain stored flag here: no check box is drawn and setting it raises no
        /// event, whereas DevExpress ties it to the node's check state shown when check boxes are
        /// enabled.
        /// </summary>
        public bool Checked { get; set; }
        public int Level { get { int i = 0; for (var p = Parent; p != null; p = p.Parent) i++; return i; } }
        public bool HasChildren { get { return Children.Count > 0 || Tree.GetHasChildren(this); } set { Tree.SetHasChildren(this, value); } }
        public bool Expanded { get { return Tree.IsExpanded(this); } set { Tree.SetExpanded(this, value); } }
        public bool Selected { get { return Tree.IsSelected(this); } set { Tree.SetSelected(this, value); } }
        public bool Focused { get { return Tree.FocusedNode == this; } }
        public void ExpandAll() { Tree.ExpandAll(this); }
        public object GetValue(object columnID) { return Tree.GetNodeValue(this, columnID); }
        public void SetValue(object columnID, object value) { Tree.SetNodeValue(this, columnID, value); }
        public object this[object columnID] { get { return GetValue(columnID); } set { SetValue(columnID, value); } }
        public object Clone() { return MemberwiseClone(); }
        public string GetDisplayText(object columnID) { return Tree.DisplayText(this, columnID); }

        List<TreeListNode> Siblings { get { return Parent != null ? Parent.Children.List : Tree.Nodes.List; } }
        public TreeListNode NextNode { get { var l = Siblings; int i = l.IndexOf(this); return i >= 0 && i + 1 < l.Count ? l[i + 1] : null; } }
        public TreeListNode PrevNode { get { var l = Siblings; int i = l.IndexOf(this); return i > 0 ? l[i - 1] : null; } }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        internal readonly List<TreeListNode> List = new List<TreeListNode>();
        readonly TreeList oTree;
        readonly TreeListNode oOwner;
        internal TreeListNodes(TreeList tree, TreeListNode owner) { oTree = tree; oOwner = owner; }

        public int Count { get { return List.Count; } }
        public TreeListNode this[int i] { get { return i >= 0 && i < List.Count ? List[i] : null; } }
        public TreeListNode FirstNode { get { return List.Count > 0 ? List[0] : null; } }
        public TreeListNode LastNode { get { return List.Count > 0 ? List[List.Count - 1] : null; } }
        public TreeListNode ParentNode { get { return oOwner; } }
        public TreeList TreeList { get { return oTree; } }
        public TreeListNode Add(object nodeData) { return oTree.AppendNode(nodeData, oOwner); }
        public void Remove(TreeListNode n) { oTree.RemoveNodes(new[] { n }); }
        public void Clear() { oTree.RemoveNodes(List.ToArray()); }
        public IEnumerator<TreeListNode> GetEnumerator() { return List.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList
{
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { CanExpand = true; }
        public bool CanExpand { get; set; }
    }
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node) { Column = column; Value = value; }
        public TreeListColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; private set; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; }
        public TreeListColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public enum NodeChangeTypeEnum { Add, Remove, Expanded, Collapsed, Selected, Tag, HasChildren, User1 }

    public class NodeChangedEventArgs : NodeEventArgs
    {
        public NodeChangedEventArgs(TreeListNode node, NodeChangeTypeEnum changeType) : base(node) { ChangeType = changeType; }
        public NodeChangeTypeEnum ChangeType { get; private set; }
    }
    public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);

    public class TreeListOptionsBehavior
    {
        /// <summary>
        /// AutoFocusNewNode is never read here: AppendNode focuses a new node only when no node is
        /// focused yet, whereas DevExpress focuses each new node when this option is set.
        /// </summary>
        public bool AutoFocusNewNode { get; set; }
        public bool AutoMoveRowFocus { get; set; }
        public bool Editable { get; set; } = true;
        public bool PopulateServiceColumns { get; set; }
    }
    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
    }
    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
    }
    public class TreeListOptionsView
    {
        public bool AutoWidth { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public bool ShowColumns { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        /// <summary>
        /// ShowHorzLines and ShowFocusedFrame are never read in this stub; the grid draws its own
        /// row lines and focus frame regardless, unlike DevExpress.
        /// </summary>
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
    }
    public class TreeListAppearanceCollection
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        /// <summary>
        /// Row and FocusedRow are never applied in this stub, whereas DevExpress paints rows and
        /// the focused row with them.
        /// </summary>
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
    }

    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        readonly TreeList oTree;
        internal TreeListMultiSelection(TreeList tree) { oTree = tree; }
        List<TreeListNode> L { get { oTree.EnsureData(); return oTree.SelectedList; } }
        public int Count { get { return L.Count; } }
        public TreeListNode this[int i] { get { var l = L; return i >= 0 && i < l.Count ? l[i] : null; } }
        public void Clear() { oTree.SetSelection(new List<TreeListNode>()); }
        public void Add(TreeListNode n) { if (n != null) n.Selected = true; }
        public void Remove(TreeListNode n) { if (n != null) n.Selected = false; }
        public bool Contains(TreeListNode n) { return n != null && n.Selected; }
        public IEnumerator<TreeListNode> GetEnumerator() { return L.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// A tree of nodes, either built from a DataView (KeyFieldName/ParentFieldName; node Id = row position)
    /// or appended in code, shown as the rows of a DataGridView with indentation and +/- in the first column.
    /// </summary>
    public class TreeList : Control, ISupportInitialize
    {
        const int Indent = 4;
        readonly EditGrid G;
        readonly InPlaceEditor oEditor;
        readonly TreeListColumnCollection oColumns;
        readonly TreeListMultiSelection oSelection;
        readonly RepositoryItemCollection oRepository = new RepositoryItemCollection();
        readonly TreeListOptionsBehavior oBehavior = new TreeListOptionsBehavior();
        readonly TreeListOptionsMenu oMenu = new TreeListOptionsMenu();
        readonly TreeListOptionsSelection oOptSelection = new TreeListOptionsSelection();
        readonly TreeListOptionsView oOptView = new TreeListOptionsView();
        readonly TreeListAppearanceCollection oAppearance = new TreeListAppearanceCollection();
        readonly HashSet<DataRow> oExpandedRows = new HashSet<DataRow>(), oHasChildRows = new HashSet<DataRow>();
        Dictionary<DataRow, TreeListNode> oByRow = new Dictionary<DataRow, TreeListNode>();
        internal List<TreeListNode> SelectedList = new List<TreeListNode>();
        List<TreeListNode> oShown = new List<TreeListNode>();
        TreeListNodes oRoot;
        TreeListNode oFocused;
        object oDataSource;
        DataView oView;
        string sKeyField = "ID", sParentField = "ParentID";
        bool bAnyRootChildren, bInit, bDataDirty, bViewDirty, bLayoutDirty = true, bScheduled, bBuilding, bSync, bWasCurrent;
        int iNextId, iGlyphCol;

        public TreeList()
        {
            oRoot = new TreeListNodes(this, null);
            oColumns = new TreeListColumnCollection(this);
            oSelection = new TreeListMultiSelection(this);
            G = new EditGrid
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, AllowUserToResizeRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersWidth = 20, BackgroundColor = SystemColors.Window
            };
            Controls.Add(G);
            oEditor = new InPlaceEditor(G, CommitCell);
            G.CellFormatting += GridCellFormatting;
            G.CellMouseDown += GridCellMouseDown;
            G.CellClick += GridCellClick;
            G.CurrentCellChanged += (s, e) => SyncFromGrid();
            G.SelectionChanged += (s, e) => SyncFromGrid();
            G.Scroll += (s, e) => oEditor.Close(true);
            G.ColumnHeaderMouseClick += GridHeaderClick;
            G.ColumnWidthChanged += (s, e) => { if (!bSync && e.Column.Tag is TreeListColumn) ((TreeListColumn)e.Column.Tag).WidthSilently(e.Column.Width); };
            G.DataError += (s, e) => e.ThrowException = false;
            G.KeyDown += GridKeyDown;
            G.KeyUp += (s, e) => OnKeyUp(e);
            G.KeyPress += (s, e) => OnKeyPress(e);
            G.MouseDown += (s, e) => OnMouseDown(e);
            G.MouseUp += (s, e) => OnMouseUp(e);
            G.MouseMove += (s, e) => OnMouseMove(e);
            G.Click += (s, e) => OnClick(e);
            G.MouseClick += (s, e) => OnMouseClick(e);
            G.DoubleClick += (s, e) => OnDoubleClick(e);
            G.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            ContextMenuStripChanged += (s, e) => G.ContextMenuStrip = ContextMenuStrip;
        }

        #region properties
        public TreeListColumnCollection Columns { get { return oColumns; } }
        public TreeListMultiSelection Selection { get { return oSelection; } }
        public RepositoryItemCollection RepositoryItems { get { return oRepository; } }
        public TreeListOptionsBehavior OptionsBehavior { get { return oBehavior; } }
        public TreeListOptionsMenu OptionsMenu { get { return oMenu; } }
        public TreeListOptionsSelection OptionsSelection { get { return oOptSelection; } }
        public TreeListOptionsView OptionsView { get { return oOptView; } }
        public TreeListAppearanceCollection Appearance { get { return oAppearance; } }
        /// <summary>
        /// These image lists are stored but nothing is drawn from them here, whereas DevExpress
        /// shows column, state and select images from them.
        /// </summary>
        public object ColumnsImageList { get; set; }
        public object StateImageList { get; set; }
        public object SelectImageList { get; set; }
        /// <summary>
        /// RootValue is never read in this stub: a node becomes a root when its parent value
        /// matches no key or its parent chain loops, whereas DevExpress treats rows whose parent
        /// field equals RootValue as roots.
        /// </summary>
        public object RootValue { get; set; }
        public TreeListNodes Nodes { get { EnsureData(); return oRoot; } }
        public string KeyFieldName { get { return sKeyField; } set { sKeyField = value ?? ""; MarkData(); } }
        public string ParentFieldName { get { return sParentField; } set { sParentField = value ?? ""; MarkData(); } }
        public int VisibleNodesCount { get { EnsureView(); return oShown.Count; } }

        public object DataSource
        {
            get { return oDataSource; }
            set
            {
                oEditor.Close(false);
                if (oView != null) oView.ListChanged -= DataListChanged;
                oDataSource = value;
                oView = value is DataView ? (DataView)value : value is DataTable ? ((DataTable)value).DefaultView
                    : value is DataSet && ((DataSet)value).Tables.Count > 0 ? ((DataSet)value).Tables[0].DefaultView : null;
                if (oView != null) oView.ListChanged += DataListChanged;
                oExpandedRows.Clear();
                oHasChildRows.Clear();
                if (oView != null && oColumns.Count == 0)
                    foreach (DataColumn dc in oView.Table.Columns)
                        if (oBehavior.PopulateServiceColumns || (!Eq(dc.ColumnName, sKeyField) && !Eq(dc.ColumnName, sParentField)))
                            oColumns.AddRange(new[] { new TreeListColumn { FieldName = dc.ColumnName, Name = "col" + dc.ColumnName } });
                Build(true);
            }
        }

        public TreeListNode FocusedNode
        {
            get { EnsureData(); return oFocused; }
            set { EnsureData(); SetFocus(Current(value), true); }
        }
        #endregion

        #region events
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event EventHandler SelectionChanged;
        public event BeforeExpandEventHandler BeforeExpand;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event CellValueChangedEventHandler CellValueChanged;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event NodeChangedEventHandler NodeChanged;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        #endregion

        static bool Eq(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }

        public void BeginInit() { bInit = true; }
        public void EndInit() { bInit = false; LayoutChanged(); }

        #region data
        void MarkData() { if (oView != null) { bDataDirty = true; Schedule(); } }

        void DataListChanged(object sender, ListChangedEventArgs e)
        {
            if (bBuilding) return;
            if (e.ListChangedType == ListChangedType.ItemChanged) { RefreshRowOf(e.NewIndex); return; }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted) { bViewDirty = true; Schedule(); return; }
            bDataDirty = true;
            Schedule();
        }

        void RefreshRowOf(int iIndex)
        {
            if (oView == null || iIndex < 0 || iIndex >= oView.Count) return;
            TreeListNode n;
            if (oByRow.TryGetValue(oView[iIndex].Row, out n)) FillRow(n);
        }

        void Schedule()
        {
            if (bScheduled || !IsHandleCreated) return;
            bScheduled = true;
            BeginInvoke((Action)(() => { bScheduled = false; if (!IsDisposed) { EnsureData(); EnsureView(); } }));
        }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); bViewDirty = true; Schedule(); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); G.Focus(); }

        internal void EnsureData() { if (bDataDirty && !bBuilding) Build(false); }

        /// <summary>Builds the nodes from the DataView; bRebind focuses the first node as a new binding does.</summary>
        void Build(bool bRebind)
        {
            bDataDirty = false;
            if (oView == null && !bRebind) return;
            bBuilding = true;
            TreeListNode oOldFocus = oFocused;
            var oOldSel = SelectedList;
            var oNewNodes = new List<TreeListNode>();
            try
            {
                oRoot = new TreeListNodes(this, null);
                oByRow = new Dictionary<DataRow, TreeListNode>();
                iNextId = 0;
                if (oView != null)
                {
                    int n = oView.Count;
                    var aNodes = new TreeListNode[n];
                    for (int i = 0; i < n; i++) { aNodes[i] = new TreeListNode(this, null) { Row = oView[i].Row, NodeId = i }; oByRow[aNodes[i].Row] = aNodes[i]; }
                    iNextId = n;
                    DataColumn oKey = FindColumn(sKeyField), oParent = FindColumn(sParentField);
                    var aParent = new TreeListNode[n];
                    if (oKey != null && oParent != null && oKey != oParent)
                    {
                        var oByKey = new Dictionary<string, TreeListNode>();
                        foreach (var nd in aNodes) { string k = KeyText(nd.Row[oKey]); if (k != null && !oByKey.ContainsKey(k)) oByKey[k] = nd; }
                        for (int i = 0; i < n; i++)
                        {
                            string k = KeyText(aNodes[i].Row[oParent]);
                            TreeListNode p;
                            if (k != null && oByKey.TryGetValue(k, out p) && p != aNodes[i]) aParent[i] = p;
                        }
                        // A parent chain that loops back makes the node a root.
                        var oIndex = new Dictionary<TreeListNode, int>();
                        for (int i = 0; i < n; i++) oIndex[aNodes[i]] = i;
                        for (int i = 0; i < n; i++)
                        {
                            int iSteps = 0;
                            for (var p = aParent[i]; p != null && iSteps <= n; p = aParent[oIndex[p]], iSteps++)
                                if (p == aNodes[i]) { aParent[i] = null; break; }
                        }
                    }
                    for (int i = 0; i < n; i++)
                    {
                        aNodes[i].Parent = aParent[i];
                        (aParent[i] == null ? oRoot : aParent[i].Children).List.Add(aNodes[i]);
                    }
                    oNewNodes.AddRange(aNodes);
                    SortNodes(oRoot);
                }
                SelectedList = new List<TreeListNode>();
                foreach (var s in oOldSel) { var c = bRebind ? null : Current(s); if (c != null && !SelectedList.Contains(c)) SelectedList.Add(c); }
                oFocused = bRebind ? null : Current(oOldFocus);
            }
            finally { bBuilding = false; }
            bViewDirty = true;
            foreach (var nd in AllNodes(oRoot)) NodeChanged?.Invoke(this, new NodeChangedEventArgs(nd, NodeChangeTypeEnum.Add));
            TreeListNode oFocus = oFocused ?? oRoot.FirstNode;
            if (!bRebind && oFocused != null && oOldFocus != null && oFocused.Row == oOldFocus.Row)
            {
                // Same row still focused: no event, only the selection is carried over.
                if (SelectedList.Count == 0) SelectedList.Add(oFocused);
                Schedule();
                return;
            }
            oFocused = oOldFocus;
            SelectedList = oOldSel;
            SetFocus(oFocus, true, true);
            Schedule();
        }

        DataColumn FindColumn(string sName)
        {
            if (oView == null || string.IsNullOrEmpty(sName)) return null;
            return oView.Table.Columns.Cast<DataColumn>().FirstOrDefault(c => Eq(c.ColumnName, sName));
        }

        static string KeyText(object o) { return o == null || o == DBNull.Value ? null : Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture); }

        // The current node for a node object that may come from before a rebuild.
        TreeListNode Current(TreeListNode n)
        {
            if (n == null) return null;
            if (n.Row != null) { TreeListNode c; return oByRow.TryGetValue(n.Row, out c) ? c : null; }
            return n.Tree == this && IsInTree(n) ? n : null;
        }

        bool IsInTree(TreeListNode n)
        {
            var p = n;
            while (p.Parent != null) { if (!p.Parent.Children.List.Contains(p)) return false; p = p.Parent; }
            return oRoot.List.Contains(p);
        }

        internal static IEnumerable<TreeListNode> AllNodes(TreeListNodes oNodes)
        {
            foreach (var n in oNodes.List.ToList())
            {
                yield return n;
                foreach (var c in AllNodes(n.Children)) yield return c;
            }
        }

        TreeListColumn ResolveColumn(object oId)
        {
            if (oId is TreeListColumn) return (TreeListColumn)oId;
            if (oId is int) return oColumns[(int)oId];
            return oId == null ? null : oColumns[oId.ToString()];
        }

        internal object GetNodeValue(TreeListNode n, object oId)
        {
            TreeListColumn c = ResolveColumn(oId);
            string sField = oId is string ? (string)oId : c == null ? null : c.FieldName;
            if (n.Row != null && sField != null && n.Row.Table.Columns.Contains(sField))
            {
                if (n.Row.RowState == DataRowState.Detached) return null;
                return n.Row.RowState == DataRowState.Deleted ? n.Row[sField, DataRowVersion.Original] : n.Row[sField];
            }
            int i = c == null ? -1 : oColumns.IndexOf(c);
            return n.Values != null && i >= 0 && i < n.Values.Length ? n.Values[i] : null;
        }

        internal void SetNodeValue(TreeListNode n, object oId, object v)
        {
            TreeListColumn c = ResolveColumn(oId);
            string sField = oId is string ? (string)oId : c == null ? null : c.FieldName;
            if (n.Row != null && sField != null && n.Row.Table.Columns.Contains(sField))
            {
                if (v == null || (v is string && (string)v == "" && n.Row.Table.Columns[sField].DataType != typeof(string))) v = DBNull.Value;
                n.Row[sField] = v;
            }
            else
            {
                int i = c == null ? -1 : oColumns.IndexOf(c);
                if (i < 0) return;
                if (n.Values == null || n.Values.Length <= i) { var a = new object[Math.Max(i + 1, oColumns.Count)]; if (n.Values != null) n.Values.CopyTo(a, 0); n.Values = a; }
                n.Values[i] = v;
            }
            FillRow(n);
        }

        internal string DisplayText(TreeListNode n, object oId)
        {
            TreeListColumn c = ResolveColumn(oId);
            object v = GetNodeValue(n, oId);
            if (c != null && c.ColumnEdit != null && !(c.ColumnEdit is RepositoryItemCheckEdit)) return c.ColumnEdit.GetDisplayText(v);
            return c != null ? c.Format.Format(v) : Val.IsNull(v) ? "" : v.ToString();
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            object[] aValues = nodeData as object[];
            parentNode = Current(parentNode) ?? parentNode;
            if (oView != null)
            {
                DataRow r = oView.Table.NewRow();
                for (int i = 0; aValues != null && i < aValues.Length && i < oColumns.Count; i++)
                    if (r.Table.Columns.Contains(oColumns[i].FieldName) && aValues[i] != null) r[oColumns[i].FieldName] = aValues[i];
                DataColumn oKey = FindColumn(sKeyField), oParent = FindColumn(sParentField);
                if (parentNode != null && parentNode.Row != null && oKey != null && oParent != null) r[oParent] = parentNode.Row[oKey];
                r.Table.Rows.Add(r);
                EnsureData();
                return Current(new TreeListNode(this, null) { Row = r });
            }
            var n = new TreeListNode(this, parentNode) { Values = aValues == null ? new object[oColumns.Count] : (object[])aValues.Clone(), NodeId = iNextId++ };
            (parentNode == null ? oRoot : parentNode.Children).List.Add(n);
            NodeChanged?.Invoke(this, new NodeChangedEventArgs(n, NodeChangeTypeEnum.Add));
            bViewDirty = true;
            Schedule();
            if (oFocused == null && !bInit) SetFocus(n, true, true);
            return n;
        }

        internal void RemoveNodes(IEnumerable<TreeListNode> oNodes)
        {
            EnsureData();
            bool bFocusLost = false, bSelChanged = false;
            foreach (var n0 in oNodes.ToList())
            {
                var n = Current(n0);
                if (n == null) continue;
                (n.Parent == null ? oRoot : n.Parent.Children).List.Remove(n);
                foreach (var d in new[] { n }.Concat(AllNodes(n.Children)))
                {
                    if (d.Row != null) oByRow.Remove(d.Row);
                    if (SelectedList.Remove(d)) bSelChanged = true;
                    if (d == oFocused) bFocusLost = true;
                }
            }
            bViewDirty = true;
            Schedule();
            if (bFocusLost) SetFocus(oRoot.FirstNode, true, true);
            else if (bSelChanged) SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ClearNodes() { RemoveNodes(AllNodes(oRoot).Where(n => n.Parent == null)); }

        public void RefreshDataSource() { if (oView != null) Build(false); else { bViewDirty = true; EnsureView(); } }

        public TreeListNode FindNodeByFieldValue(string sFieldName, object oValue)
        {
            EnsureData();
            return AllNodes(oRoot).FirstOrDefault(n => Val.Same(GetNodeValue(n, sFieldName), oValue));
        }

        public TreeListNode FindNodeByID(int iId) { EnsureData(); return AllNodes(oRoot).FirstOrDefault(n => n.Id == iId); }
        public TreeListNode FindNodeByKeyID(object oKey) { return FindNodeByFieldValue(sKeyField, oKey); }

        public object GetDataRecordByNode(TreeListNode n)
        {
            if (n == null) return null;
            if (n.Row != null && oView != null)
            {
                if (n.Id >= 0 && n.Id < oView.Count && oView[n.Id].Row == n.Row) return oView[n.Id];
                foreach (DataRowView v in oView) if (v.Row == n.Row) return v;
                return null;
            }
            return n.Values;
        }

        internal void SortChanged(TreeListColumn c)
        {
            // Setting a sort order on one column silently clears it on every other column, so at
            // most one column sorts at a time here, whereas DevExpress can sort by several columns
            // at once.
            if (c.SortOrder != SortOrder.None) foreach (var o in oColumns) if (o != c) o.SortOrderSilently(SortOrder.None);
            EnsureData();
            SortNodes(oRoot);
            bViewDirty = true;
            Schedule();
        }

        public void ClearSorting() { foreach (var c in oColumns) c.SortOrderSilently(SortOrder.None); MarkData(); }

        void SortNodes(TreeListNodes oNodes)
        {
            var c = oColumns.FirstOrDefault(x => x.SortOrder != SortOrder.None);
            if (c == null) return;
            int iSign = c.SortOrder == SortOrder.Descending ? -1 : 1;
            foreach (var l in new[] { oNodes }.Concat(AllNodes(oNodes).Select(n => n.Children)))
            {
                var oSorted = l.List.Select((n, i) => new { n, i }).OrderBy(x => GetNodeValue(x.n, c), Comparer<object>.Create((a, b) => iSign * CompareValues(a, b))).ThenBy(x => x.i).Select(x => x.n).ToList();
                l.List.Clear();
                l.List.AddRange(oSorted);
            }
        }

        static int CompareValues(object a, object b)
        {
            if (Val.IsNull(a) || Val.IsNull(b)) return Val.IsNull(a) ? (Val.IsNull(b) ? 0 : -1) : 1;
            decimal da, db;
            if (decimal.TryParse(a.ToString(), out da) && decimal.TryParse(b.ToString(), out db)) return da.CompareTo(db);
            if (a is IComparable && a.GetType() == b.GetType()) return ((IComparable)a).CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }
        #endregion

        #region focus, selection, expansion
        internal bool IsSelected(TreeListNode n) { EnsureData(); n = Current(n); return n != null && SelectedList.Contains(n); }

        internal void SetSelected(TreeListNode n, bool b)
        {
            EnsureData();
            n = Current(n);
            if (n == null) return;
            if (b && !oOptSelection.MultiSelect) { SetFocus(n, true, true); return; }
            if (b == SelectedList.Contains(n)) return;
            var l = SelectedList.ToList();
            if (b) l.Add(n); else l.Remove(n);
            SetSelection(l);
        }

        internal void SetSelection(List<TreeListNode> l)
        {
            bool bChanged = !l.SequenceEqual(SelectedList);
            SelectedList = l;
            PushSelection();
            if (bChanged) SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetFocusedNode(TreeListNode n) { FocusedNode = n; }

        void SetFocus(TreeListNode n, bool bSelect, bool bForce = false)
        {
            oEditor.Close(true);
            TreeListNode oOld = oFocused;
            var oOldSel = SelectedList;
            oFocused = n;
            if (bSelect || bForce) SelectedList = n == null ? new List<TreeListNode>() : new List<TreeListNode> { n };
            if (n != null) for (var p = n.Parent; p != null; p = p.Parent) if (p.Row != null ? oExpandedRows.Add(p.Row) : !p.ExpandedFlag) { p.ExpandedFlag = true; bViewDirty = true; }
            PushSelection();
            if (oOld != n) FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(oOld, n));
            if (!oOldSel.SequenceEqual(SelectedList)) SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal bool IsExpanded(TreeListNode n) { return n.Row != null ? oExpandedRows.Contains(n.Row) : n.ExpandedFlag; }
        internal bool GetHasChildren(TreeListNode n) { return n.Row != null ? oHasChildRows.Contains(n.Row) : n.HasChildrenFlag; }

        internal void SetHasChildren(TreeListNode n, bool b)
        {
            if (n.Row != null) { if (b) oHasChildRows.Add(n.Row); else oHasChildRows.Remove(n.Row); }
            else n.HasChildrenFlag = b;
            FillRow(n);
        }

        internal void SetExpanded(TreeListNode n, bool b)
        {
            if (b == IsExpanded(n)) return;
            if (b)
            {
                if (!n.HasChildren) return;
                var e = new BeforeExpandEventArgs(n);
                BeforeExpand?.Invoke(this, e);
                if (!e.CanExpand) return;
            }
            if (n.Row != null) { if (b) oExpandedRows.Add(n.Row); else oExpandedRows.Remove(n.Row); }
            n.ExpandedFlag = b;
            var cur = Current(n) ?? n;
            if (!b && oFocused != null && AllNodes(cur.Children).Contains(oFocused)) SetFocus(cur, true);
            bViewDirty = true;
            Schedule();
            if (b) AfterExpand?.Invoke(this, new NodeEventArgs(n)); else AfterCollapse?.Invoke(this, new NodeEventArgs(n));
        }

        internal void ExpandAll(TreeListNode oFrom)
        {
            var oTried = new HashSet<object>();
            while (true)
            {
                EnsureData();
                IEnumerable<TreeListNode> oScope = oFrom == null ? AllNodes(oRoot) : new[] { Current(oFrom) ?? oFrom }.Concat(AllNodes((Current(oFrom) ?? oFrom).Children));
                var n = oScope.FirstOrDefault(x => !IsExpanded(x) && x.HasChildren && !oTried.Contains((object)x.Row ?? x));
                if (n == null) break;
                oTried.Add((object)n.Row ?? n);
                SetExpanded(n, true);
            }
        }

        public void ExpandAll() { ExpandAll(null); }
        public void CollapseAll() { EnsureData(); foreach (var n in AllNodes(oRoot)) if (IsExpanded(n)) SetExpanded(n, false); }

        public void MakeNodeVisible(TreeListNode n)
        {
            EnsureData();
            n = Current(n);
            if (n == null) return;
            for (var p = n.Parent; p != null; p = p.Parent) SetExpanded(p, true);
            EnsureView();
            int i = oShown.IndexOf(n);
            try { if (i >= 0 && G.Rows.Count > i && (i < G.FirstDisplayedScrollingRowIndex || i >= G.FirstDisplayedScrollingRowIndex + G.DisplayedRowCount(false))) G.FirstDisplayedScrollingRowIndex = i; } catch { }
        }

        // The user moved the current row or selection in the grid.
        void SyncFromGrid()
        {
            if (bSync || bViewDirty) return;
            var oCur = G.CurrentCell != null && G.CurrentCell.RowIndex < oShown.Count ? oShown[G.CurrentCell.RowIndex] : null;
            var oRows = G.SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index < oShown.Count).Select(r => oShown[r.Index]).ToList();
            var oSel = SelectedList.Where(oRows.Contains).ToList();
            oSel.AddRange(oRows.Where(x => !oSel.Contains(x)).OrderBy(x => oShown.IndexOf(x)));
            if (oSel.Count == 0 && oCur != null) oSel.Add(oCur);
            if (oCur == oFocused && oSel.SequenceEqual(SelectedList)) return;
            oEditor.Close(true);
            var oOld = oFocused;
            var oOldSel = SelectedList;
            oFocused = oCur;
            SelectedList = oSel;
            if (oOld != oCur) FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(oOld, oCur));
            if (!oOldSel.SequenceEqual(SelectedList)) SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        void PushSelection()
        {
            if (bViewDirty) { Schedule(); return; }
            bSync = true;
            try
            {
                G.MultiSelect = oOptSelection.MultiSelect;
                int i = oFocused == null ? -1 : oShown.IndexOf(oFocused);
                if (i >= 0 && G.Columns.Count > 0)
                {
                    int iCol = G.CurrentCell != null ? G.CurrentCell.ColumnIndex : G.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index;
                    if (G.CurrentCell == null || G.CurrentCell.RowIndex != i) G.CurrentCell = G.Rows[i].Cells[iCol];
                }
                foreach (DataGridViewRow r in G.Rows) { bool b = SelectedList.Contains(oShown[r.Index]); if (r.Selected != b) r.Selected = b; }
            }
            catch { }
            finally { bSync = false; }
        }
        #endregion

        #region display
        internal void LayoutChanged() { bLayoutDirty = true; bViewDirty = true; Schedule(); }

        public override void Refresh() { EnsureData(); bViewDirty = true; EnsureView(); base.Refresh(); }

        void EnsureView()
        {
            if (!bViewDirty || bInit) return;
            bViewDirty = false;
            oEditor.Close(true);
            bSync = true;
            try
            {
                var oVisible = oColumns.Order.ToList();
                if (bLayoutDirty || G.Columns.Count != oVisible.Count)
                {
                    bLayoutDirty = false;
                    G.Rows.Clear();
                    G.Columns.Clear();
                    foreach (var c in oVisible)
                    {
                        DataGridViewColumn d = c.ColumnEdit is RepositoryItemCheckEdit ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                        d.HeaderText = c.Caption;
                        d.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
                        d.Tag = c;
                        d.Width = Math.Max(20, c.Width);
                        d.SortMode = DataGridViewColumnSortMode.Programmatic;
                        G.Columns.Add(d);
                    }
                }
                // The tree lines go into the first text column.
                iGlyphCol = G.Columns.Cast<DataGridViewColumn>().Where(d => !(d is DataGridViewCheckBoxColumn)).Select(d => d.Index).DefaultIfEmpty(-1).First();
                G.MultiSelect = oOptSelection.MultiSelect;
                G.ColumnHeadersVisible = oOptView.ShowColumns;
                G.RowHeadersVisible = oOptView.ShowIndicator;
                G.AutoSizeColumnsMode = oOptView.AutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                G.Rows.Clear();
                oShown = new List<TreeListNode>();
                AddShown(oRoot);
                bAnyRootChildren = oRoot.List.Any(x => x.HasChildren);
                if (G.Columns.Count > 0 && oShown.Count > 0)
                {
                    G.Rows.Add(oShown.Count);
                    for (int i = 0; i < oShown.Count; i++) FillRow(oShown[i], i);
                }
                foreach (DataGridViewColumn d in G.Columns)
                {
                    var c = (TreeListColumn)d.Tag;
                    if (c.FitPending && !oOptView.AutoWidth) { c.FitPending = false; try { G.AutoResizeColumn(d.Index, DataGridViewAutoSizeColumnMode.AllCells); } catch { } }
                }
            }
            finally { bSync = false; }
            PushSelection();
        }

        void AddShown(TreeListNodes l)
        {
            foreach (var n in l.List) { oShown.Add(n); if (IsExpanded(n)) AddShown(n.Children); }
        }

        void FillRow(TreeListNode n) { if (!bViewDirty) { int i = oShown.IndexOf(Current(n) ?? n); if (i >= 0) FillRow(oShown[i], i); } }

        void FillRow(TreeListNode n, int iRow)
        {
            if (iRow >= G.Rows.Count) return;
            bool bSaved = bSync;
            bSync = true;
            try
            {
                G.Rows[iRow].Tag = n;
                for (int i = 0; i < G.Columns.Count; i++)
                {
                    var c = (TreeListColumn)G.Columns[i].Tag;
                    object v;
                    if (G.Columns[i] is DataGridViewCheckBoxColumn) v = ((RepositoryItemCheckEdit)c.ColumnEdit).IsChecked(GetNodeValue(n, c));
                    else v = (i == iGlyphCol ? Prefix(n) : "") + DisplayText(n, c);
                    G.Rows[iRow].Cells[i].Value = v;
                }
            }
            catch { }
            finally { bSync = bSaved; }
        }

        string Prefix(TreeListNode n)
        {
            int iLevel = n.Level + (oOptView.ShowRoot ? 1 : 0);
            // Expand buttons here are text glyphs at the start of the first text column,
            // hit-tested by measured text width in GridCellMouseDown, whereas DevExpress draws
            // tree buttons and lines in a separate indent area.
            string sGlyph = n.HasChildren && oOptView.ShowButtons ? (IsExpanded(n) ? "[-] " : "[+] ") : (iLevel > 0 || bAnyRootChildren ? "    " : "");
            return new string(' ', Math.Max(0, iLevel - 1) * Indent) + sGlyph;
        }

        void GridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= oShown.Count || e.ColumnIndex < 0) return;
            // Even and odd row looks are applied to every cell unconditionally in this stub, while
            // in DevExpress they take effect only when the matching EnableAppearanceEvenRow or
            // EnableAppearanceOddRow view option is set.
            AppearanceObject oRowLook = e.RowIndex % 2 == 0 ? oAppearance.EvenRow : oAppearance.OddRow;
            oRowLook.ApplyTo(e.CellStyle);
            if (NodeCellStyle == null) return;
            var oLook = new AppearanceObject();
            NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(oShown[e.RowIndex], (TreeListColumn)G.Columns[e.ColumnIndex].Tag, oLook));
            oLook.ApplyTo(e.CellStyle);
        }

        void GridHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0) return;
            var c = (TreeListColumn)G.Columns[e.ColumnIndex].Tag;
            if (!c.OptionsColumn.AllowSort) return;
            c.SortOrder = c.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
        }

        void GridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            bWasCurrent = G.ClickOnCurrentRow;
            if (e.RowIndex < 0 || e.RowIndex >= oShown.Count) return;
            var n = oShown[e.RowIndex];
            if (e.Button == MouseButtons.Right && !SelectedList.Contains(n)) SetFocus(n, true);
            // A right-click on a selected row keeps the selection: the grid's own selecting on this press is ignored, then undone.
            else if (e.Button == MouseButtons.Right) { bSync = true; G.BeginInvoke((Action)(() => { bSync = false; PushSelection(); })); }
            if (e.Button == MouseButtons.Left && e.ColumnIndex == iGlyphCol && n.HasChildren && oOptView.ShowButtons)
            {
                int iGlyphEnd = TextRenderer.MeasureText(Prefix(n), G.Font).Width + 4;
                if (e.X <= iGlyphEnd && e.X >= iGlyphEnd - TextRenderer.MeasureText("[+] ", G.Font).Width - 6) { bWasCurrent = false; SetExpanded(n, !IsExpanded(n)); EnsureView(); }
            }
        }

        void GridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= oShown.Count || e.ColumnIndex < 0 || bViewDirty) return;
            var c = (TreeListColumn)G.Columns[e.ColumnIndex].Tag;
            if (c.ColumnEdit is RepositoryItemCheckEdit || bWasCurrent) ShowEditor(e.RowIndex, e.ColumnIndex);
        }

        void ShowEditor(int iRow, int iCol)
        {
            var c = (TreeListColumn)G.Columns[iCol].Tag;
            var n = oShown[iRow];
            if (!oBehavior.Editable || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly) return;
            RepositoryItem oItem = c.ColumnEdit ?? new RepositoryItemTextEdit();
            BaseEdit oEd = oEditor.Open(iRow, iCol, oItem, GetNodeValue(n, c));
            if (oEd is CheckEdit) { if (!oItem.ReadOnly) ((CheckEdit)oEd).Toggle(); oEditor.Close(true); }
        }

        bool CommitCell(int iRow, int iCol, object v)
        {
            if (iRow >= oShown.Count || iCol >= G.Columns.Count) return true;
            var n = oShown[iRow];
            var c = (TreeListColumn)G.Columns[iCol].Tag;
            if (Val.Same(GetNodeValue(n, c), v)) return true;
            try { SetNodeValue(n, c, v); }
            catch (Exception ex)
            {
                var e = new InvalidValueExceptionEventArgs(ex.Message, ex, v);
                InvalidValueException?.Invoke(this, e);
                if (!string.IsNullOrEmpty(e.ErrorText)) MessageBox.Show(e.ErrorText, "Invalid value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(n, c, v));
            return true;
        }

        void GridKeyDown(object sender, KeyEventArgs e)
        {
            var n = oFocused;
            if (n != null && !bViewDirty)
            {
                if ((e.KeyCode == Keys.Right || e.KeyCode == Keys.Add) && n.HasChildren && !IsExpanded(n)) { SetExpanded(n, true); EnsureView(); e.Handled = true; }
                else if ((e.KeyCode == Keys.Left || e.KeyCode == Keys.Subtract) && IsExpanded(n)) { SetExpanded(n, false); EnsureView(); e.Handled = true; }
                else if (e.KeyCode == Keys.Left && n.Parent != null) { SetFocus(n.Parent, true); e.Handled = true; }
                else if ((e.KeyCode == Keys.F2 || e.KeyCode == Keys.Space) && G.CurrentCell != null) { ShowEditor(G.CurrentCell.RowIndex, G.CurrentCell.ColumnIndex); e.Handled = oEditor.Editor != null; }
            }
            OnKeyDown(e);
        }

        public void EndCurrentEdit() { oEditor.Close(true); }
        public void PostEditor() { oEditor.Post(); }
        public void CloseEditor() { oEditor.Close(true); }
        public BaseEdit ActiveEditor { get { return oEditor.Editor; } }

        public void ColumnsCustomization()
        {
            var oCols = oColumns.Where(c => c.OptionsColumn.ShowInCustomizationForm).ToList();
            ColumnChooser.Show(this, oCols.Select(c => c.Caption).ToList(), oCols.Select(c => c.Visible).ToList(), (i, b) => oCols[i].Visible = b);
        }

        IEnumerable<string[]> LayoutRows() { return oColumns.Select(c => new[] { c.Name, c.FieldName, c.VisibleIndex.ToString(), c.Width.ToString() }).ToList(); }
        public void SaveLayoutToXml(string sPath) { LayoutXml.Save(sPath, LayoutRows()); }
        public void SaveLayoutToXml(System.IO.Stream oStream) { LayoutXml.Save(oStream, LayoutRows()); }

        /// <summary>
        /// Only each column's width and visible index are restored here, matched by name and then
        /// by field, whereas DevExpress layouts also carry sorting and other view settings.
        /// </summary>
        public void RestoreLayoutFromXml(string sPath)
        {
            var oPlaces = new List<KeyValuePair<TreeListColumn, int>>();
            LayoutXml.Restore(sPath, (sName, sField, iVis, iWidth) =>
            {
                var c = oColumns.FirstOrDefault(x => !string.IsNullOrEmpty(sName) && x.Name == sName) ?? (string.IsNullOrEmpty(sField) ? null : oColumns[sField]);
                if (c == null) return;
                if (iWidth > 0) c.Width = iWidth;
                if (iVis != int.MinValue) oPlaces.Add(new KeyValuePair<TreeListColumn, int>(c, iVis));
            });
            foreach (var p in oPlaces) p.Key.VisibleIndex = -1;
            foreach (var p in oPlaces.Where(x => x.Value >= 0).OrderBy(x => x.Value)) p.Key.VisibleIndex = p.Value;
        }
        #endregion
    }
}
