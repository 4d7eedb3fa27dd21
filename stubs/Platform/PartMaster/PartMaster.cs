// Stand-in for the product's part master module (PartMaster: PartTools, part search/details/creation dialogs, relating documents to parts).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Shared;
using Utilities;
using WBizLogics;

namespace PartMaster
{
    /// <summary>Documents of parts.</summary>
    public class PartTools
    {
        private Tools oTools;

        public PartTools(ref Tools roTools) { oTools = roTools; }

        /// <summary>
        /// Prepares relating documents to the parts of the DataSet: a part must not be obsolete. Each row gets OBJECT_PERMISSION
        /// (1 allowed, 0 not) and SEC_MESSAGE. With one part gives its number and revision; riCounter is 1 when document numbers
        /// follow the part number with the genealogy code (CONFIG_PART). NORMAL_RETURN (1) when all parts are allowed, 0 otherwise.
        /// </summary>
        public int DocumentAdd(DataSet oDsPart, Enumerators.Part_Obj_Relation eRelation, ref int riCounter, ref string rsPartNo, ref string rsRevNo, ref string rsErr)
        {
            try
            {
                Tools t = PlatformSql.Default(oTools);
                DataTable dtParts = oDsPart.Tables[0];
                if (!dtParts.Columns.Contains("OBJECT_PERMISSION")) dtParts.Columns.Add("OBJECT_PERMISSION", typeof(int));
                if (!dtParts.Columns.Contains("SEC_MESSAGE")) dtParts.Columns.Add("SEC_MESSAGE", typeof(string));
                int iDenied = 0;
                foreach (DataRow r in dtParts.Rows)
                {
                    DataTable dt = t.Query(CPartMaster.PART_SELECT + " WHERE PM.PART_ID = @p0", PlatformSql.ToInt(r["PART_ID"]));
                    string sMsg = dt.Rows.Count == 0 ? "The part does not exist."
                        : PlatformSql.ToInt(dt.Rows[0]["PART_STATUS"]) == (int)Enumerators.Part_Status.OBSOLETED ? "Documents cannot be added to an obsolete part." : "";
                    r["OBJECT_PERMISSION"] = sMsg.Length == 0 ? 1 : 0;
                    r["SEC_MESSAGE"] = sMsg;
                    if (sMsg.Length > 0) { iDenied++; rsErr = sMsg; }
                    else if (dtParts.Rows.Count == 1) { rsPartNo = dt.Rows[0]["PART_NO"].ToString(); rsRevNo = dt.Rows[0]["REVISION_NO"].ToString(); }
                }
                riCounter = t.ScalarInt("SELECT COALESCE(MAX(DOC_NO_EQLTO_PART_NO_GENO_CODE),0) FROM CONFIG_PART") == 1 ? 1 : 0;
                return iDenied == 0 ? 1 : 0;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Detaches the listed documents (IDOC_ID) from the part; checked-out ones are refused and listed in roDsErr. 1 when done.</summary>
        public int DetachDocuments(int iPartId, int iPartStatus, int iBOMId, int iGenoKey, DataSet oDsDocs, ref DataSet roDsErr, ref string rsErr)
        {
            try
            {
                Tools t = PlatformSql.Default(oTools);
                DataTable dtErr = new DataTable("ERRORS");
                dtErr.Columns.Add("IDOC_ID", typeof(int)); dtErr.Columns.Add("DOC_NO", typeof(string)); dtErr.Columns.Add("ERROR", typeof(string));
                if (iPartStatus == (int)Enumerators.Part_Status.RELEASED || iPartStatus == (int)Enumerators.Part_Status.OBSOLETED)
                { rsErr = "Documents cannot be detached from a released or obsolete part."; return -1; }
                foreach (DataRow r in oDsDocs.Tables[0].Rows)
                {
                    int iDoc = PlatformSql.ToInt(r["IDOC_ID"]);
                    DataTable d = t.Query("SELECT DOC_NO, CHECKED_OUT_BY FROM DOC_INFO WHERE IDOC_ID = @p0", iDoc);
                    if (d.Rows.Count > 0 && d.Rows[0]["CHECKED_OUT_BY"].ToString().Length > 0)
                    {
                        dtErr.Rows.Add(iDoc, d.Rows[0]["DOC_NO"], "The document is checked out by " + d.Rows[0]["CHECKED_OUT_BY"] + ".");
                        continue;
                    }
                    t.Exec("DELETE FROM PART_DOCUMENTS WHERE PART_ID = @p0 AND IDOC_ID = @p1", iPartId, iDoc);
                }
                roDsErr = new DataSet();
                roDsErr.Tables.Add(dtErr);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }
    }

    /// <summary>Searches PART_MASTER with the given criteria (PART_MASTER.x) plus what the user types; PropDsSearchResults holds the chosen rows.</summary>
    public class frmPartSearch : Form
    {
        private Tools oTools;
        private string sCriteria;
        private TextBox txtPartNo = new TextBox();
        private TextBox txtDesc = new TextBox();
        private DataGridView grdParts = UiKit.Grid(true);

        public string GenealogyString { get; set; }
        public int AllowChange { get; set; }
        public Enumerators.CanChangePlant CanChangePlant { get; set; }
        public Enumerators.ObjectSharingStatus ObjSharingStatus { get; set; }
        public DataSet PropDsSearchResults { get; private set; }

        public frmPartSearch(ref Tools roTools, int iMode, string sCriteria)
        {
            oTools = PlatformSql.Default(roTools);
            this.sCriteria = sCriteria;
            Button btnOK, btnCancel;
            UiKit.Dialog(this, "Part Search", 640, 420, out btnOK, out btnCancel);
            TableLayoutPanel tl = new TableLayoutPanel();
            tl.Dock = DockStyle.Top; tl.Height = 34; tl.ColumnCount = 5;
            txtPartNo.Name = "txtPartNo"; txtDesc.Name = "txtDesc"; txtPartNo.Width = 160; txtDesc.Width = 200;
            Button btnSearch = new Button(); btnSearch.Text = "Search"; btnSearch.Name = "btnSearch";
            tl.Controls.Add(new Label { Text = "Part No", AutoSize = true }, 0, 0); tl.Controls.Add(txtPartNo, 1, 0);
            tl.Controls.Add(new Label { Text = "Description", AutoSize = true }, 2, 0); tl.Controls.Add(txtDesc, 3, 0);
            tl.Controls.Add(btnSearch, 4, 0);
            grdParts.Name = "grdParts";
            Controls.Add(grdParts);
            Controls.Add(tl);
            AcceptButton = btnSearch;
            btnSearch.Click += delegate { Search(); };
            btnOK.Click += delegate
            {
                DataTable dt = UiKit.Selected(grdParts);
                if (dt == null || dt.Rows.Count == 0) { MessageBox.Show("Select a part.", oTools.ApplicationName); return; }
                PropDsSearchResults = new DataSet();
                PropDsSearchResults.Tables.Add(dt);
                DialogResult = DialogResult.OK;
            };
            Shown += delegate { Search(); };
        }

        /// <summary>Runs the search with the typed part number / description (prefix, any case).</summary>
        public void Search()
        {
            string sWhere = "1 = 1";
            if (!string.IsNullOrEmpty(sCriteria)) sWhere += " AND (" + sCriteria + ")";
            sWhere += " AND UPPER(PART_MASTER.PART_NO) LIKE UPPER(@p0) AND UPPER(COALESCE(PART_MASTER.PART_DESC,'')) LIKE UPPER(@p1)";
            if (!string.IsNullOrEmpty(GenealogyString) && AllowChange == 0) sWhere += " AND COALESCE(G.GENEALOGY_STRING,'') LIKE @p2";
            DataTable dt = oTools.Query("SELECT PART_MASTER.PART_ID, PART_MASTER.PART_NO, PART_MASTER.PART_DESC, PART_MASTER.UOM_CODE AS UOM, PART_MASTER.UOM_CODE, " +
                "PART_MASTER.PART_STATUS, PART_MASTER.GENO_KEY, G.GENEALOGY_STRING, PART_MASTER.UNIT_WEIGHT, PART_MASTER.WEIGHT_UOM, PART_MASTER.IS_CIR_REF_REQD, " +
                "PART_MASTER.IS_ASSEMBLY, PART_MASTER.IS_DESIGN_DRIVEN, PART_MASTER.INT_REV_NO, PART_MASTER.SHAPE_ID, SH.SHAPE_CODE, SH.FORMULA, PART_MASTER.SOURCE_ID, SRC.SOURCE_NAME " +
                "FROM PART_MASTER LEFT JOIN GENEALOGY G ON G.GENO_KEY = PART_MASTER.GENO_KEY " +
                "LEFT JOIN SHAPE_MASTER SH ON SH.SHAPE_ID = PART_MASTER.SHAPE_ID LEFT JOIN SOURCE_MASTER SRC ON SRC.SOURCE_ID = PART_MASTER.SOURCE_ID WHERE " + sWhere + " ORDER BY PART_MASTER.PART_NO LIMIT 1000",
                txtPartNo.Text.Trim() + "%", "%" + txtDesc.Text.Trim() + "%", (GenealogyString ?? "") + "%");
            grdParts.DataSource = dt;
        }
    }

    /// <summary>Properties of a part, read only.</summary>
    public class frmPartDetails : Form
    {
        private DataGridView grdProps = UiKit.Grid(false);

        public int PlantID { get; set; }

        public frmPartDetails(int iPartId, ref Tools roTools)
        {
            Tools t = PlatformSql.Default(roTools);
            Button btnOK, btnCancel;
            UiKit.Dialog(this, "Part details", 480, 420, out btnOK, out btnCancel);
            btnCancel.Visible = false; btnOK.DialogResult = DialogResult.OK;
            Controls.Add(grdProps);
            DataTable d = t.Query(CPartMaster.PART_SELECT + " WHERE PM.PART_ID = @p0", iPartId);
            DataTable p = new DataTable();
            p.Columns.Add("PROPERTY"); p.Columns.Add("VALUE");
            if (d.Rows.Count > 0) foreach (DataColumn c in d.Columns) p.Rows.Add(c.ColumnName, d.Rows[0][c].ToString());
            foreach (DataRow r in t.Query("SELECT DI.DOC_NO, DI.DOC_DESCRIPTION FROM PART_DOCUMENTS PD JOIN DOC_INFO DI ON DI.IDOC_ID = PD.IDOC_ID WHERE PD.PART_ID = @p0 ORDER BY DI.DOC_NO", iPartId).Rows)
                p.Rows.Add("Document", r["DOC_NO"] + " " + r["DOC_DESCRIPTION"]);
            grdProps.DataSource = p;
        }
    }

    /// <summary>
    /// Creates a part: number (generated from the default template when there is one), description, unit. oDsPartDetails and
    /// iPartID give the new part after OK.
    /// </summary>
    public class frmPartMaster : Form
    {
        private Tools oTools;
        private int iGenoKey;
        private DataSet oDsDefaults;
        private TextBox txtPartNo = new TextBox();
        private TextBox txtDesc = new TextBox();
        private ComboBox cboUOM = new ComboBox();
        private Button btnOK;

        public bool ApplyFalse { get; set; }
        public DataSet oDsPartDetails { get; private set; }
        public int iPartID { get; private set; }

        public frmPartMaster(ref Tools roTools, bool bNew) : this(ref roTools, 0, null, null) { }

        public frmPartMaster(ref Tools roTools, int iGenoKey, ref DataSet roDsDefaults, DataTable dtGenProps) : this(ref roTools, iGenoKey, roDsDefaults, dtGenProps) { }

        private frmPartMaster(ref Tools roTools, int iGenoKey, DataSet oDsDefaults, DataTable dtGenProps)
        {
            oTools = PlatformSql.Default(roTools);
            this.iGenoKey = iGenoKey;
            this.oDsDefaults = oDsDefaults;
            Button btnCancel;
            UiKit.Dialog(this, "New Part", 420, 150, out btnOK, out btnCancel);
            TableLayoutPanel tl = new TableLayoutPanel();
            tl.Dock = DockStyle.Fill; tl.ColumnCount = 2;
            tl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100)); tl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            txtPartNo.Dock = DockStyle.Fill; txtPartNo.Name = "txtPartNo";
            txtDesc.Dock = DockStyle.Fill; txtDesc.Name = "txtDesc";
            cboUOM.Dock = DockStyle.Fill; cboUOM.DropDownStyle = ComboBoxStyle.DropDownList; cboUOM.Name = "cboUOM";
            tl.Controls.Add(new Label { Text = "Part No", AutoSize = true }, 0, 0); tl.Controls.Add(txtPartNo, 1, 0);
            tl.Controls.Add(new Label { Text = "Description", AutoSize = true }, 0, 1); tl.Controls.Add(txtDesc, 1, 1);
            tl.Controls.Add(new Label { Text = "UOM", AutoSize = true }, 0, 2); tl.Controls.Add(cboUOM, 1, 2);
            Controls.Add(tl);
            cboUOM.DataSource = oTools.Query("SELECT UOM_CODE, UOM FROM UOM_MSTR ORDER BY UOM_CODE");
            cboUOM.DisplayMember = "UOM_CODE"; cboUOM.ValueMember = "UOM_CODE";
            if (oDsDefaults != null && oDsDefaults.Tables.Count > 0 && oDsDefaults.Tables[0].Rows.Count > 0)
            {
                DataRow d = oDsDefaults.Tables[0].Rows[0];
                txtDesc.Text = d["PART_DESC"].ToString();
                if (d["UOM_CODE"].ToString().Length > 0) cboUOM.SelectedValue = d["UOM_CODE"].ToString();
                if (d.Table.Columns.Contains("PART_NUM_TMPL_ID") && d["PART_NUM_TMPL_ID"] != DBNull.Value)
                {
                    Tools t = oTools; string sNo = string.Empty, sErr = string.Empty; DataSet dsU = null; int iT = 0;
                    if (new NumberGenerator.NumberGen(ref t).Generate(PlatformSql.ToInt(d["PART_NUM_TMPL_ID"]), "TEMPLATE", Type.Missing, ref sNo, ref sErr, null, ref dsU, ref iT, true) == 1)
                        txtPartNo.Text = sNo;
                }
            }
            btnOK.Click += delegate { Save(); };
        }

        private void Save()
        {
            string sErr = string.Empty;
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            dt.Columns.Add("PART_NO"); dt.Columns.Add("UOM_CODE"); dt.Columns.Add("PART_ID", typeof(int));
            dt.Rows.Add(txtPartNo.Text.Trim(), cboUOM.SelectedValue == null ? "" : cboUOM.SelectedValue.ToString(), 0);
            ds.Tables.Add(dt);
            bool bOk = false;
            if (new CPartMaster().Validate(ref ds, ref bOk, "ADD", ref sErr) != CEnum.ReturnCodes.SUCCESS || !bOk) { MessageBox.Show(sErr, oTools.ApplicationName); return; }
            DataRow d = oDsDefaults != null && oDsDefaults.Tables.Count > 0 && oDsDefaults.Tables[0].Rows.Count > 0 ? oDsDefaults.Tables[0].Rows[0] : null;
            Tools t = oTools;
            int iNew = 0;
            t.InTransaction(delegate
            {
                iNew = t.NextId("NEXT_PART_ID");
                Dictionary<string, object> v = new Dictionary<string, object>();
                v["PART_ID"] = iNew; v["PART_NO"] = txtPartNo.Text.Trim(); v["PART_DESC"] = txtDesc.Text.Trim();
                v["UOM_CODE"] = cboUOM.SelectedValue == null ? null : cboUOM.SelectedValue.ToString();
                v["GENO_KEY"] = iGenoKey > 0 ? (object)iGenoKey : (d != null && d["GENO_KEY"] != DBNull.Value ? d["GENO_KEY"] : null);
                v["PART_STATUS"] = 0; v["CREATED_BY"] = PlatformSql.Login(t); v["CREATED_ON"] = DateTime.Now;
                if (d != null)
                    foreach (string c in new string[] { "REV_SERIES_ID", "PART_TYPE_ID", "IS_DESIGN_DRIVEN", "IS_CONFIGURABLE", "IS_ASSEMBLY", "IS_ASSEMBLY_DRIVEN", "IS_APPROVAL_REQD" })
                        if (d.Table.Columns.Contains(c) && d[c] != DBNull.Value) v[c] = d[c];
                t.InsertRow("PART_MASTER", null, v);
                if (d != null && d.Table.Columns.Contains("PART_NUM_TMPL_ID") && d["PART_NUM_TMPL_ID"] != DBNull.Value)
                {
                    string sNo = string.Empty, s = string.Empty; DataSet dsU = null; int iT = 0;
                    new NumberGenerator.NumberGen(ref t).Generate(PlatformSql.ToInt(d["PART_NUM_TMPL_ID"]), "TEMPLATE", Type.Missing, ref sNo, ref s, null, ref dsU, ref iT, sNo != txtPartNo.Text.Trim());
                }
            });
            iPartID = iNew;
            DataSet dsPart = null;
            new CPartMaster().GetPartDetails(iNew, ref dsPart, ref sErr);
            oDsPartDetails = dsPart;
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Relates a document to one part (or to each part of a list): pick an existing document or enter a new number.
    /// The link goes to PART_DOCUMENTS with the relation as LINK_TYPE; iObjID is the document id.
    /// </summary>
    public class frmRelateObject : Form
    {
        private Tools oTools;
        private List<int> lPartIds = new List<int>();
        private Enumerators.Part_Obj_Relation eRelation;
        private DataSet oDsAdded;
        private TextBox txtDocNo = new TextBox();
        private TextBox txtDocDesc = new TextBox();
        private TextBox txtFile = new TextBox();
        private DataGridView grdDocs = UiKit.Grid(false);

        public int iDocGen { get; set; }
        public int IDocNumberEQLToPartNoGenoCode { get; set; }
        public string sDocGenealogyString { get; set; }
        public DataSet oDsPartInfo { get; set; }
        public int iObjID { get; private set; }

        public frmRelateObject(ref Tools roTools, int iPartId, string sPartNo, string sRevNo, Enumerators.Part_Obj_Relation eRelation, ref DataSet roDsAdded)
            : this(roTools, eRelation, roDsAdded)
        {
            lPartIds.Add(iPartId);
            Text = "Relate document to part " + sPartNo + (string.IsNullOrEmpty(sRevNo) ? "" : " (" + sRevNo + ")");
            txtDocNo.Text = sPartNo;
        }

        public frmRelateObject(ref Tools roTools, ref DataSet roDsParts, Enumerators.Part_Obj_Relation eRelation, ref DataSet roDsAdded)
            : this(roTools, eRelation, roDsAdded)
        {
            if (roDsParts != null && roDsParts.Tables.Count > 0 && roDsParts.Tables[0].Columns.Contains("PART_ID"))
                foreach (DataRow r in roDsParts.Tables[0].Rows) lPartIds.Add(PlatformSql.ToInt(r["PART_ID"]));
            Text = "Relate document to " + lPartIds.Count + " parts";
        }

        private frmRelateObject(Tools t, Enumerators.Part_Obj_Relation eRelation, DataSet oDsAdded)
        {
            oTools = PlatformSql.Default(t);
            this.eRelation = eRelation;
            this.oDsAdded = oDsAdded;
            sDocGenealogyString = string.Empty;
            Button btnOK, btnCancel;
            UiKit.Dialog(this, "Relate document", 560, 380, out btnOK, out btnCancel);
            TableLayoutPanel tl = new TableLayoutPanel();
            tl.Dock = DockStyle.Top; tl.Height = 96; tl.ColumnCount = 2;
            tl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120)); tl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            txtDocNo.Dock = DockStyle.Fill; txtDocNo.Name = "txtDocNo"; txtDocDesc.Dock = DockStyle.Fill; txtDocDesc.Name = "txtDocDesc";
            tl.Controls.Add(new Label { Text = "Document No", AutoSize = true }, 0, 0); tl.Controls.Add(txtDocNo, 1, 0);
            tl.Controls.Add(new Label { Text = "Description", AutoSize = true }, 0, 1); tl.Controls.Add(txtDocDesc, 1, 1);
            txtFile.Dock = DockStyle.Fill; txtFile.Name = "txtFile";
            txtFile.DoubleClick += delegate { using (OpenFileDialog d = new OpenFileDialog()) if (d.ShowDialog() == DialogResult.OK) txtFile.Text = d.FileName; };
            tl.Controls.Add(new Label { Text = "File (new document)", AutoSize = true }, 0, 2); tl.Controls.Add(txtFile, 1, 2);
            Controls.Add(grdDocs);
            Controls.Add(UiKit.Caption("Existing documents (pick one, or enter a new number above)"));
            Controls.Add(tl);
            grdDocs.DataSource = oTools.Query("SELECT IDOC_ID, DOC_NO, DOC_DESCRIPTION, DOC_STATUS FROM DOC_INFO ORDER BY DOC_NO");
            Action<DataRow> pick = r => { txtDocNo.Text = r["DOC_NO"].ToString(); txtDocDesc.Text = r["DOC_DESCRIPTION"].ToString(); };
            grdDocs.SelectionChanged += delegate
            {
                DataTable s = UiKit.Selected(grdDocs);
                if (s != null && s.Rows.Count > 0 && grdDocs.Focused) pick(s.Rows[0]);
            };
            // A click picks its row, also the row already selected (its selection does not change then).
            grdDocs.CellClick += (o, e) => { if (e.RowIndex >= 0) pick(((DataRowView)grdDocs.Rows[e.RowIndex].DataBoundItem).Row); };
            btnOK.Click += delegate { Relate(); };
        }

        private void Relate()
        {
            string sNo = txtDocNo.Text.Trim();
            if (sNo.Length == 0) { MessageBox.Show("Enter or pick a document number.", oTools.ApplicationName); return; }
            if (lPartIds.Count == 0) { MessageBox.Show("There is no part to relate the document to.", oTools.ApplicationName); return; }
            Tools t = oTools;
            int iDoc = 0;
            object oOld = t.Scalar("SELECT IDOC_ID FROM DOC_INFO WHERE DOC_NO = @p0 ORDER BY IDOC_ID LIMIT 1", sNo);
            if (oOld != null && t.ScalarInt("SELECT COUNT(*) FROM PART_DOCUMENTS WHERE IDOC_ID = @p0 AND PART_ID = ANY(@p1)", Convert.ToInt32(oOld), lPartIds.ToArray()) == lPartIds.Count)
            { MessageBox.Show("The document " + sNo + " is already related to the part.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
            t.InTransaction(delegate
            {
                object o = oOld;
                if (o == null)
                {
                    iDoc = t.ScalarInt("SELECT COALESCE(MAX(IDOC_ID),0) + 1 FROM DOC_INFO");
                    object oGeno = string.IsNullOrEmpty(sDocGenealogyString) ? null : t.Scalar("SELECT GENO_KEY FROM GENEALOGY WHERE GENEALOGY_STRING = @p0 LIMIT 1", sDocGenealogyString);
                    object oFile = txtFile.Text.Trim().Length == 0 ? null : (object)Document.Vault.Store(t, txtFile.Text.Trim());
                    t.Exec("INSERT INTO DOC_INFO (IDOC_ID, DOC_NO, DOC_DESCRIPTION, DOC_STATUS, IREV_NO, GENO_KEY, FILE_ID, CREATED_BY, CREATED_ON) VALUES (@p0, @p1, @p2, 0, 0, @p3, @p5, @p4, now())",
                           iDoc, sNo, txtDocDesc.Text.Trim(), oGeno, PlatformSql.Login(t), oFile);
                }
                else iDoc = Convert.ToInt32(o);
                foreach (int p in lPartIds)
                    t.Exec("INSERT INTO PART_DOCUMENTS (PART_ID, IDOC_ID, LINK_TYPE) SELECT @p0, @p1, @p2 WHERE NOT EXISTS (SELECT 1 FROM PART_DOCUMENTS WHERE PART_ID = @p0 AND IDOC_ID = @p1)",
                           p, iDoc, (int)eRelation);
            });
            iObjID = iDoc;
            if (oDsAdded != null)
            {
                if (oDsAdded.Tables.Count == 0) { oDsAdded.Tables.Add(); oDsAdded.Tables[0].Columns.Add("IDOC_ID", typeof(int)); oDsAdded.Tables[0].Columns.Add("DOC_NO", typeof(string)); }
                if (oDsAdded.Tables[0].Columns.Contains("IDOC_ID"))
                {
                    DataRow r = oDsAdded.Tables[0].NewRow();
                    r["IDOC_ID"] = iDoc;
                    if (oDsAdded.Tables[0].Columns.Contains("DOC_NO")) r["DOC_NO"] = sNo;
                    oDsAdded.Tables[0].Rows.Add(r);
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
