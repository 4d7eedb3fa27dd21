// Stand-in for the DevExpress editors and repository items (not available here), built on Windows Forms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    internal static class Val
    {
        public static bool IsNull(object o) { return o == null || o == DBNull.Value; }

        // Equality that treats 1, 1L, 1m and "1" alike.
        public static bool Same(object a, object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            if (a.Equals(b)) return true;
            decimal da, db;
            if (decimal.TryParse(Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out da)
                && decimal.TryParse(Convert.ToString(b, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out db))
                return da == db;
            if (a is bool || b is bool) return string.Equals(a.ToString(), b.ToString(), StringComparison.OrdinalIgnoreCase);
            return a.ToString() == b.ToString();
        }
    }

    /// <summary>An editor control: a small container around one Windows Forms input control.</summary>
    [ToolboxItem(false)]
    public class BaseEdit : Control
    {
        internal Control Inner;
        internal bool Modified;
        protected bool bLoading;
        readonly RepositoryItem oItem;

        internal BaseEdit(RepositoryItem item)
        {
            oItem = item;
            Inner = CreateInner();
            Inner.Dock = DockStyle.Fill;
            Controls.Add(Inner);
            Inner.KeyDown += (s, e) => { oItem.RaiseKeyDown(this, e); if (!e.Handled) OnKeyDown(e); };
            Inner.Enter += (s, e) => oItem.RaiseEnter(this);
            Inner.TextChanged += (s, e) => { if (!bLoading) Modified = true; };
        }

        public RepositoryItem Properties { get { return oItem; } }
        protected virtual Control CreateInner() { return new TextBox(); }
        public override string Text { get { return Inner.Text; } set { Inner.Text = value; Modified = true; } }
        public virtual object EditValue { get { return Inner.Text; } set { Inner.Text = Properties.GetDisplayText(value); } }

        // Sets the value shown when the editor opens, without counting as a change.
        internal void Load(object oValue) { bLoading = true; try { EditValue = oValue; } finally { bLoading = false; } Modified = false; }

        internal void FocusInner() { Inner.Focus(); if (Inner is TextBox) ((TextBox)Inner).SelectAll(); }
    }

    public class TextEdit : BaseEdit
    {
        internal TextEdit(RepositoryItem item) : base(item)
        {
            var oBox = Inner as TextBox;
            var oText = item as RepositoryItemTextEdit;
            if (oBox != null)
            {
                oBox.ReadOnly = item.ReadOnly;
                if (oText != null && oText.MaxLength > 0) oBox.MaxLength = oText.MaxLength;
                var oCombo = item as RepositoryItemButtonEdit;
                // In this stub, DisableTextEditor and HideTextEditor both just make the text box
                // read-only and leave it visible. In DevExpress, HideTextEditor hides the text
                // area and shows only the buttons.
                if (oCombo != null && oCombo.TextEditStyle != TextEditStyles.Standard) oBox.ReadOnly = true;
            }
        }
    }

    /// <summary>A text box with the repository item's buttons at its right.</summary>
    public class ButtonEdit : TextEdit
    {
        // True while a button's handler runs: a dialog it opens takes the focus without closing the in-place editor.
        internal bool bInButton;

        internal ButtonEdit(RepositoryItem item) : base(item)
        {
            var oButtons = item as RepositoryItemButtonEdit;
            if (oButtons == null) return;
            for (int i = oButtons.Buttons.Count - 1; i >= 0; i--)
            {
                EditorButton oDef = oButtons.Buttons[i];
                if (!oDef.Visible || oDef.Kind == ButtonPredefines.Combo || oDef.Kind == ButtonPredefines.DropDown || oDef.Kind == ButtonPredefines.SpinUp || oDef.Kind == ButtonPredefines.SpinDown) continue;
                if (this is ComboBoxEdit || this is DateEdit || this is SpinEdit) continue;
                // In this stub, every button is docked at the right and IsLeft is ignored.
                // DevExpress places buttons with IsLeft set at the left edge. Shortcut, ToolTip
                // and Appearance are not applied here either.
                var oBtn = new EditorButtonControl { Text = oDef.DisplayText, Width = oDef.Width > 0 ? oDef.Width : 22, Dock = DockStyle.Right, Enabled = oDef.Enabled, Image = oDef.Image, TabStop = false };
                oBtn.Click += (s, e) => { bInButton = true; try { oButtons.RaiseButtonClick(this, new ButtonPressedEventArgs(oDef)); } finally { bInButton = false; } };
                Controls.Add(oBtn);
            }
        }
    }

    // A button that does not take the focus, so pressing it keeps the in-place editor open.
    internal class EditorButtonControl : Button
    {
        public EditorButtonControl() { SetStyle(ControlStyles.Selectable, false); }
    }

    public class ComboBoxEdit : ButtonEdit
    {
        internal ComboBoxEdit(RepositoryItem item) : base(item)
        {
            var oCombo = (ComboBox)Inner;
            var oItem = item as RepositoryItemComboBox;
            if (oItem != null)
            {
                oCombo.DropDownStyle = oItem.TextEditStyle == TextEditStyles.Standard && !(item is RepositoryItemImageComboBox) ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                foreach (object o in oItem.ItemList) oCombo.Items.Add(o);
            }
            oCombo.Enabled = !item.ReadOnly;
            oCombo.SelectedIndexChanged += (s, e) => { if (!bLoading) { Modified = true; if (oItem != null) oItem.RaiseSelectedValueChanged(this); } };
        }

        protected override Control CreateInner() { return new ComboBox(); }
        ComboBox Combo { get { return (ComboBox)Inner; } }
        public object SelectedItem { get { return Combo.SelectedItem ?? (Combo.DropDownStyle == ComboBoxStyle.DropDown ? Combo.Text : null); } set { Combo.SelectedItem = value; } }
        public void ShowPopup() { try { if (Combo.IsHandleCreated && Combo.Items.Count > 0) Combo.DroppedDown = true; } catch { } }

        public override object EditValue
        {
            get { return Combo.SelectedItem ?? Combo.Text; }
            set
            {
                int i = -1;
                for (int k = 0; k < Combo.Items.Count; k++) if (Val.Same(Combo.Items[k], value)) { i = k; break; }
                Combo.SelectedIndex = i;
                if (i < 0 && Combo.DropDownStyle == ComboBoxStyle.DropDown) Combo.Text = Properties.GetDisplayText(value);
            }
        }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        internal ImageComboBoxEdit(RepositoryItem item) : base(item) { }
        ComboBox Combo { get { return (ComboBox)Inner; } }

        public override object EditValue
        {
            get { var o = Combo.SelectedItem as ImageComboBoxItem; return o == null ? null : o.Value; }
            set
            {
                Combo.SelectedIndex = -1;
                for (int k = 0; k < Combo.Items.Count; k++)
                    if (Val.Same(((ImageComboBoxItem)Combo.Items[k]).Value, value)) { Combo.SelectedIndex = k; break; }
            }
        }
    }

    public class CheckEdit : BaseEdit
    {
        internal CheckEdit(RepositoryItem item) : base(item)
        {
            var oBox = (CheckBox)Inner;
            oBox.AutoCheck = false;
            oBox.CheckAlign = ContentAlignment.MiddleCenter;
            oBox.Click += (s, e) => { if (!Properties.ReadOnly) Toggle(); };
            oBox.CheckedChanged += (s, e) => { if (!bLoading) { Modified = true; CheckItem.RaiseChecked(this); } };
        }

        protected override Control CreateInner() { return new CheckBox(); }
        RepositoryItemCheckEdit CheckItem { get { return (RepositoryItemCheckEdit)Properties; } }
        public bool Checked { get { return ((CheckBox)Inner).Checked; } set { ((CheckBox)Inner).Checked = value; } }

        public override object EditValue
        {
            get { return Checked ? CheckItem.ValueChecked : CheckItem.ValueUnchecked; }
            set { Checked = CheckItem.IsChecked(value); }
        }

        // Flips the box unless an EditValueChanging handler cancels.
        internal void Toggle()
        {
            var oArgs = new ChangingEventArgs(EditValue, Checked ? CheckItem.ValueUnchecked : CheckItem.ValueChecked);
            CheckItem.RaiseEditValueChanging(this, oArgs);
            if (!oArgs.Cancel) Checked = !Checked;
        }
    }

    public class DateEdit : ButtonEdit
    {
        internal DateEdit(RepositoryItem item) : base(item)
        {
            var oPicker = (DateTimePicker)Inner;
            var oDate = item as RepositoryItemDateEdit;
            if (oDate != null && !string.IsNullOrEmpty(oDate.DisplayFormat.FormatString)) { oPicker.Format = DateTimePickerFormat.Custom; oPicker.CustomFormat = oDate.DisplayFormat.FormatString; }
            try
            {
                if (oDate != null && oDate.MinValue is DateTime && (DateTime)oDate.MinValue > DateTimePicker.MinimumDateTime) oPicker.MinDate = (DateTime)oDate.MinValue;
                if (oDate != null && oDate.MaxValue is DateTime && (DateTime)oDate.MaxValue < DateTimePicker.MaximumDateTime) oPicker.MaxDate = (DateTime)oDate.MaxValue;
            }
            catch (ArgumentException) { }
            oPicker.Enabled = !item.ReadOnly;
            oPicker.ValueChanged += (s, e) => { if (!bLoading) Modified = true; };
        }

        protected override Control CreateInner() { return new DateTimePicker { Format = DateTimePickerFormat.Short }; }

        public override object EditValue
        {
            // In this stub, the getter never returns null, since the picker always holds a date. A
            // DevExpress DateEdit can return null when it is empty.
            get { return ((DateTimePicker)Inner).Value; }
            set
            {
                var oPicker = (DateTimePicker)Inner; DateTime d;
                // A null or unparsable value leaves the previous date in place here instead of
                // clearing the editor.
                if (value is DateTime) d = (DateTime)value; else if (Val.IsNull(value) || !DateTime.TryParse(value.ToString(), out d)) return;
                // In this stub, a date outside MinDate or MaxDate is silently ignored.
                if (d >= oPicker.MinDate && d <= oPicker.MaxDate) oPicker.Value = d;
            }
        }
    }

    public class SpinEdit : ButtonEdit
    {
        internal SpinEdit(RepositoryItem item) : base(item)
        {
            var oSpin = (NumericUpDown)Inner;
            var oItem = item as RepositoryItemButtonEdit;
            decimal dMin = oItem != null && oItem.MinValue != null ? Convert.ToDecimal(oItem.MinValue) : 0m;
            decimal dMax = oItem != null && oItem.MaxValue != null ? Convert.ToDecimal(oItem.MaxValue) : 0m;
            // In this stub, min and max both at 0 give a fixed range of plus or minus one billion,
            // whereas DevExpress treats that case as having no limits.
            oSpin.Minimum = dMin == 0 && dMax == 0 ? -1000000000m : dMin;
            oSpin.Maximum = dMin == 0 && dMax == 0 ? 1000000000m : dMax;
            // In this stub, values always show three decimal places whatever the repository item
            // sets.
            oSpin.DecimalPlaces = 3;
            oSpin.ReadOnly = item.ReadOnly;
            oSpin.ValueChanged += (s, e) => { if (!bLoading) Modified = true; };
        }

        protected override Control CreateInner() { return new NumericUpDown(); }

        public override object EditValue
        {
            get { return ((NumericUpDown)Inner).Value; }
            set
            {
                var oSpin = (NumericUpDown)Inner; decimal d;
                if (!Val.IsNull(value) && decimal.TryParse(value.ToString(), out d)) oSpin.Value = Math.Max(oSpin.Minimum, Math.Min(oSpin.Maximum, d));
            }
        }
    }

    /// <summary>
    /// Puts an editor over one cell of a DataGridView and hands its value back when it closes.
    /// Used by the grid and tree list stand-ins.
    /// </summary>
    internal class InPlaceEditor
    {
        public BaseEdit Editor;
        public int Row, Column;
        readonly DataGridView oGrid;
        readonly Func<int, int, object, bool> fCommit;
        bool bClosing, bOpening;

        public InPlaceEditor(DataGridView grid, Func<int, int, object, bool> commit)
        {
            oGrid = grid; fCommit = commit;
            oGrid.GotFocus += (s, e) => { if (Editor != null && !Editor.ContainsFocus) Close(true); };
        }

        public BaseEdit Open(int iRow, int iCol, RepositoryItem oItem, object oValue)
        {
            Close(true);
            Row = iRow; Column = iCol;
            Editor = oItem.CreateEditor();
            Editor.Load(oValue);
            Rectangle r = oGrid.GetCellDisplayRectangle(iCol, iRow, false);
            Editor.Bounds = new Rectangle(r.X, r.Y, Math.Max(r.Width, 40), Math.Max(r.Height, 20));
            // Adding the editor lays the grid out again; a fill grid then resizes its columns,
            // which must not close the editor being opened.
            bOpening = true;
            try { oGrid.Controls.Add(Editor); } finally { bOpening = false; }
            Editor.BringToFront();
            Editor.KeyDown += OnKey;
            foreach (Control c in Editor.Controls) { c.Leave += OnLeave; c.LostFocus += OnLostFocus; }
            Editor.FocusInner();
            return Editor;
        }

        void OnKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { e.Handled = true; Close(true); oGrid.Focus(); }
            else if (e.KeyCode == Keys.Escape) { e.Handled = true; Close(false); oGrid.Focus(); }
        }

        void OnLeave(object sender, EventArgs e)
        {
            // Leaving for one of the editor's own parts (its buttons) keeps it open.
            if (Editor != null && (Editor.ContainsFocus || (Editor is ButtonEdit && ((ButtonEdit)Editor).bInButton))) return;
            if (Editor != null && oGrid.FindForm() != null && oGrid.FindForm().ActiveControl != null && Editor.Contains(oGrid.FindForm().ActiveControl)) return;
            Close(true);
        }

        // Focus went elsewhere (Leave is not raised when the form is not active); an open list or a date popup keeps the editor.
        void OnLostFocus(object sender, EventArgs e)
        {
            if (Editor == null || Editor is DateEdit || !oGrid.IsHandleCreated) return;
            oGrid.BeginInvoke((Action)(() =>
            {
                var oCombo = Editor == null ? null : Editor.Inner as ComboBox;
                if (Editor != null && !Editor.IsDisposed && !Editor.ContainsFocus && (oCombo == null || !oCombo.DroppedDown) && !(Editor is ButtonEdit && ((ButtonEdit)Editor).bInButton)) Close(true);
            }));
        }

        /// <summary>Writes the editor's value back if it changed; false if the value was refused.</summary>
        public bool Close(bool bPost)
        {
            if (Editor == null || bClosing || bOpening) return true;
            bClosing = true;
            bool bOk = true;
            try
            {
                if (bPost && Editor.Modified) bOk = fCommit(Row, Column, Editor.EditValue);
                var oEd = Editor;
                Editor = null;
                oGrid.Controls.Remove(oEd);
                // Disposed later: Close can run inside one of the editor's own event handlers.
                if (oGrid.IsHandleCreated) oGrid.BeginInvoke((Action)oEd.Dispose); else oEd.Dispose();
            }
            finally { bClosing = false; }
            return bOk;
        }

        public void Post()
        {
            if (Editor == null) return;
            if (Editor.Modified && fCommit(Row, Column, Editor.EditValue)) Editor.Modified = false;
        }
    }

    /// <summary>A DataGridView that remembers whether a mouse press landed on the row that was already current.</summary>
    internal class EditGrid : DataGridView
    {
        public bool ClickOnCurrentRow;
        public EditGrid() { DoubleBuffered = true; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo h = HitTest(e.X, e.Y);
            ClickOnCurrentRow = CurrentCell != null && h.RowIndex >= 0 && h.RowIndex == CurrentCell.RowIndex;
            base.OnMouseDown(e);
        }
    }

    /// <summary>Lets the user show or hide columns; used by ColumnsCustomization.</summary>
    internal static class ColumnChooser
    {
        public static void Show(Control oOwner, IList<string> oNames, IList<bool> oVisible, Action<int, bool> fSet)
        {
            var oForm = new Form { Text = "Customization", Width = 260, Height = 360, FormBorderStyle = FormBorderStyle.SizableToolWindow, StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false };
            var oList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            for (int i = 0; i < oNames.Count; i++) oList.Items.Add(oNames[i], oVisible[i]);
            oList.ItemCheck += (s, e) => fSet(e.Index, e.NewValue == CheckState.Checked);
            oForm.Controls.Add(oList);
            oForm.Show(oOwner.FindForm());
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, Plus, Minus, Redo, Undo, Delete, OK, DropDown, Search, Clear, Separator }
    public enum ShowDropDown { Never, SingleClick, DoubleClick }
    public enum StyleIndeterminate { Inactive, Gray, Unchecked, InactiveChecked }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; Visible = true; Enabled = true; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; ImageLocation = imageLocation;
            Image = image; Shortcut = shortcut; Appearance = appearance; ToolTip = toolTip; Tag = tag; SuperTip = superTip;
        }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public AppearanceObject Appearance { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public int Index { get; internal set; }

        internal string DisplayText
        {
            get
            {
                // Predefined kinds show text characters such as "..." or "X" in this stub, where
                // DevExpress draws glyphs for them.
                if (!string.IsNullOrEmpty(Caption) || Kind == ButtonPredefines.Glyph) return Caption ?? "";
                switch (Kind)
                {
                    case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "X";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Right: case ButtonPredefines.SpinRight: return ">";
                    case ButtonPredefines.Left: case ButtonPredefines.SpinLeft: return "<";
                    case ButtonPredefines.Search: return "?";
                    default: return "...";
                }
            }
        }
    }

    public class EditorButtonCollection : IEnumerable<EditorButton>
    {
        readonly List<EditorButton> oList = new List<EditorButton>();
        public EditorButton this[int i] { get { return oList[i]; } }
        public int Count { get { return oList.Count; } }
        public void Add(EditorButton b) { b.Index = oList.Count; oList.Add(b); }
        public void AddRange(EditorButton[] a) { foreach (var b in a) Add(b); }
        public void Clear() { oList.Clear(); }
        public IEnumerator<EditorButton> GetEnumerator() { return oList.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return oList.GetEnumerator(); }
    }

    public class ComboBoxItemCollection : IEnumerable
    {
        internal readonly List<object> List = new List<object>();
        public int Count { get { return List.Count; } }
        public object this[int i] { get { return List[i]; } }
        public void Add(object o) { List.Add(o); }
        public void AddRange(object[] a) { List.AddRange(a); }
        public void Clear() { List.Clear(); }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() { return Description ?? (Value == null ? "" : Value.ToString()); }
    }

    public class ImageComboBoxItemCollection : IEnumerable
    {
        internal readonly List<object> List = new List<object>();
        public int Count { get { return List.Count; } }
        public ImageComboBoxItem this[int i] { get { return (ImageComboBoxItem)List[i]; } }
        public void Add(ImageComboBoxItem o) { List.Add(o); }
        public void AddRange(object[] a) { foreach (object o in a) List.Add(o as ImageComboBoxItem ?? new ImageComboBoxItem(Convert.ToString(o), o, -1)); }
        public void Clear() { List.Clear(); }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, Exception exception, object value) { ErrorText = errorText; Exception = exception; Value = value; }
        public string ErrorText { get; set; }
        public Exception Exception { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings shared by the cells of a column; CreateEditor makes the control.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool ReadOnly { get; set; }
        public object Tag { get; set; }
        public event KeyEventHandler KeyDown;
        public event EventHandler Enter;
        public event ChangingEventHandler EditValueChanging;
        public void BeginInit() { }
        public void EndInit() { }

        internal virtual BaseEdit CreateEditor() { return new TextEdit(this); }
        internal virtual string GetDisplayText(object oValue) { return Val.IsNull(oValue) ? "" : oValue.ToString(); }
        internal void RaiseKeyDown(BaseEdit oEditor, KeyEventArgs e) { KeyDown?.Invoke(oEditor, e); }
        internal void RaiseEnter(BaseEdit oEditor) { Enter?.Invoke(oEditor, EventArgs.Empty); }
        internal void RaiseEditValueChanging(BaseEdit oEditor, ChangingEventArgs e) { EditValueChanging?.Invoke(oEditor, e); }
    }

    public class MaskProperties
    {
        public string EditMask { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        /// <summary>
        /// No editor in this stub applies EditMask, so typed input is not masked as it would be in
        /// DevExpress.
        /// </summary>
        MaskProperties oMask = new MaskProperties();
        public int MaxLength { get; set; }
        public MaskProperties Mask { get { return oMask; } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        EditorButtonCollection oButtons = new EditorButtonCollection();
        public EditorButtonCollection Buttons { get { return oButtons; } }
        public TextEditStyles TextEditStyle { get; set; }
        public object MaxValue { get; set; }
        public object MinValue { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        internal override BaseEdit CreateEditor() { return new ButtonEdit(this); }
        internal void RaiseButtonClick(BaseEdit oEditor, ButtonPressedEventArgs e) { ButtonClick?.Invoke(oEditor, e); }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        ComboBoxItemCollection oItems = new ComboBoxItemCollection();
        public ComboBoxItemCollection Items { get { return oItems; } }
        public bool HideSelection { get; set; }
        /// <summary>
        /// In this stub, HideSelection and ImmediatePopup are stored but never read; DevExpress
        /// opens the list while the user types when ImmediatePopup is set.
        /// </summary>
        public bool ImmediatePopup { get; set; }
        public event EventHandler SelectedValueChanged;
        internal virtual IEnumerable ItemList { get { return oItems; } }
        internal override BaseEdit CreateEditor() { return new ComboBoxEdit(this); }
        internal void RaiseSelectedValueChanged(BaseEdit oEditor) { SelectedValueChanged?.Invoke(oEditor, EventArgs.Empty); }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        ImageComboBoxItemCollection oItems = new ImageComboBoxItemCollection();
        public new ImageComboBoxItemCollection Items { get { return oItems; } }
        public ShowDropDown ShowDropDown { get; set; }
        public bool ShowPopupShadow { get; set; }
        /// <summary>
        /// In this stub, SmallImages and the items' ImageIndex are not drawn; the list shows only
        /// each item's Description, unlike the DevExpress image combo box.
        /// </summary>
        public ImageList SmallImages { get; set; }
        internal override IEnumerable ItemList { get { return oItems; } }
        internal override BaseEdit CreateEditor() { return new ImageComboBoxEdit(this); }

        // The cell shows the description of the item whose value is stored.
        internal override string GetDisplayText(object oValue)
        {
            foreach (ImageComboBoxItem o in oItems.List) if (Val.Same(o.Value, oValue)) return o.Description ?? "";
            return base.GetDisplayText(oValue);
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        FormatInfo oDisplay = new FormatInfo(), oEdit = new FormatInfo();
        RepositoryItemButtonEdit oVista = new RepositoryItemButtonEdit();
        public FormatInfo DisplayFormat { get { return oDisplay; } }
        public FormatInfo EditFormat { get { return oEdit; } }
        public RepositoryItemButtonEdit VistaTimeProperties { get { return oVista; } }
        internal override BaseEdit CreateEditor() { return new DateEdit(this); }
        internal override string GetDisplayText(object oValue) { return oDisplay.Format(oValue); }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        internal override BaseEdit CreateEditor() { return new SpinEdit(this); }
    }

    /// <summary>
    /// In this stub, this item gets a plain ButtonEdit from its base class, with no lookup list,
    /// unlike the DevExpress LookUpEdit.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }
        /// <summary>
        /// In this stub, the progress bar item is edited as a read-only text box showing the value,
        /// not as a bar.
        /// </summary>
        internal override BaseEdit CreateEditor() { var o = new TextEdit(this); ((TextBox)o.Inner).ReadOnly = true; return o; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        /// <summary>
        /// In this stub, NullStyle is ignored: a null value just reads as unchecked, since
        /// IsChecked compares it with ValueChecked.
        /// </summary>
        public StyleIndeterminate NullStyle { get; set; }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        internal override BaseEdit CreateEditor() { return new CheckEdit(this); }
        internal bool IsChecked(object oValue) { return Val.Same(oValue, ValueChecked); }
        internal void RaiseChecked(BaseEdit oEditor) { CheckedChanged?.Invoke(oEditor, EventArgs.Empty); CheckStateChanged?.Invoke(oEditor, EventArgs.Empty); }
    }

    public class RepositoryItemCollection : IEnumerable<RepositoryItem>
    {
        readonly List<RepositoryItem> oList = new List<RepositoryItem>();
        public int Count { get { return oList.Count; } }
        public RepositoryItem this[int i] { get { return oList[i]; } }
        public void Add(RepositoryItem o) { if (!oList.Contains(o)) oList.Add(o); }
        public void AddRange(RepositoryItem[] a) { foreach (var o in a) Add(o); }
        public IEnumerator<RepositoryItem> GetEnumerator() { return oList.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return oList.GetEnumerator(); }
    }
}
