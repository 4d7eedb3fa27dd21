/*
 * Shows the properties, line items and documents of one bill of materials in tree lists, and opens
 * related windows from them. ShowBOMProperties loads the header row for the current category and
 * parent BOM id into oDsBOMHdr. It adds the project order numbers that Find_OrderNO collects, then
 * appends one label/value node per field. FillBOMDetails and FillBOMDocuments bind oDsBOMDtl and
 * oDsBomDocument to their tree lists, and FillRespositoryItems then SetCurrentViewLayout attach
 * image editors to the detail columns. ShowBOMExplorer and BulkCopy reuse these datasets and
 * selections, and every method shows failures in a message box and logs them, ignoring any error
 * from logging itself.
 */
#region NameSpaces Used
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using Shared;
using WBizLogics;
using Utilities;
using Document;
using DocumentTools = Document.DocumentTools;
using Workflow;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using Microsoft.VisualBasic;
using DevExpress.XtraTreeList.ViewInfo;
using PartMaster;
using DevExpress.XtraTreeList.Menu;
using System.Collections.Generic;
#endregion

namespace BOM
{
	public partial class frmBOMPropertyValues : System.Windows.Forms.Form
	{
		//----------------------------------------------------------
		private void ShowBOMProperties()
		{
			string sErrMsg = string.Empty;
			string sErr = string.Empty;
			string sTemp = string.Empty;
			// sArray is reused for every appended node: index 0 holds the label cell and index 1
			// the value cell.
			object[] sArray = new object[2];

            string strWhere = string.Empty;
            // The filter uses the category enum's integer value, so a category of 1 and a parent
            // BOM id of 42 give " BOM_CATEGORY_ID =1 AND BOM_ID =42".
            strWhere = " BOM_CATEGORY_ID =" + ((int)this.eBOMCategory).ToString() + " AND BOM_ID =" + this.iParentBomId;
        
			try
			{
                // Any result other than DS_RECORD_OK warns and returns before the tree is cleared,
                // so the rows already shown stay as they were.
                if (oCBOM.GetBOMHdrDetails(strWhere, "", ref oDsBOMHdr, ref sErrMsg) != CEnum.ReturnCodes.DS_RECORD_OK)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_1327"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

				// A result below 1 is turned into an exception carrying sErrMsg, so the shared
				// catch below shows and logs it; on success sTemp holds the comma-joined order
				// numbers.
				if (Find_OrderNO(ref sTemp,iParentBomId, ref sErrMsg) < 1)
                    throw (new Exception(sErrMsg));
				
				// The order numbers go into a new ORDER_NO column on the first header row, so the
				// Project ID node at the end reads them like any other header field.
				DataColumn myDataColumn =new DataColumn("ORDER_NO");
				oDsBOMHdr.Tables.Add(); 
				oDsBOMHdr.Tables[0].Columns.Add(myDataColumn);
				oDsBOMHdr.Tables[0].Rows[0]["ORDER_NO"]=sTemp;

				// The tree is cleared only after the header and order numbers have loaded, and
				// every node below is appended at root level with a null parent.
				xtlBP.Nodes.Clear();
				if (oDsBOMHdr != null && oDsBOMHdr.Tables.Count > 0 && oDsBOMHdr.Tables[0].Rows.Count > 0)
				{
                    // An empty STD_BOM_ID, which is what a DBNull value prints as, stores 0 in
                    // iStandardBOMId; any other text must parse as an integer.
                    if (oDsBOMHdr.Tables[0].Rows[0]["STD_BOM_ID"].ToString() != "")
                    {
                        this.iStandardBOMId = Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["STD_BOM_ID"].ToString());
                    }
                    else
                    {
                        this.iStandardBOMId = 0;
                    }
					sArray[0] = "Parent Part Number";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["PART_NO"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Parent Part Description";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["PART_DESC"].ToString();
					xtlBP.AppendNode(sArray,null);

                    // Only the EBOM category shows the BOM Type, BOM Type Number and BOM Group
                    // rows; other categories go straight to BOM Usage.
                    if (this.eBOMCategory == CEnum.BOMCategory.EBOM)
                    {
                        sArray[0] = "BOM Type";
                        // IS_VARIANT 0 shows "Alternate" and any other integer, such as 1, shows
                        // "Variant"; an empty value makes Convert.ToInt32 throw, which ends the
                        // fill in the outer catch and leaves the rows added so far in the tree.
                        if (Convert.ToInt32(oDsBOMHdr.Tables[0].Rows[0]["IS_VARIANT"].ToString()) == 0)
                        {
                            sArray[1] = "Alternate";
                        }
                        else
                        {
                            sArray[1] = "Variant";
                        }
                        xtlBP.AppendNode(sArray,null);

						sArray[0] = "BOM Type Number";
                        sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["BOM_ALT"].ToString();
                        xtlBP.AppendNode(sArray, null);

                        sArray[0] = "BOM Group";
                        sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["BOM_GROUP"].ToString();
                        xtlBP.AppendNode(sArray, null);
					}

					sArray[0] = "BOM Usage";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["BOM_USAGE"].ToString();
                    xtlBP.AppendNode(sArray, null);

					sArray[0] = "Base Quantity";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["QTY"].ToString();
                    xtlBP.AppendNode(sArray,null);

					sArray[0]="BOM Revision Series";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["REV_SERIES_DESCR"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="BOM Revision No";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["EXTERNAL_REV_NO"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="BOM Status";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["BOM_STATUS_DESC"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="ERP Status";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["BOM_ERP_STATUS_DESC"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Part Revision No";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["PART_REV_NO"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Part Status";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["PART_STATUS_DESC"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Created By";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["CREATED_BY"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Created On";
                    // Dates follow a three-way rule: empty shows blank, parseable text is
                    // re-formatted with oTools.sLocalDateFormat, and text that fails to parse is
                    // caught and shows blank. The other date rows below repeat this pattern.
                    if (!oDsBOMHdr.Tables[0].Rows[0]["CREATED_ON"].ToString().Equals(""))
					{
						try
						{
                            sArray[1] = Convert.ToDateTime(oDsBOMHdr.Tables[0].Rows[0]["CREATED_ON"].ToString()).ToString(oTools.sLocalDateFormat);
						}
						catch
						{
							sArray[1] = "";
						}
					}
					else
					{
						sArray[1] = "";
					}
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Valid From";
                    // Unlike the other date rows, Valid From is shown as the raw column text
                    // without re-formatting.
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["VALID_FROM"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Last Edited By";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["LAST_EDITED_BY"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Last Edited On";
					if (!oDsBOMHdr.Tables[0].Rows[0]["LAST_EDITED_ON"].ToString().Equals(""))
					{
						try
						{
                            sArray[1] = Convert.ToDateTime(oDsBOMHdr.Tables[0].Rows[0]["LAST_EDITED_ON"].ToString()).ToString(oTools.sLocalDateFormat);
						}
						catch
						{
							sArray[1] = "";
						}
					}
					else
					{
						sArray[1] = "";
					}
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Completed By";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["APPROVED_BY"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Completed On";
                    if (!oDsBOMHdr.Tables[0].Rows[0]["APPROVED_ON"].ToString().Equals(""))
					{
						try
						{
                            sArray[1] = Convert.ToDateTime(oDsBOMHdr.Tables[0].Rows[0]["APPROVED_ON"].ToString()).ToString(oTools.sLocalDateFormat);
						}
						catch
						{
							sArray[1] = "";
						}
					}
					else
					{
						sArray[1] = "";
					}
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Comment on Complete";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["COMMENT_ON_COMPLETE"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Released By";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["RELEASED_BY"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Released On";
                    if (!oDsBOMHdr.Tables[0].Rows[0]["RELEASED_ON"].ToString().Equals(""))
					{
						try
						{
                            sArray[1] = Convert.ToDateTime(oDsBOMHdr.Tables[0].Rows[0]["RELEASED_ON"].ToString()).ToString(oTools.sLocalDateFormat);
						}
						catch
						{
							sArray[1] = "";
						}
					}
					else
					{
						sArray[1] = "";
					}
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Comment on Release";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["COMMENT_ON_RELEASE"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Revoked By";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["REVOKED_BY"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Revoked On";
                    if (!oDsBOMHdr.Tables[0].Rows[0]["REVOKED_ON"].ToString().Equals(""))
					{
						try
						{
                            sArray[1] = Convert.ToDateTime(oDsBOMHdr.Tables[0].Rows[0]["REVOKED_ON"].ToString()).ToString(oTools.sLocalDateFormat);
						}
						catch
						{
							sArray[1] = "";
						}
					}
					else
					{
						sArray[1] = "";
					}
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Comment on Revoke";
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["COMMENT_ON_REVOKE"].ToString();
					xtlBP.AppendNode(sArray,null);

					sArray[0]="Project ID";
                    // Shows the value stored at the start, for example "P1,P2" when the BOM is
                    // linked to two orders.
                    sArray[1] = oDsBOMHdr.Tables[0].Rows[0]["ORDER_NO"].ToString();
					xtlBP.AppendNode(sArray,null);
				}
			}
			catch (Exception exp)
			{
                // The message is shown first, and logging sits in its own try so that a failure
                // while logging cannot escape this method.
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    this.oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
           }
			finally
			{
				sErr = null;
				sArray = null;
			}
		}

        

        /// <summary>
        /// Appends the distinct order numbers linked to iBomid onto sOrderNo, separated by commas,
        /// and returns 1 when no exception occurs or -1 when one does. sOrderNo is extended, not
        /// reset, so the caller passes an empty string. For example, rows "P1" and "P2" with an
        /// empty input give "P1,P2".
        /// </summary>
        private int Find_OrderNO(ref string sOrderNo,int iBomid,ref string sErrFind)
        {
            int iRetValue = -1;
            string sErrMsg = "";
            string[] sReqArr = new string[1];
            DataSet ds = null;




            // The single request entry joins the order master and line items on ORDER_ID and keeps
            // lines whose OBJECT_ID is the BOM id; DISTINCT lists an order only once even when
            // several of its lines match.
            sReqArr[0] = "*,"+"SELECT DISTINCT ORDER_NO FROM ORDER_MASTER OM, ORDER_LINE_ITEMS OL WHERE "
                + " OM.ORDER_ID = OL.ORDER_ID AND OL.OBJECT_ID = " + iBomid + " AND OBJECT_TYPE = " + 8;
            try
            {
                // The success result depends only on whether an exception occurs: 1 is returned
                // below whatever GetData reports, and when no rows come back sOrderNo is left
                // unchanged.
                iRetValue = this.oTools.GetData(this.oTools.Native, sReqArr, ref ds, ref sErrMsg);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The first value is assigned without a leading comma, and each later
                        // value is appended after one.
                        if (sOrderNo.Length > 0)
                            sOrderNo = sOrderNo + "," + dr["ORDER_NO"].ToString();
                        else
                            sOrderNo = dr["ORDER_NO"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                // The exception text goes back through sErrFind, which ShowBOMProperties throws
                // when the result is below 1.
                sErrFind = exp.Message;
                try
                {
                    this.oTools.ErrorLog(exp.ToString(), exp.Message, "Find_OrderNO", this.Name, "BOM");
                }
                catch
                {
                }
                return iRetValue;
            }
            iRetValue = 1;

            return iRetValue;

        }
		#region "Explorer"
		//----------
		private void ShowBOMExplorer()
		{
            // The cache code read below selects the explorer's constructor argument: -1 gives 0,
            // -2 gives 1, -3 gives 2, and any other code gives 1. Each branch passes the BOM id,
            // category, GenoKey and both datasets, then shows the explorer modally.
            int iBOMCacheCode = 0;
            string sCacheMsg = string.Empty;
			int iCached = -1;
            string sParentPartNumber = string.Empty;
            string sBOMUsage = string.Empty;
            bool ShowBOMNoteOnCache = true;
            BOMUtilities oBOMUtilities;

            try
            {
                oBOMUtilities = new BOMUtilities(ref this.oTools);
                iCached = oBOMUtilities.GetLastCachedBOMView(ref iBOMCacheCode, ref sCacheMsg);
                // Any result other than 1 throws with the cache message, so no explorer opens and
                // the catch shows and logs the text.
                if (iCached != 1)
                    throw (new Exception(sCacheMsg));

                if (this.oDsBOMHdr != null && this.oDsBOMHdr.Tables.Count > 0 && this.oDsBOMHdr.Tables[0].Rows.Count > 0)
                {
                    sParentPartNumber = this.oDsBOMHdr.Tables[0].Rows[0]["PART_NO"].ToString();
                    sBOMUsage = this.oDsBOMHdr.Tables[0].Rows[0]["BOM_USAGE"].ToString();
                }
                // For example, a cached code of -2 takes the second branch, which constructs the
                // explorer with argument 1.
                if (iBOMCacheCode == -1)
                {
                    frmBOMExplorerComprehensiveView frmPStructure  = new frmBOMExplorerComprehensiveView(0, ref oTools);
                    frmPStructure.iParentBOMId = this.BOM_ID;
                    frmPStructure.eBOMCategory =this.BOMCategory;
                    frmPStructure.iGenoKey = this.GenoKey;
                    frmPStructure.BOMParentdtl = this.oDsBOMHdr;
                    frmPStructure.BOMChildDtl = this.oDsBOMDtl;
                    frmPStructure.BringToFront();
                    frmPStructure.ShowDialog();
                    // When the explorer reports iBOMDeleted as 1 after closing, this form closes
                    // too.
                    if (frmPStructure.iBOMDeleted == 1)
                    {
                        this.Close();
                    }
                }
                else if (iBOMCacheCode == -2)
                {
                    frmBOMExplorerComprehensiveView frmPStructure = new frmBOMExplorerComprehensiveView(1, ref oTools);
                    frmPStructure.iParentBOMId = this.BOM_ID;
                    frmPStructure.eBOMCategory =this.BOMCategory;
                    frmPStructure.iGenoKey = this.GenoKey;
                    frmPStructure.BOMParentdtl = this.oDsBOMHdr;
                    frmPStructure.BOMChildDtl = this.oDsBOMDtl;
                    frmPStructure.BringToFront();
                    frmPStructure.ShowDialog();
                    if (frmPStructure.iBOMDeleted == 1)
                    {
                        this.Close();
                    }
                }
                else if (iBOMCacheCode == -3)
                {
                    frmBOMExplorerComprehensiveView frmPStructure = new frmBOMExplorerComprehensiveView(2, ref oTools);
                    frmPStructure.iParentBOMId = this.BOM_ID;
                    frmPStructure.eBOMCategory =this.BOMCategory;
                    frmPStructure.iGenoKey = this.GenoKey;
                    frmPStructure.BOMParentdtl = this.oDsBOMHdr;
                    frmPStructure.BOMChildDtl = this.oDsBOMDtl;
                    frmPStructure.BringToFront();
                    frmPStructure.ShowDialog();
                    if (frmPStructure.iBOMDeleted == 1)
                    {
                        this.Close();
                    }
                }
                else
                {
                    // In the fallback branch the explorer is constructed first but is shown only
                    // when ShowExistingForm("ProductStructure") returns below 1; otherwise nothing
                    // opens from this method.
                    frmBOMExplorerComprehensiveView frmPStructure = new frmBOMExplorerComprehensiveView(1, ref oTools); 
                    UIOperations oUIOps = new UIOperations();
                    if (oUIOps.ShowExistingForm("ProductStructure") < 1)
                    {
                        frmPStructure.iParentBOMId = this.BOM_ID;
                        frmPStructure.eBOMCategory =this.BOMCategory;
                        frmPStructure.iGenoKey = this.GenoKey;
                        frmPStructure.BOMParentdtl = this.oDsBOMHdr;
                        frmPStructure.BOMChildDtl = this.oDsBOMDtl;
                        frmPStructure.BringToFront();
                        frmPStructure.ShowDialog();
                        if (frmPStructure.iBOMDeleted == 1)
                        {
                            this.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
		}
		#endregion Explorer

		#region Fill Methods
		//----------------------------------------------------------
		private void FillBOMDetails(int iBOMid)
		{
			string sErrMsg = string.Empty;


			try
			{
				// Only a DS_RECORD_OK result binds the tree; any other result leaves xtlBOM
				// unchanged and shows no message.
				if (oCBOM.GetBOMDetails(iBOMid, ref oDsBOMDtl, true, ref sErrMsg) == CEnum.ReturnCodes.DS_RECORD_OK)
				{
					if (oDsBOMDtl != null && oDsBOMDtl.Tables.Count > 0)
					{
						// DOC_PIN is a computed column. HAS_DOC above 0 with IS_DESIGN_DRIVEN 1
						// gives 1; HAS_DOC 0 with 1 gives 0; HAS_DOC above 0 with 0 gives 2;
						// HAS_DOC 0 with 0 gives 3; any other combination, such as a null flag,
						// gives 4. The column's editor riicHasDoc defines items for values 0, 1
						// and 2.
						oDsBOMDtl.Tables[0].Columns.Add("DOC_PIN",typeof(int),"IIF((HAS_DOC>0 AND IS_DESIGN_DRIVEN=1),1,IIF((HAS_DOC=0 AND IS_DESIGN_DRIVEN=1) ,0,IIF((HAS_DOC>0 AND IS_DESIGN_DRIVEN=0),2,IIF((HAS_DOC=0 AND IS_DESIGN_DRIVEN=0),3,4))))"); 
						oDsBOMDtl.AcceptChanges(); 
						xtlBOM.ClearNodes();
						// Rows form a hierarchy through these fields: a row whose P_SL_No equals
						// another row's SL_No appears as that row's child.
						xtlBOM.KeyFieldName ="SL_No";
						xtlBOM.ParentFieldName ="P_SL_No";
						
						// The view sorts by ITEM_NO and then SUB_ITEM_NO, and ITEM_NO becomes the
						// length of SUB_ITEM_NO, so "1.2" sorts as 3. The filter then keeps only
						// rows whose SUB is null or 0.
						oDsBOMDtl.Tables[0].DefaultView.Sort = "ITEM_NO,SUB_ITEM_NO";
						oDsBOMDtl.Tables[0].Columns["ITEM_NO"].Expression = "Len(SUB_ITEM_NO)"; 
						oDsBOMDtl.Tables[0].DefaultView.RowFilter = "ISNULL(SUB,0) =0";
						xtlBOM.DataSource = oDsBOMDtl.Tables[0].DefaultView;
						// Selecting the first node, when one exists, gives the tree a current row
						// right after binding.
						if (this.xtlBOM.Nodes.FirstNode != null)
							this.xtlBOM.Nodes.FirstNode.Selected = true;
					}
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
			}
		}
		//----------------------------------------------------------
		private void FillBOMDocuments(int iBOMid)
		{
			string sErrMsg = string.Empty;
		
			try
			{
				if (oCBOM.GetBOMDocuments(iBOMid, ref oDsBomDocument, ref sErrMsg) == CEnum.ReturnCodes.DS_RECORD_OK)
				{
					if (oDsBomDocument != null && oDsBomDocument.Tables.Count > 0)
					{
						// A null RootValue makes rows whose parent field is null appear as
						// top-level document nodes.
						xtlDocs.RootValue = null;
						xtlDocs.DataSource = oDsBomDocument.Tables[0].DefaultView;
						if (this.xtlDocs.Nodes.FirstNode != null)
							this.xtlDocs.Nodes.FirstNode.Selected = true;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
			finally
			{
				sErrMsg = null;
			}
		}

		#endregion Fill Methods

		#region Tool Tip
		/// <summary>
		/// Each ImageComboBoxItem maps a cell value to an image index in the imlBOM list of a new
		/// frmBOMImages. For example, a riibomStatus value of 1 shows image 1, while a riicHasDoc
		/// value of 1 shows image 3. Each editor is registered in xtlBOM.RepositoryItems before
		/// SetCurrentViewLayout assigns it to a column.
		/// </summary>
		private void FillRespositoryItems()
		{
			try
			{
                
                frmBOMImages frmBOMImages = new frmBOMImages();

			  

				riibomStatus.SmallImages = frmBOMImages.imlBOM;

                // Items are added, not replaced, so every call to this method adds another set of
                // items to the same editors.
                riibomStatus.Items.AddRange(new object[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2)});

                this.xtlBOM.RepositoryItems.Add(this.riibomStatus);

                riibomCategory.SmallImages = frmBOMImages.imlBOM;
                riibomCategory.Items.AddRange(new object[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 9),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 10)});
                this.xtlBOM.RepositoryItems.Add(this.riibomCategory);

                riicitemIndicator.SmallImages = frmBOMImages.imlBOM;
                riicitemIndicator.Items.AddRange(new object[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 7),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 8)});
                this.xtlBOM.RepositoryItems.Add(this.riicitemIndicator);

                riicHasDoc.SmallImages =frmBOMImages.imlBOM;

                riicHasDoc.Items.AddRange(new object[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 5)});

                this.xtlBOM.RepositoryItems.Add(this.riicHasDoc);

                riiCanView.SmallImages = frmBOMImages.imlBOM;
				riiCanView.Items.AddRange(new object[] {
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 11)});
                this.xtlBOM.RepositoryItems.Add(this.riiCanView);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
			finally
			{
				// The layout runs in finally, so the column editors are assigned even when loading
				// the items failed part way.
				SetCurrentViewLayout();
			}
		}

		/// <summary>
		/// Assigns header images from another frmBOMImages instance and binds each editor to its
		/// column by field name. DOC_PIN exists only after FillBOMDetails has added it. Any
		/// exception ends the method silently, leaving the columns that follow without editors.
		/// </summary>
		private void SetCurrentViewLayout()
		{
			try
			{
				frmBOMImages oFrm = new frmBOMImages();

                // The tree is made visible and refreshed before the column lookups, so they run
                // against the bound columns.
                this.xtlBOM.Visible = true;
                this.Refresh();
                this.xtlBOM.Refresh();
                this.xtlBOM.ColumnsImageList = oFrm.imlBOM;
                this.xtlBOM.Columns["BOM_STATUS"].ColumnEdit = riibomStatus;
                this.xtlBOM.Columns["BOM_CATEGORY_ID"].ColumnEdit = riibomCategory;
                this.xtlBOM.Columns["ITEM_INDICATOR"].ColumnEdit = riicitemIndicator;
                this.xtlBOM.Columns["DOC_PIN"].ColumnEdit = riicHasDoc;
                this.xtlBOM.Columns["CAN_VIEW"].ColumnEdit = riiCanView;

			}
			catch 
			{
                
			}
			finally
			{}
		}

		#endregion Tool Tip

        /// <summary>
        /// Opens the part window modally, centred and kept out of the taskbar, titled with the part
        /// number, so "1234" gives "Part-1234".
        /// </summary>
        private void ShowPartDetails(string sPartNo, int iPartID)
        {
            frmPartDetails frm = new frmPartDetails(iPartID, ref  this.oTools);
            frm.Text = "Part-" + sPartNo;
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowInTaskbar = false;
            frm.ShowDialog();
        }
        #region BulkCopy
        private void BulkCopy()
        {
            int iReturn = -1;
            string errMsg = "";
            string msg = "";
            string sErrMsg = "";
            DataSet oDSDOcs = new DataSet();
            DataSet oDSNotCopies = new DataSet();

            ArrayList arrIDOCId = new ArrayList();
            // The status text and wait cursor are set before the try, and the finally block resets
            // both on every path, including the early returns.
            oTools.Msg("Initialising");
            Cursor.Current = Cursors.WaitCursor;
            DataRow[] drs = null;

            try
            {
                // An empty document tree returns without a message, while nodes with no selection
                // show a prompt instead.
                if (this.xtlDocs.Nodes.Count == 0)
                    return;

                if (this.xtlDocs.Selection.Count == 0)
                {
                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_2829"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode oNode in this.xtlDocs.Selection)
                {
                    arrIDOCId.Capacity = arrIDOCId.Capacity + 1;
                    // Each selected node contributes its IDOC_ID as a string, and this list is the
                    // only input passed to Copy_Bulk.
                    arrIDOCId.Add(oNode["IDOC_ID"].ToString());
                }
                DocumentTools oDocumentTools = new DocumentTools(ref oTools);
                // Copy_Bulk fills oDSDOcs with one result row per document; any return other than
                // 1 shows errMsg and stops here.
                iReturn = oDocumentTools.Copy_Bulk(arrIDOCId, ref sErrMsg, ref oDSDOcs, ref errMsg);

                if (iReturn != 1)
                {
                    MessageBox.Show(errMsg, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (oDSDOcs != null && oDSDOcs.Tables.Count > 0 && oDSDOcs.Tables[0].Rows.Count > 0)
                {
                    // A row counts as not copied when IS_COPIED is null or any value other than 1,
                    // so values 1, 0 and null select the 0 and null rows.
                    drs = oDSDOcs.Tables[0].Select("IS_COPIED IS NULL OR IS_COPIED <> 1");
                    if (drs.Length != 0)
                    {
                        // Clone copies only the schema, and Merge then adds just the rows that
                        // were not copied, keeping the full result set apart.
                        oDSNotCopies = oDSDOcs.Clone();
                        oDSNotCopies.Merge(drs);
                        oDSNotCopies.AcceptChanges();

                        msg = "Some of selected documents are not copied due to lack of permission.  Do you want to see the details?";

                        // The second button, No, is the default, so pressing Enter skips the
                        // details.
                        if (MessageBox.Show(this.oTools.GetMessage(msg, 713023), this.oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            msg = "Some of selected documents are not copied due to lack of permission" + "\r\n" + "Details of the documents, which are not copied is given below" + "\r\n" + "Please have a note that permission are granted based on Document genealogy";
                            // Internal columns are dropped and the rest are renamed to the headers
                            // shown in the grid; IDOC_ID is kept because it becomes the primary
                            // key and the key field passed to frmHelpGrid.
                            oDSNotCopies.Tables[0].Columns.Remove("IS_COPIED");
                            oDSNotCopies.Tables[0].Columns.Remove("TARGET_PATH");

                            oDSNotCopies.Tables[0].Columns.Remove("GENO_KEY");
                            oDSNotCopies.Tables[0].Columns["DOC_NO"].ColumnName = "Document No.";
                            oDSNotCopies.Tables[0].Columns["DOC_DESCRIPTION"].ColumnName = "Document Desc.";
                            oDSNotCopies.Tables[0].Columns["ORIGINAL_F_NAME"].ColumnName = "File Name";
                            oDSNotCopies.Tables[0].Columns["GENEALOGY_STRING"].ColumnName = "Document Genealogy";
                            oDSNotCopies.AcceptChanges();

                            oDSNotCopies.Tables[0].PrimaryKey = new DataColumn[] { oDSNotCopies.Tables[0].Columns["IDOC_ID"] };
                            oDSDOcs.AcceptChanges();

                            frmHelpGrid frm = new frmHelpGrid(this.oTools.GetMessage(msg, 713033), oDSNotCopies, "IDOC_ID");
                            frm.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    this.oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "BOM");
                }
                catch
                {
                }
            }
            finally
            {
                // Calling Msg with no argument clears the status text that was set to
                // "Initialising" at the start.
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion BulkCopy

		#region Navbar

		/// <summary>
		/// Clicking the navigation link opens the explorer for the BOM shown in this form.
		/// </summary>
		private void nbiView_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			this.ShowBOMExplorer();
		}

	#endregion
    }
}
