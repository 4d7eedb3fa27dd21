/*
 * Declares the controls of a Windows Forms dialog built from DevExpress tree lists, grids,
 * repository editors and a navigation bar, alongside standard buttons, text boxes, tabs, numeric
 * spinners and a context menu, and lets calling code pass values in and read one back. The control
 * fields are plain references with no behaviour of their own, and each is null until something
 * assigns it, so any code that touches a control must run after the controls exist. Five
 * properties form the exchange with a caller: WorkflowData, CalledForMAPITEM and MapITemNo only
 * store, MapITemAdded only reports, and iForGetiingChildItemDetails does both. None of them
 * validates or reacts to its value, so a reader of the backing fields sees the last value written,
 * and inputs must be set before the form's own code reads them.
 */
using System.Data;
using System.Windows.Forms;
using Shared;
using DevExpress.XtraEditors;
using Document;
using DevExpress.XtraGrid.Columns;
using NumberGenerator;
using DevExpress.XtraEditors.Controls;
namespace BOM
{
    public partial class frmBOMDetails : Form
    {
        #region Variable Declaration

        /// <summary>
        /// Created by a field initializer, so each form instance gets its own Tools object, and it
        /// already exists before any constructor body of the form runs; code in a constructor can
        /// use it without a null check.
        /// </summary>
        Tools oTools = new Tools();

        /// <summary>
        /// A three-dimensional jagged-free object array with no initializer, so it is null until
        /// assigned; indexing it earlier throws NullReferenceException, and every index must stay
        /// within the bounds fixed when the array is created, or IndexOutOfRangeException follows.
        /// </summary>
        private object[,,] objIconArray;

        #endregion

        /// <summary>
        /// Like every control field from here down, this reference is null until assigned; wiring
        /// event handlers or reading properties on it before that point throws
        /// NullReferenceException, so the order in which controls are created and then used
        /// matters.
        /// </summary>
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// DevExpress NavBarItem objects are the clickable link entries of a navigation bar; an
        /// item only shows once it is linked into a group, and a click is reported through its
        /// LinkClicked event rather than a Click event.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarItem nbiShowWF;
        private DevExpress.XtraNavBar.NavBarItem nbiRoute;
        private DevExpress.XtraNavBar.NavBarItem nbiFlushWF;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        /// <summary>
        /// A DevExpress TreeList shows rows as a hierarchy; the TreeListColumn fields that follow
        /// bind to data fields through their FieldName, so a column whose FieldName matches no
        /// field in the data source shows empty cells rather than failing.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList xtlProjectTeam;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcWBSpermission;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcGroup;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Button btnAddUsers;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnRemovePrjTeam;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// The navigation bar control that hosts the NavBarGroup fields; groups collect item links,
        /// so the same NavBarItem can appear in more than one group through separate links.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarControl nbcItems;
        private DevExpress.XtraNavBar.NavBarGroup nbgPart;
        private DevExpress.XtraNavBar.NavBarItem nbiPartdetails;
        private DevExpress.XtraNavBar.NavBarGroup nbgWorkflow;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Panel panel17;
        /// <summary>
        /// Several GridView objects are held next to a single GridControl; a GridControl shows one
        /// MainView and can keep further views for detail levels, so only the view set as MainView
        /// or attached to a level is ever displayed.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView10;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView11;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView12;
        /// <summary>
        /// A DevExpress repository item describes an editor once so that grid or tree columns can
        /// reference it through ColumnEdit; an image combo box maps each stored value to a caption
        /// and image index, so a value with no matching item shows blank.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView13;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView14;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView15;
        /// <summary>
        /// This grid control and the columns below it bind to data by each GridColumn's FieldName,
        /// so renaming a field in the data source without updating the column leaves that column
        /// empty.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn gdcDocumentCategory;
        private DevExpress.XtraGrid.Columns.GridColumn gdcDocumentType;
        private DevExpress.XtraGrid.Columns.GridColumn gdcDocumentNo;
        private DevExpress.XtraGrid.Columns.GridColumn gdcRevisionNo;
        private DevExpress.XtraGrid.Columns.GridColumn gdcDocumentDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gdcSheetNo;
        private DevExpress.XtraGrid.Columns.GridColumn gdcFile;
        private DevExpress.XtraGrid.Columns.GridColumn gdcFileType;
        /// <summary>
        /// A second image combo editor; its image indices only resolve when an image list is
        /// attached, so an index beyond that list's count shows no picture.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox rpiImages;
        private DevExpress.XtraGrid.Columns.GridColumn gdcChekINOUT;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.Button btnAddBoard;
        private System.Windows.Forms.Button btnBoardDetails;
        private System.Windows.Forms.Button btnRemoveBoard;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCustomerApprovalCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcFirstAnticipated;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCustomercode;
        /// <summary>
        /// Another TreeList; each tree list builds its hierarchy from key and parent-key fields or
        /// from added nodes, so rows whose parent key matches nothing appear at the root level.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList xtlAM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcApprovalCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcRevisionRequired;
        private DevExpress.XtraTreeList.TreeList xtlBoard;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcBoardName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcNextSerialNumber;
        private System.Windows.Forms.Panel panel23;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private DevExpress.XtraTreeList.TreeList xtlRefO;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcOrderNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcOrderDesc;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.Button btnGotoNew;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        private System.Windows.Forms.Label label55;
        private DevExpress.XtraTreeList.TreeList xtlRO;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcRefOrderNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcOrderName;
        private System.Windows.Forms.Button btnGoto;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private System.Windows.Forms.Panel panel25;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.TextBox txtRevisionSeries;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Button btnSelectRevSeries;
        /// <summary>
        /// NumericUpDown holds a decimal Value bounded by Minimum and Maximum; assigning a Value
        /// outside that range throws ArgumentOutOfRangeException, so values loaded from data must
        /// be checked or clamped first.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudManHourRate;
        private System.Windows.Forms.NumericUpDown nudPercentageWork;
        private System.Windows.Forms.NumericUpDown nudAgeingDays;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private DevExpress.XtraTreeList.TreeList xtlSystem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartDesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSystemidentifier;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcGroupDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcUOM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcQuantity;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcStructureId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVendorList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSystemResources;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.Button btnAddSystem;
        private System.Windows.Forms.Button btnStructureDetails;
        private System.Windows.Forms.Button btnRemoveSystem;
        /// <summary>
        /// A Label, so its text is display only; any cost value shown here has to be written to
        /// Text as a formatted string and read back by parsing, not taken as a number.
        /// </summary>
        private System.Windows.Forms.Label lblCostPerHr;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtWBSDescription;
        private System.Windows.Forms.TextBox txtWBSCode;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btnRemoveTransmittal;
        private System.Windows.Forms.Button btnTransDetails;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTransMitalTypeCode;
        private DevExpress.XtraTreeList.TreeList xtlTSC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTransMitalDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSeriesCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSeriesIdntifier;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcNextTransNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcNumberofDigits;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSeparator;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Button btnAddTransmittal;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit rileDocType;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox grbBasicDtl;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnPartBrowse;
        /// <summary>
        /// A standard ComboBox; SelectedIndex is -1 when nothing is chosen, so reading SelectedItem
        /// then yields null.
        /// </summary>
        private System.Windows.Forms.ComboBox cboItemCategory;
        /// <summary>
        /// Three radio buttons; Windows Forms makes radio buttons mutually exclusive only among
        /// those sharing the same parent container, so their placement decides whether one choice
        /// clears the others.
        /// </summary>
        private System.Windows.Forms.RadioButton rbAlternate;
        private System.Windows.Forms.RadioButton rbOptional;
        private System.Windows.Forms.RadioButton rbStandard;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblBaseQty;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// TextBox.Text is always a string and is empty rather than null when cleared, so numeric
        /// fields such as quantity or increment need parsing, and an empty or non-numeric entry has
        /// to be handled before use.
        /// </summary>
        private System.Windows.Forms.TextBox txtIncrement;
        private System.Windows.Forms.TextBox txtSubItemNo;
        private System.Windows.Forms.TextBox txtUOM;
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.TextBox txtPartNo;
        private System.Windows.Forms.TextBox txtItemNumber;
        /// <summary>
        /// A TabControl whose pages are the TabPage fields declared below; a page only appears once
        /// added to the control's TabPages collection, and its child controls still exist while the
        /// page is hidden.
        /// </summary>
        private System.Windows.Forms.TabControl tbGeneral;
        private System.Windows.Forms.TabPage tpSubstitute;
        private System.Windows.Forms.TabPage tpCircuitReference;
        private System.Windows.Forms.TabPage tpVariableItems;
        private System.Windows.Forms.Panel pnlVar;
        private System.Windows.Forms.Button btnCalc;
        private System.Windows.Forms.TextBox txtWeight;
        private System.Windows.Forms.TextBox txtShape;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabPage tpTextItems;
        private System.Windows.Forms.TabPage tpUOMDetails;
        private System.Windows.Forms.TabPage tpBOMView;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtPartDesc;
        private System.Windows.Forms.GroupBox grbVariableItems;
        private System.Windows.Forms.GroupBox grbCircuitRef;
        private System.Windows.Forms.TextBox txtCircuitRef;
        private System.Windows.Forms.TextBox txtText2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtText1;
        private System.Windows.Forms.Label lblTextItem1;
        private System.Windows.Forms.GroupBox grbTextItems;
        /// <summary>
        /// Tree list whose columns hold an input quantity and unit, a formula or factor and a
        /// converted quantity and unit; the columns only show what the bound data provides and
        /// compute nothing themselves.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList xtlUOMDetails;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcConversionType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcInputQty;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcInputUOM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcConversionFormula;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcConversionFactor;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcConversionQty;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcConversionUOM;
        private DevExpress.XtraTreeList.TreeList xtlBOM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemNODesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcQty;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartUOM;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label19;
        /// <summary>
        /// A SplitContainer divides its area into Panel1 and Panel2; setting SplitterDistance
        /// outside the allowed range for the current size throws an exception, so resizing code
        /// must respect the panel minimum sizes.
        /// </summary>
        private System.Windows.Forms.SplitContainer spcSubtituteParts;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnRemoveAltPart;
        private System.Windows.Forms.Button btnAddAltPart;
        private System.Windows.Forms.Button btnEditAltPart;
        private DevExpress.XtraTreeList.TreeList xtlSubstitutePart;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcAltPartNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcAltPartDesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcRemarks;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartID;
        /// <summary>
        /// A grid with its own view and the attribute, value and field-name columns that follow; an
        /// edit in a cell is committed to the data source only when the view posts it, so code
        /// reading the source mid-edit can see the old value.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdDimension;
        private DevExpress.XtraGrid.Views.Grid.GridView grvVariableItems;
        private DevExpress.XtraGrid.Columns.GridColumn gcAttribute;
        private DevExpress.XtraGrid.Columns.GridColumn gcValue;
        /// <summary>
        /// Nine separate spin editors; a RepositoryItemSpinEdit edits numbers with spin buttons and
        /// can apply its own MinValue and MaxValue, so keeping several instances lets each column
        /// or cell carry different limits or formats.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riValue1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riValue2;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riValue3;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riValue4;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riValue5;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riValue6;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riValue7;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riValue8;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riValue9;
        /// <summary>
        /// A button beside a read-only style weight-unit text box; the TextBox itself does not
        /// restrict what is typed unless ReadOnly is set, so the unit text must be checked where it
        /// is consumed.
        /// </summary>
        private System.Windows.Forms.Button btnWeightUOM;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtWeightUOM;
        private System.Windows.Forms.TextBox txtGrossWeight;
        private System.Windows.Forms.TextBox txtFormula;
        private DevExpress.XtraGrid.Columns.GridColumn gcFieldName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSubItemNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPartGenealogy;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemCategory;
        /// <summary>
        /// A nav bar group with a control container; a NavBarGroupControlContainer lets a group
        /// host ordinary controls such as the labels below instead of item links, and only shows
        /// them when the group uses its control container style.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarGroup nbgParentPartInfo;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private System.Windows.Forms.Label lblRevno;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblAternateNo;
        private System.Windows.Forms.Label lblAlterCaption;
        private System.Windows.Forms.Label lblUsage;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lblPPartNo;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblQty;
        private System.Windows.Forms.Label lblUOM;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label lblPartDesc;
        private System.Windows.Forms.TabPage tbSource;
        private System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.SplitContainer splitContainer3;
        /// <summary>
        /// A vendor tree list with priority and name columns next to up and down buttons;
        /// reordering in a TreeList does not change any priority value by itself, so the priority
        /// column changes only when code writes it.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList xtlVendors;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPriority;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVendors;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnAssign;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.CheckBox chkAsReqd;
        private System.Windows.Forms.Panel pnlSubstitutePanel;
        private System.Windows.Forms.Panel pnlConversionType;
        private System.Windows.Forms.Panel pnlSourceVendors;
        /// <summary>
        /// Tree list with key, parent key, level number and level fields; when bound with
        /// KeyFieldName and ParentFieldName, those two columns decide the nesting, and a parent key
        /// equal to the root value places a row at the top.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList xtlGenealogy;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcGenoKey;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentGenoyKey;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLevelNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcObject;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLevelCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLevelDescr;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLevelDispString;
        private DevExpress.XtraTreeList.TreeList xtlCircuitref;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSlno;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCircuitRef;
        private System.Windows.Forms.Button btnbrowseShape;
        private System.Windows.Forms.Button btnBrowseSourse;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtItemQty;
        private System.Windows.Forms.Button btnRemoveVendor;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcItemID;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Panel pnlItemIndicator;
        /// <summary>
        /// A LinkLabel raises LinkClicked rather than acting on its own, so clicking it does
        /// nothing until a handler is attached.
        /// </summary>
        private System.Windows.Forms.LinkLabel lnkMoreBOMInfo;
        private System.Windows.Forms.Button btnRemove;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVendorRemarks;
        private DevExpress.XtraNavBar.NavBarItem nbiReassignResource;
        private System.Windows.Forms.TabPage tpDocuments;
        private System.Windows.Forms.Panel pnlDocuments;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.SplitContainer splitContainer6;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Tree list with task id, name, link mode, type and lag columns; the link mode column
        /// pairs with the riicPlinkmode image combo below, which shows a caption and image per
        /// stored code.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList xtlPredecessors;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPtaskid;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPtaskname;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPlinkmode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTaskCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLag;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riicPlinkmode;
        /// <summary>
        /// An ImageList stores images by index and optional key; image combo editors refer to these
        /// by index, so removing or reordering images silently shifts which picture each item
        /// shows.
        /// </summary>
        private System.Windows.Forms.ImageList imgFileIcons;
        private System.Windows.Forms.Panel pnlDocument;
        /// <summary>
        /// A second grid control with its own main view and document columns; riImgCmbo and
        /// riDocStatus translate stored codes into icons and status captions, so a code with no
        /// matching item shows blank.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gdcDoc;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMainDoc;
        private DevExpress.XtraGrid.Columns.GridColumn gcRefNo;
        private DevExpress.XtraGrid.Columns.GridColumn gcDescr;
        private DevExpress.XtraGrid.Columns.GridColumn gcSheetNo;
        private DevExpress.XtraGrid.Columns.GridColumn gcRevisionNo;
        private DevExpress.XtraGrid.Columns.GridColumn gcRelation;
        private DevExpress.XtraGrid.Columns.GridColumn gcFileIcons;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riImgCmbo;
        private DevExpress.XtraGrid.Columns.GridColumn grdclNoSheets;
        private DevExpress.XtraGrid.Columns.GridColumn grdSheetSize;
        private DevExpress.XtraGrid.Columns.GridColumn grdDocStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riDocStatus;
        private DevExpress.XtraGrid.Columns.GridColumn grdclSHEET_SIZE;
        /// <summary>
        /// A ContextMenuStrip shows only when assigned to a control's ContextMenuStrip property or
        /// shown from code; its items raise Click individually, and Enabled or Visible on each item
        /// is how entries get restricted per row.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmnuDocuments;
        private System.Windows.Forms.ToolStripMenuItem cmnuishowDetails;
        /// <summary>
        /// Separators only draw a dividing line between menu groups; they raise no click and carry
        /// no command.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cmnuiAttachments;
        private System.Windows.Forms.ToolStripMenuItem cmnuimarkups;
        private System.Windows.Forms.ToolStripMenuItem cmnuicommentFiles;
        private System.Windows.Forms.ToolStripMenuItem cmnuiclientComments;
        private System.Windows.Forms.ToolStripMenuItem cmnuisquadCheckComment;
        private System.Windows.Forms.ToolStripMenuItem cmnuispecterFiles;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem cmnuidetach;
        private System.Windows.Forms.ToolStripMenuItem cmnuidelete;
        private System.Windows.Forms.ToolStripMenuItem cmnuicheckOut;
        private System.Windows.Forms.ToolStripMenuItem cmnuicheckIn;
        private System.Windows.Forms.ToolStripMenuItem cmnuireplace;
        private System.Windows.Forms.ToolStripMenuItem cmnuicopyOut;
        private System.Windows.Forms.ToolStripMenuItem cmnuiview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem cmnuireviseForMinorChanges;
        private System.Windows.Forms.ToolStripMenuItem cmnuireviseForMajorChanges;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem cmnuiassignWorkflow;
        private System.Windows.Forms.ToolStripMenuItem cmnuishowWorkflow;
        private System.Windows.Forms.ToolStripMenuItem cmnuiflushWorkflow;
        private System.Windows.Forms.ToolStripMenuItem cmnuiupdateDocumentDetails;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolIDOC_ID;
        private DevExpress.XtraGrid.Columns.GridColumn grdLINK_TYPE;
        private System.Windows.Forms.ToolStripMenuItem cmnuiaddLinked;
        private System.Windows.Forms.ToolStripMenuItem cmnuiaddReferred;
        private System.Windows.Forms.TabPage tpCustomProperties;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Property tree list whose columns include class, property, value and mandatory or
        /// view/edit flags; check-edit repository items render boolean fields as check boxes, so
        /// these columns expect true or false values.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList xtlProperty;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmClass;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmProperty;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmValue;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmMandatory;
        /// <summary>
        /// RepositoryItemCheckEdit maps a cell value to checked, unchecked or, when allowed, an
        /// indeterminate state; a null value shows indeterminate or unchecked depending on its
        /// settings.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkIsMandatory;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkHasLov;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmCanView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkCanView;
        private DevExpress.XtraTreeList.Columns.TreeListColumn clmCanEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkCanModify;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tclData_type;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tclCL_ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tclCH_ID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIsObsolete;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkCanAdd;
        /// <summary>
        /// Four editors of different kinds, for text, numbers, dates and a button edit; holding
        /// them separately lets a single value column use a different editor per row, chosen in
        /// code from the row's data type.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riNumberEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit riDateEdit;
        /// <summary>
        /// A RepositoryItemButtonEdit shows buttons inside the cell and raises ButtonClick when one
        /// is pressed; it opens nothing by itself, so any picker behaviour comes from a handler.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit riButtonEdit;
        /// <summary>
        /// A menu item whose submenu entries live in its DropDownItems collection; an item with
        /// dropdown entries opens that submenu on hover instead of acting as a single command.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsmOpenWith;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// Two radio buttons offering an existing or a new part; like the three above, they exclude
        /// each other only when they share a parent container.
        /// </summary>
        private System.Windows.Forms.RadioButton rbExistingPart;
        private System.Windows.Forms.RadioButton rbNewPart;
        private System.Windows.Forms.Button btnPartGenealogy;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TabPage tpItemCustomProperties;
        private System.Windows.Forms.Panel panel6;
        private DevExpress.XtraNavBar.NavBarGroup nbgInformation;
        private DevExpress.XtraNavBar.NavBarItem nbiHelp;
        /// <summary>
        /// Unit weight, weight unit and total weight are plain text boxes, so any total derived
        /// from unit weight and quantity must be parsed, computed and written back as text by code;
        /// the boxes do no arithmetic.
        /// </summary>
        private System.Windows.Forms.TextBox txtUnitWeight;
        private System.Windows.Forms.Label lblUnitWeight;
        private System.Windows.Forms.Label lblWeightMeasuredIn;
        private System.Windows.Forms.TextBox txtTotalWeight;
        private System.Windows.Forms.Label lblTotalWeight;
        private System.Windows.Forms.TextBox txtWeightMeasuredIn;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Further navigation bar entries; each acts only through its LinkClicked handler and
        /// appears only once linked into a group.
        /// </summary>
        private DevExpress.XtraNavBar.NavBarItem nbiEditBOM;
        private DevExpress.XtraNavBar.NavBarItem nbiRevise;
        private DevExpress.XtraNavBar.NavBarItem nbiFastTrackRevise;
        private DevExpress.XtraNavBar.NavBarItem nbiSendToPFolder;

        /// <summary>
        /// Write-only: the setter stores the DataSet reference itself, not a copy, so later changes
        /// the caller makes to that DataSet are seen through oDsWorkflow, and assigning null simply
        /// stores null.
        /// </summary>
        public System.Data.DataSet WorkflowData
        {
            set
            {
                this.oDsWorkflow = value;
            }
        }

        /// <summary>
        /// Write-only int with no range check; any value, including zero or a negative number, is
        /// stored in iCalledForMapItem unchanged and nothing happens when it is set.
        /// </summary>
        public int CalledForMAPITEM
        {
            set
            {
                this.iCalledForMapItem = value;
            }

        }

        /// <summary>
        /// Write-only like CalledForMAPITEM; the setter copies the int into iMapITemNo without
        /// validation, so the caller alone is responsible for passing a meaningful number.
        /// </summary>
        public int MapITemNo
        {

            set
            {
                this.iMapITemNo = value;
            }
        }

        /// <summary>
        /// Read-only: the form reports iMapItemAdded to its caller, and outside code cannot change
        /// it through this property, so the value reflects only what the form's own code has
        /// written.
        /// </summary>
        public int MapITemAdded
        {
            get
            {
                return this.iMapItemAdded;
            }
        }

        /// <summary>
        /// Read/write pass-through to iChildItemDetails with no checks; a value written by a caller
        /// can be read straight back, and the form's own writes to the field show up here too.
        /// </summary>
        public int iForGetiingChildItemDetails
        {
            get
            {
                return this.iChildItemDetails;
            }
            set
            {
              this.iChildItemDetails = value;
            }
        }
    }
}
