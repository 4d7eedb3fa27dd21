// Stand-in for the product's search module (Search.CommomSearch pickers and saved searches, frmSerach, frmSelectOrderType), Windows Forms over the masters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Shared;
using Utilities;

namespace Search
{
    public class CommomSearch
    {
        public enum SearhModule { BOM = 8 }

        private Tools oTools;

        /// <summary>0 saves a search, 1 opens one (Open_SaveSearch).</summary>
        public int iSave_Open_Staus { get; set; }
        public int IViewFileID { get; set; }
        /// <summary>1: the unit list also offers the weight units.</summary>
        public int IncludeBomWeight { get; set; }

        public CommomSearch(ref Tools roTools) { oTools = roTools; }

        private Tools T { get { return PlatformSql.Default(oTools); } }

        /// <summary>Lets the user pick rows of a table; null when cancelled.</summary>
        private DataTable Pick(string sTitle, DataTable dt, bool bMulti)
        {
            using (frmPick f = new frmPick(sTitle, dt, bMulti))
                return f.ShowDialog() == DialogResult.OK ? f.dtSelected : null;
        }

        /// <summary>The words searched before in the module (SEARCH_HISTORY) into the combo's list.</summary>
        public void FillSearchCombo(ToolStripComboBox oCombo, SearhModule eModule)
        {
            try
            {
                oCombo.Items.Clear();
                foreach (DataRow r in T.Query("SELECT SEARCH_TEXT FROM SEARCH_HISTORY WHERE MODULE_ID = @p0 AND UPPER(LOGIN_NAME) = UPPER(@p1) ORDER BY SEARCHED_ON DESC LIMIT 20", (int)eModule, PlatformSql.Login(T)).Rows)
                    oCombo.Items.Add(r[0].ToString());
            }
            catch (Exception ex) { PlatformSql.Log(oTools, ex, "CommomSearch.FillSearchCombo"); }
        }

        /// <summary>Remembers the combo's text as a searched word of the module.</summary>
        public void SaveSearchCombo(ToolStripComboBox oCombo, SearhModule eModule)
        {
            try
            {
                string s = (oCombo.Text ?? "").Trim();
                if (s.Length == 0) return;
                Tools t = T;
                t.Exec("DELETE FROM SEARCH_HISTORY WHERE MODULE_ID = @p0 AND UPPER(LOGIN_NAME) = UPPER(@p1) AND SEARCH_TEXT = @p2", (int)eModule, PlatformSql.Login(t), s);
                t.Exec("INSERT INTO SEARCH_HISTORY (MODULE_ID, LOGIN_NAME, SEARCH_TEXT, SEARCHED_ON) VALUES (@p0, @p1, @p2, now())", (int)eModule, PlatformSql.Login(t), s);
                if (!oCombo.Items.Contains(s)) oCombo.Items.Insert(0, s);
            }
            catch (Exception ex) { PlatformSql.Log(oTools, ex, "CommomSearch.SaveSearchCombo"); }
        }

        private DataTable GenealogyPath(int iGenoKey)
        {
            return T.Query("WITH RECURSIVE UP (GENO_KEY, PARENT_GENO_KEY, DEPTH) AS (SELECT GENO_KEY, PARENT_GENO_KEY, 0 FROM GENEALOGY WHERE GENO_KEY = @p0 " +
                "UNION ALL SELECT G.GENO_KEY, G.PARENT_GENO_KEY, UP.DEPTH + 1 FROM GENEALOGY G JOIN UP ON G.GENO_KEY = UP.PARENT_GENO_KEY WHERE UP.DEPTH < 50) " +
                "SELECT G.GENO_KEY, G.PARENT_GENO_KEY, G.LEVEL_CODE, G.LEVEL_NUMBER, G.GENEALOGY_STRING, G.LEVEL_CODE AS LEVEL_DESCRIPTION FROM UP JOIN GENEALOGY G ON G.GENO_KEY = UP.GENO_KEY ORDER BY UP.DEPTH DESC", iGenoKey);
        }

        /// <summary>Picks a genealogy node of the object type; rdt is the path from the root to it. 1 when picked, 0 when cancelled.</summary>
        public int Get_Genealogy(Enumerators.Objects eObject, ref int riGenoKey, ref DataTable rdt, ref string rsErr, bool bLeafOnly)
        {
            try
            {
                DataTable s = Pick("Select genealogy", T.Query("SELECT GENO_KEY, GENEALOGY_STRING, LEVEL_CODE FROM GENEALOGY WHERE OBJECT = @p0 ORDER BY GENEALOGY_STRING", (int)eObject), false);
                if (s == null || s.Rows.Count == 0) return 0;
                riGenoKey = PlatformSql.ToInt(s.Rows[0]["GENO_KEY"]);
                rdt = GenealogyPath(riGenoKey);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Picks a genealogy node; rdt holds the node (GENO_KEY, GENEALOGY_STRING). 1 when picked, 0 when cancelled.</summary>
        public int Get_Genealogy(Enumerators.Objects eObject, bool bLeafOnly, ref int riGenoKey, ref string rsGenealogy, ref DataTable rdt, ref string rsErr)
        {
            try
            {
                DataTable s = Pick("Select genealogy", T.Query("SELECT GENO_KEY, GENEALOGY_STRING, LEVEL_CODE FROM GENEALOGY WHERE OBJECT = @p0 ORDER BY GENEALOGY_STRING", (int)eObject), false);
                if (s == null || s.Rows.Count == 0) return 0;
                riGenoKey = PlatformSql.ToInt(s.Rows[0]["GENO_KEY"]);
                rsGenealogy = s.Rows[0]["GENEALOGY_STRING"].ToString();
                rdt = s;
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Import templates (FILE_ID, ORIGINAL_F_NAME) not yet used by a saved link. 1 when read.</summary>
        public int Get_NonMappedTemplates(ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = T.QuerySet("SELECT F.FILE_ID, F.ORIGINAL_F_NAME FROM IMPORT_TEMPLATES IT JOIN FILE_INDEX F ON F.FILE_ID = IT.FILE_ID " +
                    "WHERE NOT EXISTS (SELECT 1 FROM BOM_IMP_LINK_HDR H WHERE H.LINK_NAME = F.ORIGINAL_F_NAME) ORDER BY IT.TEMPLATE_ID");
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Picks orders (projects) from ORDER_MASTER (ORDER_ID, ORDER_NO, ORDER_NAME). 1 when picked or cancelled (empty), -1 on error.</summary>
        public int Get_Order(ref DataSet roDs, bool bMulti, ref string rsErr, string sCriteria, bool bAll)
        {
            try
            {
                DataTable s = Pick("Select order", T.Query("SELECT ORDER_ID, ORDER_NO, ORDER_NO AS ORDER_NAME FROM ORDER_MASTER" + (string.IsNullOrEmpty(sCriteria) ? "" : " WHERE " + sCriteria) + " ORDER BY ORDER_NO"), bMulti);
                roDs = new DataSet();
                if (s != null) roDs.Tables.Add(s);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Picks a unit (UOM_CODE, UOM). 1 when done.</summary>
        public int Get_UOM(ref DataSet roDs, ref string rsErr)
        {
            try
            {
                DataTable s = Pick("Select unit", T.Query("SELECT UOM_CODE, UOM FROM UOM_MSTR ORDER BY UOM_CODE"), false);
                roDs = new DataSet();
                if (s != null) roDs.Tables.Add(s);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Picks vendors (SOURCE_MASTER: SOURCE_ID, SOURCE_CODE, SOURCE_NAME). 1 when done.</summary>
        public int Get_Vendor(ref DataSet roDs, ref string rsErr)
        {
            try
            {
                DataTable s = Pick("Select vendors", T.Query("SELECT SOURCE_ID, SOURCE_CODE, SOURCE_NAME, SOURCE_ID AS VENDOR_ID, SOURCE_CODE AS VENDOR_CODE, SOURCE_NAME AS VENDOR_NAME FROM SOURCE_MASTER ORDER BY SOURCE_CODE"), true);
                roDs = new DataSet();
                if (s != null) roDs.Tables.Add(s);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Empty tables a search is saved from: BASIC_TABLE (CONTROL_NAME, CONTROL_VALUE) and CUSTOM_TABLE (CHAR_ID, CLASS_ID, CHAR_VALUE, CHAR_NAME).</summary>
        public int Get_Save_Search_Dataset(ref DataSet roDsEntry, ref DataSet roDsCustom, ref string rsErr)
        {
            DataTable b = new DataTable("BASIC_TABLE");
            b.Columns.Add("CONTROL_NAME", typeof(string)); b.Columns.Add("CONTROL_VALUE", typeof(string));
            DataTable c = new DataTable("CUSTOM_TABLE");
            c.Columns.Add("CHAR_ID", typeof(string)); c.Columns.Add("CLASS_ID", typeof(string)); c.Columns.Add("CHAR_VALUE", typeof(string)); c.Columns.Add("CHAR_NAME", typeof(string));
            roDsEntry = new DataSet(); roDsEntry.Tables.Add(b);
            roDsCustom = new DataSet(); roDsCustom.Tables.Add(c);
            return 1;
        }

        /// <summary>Saved searches of a type: table 0 the user's own (SEARCH_NAME), table 1 the public ones of others. 1 when read.</summary>
        public int Get_Saved_Searches(int iType, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                string sLogin = PlatformSql.Login(T);
                roDs = new DataSet();
                roDs.Tables.Add(T.Query("SELECT SEARCH_ID, SEARCH_NAME FROM SAVED_SEARCH_HDR WHERE SEARCH_TYPE = @p0 AND UPPER(LOGIN_NAME) = UPPER(@p1) ORDER BY SEARCH_NAME", iType, sLogin));
                DataTable p = T.Query("SELECT SEARCH_ID, SEARCH_NAME FROM SAVED_SEARCH_HDR WHERE SEARCH_TYPE = @p0 AND UPPER(LOGIN_NAME) <> UPPER(@p1) AND IS_PUBLIC = 1 ORDER BY SEARCH_NAME", iType, sLogin);
                p.TableName = "Table1";
                roDs.Tables.Add(p);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        // A loaded search as the search screen reads it: each criterion as SEARCH_LOCATION / SEARCH_VALUE with the saved
        // layout's FILE_ID, and each custom value with SEARCH_LOCATION "charId-classId".
        private void Load(int iSearchId, ref DataSet roDsEntry, ref DataSet roDsCustom)
        {
            roDsEntry = new DataSet(); roDsCustom = new DataSet();
            roDsEntry.Tables.Add(T.Query("SELECT B.CONTROL_NAME AS SEARCH_LOCATION, B.CONTROL_VALUE AS SEARCH_VALUE, H.VIEW_FILE_ID AS FILE_ID FROM SAVED_SEARCH_BASIC B " +
                                         "JOIN SAVED_SEARCH_HDR H ON H.SEARCH_ID = B.SEARCH_ID WHERE B.SEARCH_ID = @p0", iSearchId));
            roDsCustom.Tables.Add(T.Query("SELECT CHAR_ID || '-' || CLASS_ID AS SEARCH_LOCATION, CHAR_VALUE AS SEARCH_VALUE, CHAR_ID, CLASS_ID, CHAR_NAME FROM SAVED_SEARCH_CUSTOM WHERE SEARCH_ID = @p0", iSearchId));
        }

        /// <summary>
        /// iSave_Open_Staus 0: saves the criteria under a name the user gives (1 saved, 0 cancelled).
        /// 1: lets the user pick a saved search of the type and loads its criteria (1 loaded, 0 cancelled). -1 on error.
        /// </summary>
        public int Open_SaveSearch(int iType, ref DataSet roDsEntry, ref DataSet roDsCustom, ref string rsErr, int iMode)
        {
            try
            {
                Tools t = T;
                if (iSave_Open_Staus == 0)
                {
                    string sName;
                    bool bPublic;
                    using (frmSaveSearch f = new frmSaveSearch())
                    {
                        if (f.ShowDialog() != DialogResult.OK) return 0;
                        sName = f.sName; bPublic = f.bPublic;
                    }
                    DataSet dsE = roDsEntry, dsC = roDsCustom;
                    t.InTransaction(delegate
                    {
                        t.Exec("DELETE FROM SAVED_SEARCH_BASIC WHERE SEARCH_ID IN (SELECT SEARCH_ID FROM SAVED_SEARCH_HDR WHERE SEARCH_NAME = @p0 AND SEARCH_TYPE = @p1 AND UPPER(LOGIN_NAME) = UPPER(@p2))", sName, iType, PlatformSql.Login(t));
                        t.Exec("DELETE FROM SAVED_SEARCH_CUSTOM WHERE SEARCH_ID IN (SELECT SEARCH_ID FROM SAVED_SEARCH_HDR WHERE SEARCH_NAME = @p0 AND SEARCH_TYPE = @p1 AND UPPER(LOGIN_NAME) = UPPER(@p2))", sName, iType, PlatformSql.Login(t));
                        t.Exec("DELETE FROM SAVED_SEARCH_HDR WHERE SEARCH_NAME = @p0 AND SEARCH_TYPE = @p1 AND UPPER(LOGIN_NAME) = UPPER(@p2)", sName, iType, PlatformSql.Login(t));
                        int iId = t.ScalarInt("SELECT COALESCE(MAX(SEARCH_ID),0) + 1 FROM SAVED_SEARCH_HDR");
                        t.Exec("INSERT INTO SAVED_SEARCH_HDR (SEARCH_ID, SEARCH_NAME, SEARCH_TYPE, LOGIN_NAME, IS_PUBLIC, VIEW_FILE_ID, CREATED_ON) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, now())",
                               iId, sName, iType, PlatformSql.Login(t), bPublic ? 1 : 0, IViewFileID);
                        if (dsE != null && dsE.Tables.Count > 0)
                            foreach (DataRow r in dsE.Tables[0].Rows)
                                t.Exec("INSERT INTO SAVED_SEARCH_BASIC (SEARCH_ID, CONTROL_NAME, CONTROL_VALUE) VALUES (@p0, @p1, @p2)", iId, r["CONTROL_NAME"].ToString(), r["CONTROL_VALUE"].ToString());
                        if (dsC != null && dsC.Tables.Count > 0)
                            foreach (DataRow r in dsC.Tables[0].Rows)
                                t.Exec("INSERT INTO SAVED_SEARCH_CUSTOM (SEARCH_ID, CHAR_ID, CLASS_ID, CHAR_VALUE, CHAR_NAME) VALUES (@p0, @p1, @p2, @p3, @p4)",
                                       iId, r["CHAR_ID"].ToString(), r["CLASS_ID"].ToString(), r["CHAR_VALUE"].ToString(), r["CHAR_NAME"].ToString());
                    });
                    return 1;
                }
                DataTable s = Pick("Open saved search", t.Query("SELECT SEARCH_ID, SEARCH_NAME, LOGIN_NAME FROM SAVED_SEARCH_HDR WHERE SEARCH_TYPE = @p0 AND (UPPER(LOGIN_NAME) = UPPER(@p1) OR IS_PUBLIC = 1) ORDER BY SEARCH_NAME", iType, PlatformSql.Login(t)), false);
                if (s == null || s.Rows.Count == 0) return 0;
                Load(PlatformSql.ToInt(s.Rows[0]["SEARCH_ID"]), ref roDsEntry, ref roDsCustom);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Loads the saved search of that name (the user's own first, then a public one). 1 when found, 0 when not.
        /// iType tells the user's own searches (0) from the shared ones (1); iMode is the search type they were saved under.</summary>
        public int Open_SaveSearch(string sName, int iType, int iMode, ref DataSet roDsEntry, ref DataSet roDsCustom, ref string rsErr)
        {
            try
            {
                object o = T.Scalar("SELECT SEARCH_ID FROM SAVED_SEARCH_HDR WHERE SEARCH_NAME = @p0 AND SEARCH_TYPE = @p1 AND (UPPER(LOGIN_NAME) = UPPER(@p2) OR IS_PUBLIC = 1) " +
                                    "ORDER BY CASE WHEN UPPER(LOGIN_NAME) = UPPER(@p2) THEN 0 ELSE 1 END LIMIT 1", sName, iMode, PlatformSql.Login(T));
                if (o == null) { rsErr = "The saved search " + sName + " was not found."; return 0; }
                Load(Convert.ToInt32(o), ref roDsEntry, ref roDsCustom);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }
    }

    internal class frmPick : Form
    {
        private DataGridView grd;
        internal DataTable dtSelected;

        internal frmPick(string sTitle, DataTable dt, bool bMulti)
        {
            grd = UiKit.Grid(bMulti);
            Button btnOK, btnCancel;
            UiKit.Dialog(this, sTitle, 520, 360, out btnOK, out btnCancel);
            grd.Name = "grdPick";
            Controls.Add(grd);
            grd.DataSource = dt;
            btnOK.Click += delegate { dtSelected = UiKit.Selected(grd); DialogResult = DialogResult.OK; };
            grd.CellDoubleClick += delegate { dtSelected = UiKit.Selected(grd); DialogResult = DialogResult.OK; };
        }
    }

    internal class frmSaveSearch : Form
    {
        private TextBox txtName = new TextBox();
        private CheckBox chkPublic = new CheckBox();
        internal string sName { get { return txtName.Text.Trim(); } }
        internal bool bPublic { get { return chkPublic.Checked; } }

        internal frmSaveSearch()
        {
            Button btnOK, btnCancel;
            UiKit.Dialog(this, "Save search", 340, 110, out btnOK, out btnCancel);
            txtName.Dock = DockStyle.Top; txtName.Name = "txtName";
            chkPublic.Text = "Share with all users"; chkPublic.Dock = DockStyle.Top; chkPublic.Name = "chkPublic";
            Controls.Add(chkPublic); Controls.Add(txtName); Controls.Add(UiKit.Caption("Search name"));
            btnOK.Click += delegate { if (sName.Length == 0) { MessageBox.Show("Enter a name.", Text); return; } DialogResult = DialogResult.OK; };
        }
    }

    /// <summary>Searches the vendors (SOURCE_MASTER) or shapes (SHAPE_MASTER) with a criterion; PropDsSearchResult holds the chosen rows.</summary>
    public class frmSerach : Form
    {
        private DataGridView grd;
        private TextBox txtFind = new TextBox();
        private Tools oTools;
        private Enumerators.SearchIds eSearch;
        private string sCriteria;

        public object PropDsSearchResult { get; private set; }

        public frmSerach(ref Tools roTools, Enumerators.SearchIds eSearch, Enumerators.SearchSelection eSelection, string sCriteria)
        {
            oTools = PlatformSql.Default(roTools);
            this.eSearch = eSearch;
            this.sCriteria = sCriteria;
            grd = UiKit.Grid(eSelection == Enumerators.SearchSelection.MultiSelect);
            Button btnOK, btnCancel;
            UiKit.Dialog(this, eSearch + " Search", 560, 380, out btnOK, out btnCancel);
            txtFind.Dock = DockStyle.Top; txtFind.Name = "txtFind";
            grd.Name = "grdResult";
            Controls.Add(grd);
            Controls.Add(txtFind);
            Controls.Add(UiKit.Caption("Find (code or name begins with)"));
            txtFind.TextChanged += delegate { Fill(); };
            btnOK.Click += delegate
            {
                DataTable dt = UiKit.Selected(grd);
                DataSet ds = new DataSet();
                if (dt != null) ds.Tables.Add(dt);
                PropDsSearchResult = ds;
                DialogResult = DialogResult.OK;
            };
            Fill();
        }

        private void Fill()
        {
            string sWhere = string.IsNullOrEmpty(sCriteria) ? "1 = 1" : "(" + sCriteria + ")";
            if (eSearch == Enumerators.SearchIds.Shape)
                grd.DataSource = oTools.Query("SELECT SHAPE_MASTER.SHAPE_DESC AS SHAPE_CODE, SHAPE_MASTER.* " +
                    "FROM SHAPE_MASTER WHERE " + sWhere + " AND UPPER(COALESCE(SHAPE_DESC,'')) LIKE UPPER(@p0) ORDER BY SHAPE_DESC", txtFind.Text.Trim() + "%");
            else
                grd.DataSource = oTools.Query("SELECT SOURCE_ID, SOURCE_CODE, SOURCE_NAME FROM SOURCE_MASTER WHERE " + sWhere +
                    " AND (UPPER(SOURCE_CODE) LIKE UPPER(@p0) OR UPPER(COALESCE(SOURCE_NAME,'')) LIKE UPPER(@p0)) ORDER BY SOURCE_CODE", txtFind.Text.Trim() + "%");
        }
    }

    /// <summary>Chooses the order type of an import (kept for the session in SelectedType).</summary>
    public class frmSelectOrderType : Form
    {
        private ComboBox cboType = new ComboBox();
        internal static string SelectedType = "BOM";

        public frmSelectOrderType()
        {
            Button btnOK, btnCancel;
            UiKit.Dialog(this, "Select order type", 300, 90, out btnOK, out btnCancel);
            cboType.Dock = DockStyle.Top; cboType.DropDownStyle = ComboBoxStyle.DropDownList; cboType.Name = "cboType";
            cboType.Items.AddRange(new object[] { "BOM", "Part", "Document" });
            cboType.SelectedItem = SelectedType;
            Controls.Add(cboType);
            btnOK.Click += delegate { SelectedType = cboType.SelectedItem.ToString(); DialogResult = DialogResult.OK; };
        }
    }
}
