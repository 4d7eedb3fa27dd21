// Stand-in for the product's custom properties module (CustomProperties.Custom and its dialogs) over the CUSTOM_* tables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Shared;
using Utilities;

namespace CustomProperties
{
    /// <summary>
    /// Characteristics come from the classes linked to an object level (CUSTOM_OBJ_TYPE_CLASS_LINK: OBJ_TYPE, OBJ_TYPE_ID) through
    /// CUSTOM_CLASS_CHAR_MSTR to CUSTOM_CHAR_MSTR; values are kept as the import writes them (ValueTable), those of other objects in
    /// CUSTOM_CHAR_VALUES; picked list values in CUSTOM_OBJECT_LOV.
    /// </summary>
    public class Custom
    {
        /// <summary>CUSTOM_CHAR_MSTR.DATA_TYPE.</summary>
        public enum CharacterType { Text = 1, Numeric = 2, Date = 3 }

        /// <summary>Object levels of CUSTOM_OBJ_TYPE_CLASS_LINK.OBJ_TYPE besides the object types.</summary>
        public enum Levels { BOMUSAGE = 35 }

        /// <summary>The level under which the BOM properties screen asks for a BOM's characteristics and values.</summary>
        private const int BOM_PROPERTIES = 502;

        private Tools oTools;

        public bool IsForWorkflow { get; set; }
        public bool OpenShowDialogue { get; set; }
        public DataSet odsWf { get; set; }

        public Custom(ref Tools roTools)
        {
            oTools = roTools;
            OpenShowDialogue = true;
        }

        private Tools T { get { return PlatformSql.Default(oTools); } }

        private const string CHAR_COLUMNS = "CM.CHAR_ID, CCM.CLASS_ID, CM.CHAR_NAME, CM.FIELD_NAME, CM.DATA_TYPE, CM.FIELD_SIZE, CM.DECIMAL_SIZE, CM.DEFAULT_VALUE, CM.LOV_TYPE, " +
                                            "CM.IS_MANDATORY, CAST(CCM.CLASS_ID AS VARCHAR) AS CLASS_NAME, 1 AS CAN_VIEW";

        /// <summary>
        /// Characteristics of a level (OBJ_TYPE / OBJ_TYPE_ID; when the level id has no classes, those of the whole type). A BOM's level (502,
        /// by its usage) also has those of its usage's level (35), which the search's usage picker reads.
        /// </summary>
        internal DataTable Characteristics(int iObjType, int iObjTypeId)
        {
            string sSql = "SELECT DISTINCT " + CHAR_COLUMNS + " FROM CUSTOM_OBJ_TYPE_CLASS_LINK L JOIN CUSTOM_CLASS_CHAR_MSTR CCM ON CCM.CLASS_ID = L.CLASS_ID AND COALESCE(CCM.IS_OBSOLETE,0) = 0 " +
                          "JOIN CUSTOM_CHAR_MSTR CM ON CM.CHAR_ID = CCM.CHAR_ID WHERE L.OBJ_TYPE IN (@p0, @p1) AND {0} ORDER BY CM.CHAR_ID";
            int iLevel = iObjType == BOM_PROPERTIES ? (int)Levels.BOMUSAGE : iObjType;
            DataTable dt = T.Query(string.Format(sSql, "L.OBJ_TYPE_ID = @p2"), iObjType, iLevel, iObjTypeId);
            if (dt.Rows.Count == 0) dt = T.Query(string.Format(sSql, "(L.OBJ_TYPE_ID IS NULL OR L.OBJ_TYPE_ID <= 0)"), iObjType, iLevel);
            return dt;
        }

        /// <summary>
        /// Where the import keeps an object's values, one column per FIELD_NAME: a BOM's (502) in CUSTOM_PRODUCT_STRUCTURE_CHAR_DETAILS under
        /// OBJECT_TYPE 7 and its current INT_REV_NO, an item's (10) in CUSTOM_BOM_CHAR_DETAILS under OBJECT_TYPE 8; null for other objects.
        /// </summary>
        private string ValueTable(ref int iObjectType, int iObjectId, ref int iRevNo)
        {
            if (iObjectType == (int)Enumerators.Objects.BomItems) { iObjectType = (int)NucleusEnumerators.Nucleus_Objects.Bill_of_Material; return "CUSTOM_BOM_CHAR_DETAILS"; }
            if (iObjectType != BOM_PROPERTIES) return null;
            iObjectType = (int)NucleusEnumerators.Nucleus_Objects.Product_Structure;
            iRevNo = T.ScalarInt("SELECT INT_REV_NO FROM BOM_HDR WHERE BOM_ID = @p0", iObjectId);
            return "CUSTOM_PRODUCT_STRUCTURE_CHAR_DETAILS";
        }

        /// <summary>
        /// The characteristics of the object with their values (CHAR_VALUE, CAN_MODIFY) into roDs; with bShow (and OpenShowDialogue) the
        /// user edits them in a dialog and they are saved. 1 when done, -1 on error.
        /// </summary>
        public int ShowCustomCharValues(int iObjTypeId, int iObjectId, int iObjectType, int iRevNo, ref DataSet roDs, int iMode1, int iMode2, bool bShow, ref string rsErr, bool bFlag1, bool bFlag2)
        {
            try
            {
                DataTable dt = Characteristics(iObjectType, iObjTypeId);
                dt.Columns.Add("CHAR_VALUE", typeof(string));
                dt.Columns.Add("CAN_MODIFY", typeof(int));
                int iType = iObjectType, iRev = iRevNo;
                string sTable = ValueTable(ref iType, iObjectId, ref iRev);
                DataTable dtVal = T.Query(sTable == null ? "SELECT CHAR_ID, CHAR_VALUE FROM CUSTOM_CHAR_VALUES WHERE OBJECT_TYPE = @p0 AND OBJECT_ID = @p1 AND OBJECT_REV_NO = @p2"
                                                         : "SELECT * FROM " + sTable + " WHERE OBJECT_TYPE = @p0 AND OBJECT_ID = @p1 AND OBJECT_REV_NO = @p2", iType, iObjectId, iRev);
                foreach (DataRow r in dt.Rows)
                {
                    DataRow[] v = sTable == null ? dtVal.Select("CHAR_ID = " + PlatformSql.ToInt(r["CHAR_ID"])) : dtVal.Select();
                    string sCol = sTable == null ? "CHAR_VALUE" : r["FIELD_NAME"].ToString().Trim();
                    r["CHAR_VALUE"] = v.Length > 0 && dtVal.Columns.Contains(sCol) ? v[0][sCol] : (iObjectId > 0 ? DBNull.Value : r["DEFAULT_VALUE"]);
                    r["CAN_MODIFY"] = 1;
                }
                if (IsForWorkflow && odsWf != null && odsWf.Tables.Count > 0 && odsWf.Tables[0].Columns.Contains("CHAR_ID"))
                    foreach (DataRow w in odsWf.Tables[0].Rows)
                        foreach (DataRow r in dt.Select("CHAR_ID = " + PlatformSql.ToInt(w["CHAR_ID"])))
                            if (odsWf.Tables[0].Columns.Contains("IS_MANDATORY")) r["IS_MANDATORY"] = PlatformSql.ToInt(w["IS_MANDATORY"]);
                dt.AcceptChanges();
                roDs = new DataSet();
                roDs.Tables.Add(dt);
                if (bShow && OpenShowDialogue)
                {
                    Tools t = T;
                    using (frmCUstomCharValues f = new frmCUstomCharValues(ref t))
                    {
                        f.ObjectId = iObjectId; f.ObjectType = iObjectType; f.RevisionNumber = iRevNo; f.IsUpdatable = iObjectId > 0 ? 1 : 0;
                        f.Datasourse = roDs;
                        f.bDialog = true;
                        f.ShowDialog();
                    }
                }
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; PlatformSql.Log(oTools, ex, "Custom.ShowCustomCharValues"); return -1; }
        }

        /// <summary>0 when a mandatory characteristic has no value (rsErr names it), 1 otherwise.</summary>
        public int CheckMandatoryEntered(DataSet oDs, ref string rsErr)
        {
            if (oDs == null || oDs.Tables.Count == 0) return 1;
            DataTable dt = oDs.Tables[0];
            if (!dt.Columns.Contains("IS_MANDATORY") || !dt.Columns.Contains("CHAR_VALUE")) return 1;
            foreach (DataRow r in dt.Rows)
            {
                if (r.RowState == DataRowState.Deleted) continue;
                if (PlatformSql.ToInt(r["IS_MANDATORY"]) == 1 && r["CHAR_VALUE"].ToString().Trim().Length == 0)
                {
                    rsErr = "Enter a value for " + (dt.Columns.Contains("CHAR_NAME") ? r["CHAR_NAME"].ToString() : r["CHAR_ID"].ToString()) + ".";
                    return 0;
                }
            }
            return 1;
        }

        /// <summary>
        /// Saves the CHAR_VALUE of each row for the object (replacing its earlier values); into the column FIELD_NAME of the object's row
        /// where ValueTable names a table. 1 when saved, -1 on error.
        /// </summary>
        public int SaveCustomChar(int iObjectId, int iObjectType, int iRevNo, ref DataSet roDs, ref string rsErr, bool bFlag)
        {
            try
            {
                if (roDs == null || roDs.Tables.Count == 0) return 1;
                DataTable dt = roDs.Tables[0];
                Tools t = T;
                string sTable = ValueTable(ref iObjectType, iObjectId, ref iRevNo);
                t.InTransaction(delegate
                {
                    foreach (DataRow r in dt.Rows)
                    {
                        if (r.RowState == DataRowState.Deleted || !dt.Columns.Contains("CHAR_ID")) continue;
                        if (sTable != null)
                        {
                            string sCol = r["FIELD_NAME"].ToString().Trim(), sText = r["CHAR_VALUE"].ToString();
                            if (sCol.Length == 0) continue;
                            int iData = PlatformSql.ToInt(r["DATA_TYPE"]);
                            object oVal = sText.Length == 0 ? null : iData == (int)CharacterType.Numeric ? Convert.ToDecimal(sText) : iData == (int)CharacterType.Date ? (object)Convert.ToDateTime(sText) : sText;
                            if (t.Exec("UPDATE " + sTable + " SET " + sCol + " = @p3 WHERE OBJECT_TYPE = @p0 AND OBJECT_ID = @p1 AND OBJECT_REV_NO = @p2", iObjectType, iObjectId, iRevNo, oVal) == 0)
                                t.Exec("INSERT INTO " + sTable + " (OBJECT_TYPE, OBJECT_ID, OBJECT_REV_NO, " + sCol + ") VALUES (@p0, @p1, @p2, @p3)", iObjectType, iObjectId, iRevNo, oVal);
                            continue;
                        }
                        int iChar = PlatformSql.ToInt(r["CHAR_ID"]);
                        t.Exec("DELETE FROM CUSTOM_CHAR_VALUES WHERE OBJECT_TYPE = @p0 AND OBJECT_ID = @p1 AND OBJECT_REV_NO = @p2 AND CHAR_ID = @p3", iObjectType, iObjectId, iRevNo, iChar);
                        string sVal = dt.Columns.Contains("CHAR_VALUE") ? r["CHAR_VALUE"].ToString() : "";
                        if (sVal.Length > 0)
                            t.Exec("INSERT INTO CUSTOM_CHAR_VALUES (OBJECT_TYPE, OBJECT_ID, OBJECT_REV_NO, CHAR_ID, CLASS_ID, CHAR_VALUE) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                                   iObjectType, iObjectId, iRevNo, iChar, dt.Columns.Contains("CLASS_ID") ? PlatformSql.ToInt(r["CLASS_ID"]) : 0, sVal);
                    }
                });
                roDs.AcceptChanges();
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Characteristics of a level (OBJ_TYPE = iObjType, OBJ_TYPE_ID = iObjectId) with an empty CHAR_VALUE, for searching. 1 when read.</summary>
        public int GetCustomChar(int iObjectId, int iObjType, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                DataTable dt = Characteristics(iObjType, iObjectId);
                dt.Columns.Add("CHAR_VALUE", typeof(string));
                roDs = new DataSet();
                roDs.Tables.Add(dt);
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Keeps the list values picked for a characteristic in the cache (rows CHAR_ID, LOV_ID, LOV_VALUE, LOGIC), replacing earlier picks. 1 when done.</summary>
        public int CollectingCustomLovs(ref DataSet roDsCache, DataSet oDsPicked, int iCharId, bool bReplace, ref string rsErr, int iMode)
        {
            try
            {
                if (roDsCache == null) roDsCache = new DataSet();
                if (roDsCache.Tables.Count == 0)
                {
                    DataTable c = roDsCache.Tables.Add("CHAR_LOV");
                    c.Columns.Add("CHAR_ID", typeof(int)); c.Columns.Add("LOV_ID", typeof(int)); c.Columns.Add("LOV_VALUE", typeof(string)); c.Columns.Add("LOGIC", typeof(string));
                }
                DataTable dt = roDsCache.Tables[0];
                if (bReplace) foreach (DataRow r in dt.Select("CHAR_ID = " + iCharId)) r.Delete();
                if (oDsPicked != null && oDsPicked.Tables.Count > 0)
                    foreach (DataRow p in oDsPicked.Tables[0].Rows)
                    {
                        DataRow n = dt.NewRow();
                        n["CHAR_ID"] = iCharId;
                        if (p.Table.Columns.Contains("LOV_ID")) n["LOV_ID"] = p["LOV_ID"];
                        if (p.Table.Columns.Contains("LOV_VALUE")) n["LOV_VALUE"] = p["LOV_VALUE"];
                        if (p.Table.Columns.Contains("LOGIC")) n["LOGIC"] = p["LOGIC"];
                        dt.Rows.Add(n);
                    }
                roDsCache.AcceptChanges();
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>
        /// Stores list values picked for imported objects: each entry is a DataRow (or DataRowView) with OBJECT_ID, OBJECT_TYPE, CHAR_ID, LOV_ID.
        /// 1 when saved (also when there is nothing to save), -1 on error.
        /// </summary>
        public int SaveCustomLovInObjects(ref ArrayList roList, DataTable dtObjects, int iObjectId, int iObjectType, int iRevNo, ref string rsErr)
        {
            try
            {
                if (roList == null || roList.Count == 0) return 1;
                Tools t = T;
                ArrayList l = roList;
                t.InTransaction(delegate
                {
                    foreach (object o in l)
                    {
                        DataRow r = o is DataRowView ? ((DataRowView)o).Row : o as DataRow;
                        if (r == null) continue;
                        int iObj = r.Table.Columns.Contains("OBJECT_ID") ? PlatformSql.ToInt(r["OBJECT_ID"]) : iObjectId;
                        int iType = r.Table.Columns.Contains("OBJECT_TYPE") ? PlatformSql.ToInt(r["OBJECT_TYPE"]) : iObjectType;
                        t.Exec("INSERT INTO CUSTOM_OBJECT_LOV (OBJECT_TYPE, OBJECT_ID, OBJECT_REV_NO, CHAR_ID, LOV_ID) VALUES (@p0, @p1, @p2, @p3, @p4)",
                               iType, iObj, Math.Max(0, iRevNo), PlatformSql.ToInt(r["CHAR_ID"]), PlatformSql.ToInt(r["LOV_ID"]));
                    }
                });
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }
    }

    /// <summary>Helpers of the custom properties module used by the bulk import.</summary>
    public class CustomPropertyTools
    {
        private Tools oTools;

        public CustomPropertyTools(ref Tools roTools) { oTools = roTools; }

        /// <summary>Characteristics whose values an import may carry (object type 8, BOM).</summary>
        internal DataTable ImportFields()
        {
            return PlatformSql.Default(oTools).Query("SELECT CL.CHAR_ID, CL.FIELD_NAME, CM.CHAR_NAME FROM CUSTOM_OBJECT_TYPE_CHAR_LINK CL JOIN CUSTOM_CHAR_MSTR CM ON CM.CHAR_ID = CL.CHAR_ID WHERE CL.OBJECT_TYPE = 8");
        }
    }

    /// <summary>
    /// The characteristics of an object in a grid (embedded in a tab page, or as a dialog): CHAR_VALUE can be edited when IsUpdatable
    /// is 1. Datasourse is the data shown; oDsCharacters is the edited data once the user changed a value.
    /// </summary>
    public class frmCUstomCharValues : Form
    {
        private Tools oTools;
        private DataGridView grdChars = new DataGridView();
        private DataSet moDs;
        internal bool bDialog;

        public int ObjectId { get; set; }
        public int ObjectType { get; set; }
        public int RevisionNumber { get; set; }
        public int IsUpdatable { get; set; }
        public int IsFromDocDetails { get; set; }
        public int IsFromBOMPropertyValues { get; set; }
        public DataSet oDsCharacters { get; set; }

        public DataSet Datasourse
        {
            get { return moDs; }
            set
            {
                moDs = value;
                grdChars.DataSource = moDs != null && moDs.Tables.Count > 0 ? moDs.Tables[0] : null;
            }
        }

        public frmCUstomCharValues(ref Tools roTools)
        {
            oTools = PlatformSql.Default(roTools);
            oDsCharacters = new DataSet();
            Text = "Custom Properties";
            ClientSize = new Size(480, 320);
            grdChars.Dock = DockStyle.Fill;
            grdChars.AllowUserToAddRows = false;
            grdChars.AllowUserToDeleteRows = false;
            grdChars.RowHeadersVisible = false;
            grdChars.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdChars.Name = "grdChars";
            Controls.Add(grdChars);
            grdChars.DataBindingComplete += delegate
            {
                foreach (DataGridViewColumn c in grdChars.Columns)
                {
                    c.ReadOnly = c.DataPropertyName != "CHAR_VALUE" || IsUpdatable != 1;
                    c.Visible = c.DataPropertyName == "CHAR_NAME" || c.DataPropertyName == "CHAR_VALUE" || c.DataPropertyName == "IS_MANDATORY";
                }
            };
            grdChars.CellEndEdit += delegate { oDsCharacters = moDs; };
            grdChars.CellDoubleClick += delegate (object s, DataGridViewCellEventArgs e) { PickLov(e.RowIndex); };
            Load += delegate
            {
                // as a dialog, and in the BOM properties screen's tab (which leaves saving to this form), the user saves here
                if (!bDialog && IsFromBOMPropertyValues != 1) return;
                FlowLayoutPanel p = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Visible = bDialog };
                Button btnSave = new Button { Text = "Save", Name = "btnSave", Enabled = IsUpdatable == 1 };
                p.Controls.Add(btnClose); p.Controls.Add(btnSave);
                Controls.Add(p);
                btnSave.Click += delegate { Save(); };
            };
        }

        /// <summary>Double-click on a list characteristic (LOV_TYPE 1) opens its value list.</summary>
        private void PickLov(int iRow)
        {
            if (IsUpdatable != 1 || iRow < 0 || moDs == null) return;
            DataRowView v = grdChars.Rows[iRow].DataBoundItem as DataRowView;
            if (v == null || !v.Row.Table.Columns.Contains("LOV_TYPE") || PlatformSql.ToInt(v.Row["LOV_TYPE"]) != 1) return;
            Tools t = oTools;
            using (frmSearchLOV f = new frmSearchLOV(ref t, PlatformSql.ToInt(v.Row["CLASS_ID"]), PlatformSql.ToInt(v.Row["CHAR_ID"]), -1, -1, 0, null, false))
            {
                f.ShowDialog();
                if (f.coDs != null && f.coDs.Tables.Count > 0 && f.coDs.Tables[0].Rows.Count > 0)
                {
                    v.Row["CHAR_VALUE"] = f.coDs.Tables[0].Rows[0]["LOV_VALUE"];
                    oDsCharacters = moDs;
                }
            }
        }

        private void Save()
        {
            string s = string.Empty;
            Custom c = new Custom(ref oTools);
            if (c.CheckMandatoryEntered(moDs, ref s) == 0) { MessageBox.Show(s, oTools.ApplicationName); return; }
            if (c.SaveCustomChar(ObjectId, ObjectType, RevisionNumber, ref moDs, ref s, false) != 1) { MessageBox.Show(s, oTools.ApplicationName); return; }
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>Values of a list characteristic (CUSTOM_LOV_MSTR); coDs holds the picked values (LOV_ID, LOV_VALUE, LOGIC 0 any / 1 all).</summary>
    public class frmSearchLOV : Form
    {
        private DataGridView grdLov;
        private RadioButton rbAny = new RadioButton();
        private RadioButton rbAll = new RadioButton();

        public DataSet coDs { get; private set; }

        public frmSearchLOV(ref Tools roTools, int iClassId, int iCharId, int iObjectId, int iObjectType, int iMode, DataTable dtPreselected, bool bMulti)
        {
            Tools t = PlatformSql.Default(roTools);
            grdLov = UiKit.Grid(bMulti);
            Button btnOK, btnCancel;
            UiKit.Dialog(this, "Select values", 400, 320, out btnOK, out btnCancel);
            rbAny.Text = "Any of them"; rbAny.Checked = true; rbAll.Text = "All of them";
            FlowLayoutPanel p = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28, Visible = bMulti };
            p.Controls.Add(rbAny); p.Controls.Add(rbAll);
            grdLov.Name = "grdLov";
            Controls.Add(grdLov);
            Controls.Add(p);
            DataTable dt = t.Query("SELECT LOV_ID, LOV_VALUE FROM CUSTOM_LOV_MSTR WHERE CHAR_ID = @p0 AND (CLASS_ID IS NULL OR CLASS_ID = @p1 OR @p1 <= 0) ORDER BY LOV_VALUE", iCharId, iClassId);
            grdLov.DataSource = dt;
            grdLov.DataBindingComplete += delegate
            {
                if (dtPreselected == null || !dtPreselected.Columns.Contains("LOV_ID")) return;
                HashSet<int> h = new HashSet<int>();
                foreach (DataRow r in dtPreselected.Rows) h.Add(PlatformSql.ToInt(r["LOV_ID"]));
                foreach (DataGridViewRow g in grdLov.Rows) g.Selected = h.Contains(PlatformSql.ToInt(g.Cells["LOV_ID"].Value));
            };
            btnOK.Click += delegate
            {
                DataTable s = UiKit.Selected(grdLov) ?? dt.Clone();
                s.Columns.Add("LOGIC", typeof(string));
                foreach (DataRow r in s.Rows) r["LOGIC"] = rbAny.Checked ? "0" : "1";
                coDs = new DataSet();
                coDs.Tables.Add(s);
                DialogResult = DialogResult.OK;
            };
        }
    }
}
