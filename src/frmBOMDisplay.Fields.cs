/*
 * Builds the table of BOM search criteria that the grid shows, seeds some of its values from form
 * state and binds it to the grid. AddFields replaces oDsLocal with a new DataSet holding one
 * three-column table and adds one row per criterion in a fixed order. It then makes a series of
 * passes that find rows by their FIELD key and fill VALUE from form fields such as sPlantCode,
 * sGenealogyString, sBomStatus, sPartNo and sPersonalFolderName, locking some editors as it goes.
 * Those form fields must be set before the call, and each call throws away whatever the table held
 * before.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

namespace BOM
{
    public partial class frmBOMDisplay : System.Windows.Forms.Form
    {
        #region Common Functions
        /// <summary>
        /// Rebuilds the criteria table from scratch on every call, so values typed into the grid
        /// earlier are lost, and rows appear in the grid in the order they are added here.
        /// </summary>
        private void AddFields()
        {
            oDsLocal = null;
            oDsLocal = new DataSet();
            oDsLocal.Tables.Add();

            // The columns have no type, so they hold strings: NAME is the label shown, FIELD is
            // the key the later passes match on, and VALUE starts as DBNull until a pass fills it.
            oDsLocal.Tables[0].Columns.Add("NAME");
            oDsLocal.Tables[0].Columns.Add("FIELD");
            oDsLocal.Tables[0].Columns.Add("VALUE");
            // AcceptChanges after each add marks the rows Unchanged, so any VALUE set later in
            // this method leaves that row in the Modified state.
            oDsLocal.AcceptChanges();

            DataRow dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Part Number";
            dr["FIELD"] = "PART_NO";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Part Description";
            dr["FIELD"] = "PART_DESC";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Part Genealogy";
            dr["FIELD"] = "GENO_KEY";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Smart Folders";
            dr["FIELD"] = "PERSONAL_FOLDERS";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Part Status";
            dr["FIELD"] = "PART_STATUS";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Plant Code";
            dr["FIELD"] = "PLANT_CODE";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "BOM Category";
            dr["FIELD"] = "BOM_CATEGORY";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "BOM Usage";
            dr["FIELD"] = "BOM_USAGE";

            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "BOM Group";
            dr["FIELD"] = "BOM_GROUP";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();
                        
            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "BOM Type";
            // The label and the key differ here ("BOM Type" against IS_VARIANT, and "BOM Type
            // Number" against BOM_ALT below), and only the key is used for matching.
            dr["FIELD"] = "IS_VARIANT";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "BOM Type Number";
            dr["FIELD"] = "BOM_ALT";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "BOM Revision";
            dr["FIELD"] = "EXTERNAL_REV_NO";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();                       

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "BOM Status";
            dr["FIELD"] = "BOM_STATUS";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Created By";
            dr["FIELD"] = "CREATED_BY";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Created From";
            dr["FIELD"] = "CREATED_FROM";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Created To";
            dr["FIELD"] = "CREATED_TO";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            // The three "Completed" labels are keyed to the APPROVED_* fields.
            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Completed By";
            dr["FIELD"] = "APPROVED_BY";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Completed From";
            dr["FIELD"] = "APPROVED_FROM";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Completed To";
            dr["FIELD"] = "APPROVED_TO";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Released By";
            dr["FIELD"] = "RELEASED_BY";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Released From";
            dr["FIELD"] = "RELEASED_FROM";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Released To";
            dr["FIELD"] = "RELEASED_TO";
            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();

            dr["NAME"] = "Remarks";
            dr["FIELD"] = "REMARKS";

            oDsLocal.Tables[0].Rows.Add(dr);
            oDsLocal.AcceptChanges();

            dr = oDsLocal.Tables[0].NewRow();
            dr["NAME"] = "Project ID";
            dr["FIELD"] = "ORDER_NO";
            oDsLocal.Tables[0].Rows.Add(dr);

            oDsLocal.AcceptChanges();

            // The plant code is only filled in when the plant dataset has at least one row; if no
            // row has a matching PLANT_ID, sPlantCode keeps the value it already had.
            if (oDsPlants != null && oDsPlants.Tables.Count > 0 && oDsPlants.Tables[0].Rows.Count > 0)
            {
                // The filter is built by joining strings, so a plant id of 3 gives the expression
                // "PLANT_ID = 3".
                DataRow[] drPlant = oDsPlants.Tables[0].Select("PLANT_ID = " + oTools.miPlantID);
                if (drPlant.Length > 0)
                {
                    sPlantCode = drPlant[0]["PLANT_CODE"].ToString();
                }

                foreach (DataRow drVal in oDsLocal.Tables[0].Rows)
                {
                    if (drVal["FIELD"].ToString().Trim().Equals("PLANT_CODE"))
                        drVal["VALUE"] = sPlantCode;
                }
            }

            // This only ever sets ReadOnly to true; when plant changes are allowed, the editor
            // keeps whatever setting it already had.
            if (this.CanChangePlant == Shared.Enumerators.CanChangePlant.NO)
            {
                RICOPlant.ReadOnly = true;
            }

            // For any category other than BOM_LIST, a value is chosen. If the call did not come
            // from the search button, MATERIAL_BOM gives "Material BOM", every other category
            // gives "Standard BOM", and the editor is locked. If it came from the search button,
            // sBOMCategory is copied in and the editor is not locked here.
            if(this.eBOMCategory != WBizLogics.CEnum.BOMCategory.BOM_LIST)
            {
                foreach (DataRow dry in oDsLocal.Tables[0].Rows)
                {
                    if (dry["FIELD"].ToString().Trim().Equals("BOM_CATEGORY"))
                    {
                        if (!bIsFromSearchButtonClick)
                        {
                            if (eBOMCategory == WBizLogics.CEnum.BOMCategory.MATERIAL_BOM)
                                dry["VALUE"] = "Material BOM";
                            else
                                dry["VALUE"] = "Standard BOM";

                            RICOBOMCategory.ReadOnly = true;
                        }
                        else
                        {
                            dry["VALUE"] = sBOMCategory;
                        }
                    }
                }
            }


            // The Length checks need these strings to be non-null; an empty string leaves VALUE as
            // DBNull.
            if (sGenealogyString.Length > 0)
            {
                foreach (DataRow dry in oDsLocal.Tables[0].Rows)
                {
                    if (dry["FIELD"].ToString().Trim().Equals("GENO_KEY"))
                        dry["VALUE"] = sGenealogyString;
                }
            }

            if (sBomStatus.Length > 0)
            {
                foreach (DataRow dry in oDsLocal.Tables[0].Rows)
                {
                    if (dry["FIELD"].ToString().Trim().Equals("BOM_STATUS"))
                        dry["VALUE"] = sBomStatus;

                    // This runs once for each row rather than only on the status row, but the
                    // effect is the same: the status editor is locked whenever sBomStatus is not
                    // empty.
                    RICOBOMStatus.ReadOnly = true;
                }
            }

            if (sPartNo.Length > 0)
            {
                foreach (DataRow dry in oDsLocal.Tables[0].Rows)
                {
                    if (dry["FIELD"].ToString().Trim().Equals("PART_NO"))
                        dry["VALUE"] = sPartNo;
                }
            }

            // This pass runs after the sBomStatus pass, so for "CR" or "CN" the status reads
            // "Released" whatever sBomStatus held. Select returns every row with that key, and
            // this table has exactly one.
            if (sCallingForm == "CR" || sCallingForm == "CN")
            {
                DataRow[] drBOMStatus = oDsLocal.Tables[0].Select("FIELD = 'BOM_STATUS'");
                for (int i = 0; i < drBOMStatus.Length; i++)
                {
                    drBOMStatus[i]["VALUE"] = "Released";
                }
            }

            // The folder value is only set when the form was opened from a personal folder;
            // otherwise that row keeps DBNull.
            if (bIsFromPersonalFolder)
            {
                foreach (DataRow dry in oDsLocal.Tables[0].Rows)
                    if (dry["FIELD"].ToString().Trim().Equals("PERSONAL_FOLDERS"))
                    {
                        dry["VALUE"] = sPersonalFolderName;
                    }
            }

            // The grid is bound to the table's DefaultView rather than to the table, so any
            // sorting or filtering set on that view carries through to what the grid shows.
            grdBOM.MainView = gridView1;
            grdBOM.DataSource = oDsLocal.Tables[0].DefaultView;
        }

        #endregion

    }
}
