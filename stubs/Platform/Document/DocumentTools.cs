// Stand-in for the product's document module (Document.DocumentTools, PrintManager, ScanManager) over DOC_INFO, PART_DOCUMENTS and the file vault.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Shared;

namespace Document
{
    public class DocumentTools
    {
        private Tools oTools;

        /// <summary>Application a document is opened with (set by the BOM explorer for assembly files).</summary>
        public int AssoApplication { get; set; }

        public DocumentTools(ref Tools roTools) { oTools = roTools; }

        private Tools T { get { return PlatformSql.Default(oTools); } }

        private int Fail(Exception ex, ref string rsErr, string sWhere)
        {
            rsErr = ex.Message;
            PlatformSql.Log(oTools, ex, "DocumentTools." + sWhere);
            return -1;
        }

        private DataRow DocRow(int iDocId)
        {
            DataTable dt = Vault.Doc(T, "DI.IDOC_ID = @p0", iDocId);
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>The document's row; null, with rsErr saying so, when the document does not exist.</summary>
        private DataRow DocRow(int iDocId, ref string rsErr)
        {
            DataRow r = DocRow(iDocId);
            if (r == null) rsErr = "The document does not exist.";
            return r;
        }

        /// <summary>Opens the document's details (iTab: 2 attachments, 3 related, 4 history; others general). 1 when shown.</summary>
        public int Show(int iDocId, int iTab, ref string rsErr)
        {
            try
            {
                if (DocRow(iDocId, ref rsErr) == null) return -1;
                using (frmDocumentDetails f = new frmDocumentDetails(T, iDocId, iTab)) f.ShowDialog();
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "Show"); }
        }

        /// <summary>Opens the document's details for editing; riUpdatedId is the document id when it was saved, 0 otherwise.</summary>
        public int Show(int iDocId, ref int riUpdatedId, ref string rsErr, int iRevNo, int iMode)
        {
            try
            {
                if (DocRow(iDocId, ref rsErr) == null) return -1;
                using (frmDocumentDetails f = new frmDocumentDetails(T, iDocId, 0))
                {
                    f.ShowDialog();
                    riUpdatedId = f.bSaved ? iDocId : 0;
                }
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "Show"); }
        }

        /// <summary>Details of the documents listed (IDOC_ID) in the DataSet.</summary>
        public int Get_DocumentDetails(DataSet oDsSelected, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                List<int> l = new List<int>();
                if (oDsSelected != null && oDsSelected.Tables.Count > 0 && oDsSelected.Tables[0].Columns.Contains("IDOC_ID"))
                    foreach (DataRow r in oDsSelected.Tables[0].Rows) l.Add(PlatformSql.ToInt(r["IDOC_ID"]));
                roDs = new DataSet();
                roDs.Tables.Add(Vault.Doc(T, "DI.IDOC_ID = ANY(@p0)", (object)l.ToArray()));
                if (roDs.Tables[0].Rows.Count == 0) rsErr = "None of the selected documents exists.";
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "Get_DocumentDetails"); }
        }

        public int Get_DocumentDetails(int iDocId, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                roDs = new DataSet();
                roDs.Tables.Add(Vault.Doc(T, "DI.IDOC_ID = @p0", iDocId));
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "Get_DocumentDetails"); }
        }

        /// <summary>1 when looked up; rbExists tells whether the document and its vault file exist.</summary>
        public int IsDocumentExists(int iDocId, ref bool rbExists, ref string rsErr)
        {
            try
            {
                DataRow r = DocRow(iDocId);
                rbExists = r != null && (r["FILE_ID"] == DBNull.Value || File.Exists(Vault.PathOf(T, PlatformSql.ToInt(r["FILE_ID"]))));
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "IsDocumentExists"); }
        }

        /// <summary>Assigns a workflow to the document through the assign dialog. 1 when assigned, 0 when cancelled.</summary>
        public int AssignWorkflow(int iDocId, bool bAllowTemplates, ref string rsErr)
        {
            try
            {
                Tools t = T;
                Workflow.cWorkFlow w = new Workflow.cWorkFlow(ref t);
                bool bHas = false; int iPurpose = 0;
                w.HasWorkFlow(iDocId, "DOC", ref bHas, ref iPurpose, ref rsErr);
                if (bHas) { rsErr = "A workflow is already assigned to this document."; return -1; }
                using (Workflow.frmAssignWF f = new Workflow.frmAssignWF(iDocId, 0, "DOC", false, ref t))
                {
                    f.ShowDialog();
                    if (!f.bWFTeamAssigned) return 0;
                    int i = w.Assign(iDocId, "DOC", f.viWFTeamID, 0, 0, 0, 0, 1, 0, f.bIsGuided ? null : f.oDsMRUsers, f.sRouteMsg, f.iMailRequred, ref rsErr, f.bIsGuided);
                    return i < 0 ? -1 : 1;
                }
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "AssignWorkflow"); }
        }

        /// <summary>1 when the document has a file the user may open with another application.</summary>
        public int CheckRightForOpenWith(int iDocId, int iRevNo, int iMode, ref string rsErr)
        {
            try
            {
                DataRow r = DocRow(iDocId);
                if (r == null || r["FILE_ID"] == DBNull.Value) { rsErr = "The document has no file."; return 0; }
                return WSecurity.CSecurity.UserActive(T, PlatformSql.Login(T), ref rsErr) ? 1 : 0;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "CheckRightForOpenWith"); }
        }

        /// <summary>Copies the file to the user's folder and records an open-with request. 1 when done.</summary>
        public int DocumentOpenWith(int iDocId, int iRevNo, int iMode, ref string rsErr)
        {
            try
            {
                DataRow r = DocRow(iDocId);
                if (r == null || r["FILE_ID"] == DBNull.Value) { rsErr = "The document has no file."; return -1; }
                int iFile = PlatformSql.ToInt(r["FILE_ID"]);
                string sTarget = Path.Combine(T.LocalUserAppDataPath, "Open", r["ORIGINAL_F_NAME"].ToString());
                if (!Vault.Fetch(T, iFile, sTarget, ref rsErr)) return -1;
                Vault.Request(T, "OPEN_WITH", iDocId, PlatformSql.ToInt(r["REVISION_NO"]), iFile, sTarget, "");
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "DocumentOpenWith"); }
        }

        /// <summary>NORMAL_RETURN (1) when the document was sent in a transmittal, 0 when not, EXCEPTION (-1) on error.</summary>
        public int CheckDocumetInTransmittal(int iDocId, ref string rsErr)
        {
            try { return T.ScalarInt("SELECT COUNT(*) FROM DOC_TRANSMITTAL_LINK WHERE IDOC_ID = @p0", iDocId) > 0 ? 1 : 0; }
            catch (Exception ex) { return Fail(ex, ref rsErr, "CheckDocumetInTransmittal"); }
        }

        private delegate int DocStep(DataRow r, ref string rsErr);

        /// <summary>Runs fStep on the document's row; when it gives 1, roDs gets the document's details. -1 when the document
        /// does not exist; fStep's other results are returned as they are.</summary>
        private int DocAction(int iDocId, ref DataSet roDs, ref string rsErr, string sWhere, DocStep fStep)
        {
            try
            {
                DataRow r = DocRow(iDocId, ref rsErr);
                if (r == null) return -1;
                int iResult = fStep(r, ref rsErr);
                return iResult == 1 ? Get_DocumentDetails(iDocId, ref roDs, ref rsErr) : iResult;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, sWhere); }
        }

        /// <summary>Checks the document out to the user: marks it and copies its file to the user's check-out folder.</summary>
        public int Checkout(int iDocId, ref DataSet roDs, ref string rsErr)
        {
            return DocAction(iDocId, ref roDs, ref rsErr, "Checkout", delegate (DataRow r, ref string sErr)
            {
                if (r["CHECKED_OUT_BY"].ToString().Length > 0) { sErr = "The document is already checked out by " + r["CHECKED_OUT_BY"] + "."; return -1; }
                string sPath = string.Empty;
                if (r["FILE_ID"] != DBNull.Value)
                {
                    sPath = Path.Combine(T.LocalUserAppDataPath, "CheckOut", r["DOC_NO"].ToString(), r["ORIGINAL_F_NAME"].ToString());
                    if (!Vault.Fetch(T, PlatformSql.ToInt(r["FILE_ID"]), sPath, ref sErr)) return -1;
                }
                T.Exec("UPDATE DOC_INFO SET CHECKED_OUT_BY = @p1, CHECKED_OUT_ON = now(), CHECKOUT_PATH = @p2 WHERE IDOC_ID = @p0", iDocId, PlatformSql.Login(T), sPath);
                T.Exec("UPDATE FILE_INDEX SET COUT_BY = @p1 WHERE FILE_ID = @p0", r["FILE_ID"], PlatformSql.Login(T));
                return 1;
            });
        }

        /// <summary>Checks the document in: the checked-out file goes back to the vault and the mark is removed.</summary>
        public int Checkin(int iDocId, ref DataSet roDs, ref string rsErr)
        {
            return DocAction(iDocId, ref roDs, ref rsErr, "Checkin", delegate (DataRow r, ref string sErr)
            {
                if (!string.Equals(r["CHECKED_OUT_BY"].ToString(), PlatformSql.Login(T), StringComparison.OrdinalIgnoreCase))
                { sErr = "The document is not checked out by you."; return -1; }
                string sPath = r["CHECKOUT_PATH"].ToString();
                Tools t = T;
                t.InTransaction(delegate
                {
                    if (sPath.Length > 0 && File.Exists(sPath)) PutFile(t, iDocId, r, sPath);
                    t.Exec("UPDATE DOC_INFO SET CHECKED_OUT_BY = NULL, CHECKED_OUT_ON = NULL, CHECKOUT_PATH = NULL, LAST_EDITED_BY = @p1, LAST_EDITED_ON = now() WHERE IDOC_ID = @p0", iDocId, PlatformSql.Login(t));
                    t.Exec("UPDATE FILE_INDEX SET COUT_BY = NULL WHERE FILE_ID = (SELECT FILE_ID FROM DOC_INFO WHERE IDOC_ID = @p0)", iDocId);
                });
                return 1;
            });
        }

        /// <summary>Replaces the document's file with one the user picks. 1 when replaced, 0 when cancelled.</summary>
        public int Replace_Doc(int iDocId, ref DataSet roDs, ref string rsErr)
        {
            return DocAction(iDocId, ref roDs, ref rsErr, "Replace_Doc", delegate (DataRow r, ref string sErr)
            {
                string sFile = Utilities.frmPickFile.Ask("Replace the file of " + r["DOC_NO"]);
                if (sFile == null) return 0;
                PutFile(T, iDocId, r, sFile);
                return 1;
            });
        }

        /// <summary>The file becomes the document's vault file: stored anew when the document has none, else replacing it.</summary>
        private static void PutFile(Tools t, int iDocId, DataRow r, string sFile)
        {
            if (r["FILE_ID"] == DBNull.Value) t.Exec("UPDATE DOC_INFO SET FILE_ID = @p1 WHERE IDOC_ID = @p0", iDocId, Vault.Store(t, sFile));
            else Vault.Replace(t, PlatformSql.ToInt(r["FILE_ID"]), sFile);
        }

        /// <summary>Copies the document's vault file out to the user's copy-out folder (CopyOut\DOC_NO\file); returns the path, empty when not copied.</summary>
        internal string CopyOne(Tools t, DataRow r, ref string rsErr)
        {
            if (r["FILE_ID"] == DBNull.Value) { rsErr = "The document " + r["DOC_NO"] + " has no file."; return ""; }
            if (!WSecurity.CSecurity.UserActive(t, PlatformSql.Login(t), ref rsErr)) return "";
            string sTarget = Path.Combine(Path.Combine(Path.Combine(t.LocalUserAppDataPath, "CopyOut"), r["DOC_NO"].ToString()), r["ORIGINAL_F_NAME"].ToString());
            return Vault.Fetch(t, PlatformSql.ToInt(r["FILE_ID"]), sTarget, ref rsErr) ? sTarget : "";
        }

        /// <summary>Copies the document's file out of the vault. 1 when copied.</summary>
        public int Copy(int iDocId, ref string rsErr)
        {
            try
            {
                DataRow r = DocRow(iDocId, ref rsErr);
                if (r == null) return -1;
                return CopyOne(T, r, ref rsErr).Length > 0 ? 1 : -1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "Copy"); }
        }

        /// <summary>
        /// Copies the files of the listed documents out of the vault; roDs lists each document with IS_COPIED (1/0) and
        /// TARGET_PATH, rsDocNumbers the numbers copied.
        /// </summary>
        public int Copy_Bulk(ArrayList oDocIds, ref string rsDocNumbers, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                Tools t = T;
                List<int> l = new List<int>();
                foreach (object o in oDocIds) l.Add(PlatformSql.ToInt(o));
                DataTable dt = t.Query("SELECT DI.IDOC_ID, DI.DOC_NO, DI.DOC_DESCRIPTION, FI.ORIGINAL_F_NAME, G.GENEALOGY_STRING, DI.GENO_KEY, DI.FILE_ID, " +
                    "CAST('' AS VARCHAR(1000)) AS TARGET_PATH, 0 AS IS_COPIED FROM DOC_INFO DI LEFT JOIN FILE_INDEX FI ON FI.FILE_ID = DI.FILE_ID " +
                    "LEFT JOIN GENEALOGY G ON G.GENO_KEY = DI.GENO_KEY WHERE DI.IDOC_ID = ANY(@p0) ORDER BY DI.DOC_NO", (object)l.ToArray());
                List<string> lNew = new List<string>();
                foreach (DataRow r in dt.Rows)
                {
                    string s = string.Empty;
                    r["TARGET_PATH"] = CopyOne(t, r, ref s);
                    r["IS_COPIED"] = r["TARGET_PATH"].ToString().Length > 0 ? 1 : 0;
                    if (PlatformSql.ToInt(r["IS_COPIED"]) == 1) lNew.Add(r["DOC_NO"].ToString());
                }
                dt.Columns.Remove("FILE_ID");
                dt.AcceptChanges();
                rsDocNumbers = string.Join(", ", lNew.ToArray());
                roDs = new DataSet();
                roDs.Tables.Add(dt);
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "Copy_Bulk"); }
        }

        /// <summary>Records a print request for each listed document; the returned table lists them with IS_PERMITTED.</summary>
        public int Print_Bulk(ArrayList oDocIds, ArrayList oRevNos, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                Tools t = T;
                DataTable dt = null;
                bool bActive = WSecurity.CSecurity.UserActive(t, PlatformSql.Login(t), ref rsErr);
                for (int i = 0; i < oDocIds.Count; i++)
                {
                    int iDoc = PlatformSql.ToInt(oDocIds[i]);
                    int iRev = oRevNos != null && i < oRevNos.Count ? PlatformSql.ToInt(oRevNos[i]) : 0;
                    DataTable d = t.Query("SELECT DI.IDOC_ID, DI.DOC_NO, DI.DOC_DESCRIPTION, G.GENEALOGY_STRING, DI.IREV_NO AS VERSION_NO, DI.FILE_ID, @p1 AS REVISION_NO, " +
                        "DI.DOC_STATUS, FI.ORIGINAL_F_NAME, 'VAULT' AS PRINT_FROM, '' AS WATER_MARK, @p2 AS IS_PERMITTED, DI.GENO_KEY " +
                        "FROM DOC_INFO DI LEFT JOIN FILE_INDEX FI ON FI.FILE_ID = DI.FILE_ID LEFT JOIN GENEALOGY G ON G.GENO_KEY = DI.GENO_KEY WHERE DI.IDOC_ID = @p0",
                        iDoc, iRev, bActive ? "1" : "0");
                    if (dt == null) dt = d.Clone();
                    foreach (DataRow r in d.Rows)
                    {
                        dt.ImportRow(r);
                        if (bActive) Vault.Request(t, "PRINT", iDoc, iRev, PlatformSql.ToInt(r["FILE_ID"]), "", "copies=1");
                    }
                }
                roDs = new DataSet();
                if (dt != null) roDs.Tables.Add(dt);
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "Print_Bulk"); }
        }

        /// <summary>Removes the document from the part(s) it is linked to (the document itself is kept). 1 removed, 0 cancelled.</summary>
        public int Remove(int iDocId, bool bAsk, bool bFromPart, ref decimal rdCost, ref string rsErr, string sAction)
        {
            try
            {
                DataRow r = DocRow(iDocId, ref rsErr);
                if (r == null) return -1;
                if (r["CHECKED_OUT_BY"].ToString().Length > 0) { rsErr = "The document is checked out by " + r["CHECKED_OUT_BY"] + " and cannot be removed."; return -1; }
                if (bAsk && MessageBox.Show("Remove document " + r["DOC_NO"] + "?", T.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return 0;
                T.Exec("DELETE FROM PART_DOCUMENTS WHERE IDOC_ID = @p0", iDocId);
                rdCost = 0;
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "Remove"); }
        }

        /// <summary>Records a view request for the document's file. 1 when recorded.</summary>
        public int View(int iDocId, ref string rsErr, int iRevNo, int iMode)
        {
            try
            {
                DataRow r = DocRow(iDocId);
                if (r == null || r["FILE_ID"] == DBNull.Value) { rsErr = "The document has no file to view."; return -1; }
                Vault.Request(T, "VIEW", iDocId, iRevNo < 0 ? PlatformSql.ToInt(r["REVISION_NO"]) : iRevNo, PlatformSql.ToInt(r["FILE_ID"]), Vault.PathOf(T, PlatformSql.ToInt(r["FILE_ID"])), "");
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "View"); }
        }

        /// <summary>Application of a file by its extension: 1 (Solid Edge) for .asm/.par/.psm/.dft, 0 otherwise.</summary>
        public int GetNativeApplication(string sFile)
        {
            switch ((Path.GetExtension(sFile ?? "") ?? "").ToUpperInvariant())
            {
                case ".ASM": case ".PAR": case ".PSM": case ".DFT": case ".PWD": return (int)Enumerators.Applications.SolidEdge;
                default: return 0;
            }
        }

        /// <summary>Name, upper-case extension and a description of a file.</summary>
        public void GetOriginalFileName(string sFile, ref string rsName, ref string rsType, ref string rsDesc)
        {
            rsName = Path.GetFileName(sFile ?? "");
            rsType = (Path.GetExtension(sFile ?? "") ?? "").ToUpperInvariant();
            rsDesc = Path.GetFileNameWithoutExtension(sFile ?? "");
        }

        /// <summary>
        /// Checks the item rows a part's document structure is built from: each row needs a CHILD_PART_ID of an existing part.
        /// Returns DocTypes.CREATE when a structure can be created, 0 when the rows do not allow it.
        /// </summary>
        public int BuildBOMValidations(DataSet oDsItems, ref string rsErr)
        {
            try
            {
                if (oDsItems == null || oDsItems.Tables.Count == 0 || oDsItems.Tables[0].Rows.Count == 0) { rsErr = "There are no items."; return 0; }
                DataTable dt = oDsItems.Tables[0];
                if (!dt.Columns.Contains("CHILD_PART_ID")) { rsErr = "The items have no parts."; return 0; }
                foreach (DataRow r in dt.Rows)
                    if (PlatformSql.ToInt(r["CHILD_PART_ID"]) > 0 && T.ScalarInt("SELECT COUNT(*) FROM PART_MASTER WHERE PART_ID = @p0", PlatformSql.ToInt(r["CHILD_PART_ID"])) == 0)
                    { rsErr = "The part " + r["CHILD_PART_ID"] + " does not exist."; return 0; }
                return (int)Utilities.DocTypes.CREATE;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "BuildBOMValidations"); }
        }

        /// <summary>
        /// Creates the part's document (number sDocNo, or the part number; iDocNo 1 appends the genealogy code) linked to the part,
        /// and returns the item rows as its structure. riObjId is the new document id. SUCCESS (1) when created.
        /// </summary>
        public int CreateDocStructure(int iPartId, string sDocNo, string sDocDescr, int iDocNo, DataSet oDsItems, out DataSet roDsChild, ref int riObjId, ref string rsErr)
        {
            roDsChild = null;
            try
            {
                Tools t = T;
                DataTable p = t.Query("SELECT PM.PART_NO, PM.PART_DESC, PM.GENO_KEY, G.LEVEL_CODE FROM PART_MASTER PM LEFT JOIN GENEALOGY G ON G.GENO_KEY = PM.GENO_KEY WHERE PM.PART_ID = @p0", iPartId);
                if (p.Rows.Count == 0) { rsErr = "The part does not exist."; return -1; }
                string sNo = string.IsNullOrEmpty(sDocNo) ? p.Rows[0]["PART_NO"].ToString() : sDocNo;
                if (iDocNo == 1 && p.Rows[0]["LEVEL_CODE"].ToString().Length > 0) sNo += "-" + p.Rows[0]["LEVEL_CODE"];
                int iNew = 0;
                t.InTransaction(delegate
                {
                    iNew = t.ScalarInt("SELECT COALESCE(MAX(IDOC_ID),0) + 1 FROM DOC_INFO");
                    t.Exec("INSERT INTO DOC_INFO (IDOC_ID, DOC_NO, DOC_DESCRIPTION, DOC_STATUS, DOC_TYPE, IREV_NO, GENO_KEY, CREATED_BY, CREATED_ON) VALUES (@p0, @p1, @p2, 0, 1, 0, @p3, @p4, now())",
                           iNew, sNo, string.IsNullOrEmpty(sDocDescr) ? p.Rows[0]["PART_DESC"].ToString() : sDocDescr, p.Rows[0]["GENO_KEY"], PlatformSql.Login(t));
                    t.Exec("INSERT INTO PART_DOCUMENTS (PART_ID, IDOC_ID, LINK_TYPE) VALUES (@p0, @p1, 0)", iPartId, iNew);
                });
                riObjId = iNew;
                roDsChild = oDsItems == null ? new DataSet() : oDsItems.Copy();
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "CreateDocStructure"); }
        }

        /// <summary>Links the item parts' documents under the new document (PART_DOCUMENTS, LINK_TYPE 1) and returns the structure. 1 when built.</summary>
        public int BuildBOM(DataSet oDsItems, DataSet oDsChild, out DataSet roDsChild, ref int riObjId, bool bShowExplorer, ref string rsErr)
        {
            roDsChild = oDsChild;
            try
            {
                Tools t = T;
                int iDoc = riObjId;
                if (oDsItems != null && oDsItems.Tables.Count > 0 && oDsItems.Tables[0].Columns.Contains("CHILD_PART_ID"))
                {
                    int iParentPart = t.ScalarInt("SELECT MIN(PART_ID) FROM PART_DOCUMENTS WHERE IDOC_ID = @p0", iDoc);
                    t.InTransaction(delegate
                    {
                        foreach (DataRow r in oDsItems.Tables[0].Rows)
                        {
                            int iPart = PlatformSql.ToInt(r["CHILD_PART_ID"]);
                            if (iPart <= 0 || iPart == iParentPart) continue;
                            t.Exec("INSERT INTO PART_DOCUMENTS (PART_ID, IDOC_ID, LINK_TYPE) SELECT @p0, @p1, 1 WHERE NOT EXISTS (SELECT 1 FROM PART_DOCUMENTS WHERE PART_ID = @p0 AND IDOC_ID = @p1)", iPart, iDoc);
                        }
                    });
                }
                if (bShowExplorer) t.ShowDocDetails(iDoc);
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "BuildBOM"); }
        }

        /// <summary>Shows the structure of an assembly document's source data (the item rows) in a list. 1 when shown.</summary>
        public int SHOWBOM(DataSet oDsItems, DataSet oDsSource, int iObjId, int iRevNo, bool bFromTree, ref string rsErr)
        {
            try
            {
                using (Utilities.frmHelpGrid f = new Utilities.frmHelpGrid("Assembly structure", oDsItems, "")) f.ShowDialog();
                if (oDsSource != null && oDsSource.Tables.Contains("SOURCE_DATA") && oDsSource.Tables["SOURCE_DATA"].Rows.Count > 0)
                {
                    DataRow s = oDsSource.Tables["SOURCE_DATA"].Rows[0];
                    Vault.Request(T, "VIEW", PlatformSql.ToInt(s["IDOC_ID"]), iRevNo, 0, s.Table.Columns.Contains("SOURCE_FILE") ? s["SOURCE_FILE"].ToString() : "", "structure");
                }
                return 1;
            }
            catch (Exception ex) { return Fail(ex, ref rsErr, "SHOWBOM"); }
        }
    }

    /// <summary>Print requests for the print station (recorded in APP_REQUESTS).</summary>
    public class PrintManager
    {
        private Tools oTools;

        /// <summary>True when the user cancelled the request dialog.</summary>
        public bool bCancelClick { get; private set; }

        public PrintManager(ref Tools roTools) { oTools = roTools; }

        /// <summary>Asks for copies and purpose, then records the request. 1 when recorded or cancelled (see bCancelClick).</summary>
        public int SendPrintRequest(int iDocId, int iRevNo, ref string rsErr)
        {
            try
            {
                Tools t = PlatformSql.Default(oTools);
                DataTable d = Vault.Doc(t, "DI.IDOC_ID = @p0", iDocId);
                if (d.Rows.Count == 0) { rsErr = "The document does not exist."; return -1; }
                using (frmPrintRequest f = new frmPrintRequest(ref t))
                {
                    f.Text = "Print request - " + d.Rows[0]["DOC_NO"];
                    bCancelClick = f.ShowDialog() != DialogResult.OK;
                    if (!bCancelClick) Vault.Request(t, "PRINT", iDocId, iRevNo, PlatformSql.ToInt(d.Rows[0]["FILE_ID"]), "", "copies=" + f.iCopies + ";purpose=" + f.iPurpose);
                }
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Records one request per row (IDOC_ID, REVISION_NO, NUMBER_OF_COPIES). 1 when recorded.</summary>
        public int SendPrintRequest(DataSet oDs, ref string rsErr)
        {
            try
            {
                Tools t = PlatformSql.Default(oTools);
                if (oDs == null || oDs.Tables.Count == 0) { rsErr = "There is nothing to print."; return -1; }
                DataTable dt = oDs.Tables[0];
                foreach (DataRow r in dt.Rows)
                {
                    int iDoc = PlatformSql.ToInt(r["IDOC_ID"]);
                    int iFile = t.ScalarInt("SELECT COALESCE(FILE_ID,0) FROM DOC_INFO WHERE IDOC_ID = @p0", iDoc);
                    Vault.Request(t, "PRINT", iDoc, dt.Columns.Contains("REVISION_NO") ? PlatformSql.ToInt(r["REVISION_NO"]) : 0, iFile, "",
                        "copies=" + (dt.Columns.Contains("NUMBER_OF_COPIES") ? PlatformSql.ToInt(r["NUMBER_OF_COPIES"]) : 1));
                }
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }
    }

    /// <summary>Scan requests for the scanning station (recorded in APP_REQUESTS).</summary>
    public class ScanManager
    {
        private Tools oTools;

        public ScanManager(ref Tools roTools) { oTools = roTools; }

        public int SendScanRequest(int iDocId, int iRevNo, ref string rsErr)
        {
            try
            {
                Tools t = PlatformSql.Default(oTools);
                if (t.ScalarInt("SELECT COUNT(*) FROM DOC_INFO WHERE IDOC_ID = @p0", iDocId) == 0) { rsErr = "The document does not exist."; return -1; }
                Vault.Request(t, "SCAN", iDocId, iRevNo, 0, "", "");
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        public int SendScanRequest(DataSet oDs, ref string rsErr)
        {
            try
            {
                Tools t = PlatformSql.Default(oTools);
                if (oDs == null || oDs.Tables.Count == 0) { rsErr = "There is nothing to scan."; return -1; }
                foreach (DataRow r in oDs.Tables[0].Rows)
                    Vault.Request(t, "SCAN", PlatformSql.ToInt(r["IDOC_ID"]), oDs.Tables[0].Columns.Contains("REVISION_NO") ? PlatformSql.ToInt(r["REVISION_NO"]) : 0, 0, "", "");
                return 1;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }

        /// <summary>Keeps the selected rows of documents that exist (IDOC_ID, REVISION_NO). 1 when all can be scanned, 2 when some, 0 when none.</summary>
        public int MultipleScanRequest(DataTable dtSelected, ref DataSet roDs, ref string rsErr)
        {
            try
            {
                Tools t = PlatformSql.Default(oTools);
                DataTable dt = new DataTable("SCAN");
                dt.Columns.Add("IDOC_ID", typeof(int)); dt.Columns.Add("REVISION_NO", typeof(int));
                int n = 0;
                foreach (DataRow r in dtSelected.Rows)
                {
                    int iDoc = PlatformSql.ToInt(r["IDOC_ID"]);
                    n++;
                    if (t.ScalarInt("SELECT COUNT(*) FROM DOC_INFO WHERE IDOC_ID = @p0", iDoc) == 0) continue;
                    dt.Rows.Add(iDoc, dtSelected.Columns.Contains("REVISION_NO") ? PlatformSql.ToInt(r["REVISION_NO"]) : 0);
                }
                roDs = new DataSet();
                roDs.Tables.Add(dt);
                return dt.Rows.Count == 0 ? 0 : (dt.Rows.Count == n ? 1 : 2);
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }
    }
}
