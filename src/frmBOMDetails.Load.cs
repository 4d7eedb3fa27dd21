/*
 * Lets a user view or edit one child line (item) of a bill of materials in a form, and check its
 * rights before saving it. The constructors take the BOM category, parent BOM id, item id, action
 * and shared tools. The Load handler then fetches the Item genokey and runs HandleLoad, custom
 * properties and localisation. Header and child-line data flow from WBizLogics calls into labels,
 * the item tree and the item editors, and a keyed variable-item table drives the dimension grid
 * with one editor per field. The sErr buffer, eAction and the datasets are shared across methods,
 * and every handler shows and logs its own exceptions.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.RepositoryItems;

namespace BOM
{
	public partial class frmBOMDetails : System.Windows.Forms.Form
	{
        #region " Private Members "
        /// <summary>
        /// Backs the variable-item grid. CreateBaseTable replaces it with a one-table set keyed on
        /// FIELD_NAME, so AddProperties and ShowFields must run only after that call, or Tables[0]
        /// does not exist.
        /// </summary>
        private DataSet oDsVariableItems = new DataSet();
        private DataSet oDsBOMHeader = new DataSet();
        private DataSet oDsSubItemSeries = new DataSet();
        private DataSet oDsVendors = new DataSet();
        private DataSet oDsSubstituteParts = new DataSet();
        private DataSet oDsConversionTypes = new DataSet();
        private DataSet oDsPartDetails = new DataSet();
        private DataSet oDsItemInfo = new DataSet();
        private DataSet oDsCircuitRef = new DataSet();
        /// <summary>
        /// Holds the child row last loaded by FillControls. It refers to the same DataRow object
        /// found in oDsBomChildDetails, so changes made through it change that table's row.
        /// </summary>
        private DataRow oDrSelectCopy = null;
        private DataSet oDsDisplayCircuitRefCopy = new DataSet();
        private DataSet oDsSubstitutePartsCopy = new DataSet();
        private DataSet oDsVendorsCopy1 = new DataSet();
        private DataSet oDsConversionTypesCopy = new DataSet();
        private DataSet oDsVariableItemsCopy = new DataSet();
        private int iDcnId = 0;
        private ArrayList objAListIcon = new ArrayList();
        private CustomProperties.frmCUstomCharValues oFrmCustom = null;
        private DataSet oDsCharacters = null;
        private int iDocumentsTabLoad = 0;
        /// <summary>
        /// frmBOMDetails_Load calls ShowCustomProperties only while this value is not 1.
        /// </summary>
        private int iCoustomTabLoad = 0;
        private int iPartGenKey = 0;
        private DataSet oDsUpdateFlag = new DataSet();
        private int iSelectedTempl_id = 0;
        string[] sQuery = new string[3];
        string[] sQueryStatus = new string[2];

        private DataSet oDsDefaultProperties = new DataSet();
        private string sItemNo = string.Empty;
        private int iGenoKey = 0;
        /// <summary>
        /// Category passed to the first two constructors; the third one leaves it at WIP.
        /// btnAddAltPart_Click hands it on to frmSubstitutePart.
        /// </summary>
        private WBizLogics.CEnum.BOMCategory eBOMCategory = WBizLogics.CEnum.BOMCategory.WIP;
        private int iParentBOMId = 0;
        /// <summary>
        /// ITEM_ID of the child line to show. FillItemTreeList selects the tree node with this
        /// value and falls back to the first node when none matches, as with the 0 left by the
        /// third constructor.
        /// </summary>
        private int iItem_id = 0;
        /// <summary>
        /// Set by FillHeaderDtls from the PART_ID of the first header row.
        /// </summary>
        private int iParent_PartID = 0;
        private int iChildBOMId = 0;
        /// <summary>
        /// Starts as the constructor's action. FillControls turns ADD into EDIT once an existing
        /// child row is loaded, and later checks read this field, not the original argument.
        /// </summary>
        private WBizLogics.CEnum.Action eAction = WBizLogics.CEnum.Action.VIEW;
        private WBizLogics.CBom oCBOM = new WBizLogics.CBom();
        /// <summary>
        /// This and eBOMStatus are set by FillHeaderDtls from IS_UNDER_REV and BOM_STATUS; both
        /// keep their defaults when no header row is found.
        /// </summary>
        private int iIsUnderRevision = 0;
        private WBizLogics.CEnum.BOM_Status eBOMStatus = WBizLogics.CEnum.BOM_Status.WIP;
        #endregion
        #region " Private Members - others"
        /// <summary>
        /// Shared error text. Most methods clear it, pass it by ref to business calls and read it
        /// back, so each call can overwrite text left by the one before.
        /// </summary>
        private string sErr = string.Empty;
        private bool bAddedSecondAlternate = false;
        private bool bAlternateItemAdded = false;
        private int iCount = 0;
        private string sNewSubItem = string.Empty;
        private string sPreviousItemNo = string.Empty;
        private string sNewItemNo = string.Empty;
        private DataSet oDsWorkflow = new DataSet();
        private int iCalledForMapItem = 0;
        private int iMapITemNo = 0;
        private Int32 iMapItemAdded = -1;
        private int iParialSearchWidth = 0;
        private System.Data.DataSet oDSPartNos = null;
        /// <summary>
        /// Set to true at the start of frmBOMDetails_Load.
        /// </summary>
        private bool blFocusChange = false;
        private System.Data.DataSet oDsItemCustChara = null;
        private CustomProperties.frmCUstomCharValues oFrmItemCustom = null;
        /// <summary>
        /// Stays -1 until frmBOMDetails_Load asks LevelTools for the Item object genokey. A -1
        /// return from that call stops the load with an exception.
        /// </summary>
        private int iItemGenoKey = -1;
        private int iChildItemDetails = 0;

        private WBizLogics.CEnum.WorkflowAction eWFAction = WBizLogics.CEnum.WorkflowAction.CREATE;


        #endregion

        #region " Public Members "
        /// <summary>
        /// Child lines of the BOM. FillControls looks rows up with Rows.Find on the item id, which
        /// needs a primary key on the first table.
        /// </summary>
        public DataSet oDsBomChildDetails = new DataSet();

        public DataSet oDsPartDocumentDetails = new DataSet();
        public int CalledFromWorkspace = 0;

        //Return value when form is closed. 1:Saved 2:Cancelled.
        public int iPassRet = 1;
        /// <summary>
        /// Set true only after SaveItem returns 1 in btnOk_Click, just before the form closes.
        /// </summary>
        public bool bUpdated = false;
        #endregion

        private System.ComponentModel.IContainer components = null;

        #region Constructor
        /// <summary>
        /// Full constructor. It also stores a header set in oDsBOMHeader; FillHeaderDtls queries
        /// the header only when the set it receives is null or has no tables.
        /// </summary>
        public frmBOMDetails(WBizLogics.CEnum.BOMCategory eBomCate, int viGenokey, int viParentBOMId, int viITemId, DataSet voDsBOMHeader, WBizLogics.CEnum.Action reAction, ref Shared.Tools roTools)
		{
			InitializeComponent();
            oTools = roTools;
            eBOMCategory = eBomCate;
            iGenoKey = viGenokey;
            iParentBOMId = viParentBOMId;
            oDsBOMHeader = voDsBOMHeader;
            eAction = reAction;
            iItem_id = viITemId;

		}
        /// <summary>
        /// Same as the first overload, but oDsBOMHeader stays an empty DataSet with no tables.
        /// </summary>
        public frmBOMDetails(WBizLogics.CEnum.BOMCategory eBomCate, int viGenokey, int viParentBOMId, int viITemId, WBizLogics.CEnum.Action reAction, ref Shared.Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
            eBOMCategory = eBomCate;
            iGenoKey = viGenokey;
            iParentBOMId = viParentBOMId;            
            eAction = reAction;
            iItem_id = viITemId;
        }

        /// <summary>
        /// Takes only the parent BOM and action. Category stays WIP and genokey and item id stay 0,
        /// so no tree node matches the item id and the first node is selected.
        /// </summary>
        public frmBOMDetails(int viParentBOMId, WBizLogics.CEnum.Action reAction, ref Shared.Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
            iParentBOMId = viParentBOMId;
            eAction = reAction;
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Saving runs only while grbBasicDtl is enabled; otherwise M_578 is shown. Before SaveItem
        /// the user needs Edit rights on the parent BOM and CreateChild rights on the part that
        /// owns it. Any failed check returns with the form still open.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            int iSecurity = -1;
            int iParentId = 0;
            int iParent_Id = 0;

            string ssErr = string.Empty;
            WSecurity.CSecurity oCsecurity;
            
            try
            {
                if (grbBasicDtl.Enabled == true)
                {
                    oCsecurity = new WSecurity.CSecurity(ref oTools);
                    if (oCsecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.BOM,
                        iParentBOMId, oTools.LoginName,
                        WSecurity.CSecurity.SecurityAccess.Edit, ref sErr) == false)
                    {
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    sErr = string.Empty;
                    // GetPartGenokeyByBOM must succeed before GetPartDetailsByBOM is called with
                    // iParentId. The second call yields iParent_Id, the part id checked for
                    // CreateChild. If either lookup fails, M_6064 is shown and the save stops.
                    if (oCBOM.GetPartGenokeyByBOM(iParentBOMId, ref iParentId, ref ssErr, ref sErr) == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                    {
                        iSecurity = -1;
                        if (oCBOM.GetPartDetailsByBOM(iParentBOMId, ref iParentId, ref iParent_Id, ref ssErr, ref sErr) == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                        {
                            if (oCsecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.PART, 
                                iParent_Id, oTools.LoginName,
                                WSecurity.CSecurity.SecurityAccess.CreateChild, ref sErr) == false)
                            {
                                // ssErr, filled by the lookups above, is inserted into the message
                                // between the M_4763 text and the closing text.
                                MessageBox.Show(WMsg.MsgManager.GetMessage("M_4763") + ssErr + "), to add/edit item under this BOM.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_6064"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_6064"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    
                    // SaveItem returns 1 on success. Any other result keeps the form open and
                    // shows sErr only when it holds non-blank text, so a failure that leaves sErr
                    // empty shows no message.
                    if (SaveItem(ref sErr) == 1)
                    {
                        bUpdated = true;
                        Close();
                    }
                    else
                        if (sErr.Trim() != "")
                            MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_578"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // The error is shown first, then logged. The inner try keeps a logging failure
                // from leaving the handler; the same pattern is used throughout this form.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally
            {
                ssErr = null;
            }
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            //Return value so that calling form can determine appropriately.
            iPassRet = 2;
            Close();
		}
		private void btnTaskResources_Click(object sender, System.EventArgs e)
		{
		}

		private void button10_Click(object sender, System.EventArgs e)
		{
		}

		private void button13_Click(object sender, System.EventArgs e)
		{
		}

		private void label7_Click(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Order matters here. The Item genokey is fetched first so that a failure skips every
        /// later step through the catch, and HandleLoad runs before ShowCustomProperties, Localise
        /// and the ADD-mode deselection.
        /// </summary>
        private void frmBOMDetails_Load(object sender, System.EventArgs e)
        {

            Shared.CWEIManager oCWEIMgr = null;
            object oForm = null;
            try
            {
                blFocusChange = true;
                LevelManager.LevelTools oLevelTools = new LevelManager.LevelTools(ref oTools);

                // A -1 from GetObjectGenokey becomes an exception carrying sErr. The catch shows
                // and logs it, so the rest of the load is skipped.
                if (oLevelTools.GetObjectGenokey(Shared.Enumerators.Objects.Item, ref iItemGenoKey, ref sErr) == -1) throw new Exception(sErr);
                HandleLoad();
                if (iCoustomTabLoad != 1)
                {
                    ShowCustomProperties();
                }
                Localise();
                // In ADD mode, any tree selection made earlier in the load is cleared, so no
                // existing line appears chosen.
                if (eAction == WBizLogics.CEnum.Action.ADD)
                {
                    xtlBOM.Selection.Clear();
                }
                oCWEIMgr = new Shared.CWEIManager(ref oTools);
                oForm = this;
                if (oCWEIMgr.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oForm, ref sErr) != 1)
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }

        /// <summary>
        /// Passes the assembly name and the form to CustomiseUI. Whether that call returns
        /// something other than 1 or throws, the form stays as it is and no message is shown.
        /// </summary>
        private void Localise()
        {

            Shared.CGuiApi oGui = new Shared.CGuiApi();
            System.Windows.Forms.Form oForm = null;
            string sErr = string.Empty;

            try
            {
                oForm = this;
                if (oGui.CustomiseUI(Assembly.GetExecutingAssembly().GetName().Name, ref oForm, ref sErr) != 1) return;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens frmSubstitutePart for the current child part and takes back its SubstituteParts
        /// set. It needs a loaded substitute set (else M_2763) and a positive part id in
        /// txtPartNo.Tag, which FillControls sets from CHILD_PART_ID. With no such id, nothing
        /// happens.
        /// </summary>
        private void btnAddAltPart_Click(object sender, System.EventArgs e)
        {
            int iChildPartId = 0;
            try
            {
                if (oDsSubstituteParts == null || oDsSubstituteParts.Tables.Count == 0)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2763"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (txtPartNo.Tag != null && txtPartNo.Tag != (object)"" && Convert.ToInt32(txtPartNo.Tag) > 0)
                {
                    iChildPartId = Convert.ToInt32(txtPartNo.Tag);
                    frmSubstitutePart objfrmSubSti = new frmSubstitutePart(eBOMCategory, iChildPartId, ref oTools);
                    // The dialog gets the set before ShowDialog. Afterwards its SubstituteParts
                    // property replaces the field, so whatever the dialog holds at close becomes
                    // the form's list.
                    objfrmSubSti.SubstituteParts = oDsSubstituteParts;
                    objfrmSubSti.ShowDialog();
                    oDsSubstituteParts = objfrmSubSti.SubstituteParts;
                    objfrmSubSti.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }
        #endregion
        #region "Methods"
        /// <summary>
        /// Adds one variable-item row for each row of the LevelSecurity.VariableItem array. Column
        /// 1 becomes the display name and column 0 the field name, with an empty value and
        /// attribute 0, so each row opens editable in CustomRowCellEdit. CreateBaseTable must run
        /// first.
        /// </summary>
        private void ShowFields()
        {
            try
            {
                for (int i = 0; i <= Shared.Enumerators.LevelSecurity.VariableItem.GetUpperBound(0); i++)
                {
                    string sName = Shared.Enumerators.LevelSecurity.VariableItem[i, 1].ToString();
                    string sColumnName = Shared.Enumerators.LevelSecurity.VariableItem[i, 0].ToString();
                    string sValue = string.Empty;
                    int iPartAttribute = 0;

                    AddProperties(sName, sColumnName, sValue, iPartAttribute);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }
        /// <summary>
        /// Appends one row to the variable-item table and accepts changes at once, so the row ends
        /// Unchanged rather than Added. Because FIELD_NAME is the key, a second call with the same
        /// field name throws a ConstraintException, which the catch reports; the earlier row stays.
        /// </summary>
        private void AddProperties(string PropertyName, string FieldName, string ColumnValue, int iPartAttribute)
        {
            try
            {
                DataRow oDr;
                oDr = oDsVariableItems.Tables[0].NewRow();
                oDr["PROPERTY_NAME"] = PropertyName;
                oDr["COLUMN_VALUE"] = ColumnValue;
                oDr["FIELD_NAME"] = FieldName;
                oDr["PART_ATTRIBUTE"] = iPartAttribute;
                oDsVariableItems.Tables[0].Rows.Add(oDr);
                oDsVariableItems.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }
        /// <summary>
        /// Locks every column of grvVariableItems, then opens only gcValue for editing. Users can
        /// change values but not names, order, sorting or filters. The method also hooks
        /// CustomRowCellEdit, which picks the editor for each gcValue cell.
        /// </summary>
        private void PopulateDisplaySettings()
        {
            try
            {
                foreach (GridColumn col in grvVariableItems.Columns)
                {
                    col.OptionsColumn.AllowEdit = false;
                    col.OptionsColumn.AllowFocus = false;
                    col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                    col.OptionsColumn.AllowIncrementalSearch = false;
                    col.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    col.OptionsColumn.AllowMove = false;
                    col.OptionsColumn.AllowSize = true;
                    col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                    col.OptionsColumn.FixedWidth = false;
                    col.OptionsColumn.ReadOnly = true;
                    col.OptionsColumn.ShowInCustomizationForm = false;
                    col.OptionsFilter.AllowAutoFilter = false;
                    col.OptionsFilter.AllowFilter = false;
                    col.OptionsFilter.ImmediateUpdateAutoFilter = false;
                }
                gcValue.OptionsColumn.AllowEdit = true;
                gcValue.OptionsColumn.AllowFocus = true;
                gcValue.OptionsColumn.ReadOnly = false;
                gcValue.OptionsColumn.ShowInCustomizationForm = false;
                // Each call adds another subscription. The handler sets the same editor and flag
                // every time, so repeated runs give the same cell state.
                grvVariableItems.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(CustomRowCellEdit);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }
        /// <summary>
        /// Handles only gcValue cells. FIELD_NAME VAR_SIZE1 to VAR_SIZE9 map to riValue1 to
        /// riValue9; any other name keeps the default editor. A PART_ATTRIBUTE above 0 makes that
        /// editor read-only, and 0 or less makes it editable. For example, VAR_SIZE3 with attribute
        /// 1 gets riValue3 locked. The flag sits on the repository item itself, so it holds for
        /// every cell using that item; keying on FIELD_NAME keeps that to one row.
        /// </summary>
        void CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (e.Column == gcValue)
            {
                DataRow row = grvVariableItems.GetDataRow(e.RowHandle);
                switch (row["FIELD_NAME"].ToString().Trim())
                {
                    case "VAR_SIZE1":
                        e.RepositoryItem = riValue1;                        
                        if (Convert.ToInt32(row["PART_ATTRIBUTE"].ToString()) > 0)
                        {
                            e.RepositoryItem.ReadOnly = true;                            
                        }
                        else
                        {
                            e.RepositoryItem.ReadOnly = false;                            
                        }
                        break;
                    case "VAR_SIZE2":
                        e.RepositoryItem = riValue2;
                        if (Convert.ToInt32(row["PART_ATTRIBUTE"].ToString()) > 0)
                        {
                            e.RepositoryItem.ReadOnly = true;                           
                        }
                        else
                        {
                            e.RepositoryItem.ReadOnly = false;                           
                        }
                        break;
                    case "VAR_SIZE3":
                        e.RepositoryItem = riValue3;
                        if (Convert.ToInt32(row["PART_ATTRIBUTE"].ToString()) > 0)
                        {
                            e.RepositoryItem.ReadOnly = true;                            
                        }
                        else
                        {
                            e.RepositoryItem.ReadOnly = false;                           
                        }
                        break;
                    case "VAR_SIZE4":
                        e.RepositoryItem = riValue4;
                        if (Convert.ToInt32(row["PART_ATTRIBUTE"].ToString()) > 0)
                        {
                            e.RepositoryItem.ReadOnly = true;                            
                        }
                        else
                        {
                            e.RepositoryItem.ReadOnly = false;                           
                        }
                        break;
                    case "VAR_SIZE5":
                        e.RepositoryItem = riValue5;
                        if (Convert.ToInt32(row["PART_ATTRIBUTE"].ToString()) > 0)
                        {
                            e.RepositoryItem.ReadOnly = true;                            
                        }
                        else
                        {
                            e.RepositoryItem.ReadOnly = false;                           
                        }
                        break;
                    case "VAR_SIZE6":
                        e.RepositoryItem = riValue6;
                        if (Convert.ToInt32(row["PART_ATTRIBUTE"].ToString()) > 0)
                        {
                            e.RepositoryItem.ReadOnly = true;                            
                        }
                        else
                        {
                            e.RepositoryItem.ReadOnly = false;                           
                        }
                        break;
                    case "VAR_SIZE7":
                        e.RepositoryItem = riValue7;
                        if (Convert.ToInt32(row["PART_ATTRIBUTE"].ToString()) > 0)
                        {
                            e.RepositoryItem.ReadOnly = true;                            
                        }
                        else
                        {
                            e.RepositoryItem.ReadOnly = false;                           
                        }
                        break;
                    case "VAR_SIZE8":
                        e.RepositoryItem = riValue8;
                        if (Convert.ToInt32(row["PART_ATTRIBUTE"].ToString()) > 0)
                        {
                            e.RepositoryItem.ReadOnly = true;                            
                        }
                        else
                        {
                            e.RepositoryItem.ReadOnly = false;                           
                        }
                        break;
                    case "VAR_SIZE9":
                        e.RepositoryItem = riValue9;
                        if (Convert.ToInt32(row["PART_ATTRIBUTE"].ToString()) > 0)
                        {
                            e.RepositoryItem.ReadOnly = true;                            
                        }
                        else
                        {
                            e.RepositoryItem.ReadOnly = false;                           
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Rebuilds oDsVariableItems as one table with PROPERTY_NAME, COLUMN_VALUE, FIELD_NAME and
        /// PART_ATTRIBUTE. It keys the table on FIELD_NAME and binds grdDimension to its
        /// DefaultView, so rows added later appear without rebinding. Rows held by the old set are
        /// dropped with it.
        /// </summary>
        private void CreateBaseTable()
        {
            try
            {
                oDsVariableItems = new DataSet();
                DataTable dt = oDsVariableItems.Tables.Add();
                dt.Columns.Add("PROPERTY_NAME", typeof(string));
                dt.Columns.Add("COLUMN_VALUE", typeof(string));
                dt.Columns.Add("FIELD_NAME", typeof(string));
                dt.Columns.Add("PART_ATTRIBUTE", typeof(int));
                oDsVariableItems.AcceptChanges();
                // The key makes AddProperties reject duplicate field names, which keeps one row
                // for each VAR_SIZE editor.
                oDsVariableItems.Tables[0].PrimaryKey = new DataColumn[] { oDsVariableItems.Tables[0].Columns["FIELD_NAME"] };
                oDsVariableItems.AcceptChanges();
                grdDimension.DataSource = oDsVariableItems.Tables[0].DefaultView;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }
        /// <summary>
        /// Fills the header labels from the first row of the BOM header set. When the given set is
        /// null or has no tables, it fetches the header by BOM_ID; a failed fetch shows M_1332 and
        /// leaves the labels as they were. It also sets iParent_PartID, iIsUnderRevision and
        /// eBOMStatus for later checks.
        /// </summary>
        private void FillHeaderDtls(DataSet oDsbomHdr)
        {
            string sWhere = string.Empty;
            sWhere = "BOM_ID =" + iParentBOMId;
            try
            {
                if (oDsbomHdr == null || oDsbomHdr.Tables.Count == 0)
                {
                    sErr = string.Empty;
                    if (oCBOM.GetBOMHdrDetails(sWhere, "", ref oDsbomHdr, ref sErr) != WBizLogics.CEnum.ReturnCodes.SUCCESS)
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_1332"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                if (oDsbomHdr != null && oDsbomHdr.Tables.Count > 0 && oDsbomHdr.Tables[0].Rows.Count > 0)
                {
                    lblPPartNo.Text = oDsbomHdr.Tables[0].Rows[0]["PART_NO"].ToString();
                    lblPartDesc.Text = oDsbomHdr.Tables[0].Rows[0]["PART_DESC"].ToString();
                    lblUOM.Text = oDsbomHdr.Tables[0].Rows[0]["UOM"].ToString();
                    lblUsage.Text = oDsbomHdr.Tables[0].Rows[0]["BOM_USAGE"].ToString();
                    lblRevno.Text = oDsbomHdr.Tables[0].Rows[0]["EXTERNAL_REV_NO"].ToString();
                    // BOM_STATUS 0 shows WIP, 1 shows Completed, and any other number shows
                    // Released. For example, 2 shows Released, and eBOMStatus is then cast from 2.
                    if (Convert.ToInt32(oDsbomHdr.Tables[0].Rows[0]["BOM_STATUS"].ToString()) == 0)
                    {
                        lblStatus.Text = "WIP";
                    }
                    else if (Convert.ToInt32(oDsbomHdr.Tables[0].Rows[0]["BOM_STATUS"].ToString()) == 1)
                    {
                        lblStatus.Text = "Completed";
                    }
                    else
                    {
                        lblStatus.Text = "Released";
                    }
                    // IS_VARIANT changes only the caption; both cases show BOM_ALT as the number.
                    if (Convert.ToInt32(oDsbomHdr.Tables[0].Rows[0]["IS_VARIANT"].ToString()) == 0)
                    {
                        lblAlterCaption.Text = "Alternate No.";
                        lblAternateNo.Text = oDsbomHdr.Tables[0].Rows[0]["BOM_ALT"].ToString();
                    }
                    else
                    {
                        lblAlterCaption.Text = "Variant No.";
                        lblAternateNo.Text = oDsbomHdr.Tables[0].Rows[0]["BOM_ALT"].ToString();
                    }
                    lblQty.Text = oDsbomHdr.Tables[0].Rows[0]["QTY"].ToString();
                    iParent_PartID = Convert.ToInt32(oDsbomHdr.Tables[0].Rows[0]["PART_ID"].ToString());
                    iIsUnderRevision = Convert.ToInt32(oDsbomHdr.Tables[0].Rows[0]["IS_UNDER_REV"].ToString());
                    eBOMStatus = (WBizLogics.CEnum.BOM_Status)Convert.ToInt32(oDsbomHdr.Tables[0].Rows[0]["BOM_STATUS"].ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }
        /// <summary>
        /// Binds the tree to the BOM's non-deleted child lines, sorted by ITEM_NO then SUB_ITEM_NO.
        /// It fetches them when the set passed in is null or has no tables; because the set is
        /// passed by ref, the caller keeps the fetched set. It then selects the node whose ITEM_ID
        /// equals iItem_id, or the first node when none matches.
        /// </summary>
        private void FillItemTreeList(ref DataSet oDsbomchild)
        {
            try
            {
                if (oDsbomchild == null || oDsbomchild.Tables.Count == 0)
                {
                    sErr = string.Empty;
                    if (oCBOM.GetSelectedBOMDetails(" IS_DELETED=0 AND BD.BOM_ID =" + iParentBOMId, ref oDsbomchild, ref sErr) != WBizLogics.CEnum.ReturnCodes.SUCCESS)
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_5957"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                if (oDsbomchild != null && oDsbomchild.Tables.Count > 0)
                {
                    xtlBOM.RootValue = null;
                    oDsbomchild.Tables[0].DefaultView.Sort = "ITEM_NO,SUB_ITEM_NO";
                    xtlBOM.DataSource = oDsbomchild.Tables[0].DefaultView;
                    // Selection is cleared before a node is picked, so only that one node ends up
                    // selected.
                    xtlBOM.Selection.Clear();
                    if (xtlBOM.Nodes.FirstNode != null)
                    {
                        if (xtlBOM.FindNodeByFieldValue("ITEM_ID", iItem_id) != null)
                        {
                            xtlBOM.FindNodeByFieldValue("ITEM_ID", iItem_id).Selected = true;
                        }
                        else
                        {
                            xtlBOM.Nodes.FirstNode.Selected = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
        }
        /// <summary>
        /// Loads one child line into the editors. Nothing happens for an id of 0 or less, an empty
        /// child set, or an id that Rows.Find cannot match. After the fields are filled it loads
        /// shape attributes and conversion types, then substitutes, vendors and circuit references,
        /// and finishes with totalWeight.
        /// </summary>
        private void FillControls(int viTemID)
        {
            DataRow oDrc = null;
            WMstLogics.CShapeMaster oCshape = new WMstLogics.CShapeMaster();
            DataSet oDsShapeDetails = new DataSet();
            sItemNo = string.Empty;
            try
            {
                if (viTemID > 0)
                {
                    if (oDsBomChildDetails != null && oDsBomChildDetails.Tables.Count > 0 && oDsBomChildDetails.Tables[0].Rows.Count > 0)
                    {
                        // Loading an existing line turns ADD into EDIT, so FillVendors and the
                        // EDIT block below see the changed action.
                        if (eAction == WBizLogics.CEnum.Action.ADD)
                        {
                            eAction = WBizLogics.CEnum.Action.EDIT;
                        }
                        WBizLogics.CPartMaster oCPartMaster = new WBizLogics.CPartMaster();
                        oDrc = oDsBomChildDetails.Tables[0].Rows.Find(viTemID);
                        if (oDrc == null) return;


                        oDrSelectCopy = oDrc;
                        sErr = string.Empty;
                        // Part master details for the child part are read into oDsPartDetails
                        // before the editors are filled.
                        oCPartMaster.GetPartDetails(ref oTools, ref oDsPartDetails, " PM.PART_ID=" + Convert.ToInt32(oDrc["CHILD_PART_ID"].ToString()), ref sErr);
                        // ITEM_INDICATOR 0, 1 and 2 check Standard, Alternate and Optional; any
                        // other value leaves the radio buttons as they were.
                        if (Convert.ToInt32(oDrc["ITEM_INDICATOR"].ToString()) == 0)
                        {
                            rbStandard.Checked = true;
                        }
                        else if (Convert.ToInt32(oDrc["ITEM_INDICATOR"].ToString()) == 1)
                        {
                            rbAlternate.Checked = true;
                        }
                        else if (Convert.ToInt32(oDrc["ITEM_INDICATOR"].ToString()) == 2)
                        {
                            rbOptional.Checked = true;
                        }
                        txtItemNumber.Text = oDrc["ITEM_NO_DESC"].ToString();
                        sItemNo = oDrc["ITEM_NO_DESC"].ToString();
                        txtSubItemNo.Text = oDrc["SUB_ITEM_NO"].ToString();
                        // Setting -1 first makes the next assignment a change even when the index
                        // is the same, so a change event is raised for the loaded category.
                        // ITEM_CAT_ID is used directly as the list index.
                        cboItemCategory.SelectedIndex = -1;
                        cboItemCategory.SelectedIndex = Convert.ToInt32(oDrc["ITEM_CAT_ID"].ToString());
                        txtPartNo.Text = oDrc["PART_NO"].ToString();
                        // btnAddAltPart_Click reads the part id from this Tag.
                        txtPartNo.Tag = Convert.ToInt32(oDrc["CHILD_PART_ID"].ToString());
                        txtPartDesc.Text = oDrc["PART_DESC"].ToString();
                        ShowGenealogy(Convert.ToInt32(oDrc["GENO_KEY"].ToString()));
                        txtUOM.Text = oDrc["UOM"].ToString();
                        txtUOM.Tag = oDrc["BASE_UOM_CODE"].ToString();
                        txtQty.Text = oDrc["BASE_QTY"].ToString();
                        chkAsReqd.Checked = Convert.ToInt32(oDrc["QTY_AS_REQD"].ToString()) == 1 ? true : false;
                        txtCircuitRef.Text = oDrc["CIRCUIT_REF"].ToString();
                        txtShape.Tag = oDrc["SHAPE_ID"].ToString();
                        txtShape.Text = oDrc["SHAPE_CODE"].ToString();
                        txtSource.Tag = oDrc["SOURCE_ID"].ToString();
                        txtSource.Text = oDrc["SOURCE_NAME"].ToString();
                        txtWeight.Text = oDrc["NET_VOLUME"].ToString();
                        txtGrossWeight.Text = oDrc["GROSS_WEIGHT"].ToString();
                        // The weight unit's text and code are written to both txtWeightUOM and
                        // txtWeightMeasuredIn.
                        txtWeightUOM.Text = oDrc["WEIGHT_UOM_DESC"].ToString();
                        txtWeightUOM.Tag = oDrc["WEIGHT_UOM"].ToString();
                        txtWeightMeasuredIn.Text = oDrc["WEIGHT_UOM_DESC"].ToString();
                        txtWeightMeasuredIn.Tag = oDrc["WEIGHT_UOM"].ToString();
                        txtFormula.Text = oDrc["FORMULA"].ToString();
                        txtItemQty.Text = oDrc["ITEM_QTY"].ToString();
                        txtText1.Text = oDrc["TEXT_ITEM1"].ToString();
                        txtText2.Text = oDrc["TEXT_ITEM2"].ToString();
                        txtUnitWeight.Text = oDrc["UNIT_WEIGHT"].ToString();
                        // Conversion types load only for lines with a SHAPE_ID. Shape attributes
                        // also need GetShapeDetails to succeed and return at least one row.
                        if (oDrc["SHAPE_ID"].ToString() != "")
                        {
                            if (oCshape.GetShapeDetails(Convert.ToInt32(oDrc["SHAPE_ID"].ToString()), ref oDsShapeDetails, ref sErr) == WBizLogics.CEnum.ReturnCodes.SUCCESS)
                            {
                                if (oDsShapeDetails != null && oDsShapeDetails.Tables.Count > 0 && oDsShapeDetails.Tables[0].Rows.Count > 0)
                                {
                                    FillAttributeFromShape(oDsShapeDetails, viTemID);
                                }
                            }
                            FillConversionTypes(viTemID, Convert.ToInt32(oDrc["CHILD_PART_ID"].ToString()));
                        }
                        FillSubstitueParts(viTemID);
                        FillVendors(viTemID,eAction);
                        FillCircuitReference(viTemID);
                        // In EDIT mode, unless category index 2 is selected, the part details item
                        // is enabled. Each shape or source browse button is enabled only when its
                        // Tag is empty.
                        if (eAction == WBizLogics.CEnum.Action.EDIT)
                        {
                            if (cboItemCategory.SelectedIndex != 2)
                            {
                                if (txtShape.Tag == null || txtShape.Tag.ToString() == "")
                                {
                                    btnbrowseShape.Enabled = true;
                                }
                                if (txtSource.Tag == null || txtSource.Tag.ToString() == "")
                                {
                                    btnBrowseSourse.Enabled = true;
                                }
                                nbiPartdetails.Enabled = true;
                            }
                        }
                        totalWeight();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM"); }
                catch { }
            }
            finally 
            {
                // The finally runs on every path, including the early return when no row is found.
                oDsShapeDetails = null ;
                oCshape = null;
            }
        }

        #endregion
	}
}
