/*
 * Handles the BOM explorer form's navigation-bar links, Excel/CSV export, template generation,
 * import dialog and parent part number lookup. Most handlers build a BOMUtilities helper on the
 * shared oTools object and call it with form state such as iParentBOMId, iStandardBOMId,
 * eBOMCategory or the selected tree row. Export reads the selected node's row, loads that child
 * BOM, sorts it and hands it to BOMUtilities. Part lookup shares oDSPartNos and isValidPartNo
 * across the KeyDown, KeyUp and browse handlers: KeyUp fetches suggestions once the text reaches
 * iParialSearchWidth, and later keys filter that cached set. Return in either search box resolves
 * an exact part match when none is flagged valid, then runs BomSearchWithSelectedCriteria.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraNavBar;
using WBizLogics;

using WMsg;

namespace BOM
{
    /// <summary>
    /// Summary description for frmBOMExplorer.
    /// </summary>
    public partial class frmBOMExplorer : System.Windows.Forms.Form
    {
        #region "Form Events"
        /// <summary>
        /// Stops a tree node from expanding when its CAN_VIEW value is 0; any other value, or any
        /// failure while reading it, leaves the node's default expand behaviour in place.
        /// </summary>
        private void xtlBOM_BeforeExpand(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
        {
            try
            {
                // An empty CAN_VIEW string skips the check, so the node stays expandable; a
                // non-numeric value makes Convert throw, and the empty catch also leaves it
                // expandable.
                if ((e.Node.GetValue("CAN_VIEW")).ToString().Length > 0)
                {
                    if (System.Convert.ToInt32((e.Node.GetValue("CAN_VIEW")).ToString()) == 0)
                    {
                        e.CanExpand = false;
                    }
                }
            }
            catch
            {
            }


        }

        #endregion

        /// <summary>
        /// Opens the property view of the standard BOM tied to the loaded BOM; errors are shown
        /// first and then logged.
        /// </summary>
        private void nbiRelatedStandardBOM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            try
            {

                // Ids below 1, such as 0 or -1, mean there is no related standard BOM, so the
                // click does nothing and shows no message.
                if (iStandardBOMId < 1) return;
                oBOMUtilities.ShowBOMPropertyValue(iStandardBOMId, CEnum.BOMCategory.STANDARDBOM);

            }
            catch (Exception oerror)
            {
                MessageBox.Show(oerror.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Logging sits in its own try so a failure while writing the log cannot raise a
                // second exception out of the event handler.
                try
                {
                    oTools.ErrorLog(oerror.ToString(), oerror.Message, "", this.Name, "BOM");
                }
                catch { }

            }
            finally
            {
                oBOMUtilities = null;
            }
        }

        /// <summary>
        /// Shows the generated BOM for the current parent BOM id; unlike the standard BOM link, no
        /// id range check is made here before the call.
        /// </summary>
        private void nbiGeneratedBOM_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            BOMUtilities oBOMUtilities = new BOMUtilities(ref oTools);
            try
            {
                oBOMUtilities.ShowGeneratedBOM(iParentBOMId);
            }
            catch (Exception oerror)
            {
                MessageBox.Show(oerror.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oerror.ToString(), oerror.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                oBOMUtilities = null;
            }
        }

        /// <summary>
        /// Opens the template options dialog modally and only generates when the user confirms it;
        /// errors here are logged but not shown to the user.
        /// </summary>
        private void nbiGenerateTemplate_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                bool bBasicTemplate = false;
                frmGenerateTemplate oGenerateTemplate = new frmGenerateTemplate(ref oTools);
                oGenerateTemplate.ShowDialog();
                if (oGenerateTemplate.bOk)
                {
                    // The basic/full choice is copied into a local before Dispose so
                    // GenerateTemplate never reads from the disposed dialog; when bOk is false the
                    // dialog is left as is.
                    bBasicTemplate = oGenerateTemplate.bBasic;
                    oGenerateTemplate.Dispose();
                    GenerateTemplate(bBasicTemplate);
                }

            }
            catch (Exception oerror)
            {
                try
                {
                    oTools.ErrorLog(oerror.ToString(), oerror.Message, "nbiGenerateTemplate_LinkClicked", this.Name, "BOM");
                }
                catch { }
            }
        }

        #region "Generate template"
        /// <summary>
        /// Loads master data through BOMUtilities and passes it to the Excel interface to build a
        /// template in basic or full form; status 1 means success for both calls.
        /// </summary>
        private void GenerateTemplate(bool bBasic)
        {
            int iStatus = -1;
            string sErr = "";
            DataSet oMasterData = new DataSet();
            DataSet oDsLevel = new DataSet();

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Wait cursor and progress text are set before any work; the finally block resets
                // both whether generation succeeds or fails.
                oTools.Msg("Generating template...");

                BOMUtilities bomUtil = new BOMUtilities(ref oTools);
                iStatus = bomUtil.GetMasterDetails(ref oMasterData, ref sErr);
                // A status other than 1 turns the returned error text into an exception so one
                // catch reports both steps the same way.
                if (iStatus != 1) throw new Exception(sErr);
                AppLink.ExcelInterface oExcelInterface = new AppLink.ExcelInterface();
                iStatus = oExcelInterface.GenerateBOMExcelTemplate(oMasterData, bBasic, ref sErr);
                if (iStatus != 1) throw new Exception(sErr);
                if (iStatus == 1) MessageBox.Show(MsgManager.GetMessage("M_3751"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception err)
            {
                // Failures from either step are shown with an information icon and are not written
                // to the error log.
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // Runs on success and failure alike, so the wait cursor never stays up after an
                // error.
                Cursor.Current = Cursors.Default;
                oTools.Msg();
            }




        }
        #endregion

        #region "BOM Expand"
        private void nbcBOM_Click(object sender, System.EventArgs e)
        {

        }
        #endregion

        #region "Export to csv"
        /// <summary>
        /// CSV export link; passes true so ExportToExcel writes CSV instead of Excel.
        /// </summary>
        private void vbiExportTocsv_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            BOMUtilities bomUtilities = new BOMUtilities(ref oTools);
            string strErr = string.Empty;
            try
            {
                // ExportToExcel catches and reports its own exceptions, so this catch only sees
                // what escapes that method.
                ExportToExcel(true);


            }
            catch (Exception oerror)
            {
                MessageBox.Show(oerror.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(oerror.ToString(), oerror.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                bomUtilities = null;
            }

        }
        #endregion

        /// <summary>
        /// Opens the Excel BOM edit dialog for import after three gates: a positive parent BOM id,
        /// EDIT access for the login user, and RELEASED status; after a successful import it
        /// reloads the header and re-expands the tree.
        /// </summary>
        private void ShowImport()
        {
            int iImpxStatus = 0;
            string sErrMsg = "";
            try
            {
                if (iParentBOMId <= 0) return;
                WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
                // A failed security check returns without any message, so the click looks silent
                // to the user.
                if (!oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.BOM, iParentBOMId, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.EDIT, ref sErrMsg))
                {
                    return;
                }

                // The status gate applies only when txtStatus.Tag holds a value; a null or empty
                // tag skips it and lets the import open. Any status other than RELEASED shows a
                // keyed message and stops.
                if (txtStatus.Tag != null && txtStatus.Tag.ToString().Length > 0)
                {
                    if (Convert.ToInt32(txtStatus.Tag) != (int)CEnum.BOMStatus.RELEASED)
                    {
                        MessageBox.Show(MsgManager.GetMessage("M_437"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                BOMUtilities bomUtilities = new BOMUtilities(ref oTools);
                // The current import status is read fresh each time and passed to the dialog along
                // with part id, BOM id, usage and alternate.
                iImpxStatus = bomUtilities.GetImportStatus(iParentBOMId);
                // Part id, usage and alternate are read from the header controls; an empty or
                // non-numeric alternate text makes Convert throw, which the catch below shows.
                frmExcelBOMEdit o = new frmExcelBOMEdit(ref oTools, Convert.ToInt32(txtParentPartNo.Tag), iParentBOMId, Convert.ToInt32(txtBOMUSage.Tag), Convert.ToInt32(txtAlternate.Text), 0, iImpxStatus);
                o.ShowDialog();
                if (o.bIsImportSuccess)
                {
                    // Header fields refresh only when GetHeaderDetails returns 1; the tree is
                    // re-expanded after every successful import either way.
                    if (GetHeaderDetails(eBOMCategory, iParentBOMId) == 1)
                    {
                        FillBomHeaderDtls(ref oDsBomHdr);
                    }
                    ExpandAllItems();
                }
            }
            catch (Exception oerror)
            {
                MessageBox.Show(oerror.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
        }
        #region "export to excel"
        /// <summary>
        /// Context menu Excel export; passes false so ExportToExcel writes Excel rather than CSV.
        /// </summary>
        private void tsmExportToExcel_Click(object sender, System.EventArgs e)
        {
            ExportToExcel(false);
        }

        #endregion


        #region "Export to Excel/CSV functions"
        /// <summary>
        /// Method to Export to Excel or to CSV
        /// </summary>
        /// <param name="bCSVFormat">bool format</param>
        private void ExportToExcel(bool bCSVFormat)
        {
            // Exports the child BOM of the first selected tree node; nothing happens without
            // nodes, without a selection, or when the node has no child BOM id above 0.
            BOMUtilities bomUtilities = new BOMUtilities(ref oTools);
            string sErr = string.Empty;
            int iStatus = -1;
            DataRow dr = null;
            string sPartNo = string.Empty;


            DataSet oDsAssembly = null;

            try
            {
                if (xtlBOM.Nodes.Count > 0)
                {
                    if (xtlBOM.Selection[0] != null)
                    {
                        // The node Id is used as a row index into a table copy of the tree's
                        // DataView, so node ids must follow the view's row order for the right row
                        // to be read.
                        dr = ((DataView)xtlBOM.Selection[0].TreeList.DataSource).ToTable().Rows[xtlBOM.Selection[0].Id];
                        // An empty CHILD_BOM_ID, or one of 0 or below, marks a node with no BOM of
                        // its own, so no export and no message follow.
                        if (dr["CHILD_BOM_ID"].ToString() != string.Empty && Convert.ToInt32(dr["CHILD_BOM_ID"].ToString()) > 0)
                        {
                            int iBOMId = Convert.ToInt32(dr["CHILD_BOM_ID"].ToString());
                            // The selected part number is passed on to the export call along with
                            // the data.
                            sPartNo = dr["PART_NO"].ToString();//Selected Part No

                            // Only a SUCCESS return from GetBOMDetails continues; any other code
                            // ends the export without a message.
                            if (oCBOM.GetBOMDetails(iBOMId, ref oDsAssembly, true, ref sErr) == CEnum.ReturnCodes.SUCCESS)
                            {
                                DataSet oDs = new DataSet();
                                // The Yes/No answer picks the flag for GetLevelDisplayDataSet: No
                                // passes true and Yes passes false.
                                if (MessageBox.Show(MsgManager.GetMessage("M_753"), oTools.ApplicationName, MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Asterisk) == DialogResult.No)
                                {
                                    oDs = bomUtilities.GetLevelDisplayDataSet(oDsAssembly, iBOMId, true);
                                }
                                else
                                {
                                    oDs = bomUtilities.GetLevelDisplayDataSet(oDsAssembly, iBOMId, false);
                                }
                                // The export reads rows in item number order, then sub-item number
                                // order, through the default view.
                                //Create a column expression, to sort item no and subitemno, we need to sort the Itemno and ssubItem No numerically, otherwise
                                //it is creating problem in sorting
                                oDs.Tables[0].Columns.Add("SUB_ITEM_NO_LEN", typeof(int), "Len(SUB_ITEM_NO)");
                                // Sorting by length before value gives numeric order for
                                // whole-number strings: sub items "9" (length 1) and "10" (length
                                // 2) come out 9 then 10, where a plain string sort would put "10"
                                // first.
                                oDs.Tables[0].DefaultView.Sort = "ITEM_NO,SUB_ITEM_NO_LEN,SUB_ITEM_NO";

                                //export to excel or to csv based on the bool file format, boolean variable bCSVFormat=true, means exports to csv, if bCSVFormat = false, then exports to excel.
                                iStatus = bomUtilities.ExporToExcel(oDs, bCSVFormat, sPartNo, ref sErr);

                                // -1 is the failure status; any other value ends the method with
                                // no message from here.
                                if (iStatus == -1)
                                {
                                    // Error text holding the standard TargetInvocationException
                                    // message is rethrown so the catch below shows a keyed message
                                    // instead; other error text is shown as is.
                                    if (sErr.ToString().Contains("Exception has been thrown by the target of an invocation"))
                                    {
                                        throw new Exception(sErr);
                                    }
                                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception oerror)
            {
                // The same message check is made on caught exceptions, so invocation failures
                // raised anywhere in the export get the keyed warning while others show their own
                // text.
                if (oerror.Message.ToString().Contains("Exception has been thrown by the target of an invocation"))
                {
                    MessageBox.Show(MsgManager.GetMessage("M_3797"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(oerror.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                try
                {
                    oTools.ErrorLog(oerror.ToString(), oerror.Message, "", this.Name, "BOM");
                }
                catch { }

            }
            finally
            {
                bomUtilities = null;
            }

        }

        /// <summary>
        /// The method rearranges the data and orders it in sequence based on the level number
        /// </summary>
        /// <param name="oDRChildRows">The Chidren who have same parent</param>
        /// <param name="sLevelString">The level strng is of primary level</param>
        private void CreatLevelString(ref DataRow[] oDRChildRows, string sLevelString)
        {
            try
            {
                // Gives the rows consecutive codes under the parent, in array order and starting
                // at 1; iStatus here is only that counter. With sLevelString "1.2" and three rows
                // the codes become "1.2.1", "1.2.2" and "1.2.3".
                int iStatus = 1;
                foreach (DataRow dr in oDRChildRows)
                {
                    dr["LEVEL_CODE"] = sLevelString + "." + iStatus;
                    iStatus++;
                }
            }
            catch (Exception oerror)
            {
                //Erro Handling
                try
                {
                    oTools.ErrorLog(oerror.ToString(), oerror.Message, "CreatLevelString", this.Name, "BOM");
                }
                catch { }

                // After logging, the exception is rethrown so the caller still sees the failure.
                throw;
            }
        }

        /// <summary>
        /// This creates the dataset structure that will contain all the required infrmation
        /// </summary>
        /// <param name="oDsData"></param>
        /// <param name="rsErr"></param>
        /// <returns></returns>
        private int CreateDataset(ref DataSet oDsData, ref string rsErr)
        {
            // Replaces whatever oDsData referenced with a new DataSet holding one table; returns 1
            // on success, or -1 with rsErr set.
            int iStatus = -1;
            try
            {
                //Create the Dataset to fit from the model or master.
                oDsData = new DataSet();
                // Columns added by name only are string columns; the names here must match those
                // copied in AddItemToExport, or the copy throws on the missing column.
                oDsData.Tables.Add();

                oDsData.Tables[0].Columns.Add("LEVEL_CODE");
                oDsData.Tables[0].Columns.Add("BOM_ID");
                oDsData.Tables[0].Columns.Add("CHILD_BOM_ID");
                oDsData.Tables[0].Columns.Add("ITEM_NO");
                oDsData.Tables[0].Columns.Add("SUB_ITEM_NO");
                oDsData.Tables[0].Columns.Add("PART_NO");
                oDsData.Tables[0].Columns.Add("PART_DESC");
                oDsData.Tables[0].Columns.Add("PART_TYPE_CODE");
                oDsData.Tables[0].Columns.Add("GENEALOGY_STRING");
                oDsData.Tables[0].Columns.Add("PART_STATUS_DESC");
                oDsData.Tables[0].Columns.Add("PART_REV_NO");
                oDsData.Tables[0].Columns.Add("BOM_STATUS_DESC");
                oDsData.Tables[0].Columns.Add("EXTERNAL_REV_NO");
                oDsData.Tables[0].Columns.Add("BOM_CATEGORY_DESC");
                oDsData.Tables[0].Columns.Add("DISPLAY_QTY");
                oDsData.Tables[0].Columns.Add("BOM_ALT");
                oDsData.Tables[0].Columns.Add("UOM");
                oDsData.Tables[0].Columns.Add("ITEM_CATEGORY_DESC");
                oDsData.Tables[0].Columns.Add("BOM_USAGE");
                oDsData.Tables[0].Columns.Add("QTY_AS_REQD");
                oDsData.Tables[0].Columns.Add("REV_SERIES_DESCR");
                oDsData.Tables[0].Columns.Add("SHAPE_CODE");
                oDsData.Tables[0].Columns.Add("FORMULA");
                oDsData.Tables[0].Columns.Add("NET_VOLUME");
                oDsData.Tables[0].Columns.Add("GROSS_WEIGHT");
                oDsData.Tables[0].Columns.Add("WEIGHT_UOM");
                oDsData.Tables[0].Columns.Add("DIMENSION1");
                oDsData.Tables[0].Columns.Add("VAR_SIZE1");
                oDsData.Tables[0].Columns.Add("DIMENSION2");
                oDsData.Tables[0].Columns.Add("VAR_SIZE2");
                oDsData.Tables[0].Columns.Add("DIMENSION3");
                oDsData.Tables[0].Columns.Add("VAR_SIZE3");
                oDsData.Tables[0].Columns.Add("DIMENSION4");
                oDsData.Tables[0].Columns.Add("VAR_SIZE4");
                oDsData.Tables[0].Columns.Add("DIMENSION5");
                oDsData.Tables[0].Columns.Add("VAR_SIZE5");
                oDsData.Tables[0].Columns.Add("DIMENSION6");
                oDsData.Tables[0].Columns.Add("VAR_SIZE6");
                oDsData.Tables[0].Columns.Add("DIMENSION7");
                oDsData.Tables[0].Columns.Add("VAR_SIZE7");
                oDsData.Tables[0].Columns.Add("DIMENSION8");
                oDsData.Tables[0].Columns.Add("VAR_SIZE8");
                oDsData.Tables[0].Columns.Add("DIMENSION9");
                oDsData.Tables[0].Columns.Add("VAR_SIZE9");
                oDsData.Tables[0].Columns.Add("CONV_UOM1");
                oDsData.Tables[0].Columns.Add("CONV_FACT1");
                oDsData.Tables[0].Columns.Add("CONV_VOL1");
                oDsData.Tables[0].Columns.Add("CONV_UOM2");
                oDsData.Tables[0].Columns.Add("CONV_FACT2");
                oDsData.Tables[0].Columns.Add("CONV_VOL2");
                oDsData.Tables[0].Columns.Add("CONV_UOM3");
                oDsData.Tables[0].Columns.Add("CONV_FACT3");
                oDsData.Tables[0].Columns.Add("CONV_VOL3");
                oDsData.Tables[0].Columns.Add("CONV_UOM4");
                oDsData.Tables[0].Columns.Add("CONV_FACT4");
                oDsData.Tables[0].Columns.Add("CONV_VOL4");
                oDsData.Tables[0].Columns.Add("CONV_UOM5");
                oDsData.Tables[0].Columns.Add("CONV_FACT5");
                oDsData.Tables[0].Columns.Add("CONV_VOL5");
                oDsData.Tables[0].Columns.Add("TEXT_ITEM1");
                oDsData.Tables[0].Columns.Add("TEXT_ITEM2");
                oDsData.Tables[0].Columns.Add("CIRCUIT_REF");
                oDsData.Tables[0].Columns.Add("SOURCE_NAME");//specing-bomstandard source
                oDsData.Tables[0].Columns.Add("CONFIGURABLE_STATUS");
                oDsData.Tables[0].Columns.Add("IS_DESIGN_DRIVEN");
                oDsData.Tables[0].Columns.Add("MANUFACTURER_PART_NO");
                // AcceptChanges leaves the new structure with no pending changes before rows are
                // added.
                oDsData.AcceptChanges();
                iStatus = 1;
            }
            catch (Exception oErr)
            {
                rsErr = oErr.Message;
                try
                {
                    oTools.ErrorLog(oErr.ToString(), oErr.Message, "", "BOMUtilities", "BOM");
                }
                catch { }

            }
            return iStatus;
        }

        /// <summary>
        /// Add item to export dataset
        /// </summary>
        /// <param name="oDtDestination"></param>
        /// <param name="oDrSourceRow"></param>
        private void AddItemToExport(ref DataSet oDtDestination, DataRow oDrSourceRow)
        {
            // Copies each listed column from the source row into a new row of the destination's
            // first table; a name missing from either table makes the indexer throw, and the
            // exception goes to the caller.
            DataRow oDRNew = null;
            try
            {
                oDRNew = oDtDestination.Tables[0].NewRow();
                oDRNew["LEVEL_CODE"] = oDrSourceRow["LEVEL_CODE"];
                oDRNew["BOM_ID"] = oDrSourceRow["BOM_ID"];
                oDRNew["CHILD_BOM_ID"] = oDrSourceRow["CHILD_BOM_ID"];
                oDRNew["ITEM_NO"] = oDrSourceRow["ITEM_NO"];
                oDRNew["SUB_ITEM_NO"] = oDrSourceRow["SUB_ITEM_NO"];
                oDRNew["PART_NO"] = oDrSourceRow["PART_NO"];
                oDRNew["PART_DESC"] = oDrSourceRow["PART_DESC"];
                oDRNew["PART_TYPE_CODE"] = oDrSourceRow["PART_TYPE_CODE"];
                oDRNew["GENEALOGY_STRING"] = oDrSourceRow["GENEALOGY_STRING"];
                oDRNew["PART_STATUS_DESC"] = oDrSourceRow["PART_STATUS_DESC"];
                oDRNew["PART_REV_NO"] = oDrSourceRow["PART_REV_NO"];
                oDRNew["BOM_STATUS_DESC"] = oDrSourceRow["BOM_STATUS_DESC"];
                oDRNew["EXTERNAL_REV_NO"] = oDrSourceRow["EXTERNAL_REV_NO"];
                oDRNew["BOM_CATEGORY_DESC"] = oDrSourceRow["BOM_CATEGORY_DESC"];
                oDRNew["DISPLAY_QTY"] = oDrSourceRow["DISPLAY_QTY"];
                oDRNew["BOM_ALT"] = oDrSourceRow["BOM_ALT"];
                oDRNew["UOM"] = oDrSourceRow["UOM"];
                oDRNew["ITEM_CATEGORY_DESC"] = oDrSourceRow["ITEM_CATEGORY_DESC"];
                oDRNew["BOM_USAGE"] = oDrSourceRow["BOM_USAGE"];
                oDRNew["QTY_AS_REQD"] = oDrSourceRow["QTY_AS_REQD"];
                oDRNew["REV_SERIES_DESCR"] = oDrSourceRow["REV_SERIES_DESCR"];
                oDRNew["SHAPE_CODE"] = oDrSourceRow["SHAPE_CODE"];
                oDRNew["FORMULA"] = oDrSourceRow["FORMULA"];
                oDRNew["NET_VOLUME"] = oDrSourceRow["NET_VOLUME"];
                oDRNew["GROSS_WEIGHT"] = oDrSourceRow["GROSS_WEIGHT"];
                oDRNew["WEIGHT_UOM"] = oDrSourceRow["WEIGHT_UOM"];
                oDRNew["DIMENSION1"] = oDrSourceRow["DIMENSION1"];
                oDRNew["VAR_SIZE1"] = oDrSourceRow["VAR_SIZE1"];
                oDRNew["DIMENSION2"] = oDrSourceRow["DIMENSION2"];
                oDRNew["VAR_SIZE2"] = oDrSourceRow["VAR_SIZE2"];
                oDRNew["DIMENSION3"] = oDrSourceRow["DIMENSION3"];
                oDRNew["VAR_SIZE3"] = oDrSourceRow["VAR_SIZE3"];
                oDRNew["DIMENSION4"] = oDrSourceRow["DIMENSION4"];
                oDRNew["VAR_SIZE4"] = oDrSourceRow["VAR_SIZE4"];
                oDRNew["DIMENSION5"] = oDrSourceRow["DIMENSION5"];
                oDRNew["VAR_SIZE5"] = oDrSourceRow["VAR_SIZE5"];
                oDRNew["DIMENSION6"] = oDrSourceRow["DIMENSION6"];
                oDRNew["VAR_SIZE6"] = oDrSourceRow["VAR_SIZE6"];
                oDRNew["DIMENSION7"] = oDrSourceRow["DIMENSION7"];
                oDRNew["VAR_SIZE7"] = oDrSourceRow["VAR_SIZE7"];
                oDRNew["DIMENSION8"] = oDrSourceRow["DIMENSION8"];
                oDRNew["VAR_SIZE8"] = oDrSourceRow["VAR_SIZE8"];
                oDRNew["DIMENSION9"] = oDrSourceRow["DIMENSION9"];
                oDRNew["VAR_SIZE9"] = oDrSourceRow["VAR_SIZE9"];
                oDRNew["CONV_UOM1"] = oDrSourceRow["CONV_UOM1"];
                oDRNew["CONV_FACT1"] = oDrSourceRow["CONV_FACT1"];
                oDRNew["CONV_VOL1"] = oDrSourceRow["CONV_VOL1"];
                oDRNew["CONV_UOM2"] = oDrSourceRow["CONV_UOM2"];
                oDRNew["CONV_FACT2"] = oDrSourceRow["CONV_FACT2"];
                oDRNew["CONV_VOL2"] = oDrSourceRow["CONV_VOL2"];
                oDRNew["CONV_UOM3"] = oDrSourceRow["CONV_UOM3"];
                oDRNew["CONV_FACT3"] = oDrSourceRow["CONV_FACT3"];
                oDRNew["CONV_VOL3"] = oDrSourceRow["CONV_VOL3"];
                oDRNew["CONV_UOM4"] = oDrSourceRow["CONV_UOM4"];
                oDRNew["CONV_FACT4"] = oDrSourceRow["CONV_FACT4"];
                oDRNew["CONV_VOL4"] = oDrSourceRow["CONV_VOL4"];
                oDRNew["CONV_UOM5"] = oDrSourceRow["CONV_UOM5"];
                oDRNew["CONV_FACT5"] = oDrSourceRow["CONV_FACT5"];
                oDRNew["CONV_VOL5"] = oDrSourceRow["CONV_VOL5"];
                oDRNew["TEXT_ITEM1"] = oDrSourceRow["TEXT_ITEM1"];
                oDRNew["TEXT_ITEM2"] = oDrSourceRow["TEXT_ITEM2"];
                oDRNew["CIRCUIT_REF"] = oDrSourceRow["CIRCUIT_REF"];
                oDRNew["SOURCE_NAME"] = oDrSourceRow["SOURCE_NAME"];
                oDRNew["CONFIGURABLE_STATUS"] = oDrSourceRow["CONFIGURABLE_STATUS"];
                oDRNew["IS_DESIGN_DRIVEN"] = oDrSourceRow["IS_DESIGN_DRIVEN"];
                oDRNew["MANUFACTURER_PART_NO"] = oDrSourceRow["MANUFACTURER_PART_NO"];
                // This writes to the source row, not the copy: any ITEM_NO other than the string
                // "0" sets LEVEL_ADD to 1, so the source table must have a LEVEL_ADD column.
                if (oDrSourceRow["ITEM_NO"].ToString() != "0")
                {
                    oDrSourceRow["LEVEL_ADD"] = 1;
                }

                oDtDestination.Tables[0].Rows.Add(oDRNew);
                // Accepting after each add keeps the destination free of pending changes as rows
                // build up.
                oDtDestination.AcceptChanges();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Used to export the selected node children in the export func
        /// </summary>
        /// <param name="oDtData"></param>
        /// <param name="oDSSeletedBOM"></param>
        /// <param name="oDrSelected"></param>
        private void FindChildrenOfSelectedBOM(ref DataSet oDtData, DataSet oDSSeletedBOM, DataRow oDrSelected)
        {
            // Adds the given row, then walks its children depth first: rows whose PARENT_PART_ID
            // equals this row's CHILD_PART_ID are added in Select order, each followed by its own
            // children. For A with children B and C, and B with child D, the order is A, B, D, C.
            try
            {
                AddItemToExport(ref oDtData, oDrSelected);
                DataRow[] odrs = oDSSeletedBOM.Tables[0].Select("PARENT_PART_ID = " + oDrSelected["CHILD_PART_ID"].ToString());
                if (odrs.Length > 0)
                {
                    foreach (DataRow oDR in odrs)
                    {
                        FindChildrenOfSelectedBOM(ref oDtData, oDSSeletedBOM, oDR);
                    }
                }
            }
            catch (Exception oerror)
            {
                // Each recursion level catches its own errors, so a failure deep in the tree shows
                // a message and the outer loop goes on with the remaining siblings.
                MessageBox.Show(oerror.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }
        #endregion

        #region "Part No Search"
        private void btnBrowsePartNo_Click(object sender, System.EventArgs e)
        {
            // Opens the part search limited to assemblies that are not cancelled, and copies the
            // first chosen part into the parent part fields.
            string sWhere = string.Empty;
            int iStatus = 0;
            try
            {

                iStatus = Convert.ToInt32(Shared.Enumerators.Part_Status.CANCELLED);
                oDSPartNos = new DataSet();
                // Config BOMs search configurable parts (IS_CONFIGURABLE = 1); every other
                // category searches non-configurable ones (0).
                if (eBOMCategory == CEnum.BOMCategory.CONFIGBOM)
                {
                    sWhere = " PART_MASTER.IS_ASSEMBLY = 1 AND PART_MASTER.IS_CONFIGURABLE =1 AND PART_MASTER.PART_STATUS != " + iStatus;
                }
                else
                {
                    sWhere = " PART_MASTER.IS_ASSEMBLY = 1 AND PART_MASTER.IS_CONFIGURABLE = 0 AND PART_MASTER.PART_STATUS !=" + iStatus;
                }
                PartMaster.frmPartSearch oSearch = new PartMaster.frmPartSearch(ref oTools, 1, sWhere);
                oSearch.MaximizeBox = false;
                oSearch.MinimizeBox = false;
                oSearch.ShowDialog();
                oDSPartNos = oSearch.PropDsSearchResults;
                // Only the first result row is used; an empty or missing result leaves the part
                // fields unchanged.
                if (oDSPartNos != null && oDSPartNos.Tables.Count > 0 && oDSPartNos.Tables[0].Rows.Count > 0)
                {
                    if (oDSPartNos.Tables[0].Rows[0]["PART_ID"].ToString() != string.Empty)
                    {

                        txtParentPartNo.Text = oDSPartNos.Tables[0].Rows[0]["PART_NO"].ToString();
                        // The part id is kept in the Tag, which other handlers read back as the
                        // parent part id.
                        txtParentPartNo.Tag = Convert.ToInt32(oDSPartNos.Tables[0].Rows[0]["PART_ID"].ToString());
                        txtPartDesc.Text = oDSPartNos.Tables[0].Rows[0]["PART_DESC"].ToString();

                    }
                }
                txtParentPartNo.Focus();
            }

            catch (Exception oerror)
            {
                MessageBox.Show(oerror.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oerror.ToString(), oerror.Message, "", this.Name, "BOM");
                }
                catch { }
            }
            finally
            {
                sWhere = null;
            }
        }
        private void txtParentPartNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Return resolves an exact part match when the part is not already flagged valid,
                // then always runs the search, found or not; errors here are only logged.
                if (e.KeyCode == Keys.Return)
                {
                    if (isValidPartNo == false)
                    {
                        oDSPartNos = new DataSet();
                        oDSPartNos = GetPartNos(txtParentPartNo.Text.Trim().ToString());
                        if (oDSPartNos != null && oDSPartNos.Tables.Count > 0 && oDSPartNos.Tables[0].Rows.Count > 0)
                        {
                            // Single quotes are doubled because the text sits inside a filter
                            // string literal: typing O'RING gives the filter PART_NO = 'O''RING'.
                            DataRow[] odrExact = oDSPartNos.Tables[0].Select(" PART_NO = '" + txtParentPartNo.Text.Trim().ToString().Replace("'", "''") + "'");
                            if (odrExact != null && odrExact.Length > 0)
                            {
                                txtParentPartNo.Text = odrExact[0]["PART_NO"].ToString();
                                txtParentPartNo.Tag = Convert.ToInt32(odrExact[0]["PART_ID"].ToString());
                                txtPartDesc.Text = odrExact[0]["PART_DESC"].ToString();
                                isValidPartNo = true;
                            }
                        }
                    }
                    BomSearchWithSelectedCriteria();
                }
                else
                {
                    // KeyDown runs before KeyUp, so any other key first clears the flag and sets
                    // Tag to -1; KeyUp for the same key may then fill a suggestion and set the
                    // flag again.
                    isValidPartNo = false;
                    txtParentPartNo.Tag = -1;
                }
            }
            catch (Exception oerror)
            {
                try
                {
                    oTools.ErrorLog(oerror.ToString(), oerror.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }

        private void txtParentPartNo_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Suggests a part number as the user types, based on the trimmed text length
                // compared with iParialSearchWidth.
                int iLength = 0;
                iLength = txtParentPartNo.Text.Trim().Length;
                if (e.KeyCode != Keys.Return)
                {
                    // Any key but Return clears the description, so a stale description never
                    // stays beside edited text.
                    txtPartDesc.Text = string.Empty;
                }
                // Delete, Backspace and Return never trigger a lookup, so removing characters does
                // not bring a suggestion straight back.
                if (e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back && e.KeyCode != Keys.Return)
                {
                    // At exactly the threshold length a fresh set is fetched for the typed text,
                    // and it becomes the cache for longer input.
                    if (iLength == iParialSearchWidth)
                    {
                        oDSPartNos = new DataSet();
                        oDSPartNos = GetPartNos(txtParentPartNo.Text.Trim().ToString());
                        if (oDSPartNos != null && oDSPartNos.Tables.Count > 0 && oDSPartNos.Tables[0].Rows.Count > 0)
                        {
                            if (oDSPartNos.Tables[0].Rows[0]["PART_ID"].ToString() != string.Empty)
                            {

                                txtParentPartNo.Text = oDSPartNos.Tables[0].Rows[0]["PART_NO"].ToString();
                                txtParentPartNo.Tag = Convert.ToInt32(oDSPartNos.Tables[0].Rows[0]["PART_ID"].ToString());
                                // The untyped tail of the suggestion is selected so the next key
                                // overwrites it: with 3 typed characters and suggestion ABC100,
                                // start is 3 and length 3, selecting "100".
                                txtParentPartNo.SelectionStart = iLength;
                                txtParentPartNo.SelectionLength = txtParentPartNo.Text.Length - iLength;//to select the remianing characters.
                                txtParentPartNo.Select();
                                txtPartDesc.Text = oDSPartNos.Tables[0].Rows[0]["PART_DESC"].ToString();
                                isValidPartNo = true;
                            }
                        }

                    }
                    else if (iLength > iParialSearchWidth)
                    {
                        // Past the threshold the cached set is reused; it is fetched again with
                        // only the first iParialSearchWidth characters if it was cleared.
                        if (oDSPartNos == null)
                        {
                            oDSPartNos = new DataSet();
                            oDSPartNos = GetPartNos(txtParentPartNo.Text.Trim().ToString().Substring(0, iParialSearchWidth));
                        }
                        if (oDSPartNos != null && oDSPartNos.Tables.Count > 0 && oDSPartNos.Tables[0].Rows.Count > 0)
                        {
                            // Filters the cached rows by prefix; typing D after ABC gives PART_NO
                            // LIKE 'ABCD%' and picks the first matching row.
                            DataRow[] odrLike = oDSPartNos.Tables[0].Select("PART_NO LIKE '" + txtParentPartNo.Text.Trim().ToString().Replace("'", "''") + "%'");
                            if (odrLike.Length > 0)
                            {
                                if (odrLike[0]["PART_ID"].ToString() != string.Empty)
                                {

                                    txtParentPartNo.Text = odrLike[0]["PART_NO"].ToString();
                                    txtParentPartNo.Tag = Convert.ToInt32(odrLike[0]["PART_ID"].ToString());
                                    txtParentPartNo.SelectionStart = iLength;
                                    txtParentPartNo.SelectionLength = txtParentPartNo.Text.Length - iLength;//to select the remianing characters.
                                    txtParentPartNo.Select();
                                    txtPartDesc.Text = odrLike[0]["PART_DESC"].ToString();
                                    isValidPartNo = true;
                                }
                            }
                        }
                    }
                    else if (iLength < iParialSearchWidth)
                    {
                        // Dropping below the threshold clears the cache, so the next time the
                        // threshold is reached a new set is fetched.
                        oDSPartNos = null;
                    }
                }

            }
            catch (Exception oerror)
            {
                try
                {
                    oTools.ErrorLog(oerror.ToString(), oerror.Message, "", this.Name, "BOM");
                }
                catch { }

            }
        }

        private void txtAlternate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            try
            {
                // Restricts the alternate box to numeric input through the shared helper.
                Shared.Tools.AllowOnlyNumbersOnKeyPress(sender, e, false);

            }
            catch (Exception oerror)
            {
                MessageBox.Show(oerror.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oerror.ToString(), oerror.Message, "", this.Name, "BOM");
                }
                catch { }
            }


        }

        private void txtAlternate_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Return in the alternate box does the same exact-match part resolution as the
                // part number box and then runs the search, so Enter in either box searches.
                if (e.KeyCode == Keys.Return)
                {
                    if (isValidPartNo == false)
                    {
                        oDSPartNos = new DataSet();
                        oDSPartNos = GetPartNos(txtParentPartNo.Text.Trim().ToString());
                        if (oDSPartNos != null && oDSPartNos.Tables.Count > 0 && oDSPartNos.Tables[0].Rows.Count > 0)
                        {
                            DataRow[] odrExact = oDSPartNos.Tables[0].Select(" PART_NO = '" + txtParentPartNo.Text.Trim().ToString().Replace("'", "''") + "'");
                            if (odrExact != null && odrExact.Length > 0)
                            {
                                txtParentPartNo.Text = odrExact[0]["PART_NO"].ToString();
                                txtParentPartNo.Tag = Convert.ToInt32(odrExact[0]["PART_ID"].ToString());
                                txtPartDesc.Text = odrExact[0]["PART_DESC"].ToString();
                                isValidPartNo = true;
                            }
                        }
                    }
                    // Unlike the part number box, other keys here leave isValidPartNo and the part
                    // Tag untouched, and errors are shown as well as logged.
                    BomSearchWithSelectedCriteria();

                }
            }
            catch (Exception oerror)
            {
                MessageBox.Show(oerror.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    oTools.ErrorLog(oerror.ToString(), oerror.Message, "", this.Name, "BOM");
                }
                catch { }
            }
        }


        #endregion


    }
}
