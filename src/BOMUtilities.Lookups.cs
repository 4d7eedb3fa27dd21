using System;
using System.Data;
using System.Windows.Forms;
using WBizLogics;
using Shared;
using WMsg;

namespace BOM
{
    /// <summary>
    /// BOMUtilities: look-ups (usage, group, BOM), change-notice recording, generated BOMs, the
    /// Excel import set-up and the export helpers.
    /// </summary>
    public partial class BOMUtilities
    {
        // The import field table is built once per instance; its links are kept between calls.
        private const string sWrenchTable = "WRENCH_BOM_TABLE";

        #region Look-ups
        /// <summary>
        /// Lets the user pick a BOM usage (frmBOMUsageSelection). oDsSearch gets the chosen row.
        /// Returns 1 with a choice, -1 when the user closed the picker (sErr empty) or on failure.
        /// </summary>
        public int Get_BOMUsage(ref DataSet oDsSearch, ref string sErr)
        {
            frmBOMUsageSelection oUsageSelection = null;
            try
            {
                oUsageSelection = new frmBOMUsageSelection(ref oTools);
                oUsageSelection.StartPosition = FormStartPosition.CenterScreen;
                oUsageSelection.ShowDialog();

                if (oUsageSelection.oDsSelect != null && oUsageSelection.oDsSelect.Tables.Count > 0 && oUsageSelection.oDsSelect.Tables[0].Rows.Count > 0)
                {
                    oDsSearch = oUsageSelection.oDsSelect.Copy();
                    return 1;
                }
                sErr = string.Empty;
                return -1;
            }
            catch (Exception err)
            {
                sErr = err.Message;
                try { oTools.ErrorLog(err.ToString(), err.Message, "Get_BOMUsage", "BOM Utilities", "BOM"); }
                catch { }
                return -1;
            }
            finally
            {
                if (oUsageSelection != null) oUsageSelection.Dispose();
            }
        }

        /// <summary>
        /// Lets the user pick a BOM group from BOM_GROUP_MASTER; iSelectedGroupID, when positive,
        /// is the picker's default. oDsSearch gets the chosen row (BOM_GROUP_ID, BOM_GROUP). Returns 1
        /// with a choice, -1 when cancelled (sErr empty) or on failure.
        /// </summary>
        public int Get_BOMGroup(int iSelectedGroupID, ref DataSet oDsSearch, ref string sErr)
        {
            string[] sSql = new string[1];
            DataSet oDsGroups = new DataSet();
            DataRow oDrChosen = null;
            try
            {
                sSql[0] = "*,SELECT BOM_GROUP_ID, BOM_GROUP FROM BOM_GROUP_MASTER ORDER BY BOM_GROUP";
                if (oTools.GetData(oTools.Native, sSql, ref oDsGroups, ref sErr) != 1)
                    throw new Exception(sErr);
                if (oDsGroups == null || oDsGroups.Tables.Count == 0 || oDsGroups.Tables[0].Rows.Count == 0)
                {
                    sErr = MsgManager.GetMessage("M_16007");
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                }

                using (Utilities.frmHelpGridPick oPick = new Utilities.frmHelpGridPick("BOM Group", oDsGroups.Tables[0], "BOM_GROUP_ID", iSelectedGroupID > 0 ? (object)iSelectedGroupID : null))
                {
                    DataRow[] oDrFound = oPick.ShowDialog() == DialogResult.OK && oPick.oSelected != null ? oDsGroups.Tables[0].Select("BOM_GROUP_ID = " + oPick.oSelected) : new DataRow[0];
                    if (oDrFound.Length > 0) oDrChosen = oDrFound[0];
                }
                if (oDrChosen == null)
                {
                    sErr = string.Empty;
                    return -1;
                }
                oDsSearch = oDsGroups.Clone();
                oDsSearch.Tables[0].ImportRow(oDrChosen);
                oDsSearch.AcceptChanges();
                return 1;
            }
            catch (Exception err)
            {
                sErr = err.Message;
                try { oTools.ErrorLog(err.ToString(), err.Message, "Get_BOMGroup", "BOM Utilities", "BOM"); }
                catch { }
                return -1;
            }
        }

        /// <summary>
        /// Opens the BOM search (frmBOMDisplay) for the category and returns the selected BOMs in
        /// oDsSearch. iGenoKey (when positive) limits the search to that part genealogy and
        /// bReleasedOnly to released BOMs. Returns 1 with a selection and -1 when the user closed
        /// the search without one.
        /// </summary>
        public int Get_BOM(CEnum.BOMCategory eBOMCategory, ref DataSet oDsSearch, bool bMultiple, ref string sErr, int iGenoKey, bool bReleasedOnly)
        {
            frmBOMDisplay oBOMDisplay = null;
            try
            {
                oBOMDisplay = new frmBOMDisplay(ref oTools, eBOMCategory, bMultiple);
                oBOMDisplay.StartPosition = FormStartPosition.CenterScreen;
                oBOMDisplay.bEnableSelection = true;
                if (iGenoKey > 0) oBOMDisplay.iGeno = iGenoKey;
                if (bReleasedOnly) oBOMDisplay.BomStatus = "Released";
                oBOMDisplay.ShowDialog();

                if (oBOMDisplay.coDs == null || oBOMDisplay.coDs.Tables.Count == 0 || oBOMDisplay.coDs.Tables[0].Rows.Count == 0)
                    return -1;

                oDsSearch = oBOMDisplay.coDs.Copy();
                return 1;
            }
            catch (Exception err)
            {
                sErr = err.Message;
                try { oTools.ErrorLog(err.ToString(), err.Message, "Get_BOM", "BOM Utilities", "BOM"); }
                catch { }
                return -2;
            }
            finally
            {
                if (oBOMDisplay != null) oBOMDisplay.Dispose();
            }
        }

        /// <summary>
        /// Shows the BOMs generated from a standard BOM (frmViewGeneratedBOM).
        /// </summary>
        public void ShowGeneratedBOM(int iStandardBOMId)
        {
            frmViewGeneratedBOM oViewGenerated = null;
            try
            {
                if (iStandardBOMId <= 0) return;
                oViewGenerated = new frmViewGeneratedBOM(ref oTools);
                oViewGenerated.StandardBOMId = iStandardBOMId;
                oViewGenerated.StartPosition = FormStartPosition.CenterScreen;
                oViewGenerated.ShowDialog();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(err.ToString(), err.Message, "ShowGeneratedBOM", "BOM Utilities", "BOM"); }
                catch { }
            }
            finally
            {
                if (oViewGenerated != null) oViewGenerated.Dispose();
            }
        }

        /// <summary>
        /// Reads the structure of the BOM through the BOMTree procedure (every level; the root row
        /// is the BOM itself) for the BOM's plant (-1 when it cannot be read) and the user.
        /// Returns 1, or -1 with sErr.
        /// </summary>
        public int GetBOMTree(int iBOMId, ref DataSet oDsTree, ref string sErr)
        {
            DataSet oDsPlant = new DataSet();
            int iPlantID = -1;
            if (oTools.GetData(oTools.Native, new string[] { "*,SELECT PLANT_ID FROM BOM_HDR WHERE BOM_ID = @p0" }, new object[] { iBOMId }, ref oDsPlant, ref sErr) == 1
                && oDsPlant.Tables[0].Rows.Count > 0 && oDsPlant.Tables[0].Rows[0]["PLANT_ID"].ToString().Length > 0)
                int.TryParse(oDsPlant.Tables[0].Rows[0]["PLANT_ID"].ToString(), out iPlantID);
            sErr = string.Empty;
            // Procedure arguments: BOM id, plant id, login name, path and file name (empty).
            return oTools.GetData(oTools.Native, new string[] { "*, BOMTree @p0, @p1, @p2, N'', N''" }, new object[] { iBOMId, iPlantID, oTools.LoginName }, ref oDsTree, ref sErr);
        }

        /// <summary>
        /// The master lists a BOM Excel template offers (parts, users, workflow teams, usages,
        /// groups, revision series, sources, sub item series), one named table each.
        /// </summary>
        public int GetMasterDetails(ref DataSet oDsMasters, ref string rsErr)
        {
            // One query per master table, in the order of sTables (the names the template reads).
            string[] sTables = new string[] { "PART_MASTER", "USER_MSTR", "WF_TEAM_MST", "BOM_USAGE_MASTER", "BOM_GROUP_MASTER", "REV_SERIES_HDR_MST",
                                              "REV_SERIES_DTL_MSTR", "SOURCE_MASTER", "SUB_ITEM_SERIES_MASTER" };
            string[] sSQL = new string[] {
                "*, SELECT DISTINCT PART_ID,PART_NO,IS_ASSEMBLY,IS_CONFIGURABLE,IS_CIR_REF_REQD,UOM_CODE FROM PART_MASTER WHERE PART_ID >1",
                "*, SELECT LOGIN_NAME FROM USER_MSTR WHERE USERDISABLED<>1 ORDER BY LOGIN_NAME DESC",
                "*, SELECT WF_TEAM_ID,WF_TEAM_NAME FROM WF_TEAM_MST WHERE STATUS=1 ORDER BY WF_TEAM_NAME DESC",
                "*, SELECT BOM_USAGE_ID,BOM_USAGE FROM BOM_USAGE_MASTER ",
                "*, SELECT BOM_GROUP_ID,BOM_GROUP FROM BOM_GROUP_MASTER ",
                "*, SELECT REV_SERIES_ID,DESCR FROM REV_SERIES_HDR_MST WHERE IS_BOM_SERIES =1",
                "*, SELECT INTERNAL_REV_NO,REV_SERIES_DTL_MSTR.EXTERNAL_REV_NO,REV_SERIES_DTL_MSTR.REV_SERIES_ID,REV_SERIES_HDR_MST.DESCR FROM REV_SERIES_DTL_MSTR " +
                    " INNER JOIN REV_SERIES_HDR_MST ON REV_SERIES_DTL_MSTR.REV_SERIES_ID = REV_SERIES_HDR_MST.REV_SERIES_ID WHERE IS_BOM_SERIES =1",
                "*, SELECT SOURCE_ID,SOURCE_CODE FROM SOURCE_MASTER ",
                "*, SELECT DISTINCT EXTERNAL_SERIES_ID,SUB_ITEM_VAL FROM SUB_ITEM_SERIES_MASTER ORDER BY SUB_ITEM_VAL" };
            try
            {
                oDsMasters = new DataSet();
                if (oTools.GetData(oTools.Native, sSQL, ref oDsMasters, ref rsErr) != 1)
                    throw new Exception(rsErr);

                for (int iTable = 0; iTable < sTables.Length; iTable++)
                    oDsMasters.Tables[iTable].TableName = sTables[iTable];
                return 1;
            }
            catch (Exception err)
            {
                rsErr = err.Message;
                try { oTools.ErrorLog(err.ToString(), err.Message, "GetMasterDetails", "BOM Utilities", "BOM"); }
                catch { }
                return -1;
            }
        }
        #endregion

        #region Change notice
        /// <summary>
        /// Records a change of a BOM item (iAction: BOMOperations Delete 0, Add 1, Modify 2) on the
        /// open change notice of the BOM's current revision: the item is added to that notice's
        /// objects once. Without an open notice nothing is recorded. Returns 1, or -1 on failure.
        /// </summary>
        public int UpdateCN(int iAction, int iBomID, int iItemID, string sChanges, ref string sErr)
        {
            string[] sSql = new string[1];
            string[] sResult = new string[1];
            DataSet oDsDcn = new DataSet();
            int iDcnId = 0;
            int iRevNo = 0;
            int iItemObjectType = (int)CEnum.eOBJECT_TYPES.BOMDETAIL;
            try
            {
                if (iBomID <= 0 || iItemID <= 0) return 1;

                // The open notice (status 0 or 1) that holds this BOM at its current revision.
                sSql[0] = "*, SELECT DO.DCN_ID, BH.INT_REV_NO FROM DCN_OBJECTS DO " +
                          " INNER JOIN DCN_MST DM ON DM.DCN_ID = DO.DCN_ID " +
                          " INNER JOIN BOM_HDR BH ON BH.BOM_ID = DO.OBJECT_ID AND BH.INT_REV_NO = DO.REVISION_NO " +
                          " WHERE DO.OBJECT_TYPE = @p0 AND DO.OBJECT_ID = @p1 AND DM.STATUS <= 1";
                if (oTools.GetData(oTools.Native, sSql, new object[] { Shared.NucleusEnumerators.Nucleus_Objects.BOM, iBomID }, ref oDsDcn, ref sErr) != 1)
                    throw new Exception(sErr);

                if (oDsDcn == null || oDsDcn.Tables.Count == 0 || oDsDcn.Tables[0].Rows.Count == 0) return 1;

                int.TryParse(oDsDcn.Tables[0].Rows[0]["DCN_ID"].ToString(), out iDcnId);
                int.TryParse(oDsDcn.Tables[0].Rows[0]["INT_REV_NO"].ToString(), out iRevNo);
                if (iDcnId <= 0) return 1;

                sSql[0] = "INSERT INTO DCN_OBJECTS (DCN_ID, OBJECT_ID, OBJECT_TYPE, REVISION_NO) SELECT @p0, @p1, @p2, @p3" +
                          " WHERE NOT EXISTS (SELECT 1 FROM DCN_OBJECTS WHERE DCN_ID = @p0 AND OBJECT_ID = @p1 AND OBJECT_TYPE = @p2)";
                if (oTools.ExecuteSQL(oTools.Native, sSql, new object[] { iDcnId, iItemID, iItemObjectType, iRevNo }, ref sResult, ref sErr) == -1)
                    throw new Exception(sErr);
                return 1;
            }
            catch (Exception err)
            {
                sErr = err.Message;
                try { oTools.ErrorLog(err.ToString(), err.Message, "UpdateCN", "BOM Utilities", "BOM"); }
                catch { }
                return -1;
            }
        }
        #endregion

        #region Excel import
        /// <summary>
        /// 1 when the BOM has an open (OPEN or PENDING) import script, else 0.
        /// </summary>
        public int GetImportStatus(int iBOMId)
        {
            int iImportID = 0;
            int iImportFileID = 0;
            return GetOpenImportScript(iBOMId, ref iImportID, ref iImportFileID) == 1 ? 1 : 0;
        }

        /// <summary>
        /// Finds the latest open (OPEN or PENDING) import script of the BOM in BOM_IMP_HDR.
        /// Returns 1 and its ids when there is one, 0 when there is none and -1 on failure.
        /// </summary>
        public int GetOpenImportScript(int iBOMId, ref int iImportID, ref int iImportFileID)
        {
            string[] sSql = new string[1];
            string sErr = string.Empty;
            DataSet oDsScript = new DataSet();
            try
            {
                iImportID = 0;
                iImportFileID = 0;
                sSql[0] = "*,SELECT IMPORT_ID, FILE_ID FROM BOM_IMP_HDR WHERE BOM_ID = @p0 AND STATUS IN (@p1, @p2) ORDER BY IMPORT_ID DESC";
                if (oTools.GetData(oTools.Native, sSql, new object[] { iBOMId, EBOM_IMPORT_STATUS.OPEN, EBOM_IMPORT_STATUS.PENDING }, ref oDsScript, ref sErr) != 1)
                    throw new Exception(sErr);

                if (oDsScript == null || oDsScript.Tables.Count == 0 || oDsScript.Tables[0].Rows.Count == 0) return 0;

                int.TryParse(oDsScript.Tables[0].Rows[0]["IMPORT_ID"].ToString(), out iImportID);
                int.TryParse(oDsScript.Tables[0].Rows[0]["FILE_ID"].ToString(), out iImportFileID);
                return 1;
            }
            catch (Exception err)
            {
                try { oTools.ErrorLog(err.ToString(), err.Message, "GetOpenImportScript", "BOM Utilities", "BOM"); }
                catch { }
                return -1;
            }
        }

        /// <summary>
        /// Asks for the Excel file to import (or the template, iIsTemplate 1). Returns 1 with the
        /// path in sFilePath, 0 when the user cancelled and -1 on failure.
        /// </summary>
        public int GetFileDetails(ref string sFilePath, int iIsTemplate, ref string sErr)
        {
            OpenFileDialog oFileDialog = null;
            try
            {
                oFileDialog = new OpenFileDialog();
                oFileDialog.Title = iIsTemplate == 1 ? "Select the BOM template" : "Select the Excel file to import";
                oFileDialog.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx|All files (*.*)|*.*";
                oFileDialog.CheckFileExists = true;
                oFileDialog.Multiselect = false;
                if (oFileDialog.ShowDialog() != DialogResult.OK || oFileDialog.FileName.Trim() == string.Empty)
                {
                    sFilePath = string.Empty;
                    return 0;
                }
                sFilePath = oFileDialog.FileName;
                return 1;
            }
            catch (Exception err)
            {
                sErr = err.Message;
                return -1;
            }
            finally
            {
                if (oFileDialog != null) oFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Builds the table of BOM item fields an Excel sheet is linked to (WRENCH_BOM_TABLE:
        /// CAPTION, FIELD_NAME with the "\W" suffix, TYPE, LINK, SL_NO; key FIELD_NAME): the fields
        /// of frmBulkImport.LoadWrenchFields with the sub item number, item category and item
        /// indicator after the item number. A table left from an earlier sheet is replaced, so a
        /// newly chosen sheet is linked afresh.
        /// </summary>
        public bool LoadWrenchTable(ref DataSet oDsExcelClone, int iBOMId, ref string sErr)
        {
            string[] sItemFields = new string[] { "Sub Item Number:*", "SUB_ITEM_NO", "Item Category:*", "ITEM_CAT_ID", "Item Indicator:*", "ITEM_INDICATOR" };
            DataSet oDsFields = null;
            DataTable oDtWrench = null;
            DataRow oDrField = null;
            try
            {
                if (iBOMId <= 0)
                {
                    sErr = MsgManager.GetMessage("M_16008");
                    return false;
                }
                if (oDsExcelClone != null && oDsExcelClone.Tables.Contains(sWrenchTable)) oDsExcelClone.Tables.Remove(sWrenchTable);

                frmBulkImport.LoadWrenchFields(ref oDsFields);
                oDtWrench = oDsFields.Tables[0];
                oDsFields.Tables.Remove(oDtWrench);
                oDtWrench.TableName = sWrenchTable;
                oDtWrench.Columns.Add("LINK", typeof(int));
                oDtWrench.Columns.Add("SL_NO", typeof(int));
                for (int iField = 0; iField < sItemFields.Length / 2; iField++)
                {
                    oDrField = oDtWrench.NewRow();
                    oDrField["CAPTION"] = sItemFields[2 * iField];
                    oDrField["FIELD_NAME"] = sItemFields[2 * iField + 1];
                    oDtWrench.Rows.InsertAt(oDrField, 2 + iField);
                }
                foreach (DataRow oDrRow in oDtWrench.Rows)
                {
                    oDrRow["FIELD_NAME"] = oDrRow["FIELD_NAME"] + "\\W";
                    oDrRow["SL_NO"] = oDtWrench.Rows.IndexOf(oDrRow) + 1;
                }
                oDtWrench.PrimaryKey = new DataColumn[] { oDtWrench.Columns["FIELD_NAME"] };

                if (oDsExcelClone == null) oDsExcelClone = new DataSet();
                oDsExcelClone.Tables.Add(oDtWrench);
                oDsExcelClone.AcceptChanges();
                return true;
            }
            catch (Exception err)
            {
                sErr = MsgManager.GetMessage("M_6381") + "\n\n" + err.Message;
                try { oTools.ErrorLog(err.ToString(), err.Message, "LoadWrenchTable", "BOM Utilities", "BOM"); }
                catch { }
                return false;
            }
        }

        /// <summary>
        /// Turns the first sheet row into column captions and prepares EXCEL_BOM_COLUMNS
        /// (clsBulkImport.InitializeExcelClone); sExcelColums gets the captions in sheet order.
        /// </summary>
        public bool InitializeExcelClone(ref DataSet oDsExcelClone, ref string[] sExcelColums, ref string sErr)
        {
            clsBulkImport oBulkImport = new clsBulkImport(ref oTools);
            try
            {
                if (!oBulkImport.InitializeExcelClone(ref oDsExcelClone, ref sErr)) return false;

                DataTable oDtSheet = oDsExcelClone.Tables["EXCEL_SHEET"];
                sExcelColums = new string[oDtSheet.Columns.Count];
                for (int iColumn = 0; iColumn < oDtSheet.Columns.Count; iColumn++)
                    sExcelColums[iColumn] = oDtSheet.Columns[iColumn].Caption;
                return true;
            }
            catch (Exception err)
            {
                sErr = MsgManager.GetMessage("M_5916") + err.Message;
                return false;
            }
        }

        /// <summary>
        /// Lists the sheet columns in EXCEL_BOM_COLUMNS (clsBulkImport.InitializeFieldMapping).
        /// </summary>
        public int InitializeFieldMapping(ref DataSet oDsExcelClone, int iStartIndex, ref int iLastIndex, ref string sErr)
        {
            clsBulkImport oBulkImport = new clsBulkImport(ref oTools);
            return oBulkImport.InitializeFieldMapping(ref oDsExcelClone, iStartIndex, ref iLastIndex, ref sErr);
        }

        /// <summary>
        /// Links every unlinked field of WRENCH_BOM_TABLE to the sheet column whose caption matches
        /// the field's caption or name (case, spaces, ':' and '*' ignored). Returns the number of
        /// fields linked, or -1 on failure.
        /// </summary>
        public int AutoLinkFields(ref DataSet oDsExcelClone, ref string sErr)
        {
            int iLinked = 0;
            try
            {
                if (oDsExcelClone == null || !oDsExcelClone.Tables.Contains(sWrenchTable) || !oDsExcelClone.Tables.Contains("EXCEL_BOM_COLUMNS"))
                    return 0;

                DataTable oDtWrench = oDsExcelClone.Tables[sWrenchTable];
                DataTable oDtColumns = oDsExcelClone.Tables["EXCEL_BOM_COLUMNS"];
                foreach (DataRow oDrField in oDtWrench.Rows)
                {
                    if (oDrField["LINK"] != DBNull.Value && oDrField["LINK"].ToString() != string.Empty) continue;

                    string sCaption = LinkKey(oDrField["CAPTION"].ToString());
                    string sField = oDrField["FIELD_NAME"].ToString();
                    if (sField.IndexOf('\\') > 0) sField = sField.Substring(0, sField.IndexOf('\\'));
                    sField = LinkKey(sField);

                    foreach (DataRow oDrColumn in oDtColumns.Rows)
                    {
                        string sColumn = LinkKey(oDrColumn["EXCEL_COLUMN_CAPTION"].ToString());
                        if (sColumn.Length > 0 && (sColumn == sCaption || sColumn == sField))
                        {
                            oDrField["LINK"] = oDrColumn["SL_NO"];
                            iLinked++;
                            break;
                        }
                    }
                }
                oDsExcelClone.AcceptChanges();
                return iLinked;
            }
            catch (Exception err)
            {
                sErr = err.Message;
                return -1;
            }
        }

        private static string LinkKey(string sText)
        {
            return sText.Replace("*", "").Replace(":", "").Replace("_", "").Replace(" ", "").Trim().ToUpper();
        }

        /// <summary>
        /// Checks that every mandatory field (caption ending in '*') of WRENCH_BOM_TABLE is linked
        /// to a sheet column; sErr names the ones that are not.
        /// </summary>
        public bool ValidateBOMFields(DataSet oDsExcelClone, ref string sErr)
        {
            string sMissing = string.Empty;
            try
            {
                foreach (DataRow oDrField in oDsExcelClone.Tables[sWrenchTable].Rows)
                {
                    if (!oDrField["CAPTION"].ToString().Trim().EndsWith("*")) continue;
                    int iLink = 0;
                    if (oDrField["LINK"] == DBNull.Value || !int.TryParse(oDrField["LINK"].ToString(), out iLink) || iLink <= 0)
                    {
                        sMissing += (sMissing.Length > 0 ? ", " : "") + oDrField["CAPTION"].ToString().Replace("*", "").Replace(":", "").Trim();
                    }
                }
                if (sMissing.Length > 0)
                {
                    sErr = MsgManager.GetMessage("M_5418") + MsgManager.GetMessage("M_16009") + sMissing;
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
                sErr = MsgManager.GetMessage("M_5418") + err.Message;
                return false;
            }
        }
        #endregion

        #region Export and map helpers
        /// <summary>
        /// Copies the row into the export set (every export column the row has) and marks the
        /// source row as added (LEVEL_ADD) unless it is the root item 0.
        /// </summary>
        private void AddItemToExport(ref DataSet oDtDestination, DataRow oDrSourceRow)
        {
            DataRow oDRNew = oDtDestination.Tables[0].NewRow();
            foreach (DataColumn oDcExport in oDtDestination.Tables[0].Columns)
            {
                if (oDrSourceRow.Table.Columns.Contains(oDcExport.ColumnName))
                    oDRNew[oDcExport.ColumnName] = oDrSourceRow[oDcExport.ColumnName];
            }
            if (oDrSourceRow["ITEM_NO"].ToString() != "0" && oDrSourceRow.Table.Columns.Contains("LEVEL_ADD"))
            {
                oDrSourceRow["LEVEL_ADD"] = 1;
            }
            oDtDestination.Tables[0].Rows.Add(oDRNew);
            oDtDestination.AcceptChanges();
        }

        /// <summary>
        /// Adds the row and then, depth first, every row below it (rows whose PARENT_PART_ID is
        /// this row's CHILD_PART_ID and whose P_SL_NO is this row's SL_NO).
        /// </summary>
        private void FindChildrenOfSelectedBOM(ref DataSet oDtData, DataSet oDSSeletedBOM, DataRow oDrSelected)
        {
            AddItemToExport(ref oDtData, oDrSelected);
            if (oDrSelected["CHILD_PART_ID"].ToString() == string.Empty || oDrSelected["SL_NO"].ToString() == string.Empty) return;

            DataRow[] oDrChildren = oDSSeletedBOM.Tables[0].Select("PARENT_PART_ID = " + oDrSelected["CHILD_PART_ID"].ToString() + " AND P_SL_NO = " + oDrSelected["SL_NO"].ToString());
            foreach (DataRow oDrChild in oDrChildren)
            {
                FindChildrenOfSelectedBOM(ref oDtData, oDSSeletedBOM, oDrChild);
            }
        }

        /// <summary>
        /// Fills the insert set with the copied item for the target BOM; item numbers are given
        /// anew from iItemMapIndex and the sub item series. Returns 1 on success.
        /// </summary>
        private int FillBOMDtlValues_MapItems(DataRow oDrItem, int iItemID, int iTargetBOMID, int iItemMapIndex, DataSet oDsSubItemSeries, ref DataSet oDsBomDtlNew)
        {
            try
            {
                // The set holds one item at a time: the previous item was inserted already.
                if (oDsBomDtlNew != null && oDsBomDtlNew.Tables.Count > 0)
                {
                    oDsBomDtlNew.Tables[0].Rows.Clear();
                    oDsBomDtlNew.AcceptChanges();
                }
                return oCBOM.FillBOMDtlValues(false, oDrItem, iItemID, iTargetBOMID, iItemMapIndex, oDsSubItemSeries, ref oDsBomDtlNew, true) == 1 ? 1 : -1;
            }
            catch (Exception err)
            {
                try { oTools.ErrorLog(err.ToString(), err.Message, "FillBOMDtlValues_MapItems", "BOM Utilities", "BOM"); }
                catch { }
                return -1;
            }
        }
        #endregion
    }
}
