/*
 * Builds the bill-of-materials data for one model and turns it into a parent/child tree.
 * BuildingBomBodyTree asks BuildingBom for the flat node list and the BomParameter table, then
 * fills in quantities and weights. It also mirrors chosen values into user-named columns, copies
 * parent fields down to children and can drop assembly rows. Rows are addressed by node ID, so
 * every step that uses Rows[ID] must run before rows are removed. getTree turns the flat list into
 * the returned tree. OpenSwFile opens a model silently in SolidWorks and reports files saved by a
 * newer SolidWorks release.
 */
using Bom.Model;
using Bom.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using MD_SW_ConnectSW;
using Smart3dStyles.Dialog;


namespace Bom.Controller
{
    class BulidingBomData
    {
        /// <summary>
        /// Passed on to BuildingBom and appended to the "ErrorMsg" messenger token, so error
        /// messages reach the listener for this model.
        /// </summary>
        public int CurrentID;//标定为第几个模型

        internal List<BomBodyModel> BuildingBomBodyTree(ref DataTable BomParameter, BothWayBindViewModel bothWayBindView)
        {
            // Makes sure a Temp folder exists under the application base directory before BOM
            // generation starts.
            string tempFilePath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Temp";
            if (!Directory.Exists(tempFilePath))
            {
                Directory.CreateDirectory(tempFilePath);
            }
            BuildingBom Bom = new BuildingBom();
            // BuildingBom must get the same model index before GetBom runs.
            Bom.CurrentID = CurrentID;
            // Fills BomParameter by reference and returns the flat node list; each node's ID
            // doubles as its row index in BomParameter.
            var ts = Bom.GetBom(0, null, null, ref BomParameter, bothWayBindView, 0);//生成BOM数据和树
            if (BomParameter == null || BomParameter.Columns.Count == 0)
            {
                return null;
            }
            // The progress window is closed only after GetBom has produced data; the empty-table
            // return above leaves it open.
            if (Bom.progressbarControl != null)
            {//关闭单次BOM进度窗口
                Bom.progressbarControl.Close();
            }
            if (ts == null)//没有零件时
            {
                return null;
            }
            //遍历每个模型并更新数量小计
            foreach (var v in ts)
            {
                // Each child's subtotal is set from its parent's current subtotal, so a parent's
                // subtotal must already be final when it is visited. This holds when ts lists
                // parents before children. Example: a parent subtotal of 2 and a child per-level
                // quantity of 3 give a child subtotal of 6.
                foreach (var item in ts.FindAll(p => { return p.ID != p.ParentsID && p.ParentsID == v.ID; }))
                {
                    BomParameter.Rows[item.ID]["$数量小计"] = (int)BomParameter.Rows[v.ID]["$数量小计"] * (int)BomParameter.Rows[item.ID]["$本级别数量"];
                }
            }
            DataView view = new DataView(BomParameter);
            // Gets one row per distinct file name, so a part used in several places is summed once
            // across all of its rows.
            DataTable dtdistinct = view.ToTable(true, new string[] { "$文件名" });
            bool ismass = BomParameter.Columns.Contains("$总重");
            //动态加总数量
            foreach (DataRow drdistinct in dtdistinct.Rows)
            {
                // Single quotes are doubled so the file name can sit inside the quoted Select
                // filter.
                DataRow[] dr = BomParameter.Select("[$文件名]='" + drdistinct[0].ToString().Replace("'", "''") + "'");

                int allvalue = 0;
                foreach (DataRow drone in dr)
                {
                    // Example: the same part under two subassemblies with subtotals 6 and 4 gives
                    // a total of 10, written to both rows.
                    allvalue = allvalue + (int)drone["$数量小计"];
                }
                foreach (DataRow drone in dr)
                {
                    if (ismass == true && !string.IsNullOrEmpty(drone["$单重"].ToString()))
                    {
                        // Total weight is worked out per row, from that row's own subtotal times
                        // the piece weight, not from the summed total.
                        drone["$总重"] = (int)drone["$数量小计"] * (double)drone["$单重"];
                    }
                    drone["$总数量"] = allvalue;
                }
            }

            // Mirrors total weight into the column the user chose, unless the chosen name is the
            // built-in "$总重" itself.
            if (ismass == true && !bothWayBindView.CalculateTotalWeight.TotalWeightContent.Equals("$总重"))
            {
                // Full-width parentheses are turned into ASCII ones first, so "（配置）" and "(配置)"
                // both count as the same suffix.
                if (bothWayBindView.CalculateTotalWeight.TotalWeightContent.Replace("（", "(").Replace("）", ")").EndsWith("(自定义)")
                    || bothWayBindView.CalculateTotalWeight.TotalWeightContent.Replace("（", "(").Replace("）", ")").EndsWith("(配置)"))
                {
                    if (!BomParameter.Columns.Contains(bothWayBindView.CalculateTotalWeight.TotalWeightContent.Replace("（", "(").Replace("）", ")")))
                    {
                        if (bothWayBindView.CalculateTotalWeight.TotalWeightContent.Replace("（", "(").Replace("）", ")").EndsWith("(自定义)"))
                        {
                            // Drops the 5-character "(自定义)" suffix, which may use full-width
                            // parentheses, and adds it back in ASCII form. The new column name
                            // then matches the normalized name used when rows are written.
                            BomParameter.Columns.Add(bothWayBindView.CalculateTotalWeight.TotalWeightContent.Substring(0, bothWayBindView.CalculateTotalWeight.TotalWeightContent.Length - 5) + "(自定义)", typeof(System.Double));
                        }
                        else
                        {
                            // The same for the 4-character "(配置)" suffix.
                            BomParameter.Columns.Add(bothWayBindView.CalculateTotalWeight.TotalWeightContent.Substring(0, bothWayBindView.CalculateTotalWeight.TotalWeightContent.Length - 4) + "(配置)", typeof(System.Double));
                        }
                    }
                    foreach (DataRow ty in BomParameter.Rows)
                    {
                        ty[bothWayBindView.CalculateTotalWeight.TotalWeightContent.Replace("（", "(").Replace("）", ")")] = string.IsNullOrEmpty(ty["$总重"].ToString()) ? (object)DBNull.Value : ty["$总重"].ToString();
                    }
                }
                else
                {
                    // A name without either suffix is treated as a configuration property, so
                    // "(配置)" is appended.
                    if (!BomParameter.Columns.Contains(bothWayBindView.CalculateTotalWeight.TotalWeightContent + "(配置)"))
                    {
                        BomParameter.Columns.Add(bothWayBindView.CalculateTotalWeight.TotalWeightContent + "(配置)", typeof(System.Double));
                    }
                    foreach (DataRow ty in BomParameter.Rows)
                    {
                        // Empty weights become DBNull rather than 0, so parts without a weight
                        // stay blank.
                        ty[bothWayBindView.CalculateTotalWeight.TotalWeightContent + "(配置)"] = string.IsNullOrEmpty(ty["$总重"].ToString()) ? (object)DBNull.Value : double.Parse(ty["$总重"].ToString());
                    }
                }
            }
            #region 单重
            // Piece weight follows the same mirroring rules as total weight. It is skipped when
            // the table has no "$单重" column.
            if (BomParameter.Columns.Contains("$单重") && !bothWayBindView.CalculateTotalWeight.PieceWeightContent.Equals("$单重"))
            {
                if (bothWayBindView.CalculateTotalWeight.PieceWeightContent.Replace("（", "(").Replace("）", ")").EndsWith("(自定义)") 
                    || bothWayBindView.CalculateTotalWeight.PieceWeightContent.Replace("（", "(").Replace("）", ")").EndsWith("(配置)"))
                {
                    if (!BomParameter.Columns.Contains(bothWayBindView.CalculateTotalWeight.PieceWeightContent.Replace("（", "(").Replace("）", ")")))
                    {
                        if (bothWayBindView.CalculateTotalWeight.PieceWeightContent.Replace("（", "(").Replace("）", ")").EndsWith("(自定义)"))
                        {
                            BomParameter.Columns.Add(bothWayBindView.CalculateTotalWeight.PieceWeightContent.Substring(0, bothWayBindView.CalculateTotalWeight.PieceWeightContent.Length - 5) + "(自定义)", typeof(System.Double));
                        }
                        else
                        {
                            BomParameter.Columns.Add(bothWayBindView.CalculateTotalWeight.PieceWeightContent.Substring(0, bothWayBindView.CalculateTotalWeight.PieceWeightContent.Length - 4) + "(配置)", typeof(System.Double));
                        }
                    }
                    foreach (DataRow ty in BomParameter.Rows)
                    {
                        ty[bothWayBindView.CalculateTotalWeight.PieceWeightContent.Replace("（", "(").Replace("）", ")")] = string.IsNullOrEmpty(ty["$单重"].ToString()) ? (object)DBNull.Value : ty["$单重"].ToString();
                    }
                }
                else
                {
                    if (!BomParameter.Columns.Contains(bothWayBindView.CalculateTotalWeight.PieceWeightContent + "(配置)"))
                    {
                        BomParameter.Columns.Add(bothWayBindView.CalculateTotalWeight.PieceWeightContent + "(配置)", typeof(System.Double));
                    }
                    foreach (DataRow ty in BomParameter.Rows)
                    {
                        ty[bothWayBindView.CalculateTotalWeight.PieceWeightContent + "(配置)"] = string.IsNullOrEmpty(ty["$单重"].ToString()) ? (object)DBNull.Value : double.Parse(ty["$单重"].ToString());
                    }
                }
            }
            // Quantity is mirrored from the per-row subtotal "$数量小计", not from the summed "$总数量".
            // Unlike the weights, it has no empty-value check.
            if (!bothWayBindView.CalculateTotalWeight.QuantityContent.Equals("$数量"))
            {
                if (bothWayBindView.CalculateTotalWeight.QuantityContent.Replace("（", "(").Replace("）", ")").EndsWith("(自定义)") 
                    || bothWayBindView.CalculateTotalWeight.QuantityContent.Replace("（", "(").Replace("）", ")").EndsWith("(配置)"))
                {
                    if (!BomParameter.Columns.Contains(bothWayBindView.CalculateTotalWeight.QuantityContent.Replace("（", "(").Replace("）", ")")))
                    {
                        if (bothWayBindView.CalculateTotalWeight.QuantityContent.Replace("（", "(").Replace("）", ")").EndsWith("(自定义)"))
                        {
                            BomParameter.Columns.Add(bothWayBindView.CalculateTotalWeight.QuantityContent.Substring(0, bothWayBindView.CalculateTotalWeight.QuantityContent.Length - 5) + "(自定义)", typeof(System.Double));
                        }
                        else
                        {
                            BomParameter.Columns.Add(bothWayBindView.CalculateTotalWeight.QuantityContent.Substring(0, bothWayBindView.CalculateTotalWeight.QuantityContent.Length - 4) + "(配置)", typeof(System.Double));
                        }
                    }
                    foreach (DataRow ty in BomParameter.Rows)
                    {
                        ty[bothWayBindView.CalculateTotalWeight.QuantityContent.Replace("（", "(").Replace("）", ")")] = double.Parse(ty["$数量小计"].ToString());
                    }
                }
                else
                {
                    if (!BomParameter.Columns.Contains(bothWayBindView.CalculateTotalWeight.QuantityContent + "(配置)"))
                    {
                        BomParameter.Columns.Add(bothWayBindView.CalculateTotalWeight.QuantityContent + "(配置)", typeof(System.Double));
                    }
                    foreach (DataRow ty in BomParameter.Rows)
                    {
                        ty[bothWayBindView.CalculateTotalWeight.QuantityContent + "(配置)"] = double.Parse(ty["$数量小计"].ToString());
                    }
                }
            }
            #endregion
            List<string> ColumnNames = new List<string>();
            foreach (DataColumn item in BomParameter.Columns)
            {
                // Picks columns named "Parent" plus the name of another existing column; the 6
                // characters of "Parent" are stripped to find the source column. Example:
                // "ParentMaterial" is filled from "Material".
                if (item.ColumnName.StartsWith("Parent") && BomParameter.Columns.Contains(item.ColumnName.Substring(6, item.ColumnName.Length - 6)))
                {
                    ColumnNames.Add(item.ColumnName);
                }
            }
            if (ColumnNames.Count > 0)
            {
                foreach (var item in ts)
                {
                    //遍历子零件
                    foreach (var v in ts.FindAll(p => { return p.ParentsID == item.ID; }))
                    {
                        //把父零件字段写入子零件
                        foreach (var vtag in ColumnNames)
                        {
                            // Each direct child gets the parent row's source value as text in its
                            // Parent column, using IDs as row indexes.
                            BomParameter.Rows[v.ID][vtag] = BomParameter.Rows[item.ID][vtag.Substring(6, vtag.Length - 6)].ToString();
                        }
                    }
                }
            }

            // The tree is built from ts, not from the table, so removing assembly rows below does
            // not change it.
            List<BomBodyModel> treeTs = getTree(-1, ts);
            //是否只显示零件
            if (bothWayBindView.BomConfigs[0].IsCheck)
            {
                // Goes backwards so that removing a row does not shift the rows still to be
                // checked.
                for (int tyi = BomParameter.Rows.Count - 1; tyi >= 0; tyi--)
                {
                    if (BomParameter.Rows[tyi]["$模型类型"].ToString().Equals("装配体"))
                    {
                        BomParameter.Rows.RemoveAt(tyi);
                    }
                }
                for (int tyj = 0; tyj < BomParameter.Rows.Count; tyj++)
                {
                    // After removal, sort numbers are made consecutive again, starting at 1.
                    BomParameter.Rows[tyj]["$排序号"] = tyj + 1;
                }
            }
            return treeTs;
        }

        //根据子父零件关联集合建立树
        //递归算法建立树形数据结构
        internal List<BomBodyModel> getTree(int parentId, List<BomBodyModel> nodes)
        {
            List<BomBodyModel> treeTs;
            // -1 selects the root, which is the node with ID 0. Any other value selects the direct
            // children of that ID, skipping a node that lists itself as its own parent.
            if (parentId == -1)
            {
                treeTs = nodes.Where(x => x.ID == 0).ToList();
            }
            else
            {
                treeTs = nodes.Where(x => x.ParentsID == parentId && x.ParentsID != x.ID).ToList();
            }
            // Nodes whose parent is the current parentId are left out of the list passed down the
            // recursion.
            var parents = nodes.Where(x => x.ParentsID != parentId).ToList();
            foreach (var item in treeTs)
            {
                item.Children = getTree(item.ID, parents);
            }
            return treeTs;
        }

        internal void OpenSwFile(string filePath)
        {
            SldWorks sldWorks;
            try
            {
                // Getting the shared SolidWorks connection may throw; the message goes to this
                // model's error listener and nothing is opened.
                sldWorks = ConnectSW.iSwApp;
            }
            catch (Exception ex)
            {
                Messenger.Default.Send(ex.Message, "ErrorMsg" + CurrentID.ToString());
                return;
            }
            if (sldWorks == null)
            {
                return;
            }
            int Error = 0;
            int Warning = 0;
            // The document is opened silently as an assembly; any error or warning codes are not
            // checked.
            sldWorks.OpenDoc6(filePath, (int)swDocumentTypes_e.swDocASSEMBLY, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, null, ref Error, ref Warning);
            string SwVer = sldWorks.RevisionNumber();
            int index = SwVer.IndexOf(".");
            // The major revision number plus 1992 gives the release year. Example: "30.1.0" gives
            // 30 + 1992 = 2022.
            int SwRecentVer = Convert.ToInt32(SwVer.Substring(0, index)) + 1992;
            // A null version history means this SolidWorks cannot read the file, which happens
            // when it was saved by a newer release.
            if ((object[])sldWorks.VersionHistory(filePath) == null)
            {
                Messenger.Default.Send("当前工具对接SolidWorks" + SwRecentVer + "，无法打开未来版本的模型文件", "ErrorMsg" + CurrentID.ToString());
                return;
            }
        }

        Smart3dDialogCoordinator _coordinator = Smart3dDialogCoordinator.Instance;//对话框

    }
}
