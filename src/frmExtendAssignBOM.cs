/*
 * Shows, for one BOM id, two plant lists bound from the shared oDsPlantDetails DataSet and lets
 * the user remove a plant from the first list or extend the BOM using the second. Load, Remove and
 * Extend all follow the same path: call CBom, and on a status of 1 reload the plant details with
 * GetBOMPlantDetails and rebind both grids through FillPlants. Table 0 feeds the grid Remove reads
 * from and supplies the part number; table 1 feeds the grid whose SELECTED check column the
 * select-all box sets. The handlers rely on oTools and iBOMId, which only the two-argument
 * constructor sets.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shared;
using DevExpress.XtraEditors.Repository;
using WBizLogics;
using Microsoft.CSharp;
namespace BOM
{
    public partial class frmExtendAssignBOM : Form
    {
        /// <summary>
        /// Supplies the application name, message text and error logging used by every handler.
        /// </summary>
        private Tools oTools;
        /// <summary>
        /// Filled by the CBom calls through ref and thrown as the exception message when a call
        /// returns a negative status.
        /// </summary>
        string sErr = null;
        /// <summary>
        /// Status of the last call: below 0 is an error, 1 is success, and any other value skips
        /// the reload and leaves the grids as they are.
        /// </summary>
        int iRet = -1;
        /// <summary>
        /// Holds the result of GetBOMPlantDetails and is replaced by each reload.
        /// </summary>
        private DataSet oDsPlantDetails;
        private int iBOMId;
        public frmExtendAssignBOM()
        {
            InitializeComponent();
        }
        public frmExtendAssignBOM(ref Tools roTools, int riBOMId)
        {
            InitializeComponent();
            this.oTools = roTools;
            this.iBOMId = riBOMId;
        }
        /// <summary>
        /// Returns 1 after binding, or -1 after logging an exception; rsErr is never written here,
        /// so callers get no error text from it.
        /// </summary>
        private int FillPlants(ref DataSet roDsPlantDetails, ref String rsErr)
        {
            String Method = "";
            int iRetVal = -1;
            try
            {
                // Both grids are unbound first, so a table with no rows leaves its grid empty
                // rather than showing the previous rows.
                grdAvailablePlants.DataSource = null;
                grdNonAvailablePlants.DataSource = null;
                if (roDsPlantDetails!= null &&  roDsPlantDetails.Tables.Count>0 && roDsPlantDetails.Tables[0].Rows.Count > 0)
                {
                    // Every row of table 0 is taken to carry the same PART_NO, so the first row's
                    // value is shown.
                    txtPartNo.Text = roDsPlantDetails.Tables[0].Rows[0]["PART_NO"].ToString();
                    grdAvailablePlants.DataSource = null;
                    grdAvailablePlants.DataSource = roDsPlantDetails.Tables[0].DefaultView;
                }
                if (roDsPlantDetails != null && roDsPlantDetails.Tables.Count > 0 && roDsPlantDetails.Tables[1].Rows.Count > 0)
                {
                    grdNonAvailablePlants.DataSource = null;
                    grdNonAvailablePlants.DataSource = roDsPlantDetails.Tables[1].DefaultView;
                }
            }
            catch (Exception err)
            {
                iRetVal = -1;
                try
                {
                    this.oTools.ErrorLog(err.ToString(), err.Message, "", this.Name.ToString(), "BOM");
                }
                catch { }
                return iRetVal;
            }
            iRetVal = 1;
            return iRetVal;
        }
        /// <summary>
        /// Writes 1 or 0 into SELECTED on every row of table 1, matching riCheckEdit1's checked and
        /// unchecked values; for example, checking the box with three rows sets all three to 1.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (oDsPlantDetails != null && oDsPlantDetails.Tables.Count > 1 && oDsPlantDetails.Tables[1].Rows.Count > 0)
            {
                foreach (DataRow dr in oDsPlantDetails.Tables[1].Rows)
                {
                    if (chkSelectAll.Checked)
                    {
                        dr["SELECTED"] = 1;
                    }
                    else
                    {
                        dr["SELECTED"] = 0;
                    }
                }
                // Commits the flag changes, so the rows show as unchanged rather than modified
                // afterwards.
                oDsPlantDetails.AcceptChanges();
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // to remove existing records from the database
            sErr = string.Empty;
            try
            {
                DataRow[] aoDataRow = new DataRow[1];
                // Only the first selected row is removed; with no selection the array index fails
                // and the catch below shows the error.
                aoDataRow[0] = this.gridView12.GetDataRow(gridView12.GetSelectedRows()[0]);
                int iPlantId = Convert.ToInt32(aoDataRow[0]["PLANT_ID"].ToString());
                // A plant id below 1 gets a warning and the delete is not attempted.
                if (iPlantId < 1)
                {
                    MessageBox.Show(this.oTools.GetMessage(WMsg.MsgManager.GetMessage("M_2782"), (int)MessageCodes.MsgCodes.Information, false), this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                CBom oBOMSetup = new CBom();
                iRet = oBOMSetup.DeleteBOMFromPlant(this.iBOMId, iPlantId, ref sErr);
                if (iRet < 0)
                    throw new Exception(sErr);
                else if (iRet == 1)
                {
                    iRet = oBOMSetup.GetBOMPlantDetails(this.iBOMId, ref oDsPlantDetails, ref sErr);
                    if (iRet < 0)
                        throw new Exception(sErr);
                    else if (iRet == 1)
                    {
                        iRet = FillPlants(ref oDsPlantDetails, ref sErr);
                    }
                }
             }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    oTools.ErrorLog(error.ToString(), error.Message, "", this.Name.ToString(), "BOM");
                }
                catch { }
            }
            // sErr is emptied above, so this box shows only a message left by this removal.
            if (sErr != string.Empty)
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
          
        }

        private void btnExtend_Click(object sender, EventArgs e)
        {
            try
            {
                CBom oBOMSetup = new CBom();
                // Sends the whole DataSet, including the SELECTED flags set in the grid or by
                // chkSelectAll, with 0 as the third argument.
                iRet = oBOMSetup.ExtendAssignBOMToPlants(this.iBOMId, ref oDsPlantDetails, 0, ref sErr);
                if (iRet < 0)
                    throw new Exception(sErr);
                else if(iRet == 1)
                {
                    iRet = oBOMSetup.GetBOMPlantDetails(this.iBOMId, ref oDsPlantDetails, ref sErr);
                    if (iRet < 0)
                        throw new Exception(sErr);
                    else if (iRet == 1)
                    {
                        iRet = FillPlants(ref oDsPlantDetails, ref sErr);
                    }
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    oTools.ErrorLog(error.ToString(), error.Message, "", this.Name.ToString(), "BOM");
                }
                catch { }
            }
        }

        private void frmExtendAssignBOM_Load(object sender, EventArgs e)
        {
            try
            {
                CBom oBOMSetup = new CBom();
                iRet = oBOMSetup.GetBOMPlantDetails(this.iBOMId, ref oDsPlantDetails, ref sErr);
                if (iRet < 0)
                    throw new Exception(sErr);
                else if (iRet == 1)
                {
                    iRet = FillPlants(ref oDsPlantDetails, ref sErr);
                }
              
            }
            catch (Exception error)
            {
                // Load errors are shown with the Information icon, unlike the Error icon in the
                // button handlers.
                MessageBox.Show(error.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(error.ToString(), error.Message, "", this.Name.ToString(), "BOM");
                }
                catch { }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void btnAssign_Click(object sender, EventArgs e)
        {
            // Assign only shows a fixed message and changes no data.
            MessageBox.Show(WMsg.MsgManager.GetMessage("M_4141"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


    }
}
