/*
 * Builds a bill of materials from the active SolidWorks assembly by walking its component tree
 * recursively. It fills a shared list of BomBodyModel tree nodes and a DataTable that has one row
 * per distinct node. GetBom is first called with a null component and a null document: it connects
 * to SolidWorks, checks that the active document is an assembly, opens a progress bar and starts
 * from the root component. Each nested call handles one component and recurses into its children
 * at depth plus one. JumpPart filters components by the option checkboxes, PartName and the
 * configuration form the key that merges repeated instances under one parent, and
 * HandlingSpecialColumns fills composed $Group columns. The list, hashtables, progress bar and
 * SolidWorks handle live on the instance and carry over between calls on it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using Smart3dStyles.Controls;
using Smart3dStyles.Dialog;

using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

using GalaSoft.MvvmLight.Messaging;
using Bom.Model;
using Bom.ViewModel;

namespace Bom.Controller
{
    class BuildingBom
    {
        /// <summary>
        /// Configuration name, trimmed part name and path∴configuration key of the component being
        /// handled; every recursive call overwrites them, so each call reads them before it visits
        /// any child.
        /// </summary>
        string str;
        string str2;
        string text;

        /// <summary>
        /// Passed unchanged to every GetSwParameter call, so whatever it holds carries across the
        /// whole walk.
        /// </summary>
        Hashtable hashtable = new Hashtable();
        /// <summary>
        /// Keeps the first component seen for each path∴configuration key; later instances with the
        /// same key don't replace it.
        /// </summary>
        Hashtable hashtable2 = new Hashtable();
        /// <summary>
        /// Every node kept in the BOM, in creation order; a node's ID is its index here and also
        /// the index of its row in the DataTable.
        /// </summary>
        List<Bom.Model.BomBodyModel> list = new List<BomBodyModel>();
        SwParameterClass swParameterClass = new SwParameterClass();

        /// <summary>
        /// Created by the first GetBom call and advanced by every nested call, so nested calls rely
        /// on that first call having run.
        /// </summary>
        public BOM.ProgressbarControl progressbarControl;
        /// <summary>
        /// Starts at 1 and is raised only by GetMaxValue.
        /// </summary>
        int progressMaxValue = 1;

        /// <summary>
        /// Set only in the first-call path of GetBom; OpenDoc6, CloseDoc and GetImage all depend on
        /// it.
        /// </summary>
        SldWorks swApp;

        Smart3dDialogCoordinator _coordinator = Smart3dDialogCoordinator.Instance;
        
        #region 行号
        /// <summary>
        /// Row number handed to the parameter reader and appended to the error message token, so
        /// only listeners registered for that token receive connection errors.
        /// </summary>
        public int CurrentID = 0;
        #endregion

        /// <summary>
        /// Adds the given component, and through recursion its subtree, to the BOM, then returns
        /// the shared node list. ParentsID is the parent node's ID and hierarchy is the depth (0
        /// for the root). dt must start with no rows and no $模型类型 column, because row indexes are
        /// taken to equal node IDs and the root adds that column without a check. Returns null when
        /// SolidWorks can't be reached or the active document is missing or not an assembly.
        /// </summary>
        internal List<BomBodyModel> GetBom(int ParentsID, Component2 component2, ModelDoc2 modelDoc2, ref DataTable dt, Bom.ViewModel.BothWayBindViewModel bothWayBindView, int hierarchy)
        {
            swParameterClass.bothWayBindView = bothWayBindView;
            swParameterClass.CurrentID = CurrentID;//记录sw参数的行号

            // Nested call: names come from the component instance and its referenced
            // configuration.
            if (component2 != null)//部件
            {
                str = component2.ReferencedConfiguration;
                str2 = PartName(component2.Name2);
                text = component2.GetPathName() + "∴" + str;
            }

            else if (modelDoc2 == null)//第一次调用 
            {
                try
                {
                    // Any exception during connection is posted through the MvvmLight messenger
                    // under this row's token, and the walk returns null.
                    swApp = MD_SW_ConnectSW.ConnectSW.iSwApp;
                   
                    
                }
                catch (Exception ex)
                {
                    Messenger.Default.Send<string>(ex.Message, "ErrorMsg" + CurrentID); 
                    
                    return null;
                }               

                if (swApp == null)
                {
                    return null;
                }
                else
                {
                    modelDoc2 = swApp.ActiveDoc;
                    if(modelDoc2 == null)
                    {
                        return null;
                    }

                    else
                    {
                        // Any other document type ends the walk with null and no message.
                        if(modelDoc2.GetType() != 2)//判断是否是装配体
                        {
                            return null;
                        }

                        else
                        {
                            //======进度条计算==
                            int count = ((AssemblyDoc)modelDoc2).GetComponentCount(false);
                            //=============
                            Configuration swConfig = modelDoc2.GetActiveConfiguration();

                            // The root uses the active configuration and the document title, where
                            // nested nodes use the referenced configuration and the component
                            // name.
                            str = swConfig.Name;

                            str2 = PartName(modelDoc2.GetTitle());
                            text = modelDoc2.GetPathName() + "∴" + str;

                            component2 = swConfig.GetRootComponent(); //ASM树顶级节点
                            // Its maximum is the count of components from
                            // GetComponentCount(false); each new row adds one, and each merged
                            // duplicate adds the number CalculatePartCount returns.
                            progressbarControl = new BOM.ProgressbarControl("读取BOM信息", count);
                            progressbarControl.Show();
                        }
                    }
                }
            }

            bool isSuppressed = false;
   
            // Captured before the resolve below; JumpPart reads the suppression state itself, so a
            // suppressed component can be skipped before it is ever resolved.
            isSuppressed = component2.IsSuppressed();

            // A skipped component adds no row, and its children aren't visited.
            if (JumpPart(component2, bothWayBindView))
            {
                return list;
            }

            if (isSuppressed)
            {
               // Resolving lets properties be read from the component; if it stays suppressed, the
               // file is opened separately further down.
               component2.SetSuppression2((int)swComponentSuppressionState_e.swComponentResolved);
               
            }

            if (!hashtable2.ContainsKey(text))
            {
                hashtable2.Add(text, component2);
            }

            DyDataDridModel dyItem = new DyDataDridModel();  

            // A non-empty list means this is a nested call; the root takes the else branch at the
            // end.
            if (list.Count > 0)
            {
                //相同类型的零件
                BomBodyModel bomModel = list.Find(delegate(BomBodyModel p)
                {
                    // Example: components Bolt-1 and Bolt-2 in configuration Default both give
                    // Bolt[Default]; under the same parent they share one node, under different
                    // parents they get separate nodes.
                    if (p.TreeHeader == str2 + "[" + str + "]" && p.ParentsID == ParentsID)
                        return true;
                    else
                        return false;
                });

                if (bomModel == null)
                {
                    bomModel = new BomBodyModel();
                    // The ID is taken before the add and the row is added right after, which keeps
                    // the ID equal to the row index used later to update counts.
                    bomModel.ID = list.Count;
                    
                    bomModel.TreeTag = component2;
                    bomModel.TreeName = text;

                    bomModel.TreeHeader = str2 + "[" + str + "]";                
                    bomModel.ParentsID = ParentsID;
                    
                    bomModel.ComponentCount = 1;

                    list.Add(bomModel);
                    
                    dt.Rows.Add(new object[0]);

                    if (component2.GetPathName().ToUpper().EndsWith("SLDPRT"))
                    {                        
                        dt.Rows[dt.Rows.Count - 1]["$模型类型"] = "零件";
                        bomModel.TreeImage = "Image/part.png";
                    }
                    else
                    {
                        dt.Rows[dt.Rows.Count - 1]["$模型类型"] = "装配体";
                        bomModel.TreeImage = "Image/asm.png";
                    }

                    if (!dt.Columns.Contains(hierarchy.ToString()))
                    {
                        dt.Columns.Add(hierarchy.ToString());
                        // The depth column is named by its number and moved to the ordinal equal
                        // to the depth, so the ordinal write below lands in it; for example, depth
                        // 2 writes 2 into column "2".
                        dt.Columns[hierarchy.ToString()].SetOrdinal(hierarchy);
                    }
                    
                    dt.Rows[dt.Rows.Count - 1][hierarchy] = hierarchy;

                    // 1-based position: the node with ID 4 gets 5. These columns are created by
                    // the root branch.
                    dt.Rows[dt.Rows.Count - 1]["$排序号"] = list.Count;
                    dt.Rows[dt.Rows.Count - 1]["$本级别数量"] = 1;
                    
                    //#########读取自定义属性
                    ModelDoc2 newModeDoc2 = null;
                    // Still suppressed after the resolve attempt, so properties are read from a
                    // separately opened document instead of from the component.
                    if (component2.IsSuppressed())
                    {
                        int errors = 0;
                        int warnings = 0;
                        newModeDoc2 = swApp.OpenDoc6(component2.GetPathName(), component2.GetPathName().ToUpper().EndsWith("SLDPRT") ? 1 : 2, 1, null, ref errors, ref warnings);//按零件或装配体静默打开

                        dt = swParameterClass.GetSwParameter(newModeDoc2, null, null, dt, hashtable);

                        // Composes the $Group cells of the row just added, so the properties must
                        // already be in the row.
                        HandlingSpecialColumns(dt, ParentsID);

                    }
                    else
                    {
                        dt = swParameterClass.GetSwParameter(null, component2, null, dt, hashtable);

                        HandlingSpecialColumns(dt, ParentsID);
                    }
                    //#########
                    progressbarControl.ProgressValue++;
                    progressbarControl.ProgressStart();
                    //#########
                    object[] children;
                    children = component2.GetChildren();
                    if (children != null && children.Length > 0)
                    {
                        // The new node's ID, fixed before the loop because the children add nodes
                        // and change list.Count.
                        ParentsID = list.Count - 1;
                        foreach (Component2 child in children)
                        {
                            modelDoc2 = child.GetModelDoc2();
                            GetBom(ParentsID, child, modelDoc2, ref dt, bothWayBindView, hierarchy + 1);
                        }
                        //1.解决BOM存在多级目录时---底层隐藏的图纸和SW文件不关闭的问题
                        if (component2.IsSuppressed())
                        {
                            // Closes the document opened above once its subtree has been read.
                            swApp.CloseDoc(newModeDoc2.GetTitle());
                        }
                    }
                }

                else
                {
                    bomModel.ComponentCount++;

                    // Works because the node's ID equals its row index; a third matching instance
                    // sets the count to 3.
                    dt.Rows[bomModel.ID]["$本级别数量"] = bomModel.ComponentCount;

                    //#########
                    int partCount = 0;

                    object[] children = component2.GetChildren();

                    // The merged instance's children aren't walked, so the progress bar is
                    // advanced by this count instead.
                    partCount = CalculatePartCount(children, partCount);

                    progressbarControl.ProgressValue += partCount;

                    progressbarControl.ProgressStart();
                }
            }
            else
            {
                BomBodyModel bomModel = new BomBodyModel();

                // Always 0, since this branch runs only while the list is empty.
                bomModel.ID = list.Count;                

                bomModel.TreeTag = component2;
                bomModel.TreeName = text;
              
                bomModel.TreeHeader = str2 + "[" + str + "]";
                bomModel.ParentsID = ParentsID;

                bomModel.ComponentCount = 1;

                if (component2.GetPathName().ToUpper().EndsWith("SLDPRT"))
                {
                    bomModel.TreeImage = "Image/part.png";
                }
                else
                {
                    bomModel.TreeImage = "Image/asm.png";
                }

                list.Add(bomModel);

                dt.Rows.Add(new object[0]);
                
                // Added without a check, so this runs once per DataTable.
                dt.Columns.Add("$模型类型");

                // Unlike nested nodes, the root's type is read from its document path.
                if (modelDoc2.GetPathName().ToUpper().EndsWith("SLDPRT"))
                {
                    dt.Rows[dt.Rows.Count - 1]["$模型类型"] = "零件";
                }
                else
                {
                    dt.Rows[dt.Rows.Count - 1]["$模型类型"] = "装配体";
                }

                if (!dt.Columns.Contains(hierarchy.ToString()))
                {
                    dt.Columns.Add(hierarchy.ToString());
                    dt.Columns[hierarchy.ToString()].SetOrdinal(hierarchy);
                }
                
                dt.Rows[dt.Rows.Count - 1][hierarchy.ToString()] = hierarchy;

                //#########读取自定义属性
                dt = swParameterClass.GetSwParameter(modelDoc2, component2, null, dt, hashtable);
                //#########

                #region 标准列

                //序号列
                if (!(dt.Columns.Contains("$排序号")))
                {
                    dt.Columns.Add("$排序号", typeof(int));
                }
                // The root gets 1. $数量小计 and $总数量 are set only here, for the root row; nested rows
                // don't have them set in this class.
                dt.Rows[dt.Rows.Count - 1]["$排序号"] = list.Count;


                if (!(dt.Columns.Contains("$本级别数量")))
                {
                    dt.Columns.Add("$本级别数量", typeof(int));
                }

                dt.Rows[dt.Rows.Count - 1]["$本级别数量"] = 1;


                if (!(dt.Columns.Contains("$数量小计")))
                {
                    dt.Columns.Add("$数量小计", typeof(int));
                }
                dt.Rows[dt.Rows.Count - 1]["$数量小计"] = 1;

                if (!(dt.Columns.Contains("$总数量")))
                {
                    dt.Columns.Add("$总数量", typeof(int));
                }
                dt.Rows[dt.Rows.Count - 1]["$总数量"] = 1;

                //总重
                if (dt.Columns.Contains("$总重") && !(dt.Columns.Contains("$单重")) && !(dt.Columns.Contains("$总重")))
                {
                    dt.Columns.Add("$总重", typeof(double));
                }

                //#########

                //$文件名
                if (!(dt.Columns.Contains("$文件名")))
                {
                    // $文件名 and $配置名 are created empty here; this class doesn't fill them.
                    dt.Columns.Add("$文件名");
                }

                //$配置
                if (!(dt.Columns.Contains("$配置名")))
                {
                    dt.Columns.Add("$配置名");
                }

                #endregion

                //#########
                progressbarControl.ProgressValue++;
                progressbarControl.ProgressStart();
                //#########
        
                List<Component2> com2s = new List<Component2>();
            
                // With option 10 checked, the root's children come from the Reference features in
                // its feature tree instead of GetChildren; deeper levels always use GetChildren.
                if (bothWayBindView.BomConfigs[10].IsCheck) //代表需要读取装配体外部引用的关联特征
                {
                    Feature firstFeature = modelDoc2.FirstFeature();

                    while (firstFeature != null)
                    {
                        if (firstFeature.GetTypeName2() == "Reference")
                        {
                            com2s.Add(firstFeature.GetSpecificFeature2() as Component2);
                        }

                        // GetNextFeature returns null after the last feature, which ends the loop.
                        firstFeature = firstFeature.GetNextFeature() as Feature;
                    }
                }
                else
                {
                    foreach (Component2 com2 in component2.GetChildren())
                    {
                        com2s.Add(com2 as Component2);
                    }
                }

                if (com2s != null && com2s.Count > 0)
                {
                    // This is 0 here, the root's ID.
                    ParentsID = list.Count - 1;
                    foreach (Component2 child2 in com2s)
                    {
                        modelDoc2 = child2.GetModelDoc2();
                        GetBom(ParentsID, child2, modelDoc2, ref dt, bothWayBindView, hierarchy + 1);
                    }
                }
            }

            // Nested calls return the same shared list, and their callers ignore the result.
            return list;
        }

        /// <summary>
        /// 处理特殊列
        /// </summary>
        /// <param name="dt"></param>
        private void HandlingSpecialColumns(DataTable dt, int ParentsID)
        {
            // Only the last row is touched, so this must run right after that row's properties are
            // written; the root row never goes through it.
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName.StartsWith("$Group"))
                {
                    // Drops the 6-character $Group prefix.
                    string srt = dc.ColumnName.Substring(6, dc.ColumnName.Length - 6);

                    // Each run of text between two quote characters becomes a token, including
                    // text between a closing quote and the next opening one. Example: column
                    // $Group"A""-""B" with A = X, B = Y and an empty cell yields X-Y, because
                    // tokens that name no column are ignored.
                    System.Text.RegularExpressions.MatchCollection CountMatches = System.Text.RegularExpressions.Regex.Matches(srt, "(?<=\").*?(?=\")");//字符串转字符集

                    foreach (System.Text.RegularExpressions.Match ma in CountMatches)
                    {
                        // A literal - token appends a hyphen; any other token appends the value of
                        // the same-named column, if the table has that column.
                        if (!(ma.Value.Equals("-")))
                        {
                            if (dt.Columns.Contains(ma.Value) && dt.Rows[dt.Rows.Count - 1][ma.Value] != null)
                            {
                                if (dt.Rows[dt.Rows.Count - 1][dc.ColumnName] == null)
                                {
                                    dt.Rows[dt.Rows.Count - 1][dc.ColumnName] = dt.Rows[dt.Rows.Count - 1][ma.Value].ToString();
                                }
                                else
                                {
                                    dt.Rows[dt.Rows.Count - 1][dc.ColumnName] = dt.Rows[dt.Rows.Count - 1][dc.ColumnName].ToString()
                                                                              + dt.Rows[dt.Rows.Count - 1][ma.Value].ToString();
                                }
                            }
                        }
                        else
                        {
                            if (dt.Rows[dt.Rows.Count - 1][dc.ColumnName] == null)
                            {
                                dt.Rows[dt.Rows.Count - 1][dc.ColumnName] = "-";
                            }
                            else
                            {
                                dt.Rows[dt.Rows.Count - 1][dc.ColumnName] =
                                    dt.Rows[dt.Rows.Count - 1][dc.ColumnName].ToString() + "-";
                            }
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// 跳过此部件
        /// </summary>
        /// <param name="component2"></param>
        /// <returns></returns>
        private bool JumpPart(Component2 component2, Bom.ViewModel.BothWayBindViewModel bothWayBindView)
        {
            // Each checked option (indexes 1 to 6) excludes one kind of component, and the first
            // match returns true.
            if (bothWayBindView.BomConfigs[1].IsCheck)
            {//压缩状态的子部件是否输出到报表
                if (component2.GetSuppression() == (int)swComponentSuppressionState_e.swComponentSuppressed)
                {
                    return true;
                }
            }

            if (bothWayBindView.BomConfigs[2].IsCheck)//顶层显示图项目是否输出到报表
            {
                // Case-insensitive match: any referenced configuration containing _speedpak, such
                // as Default_SpeedPak, is skipped.
                if (component2.ReferencedConfiguration.ToLower().IndexOf("_speedpak") != -1)//顶层显示图项目不输出
                {
                    return true;
                }
            }

            if (bothWayBindView.BomConfigs[3].IsCheck)//包络草图是否输出到报表
            {
                if (component2.IsEnvelope())              
                {
                    return true;
                }
            }

            if (bothWayBindView.BomConfigs[4].IsCheck)//镜像状态的子部件是否输出到报表
            {
                if (component2.IsMirrored())
                {
                    return true;
                }
            }

            if (bothWayBindView.BomConfigs[5].IsCheck)//30menu中的排除BOM是否输出到报表
            {
                if (component2.ExcludeFromBOM)
                {
                    return true;
                }
            }

            if (bothWayBindView.BomConfigs[6].IsCheck)//隐藏项目忽略状态是否输出到报表
            {
                if (component2.IsHidden(false))
                {
                    return true;
                }
            }
            // The component is kept when no checked option matches it.
            return false;
        }
        //计算零件或装配体中(包含隐藏项目)的所有零部件
        private int CalculatePartCount(object[] array, int partCount)
        {
            foreach (Component2 child in array)
            {
                partCount++;
                object[] component2 = child.GetChildren();
                if (component2 != null && component2.Length > 0)
                {
                    CalculatePartCount(component2, partCount);
                }
            }
            // Returns the starting value plus one for each element of array.
            return partCount;
        }

        /// <summary>
        /// 计算整个BOM的零部件数量
        /// </summary>
        /// <param name="component2"></param>
        private void GetMaxValue(Component2 component2)
        {
            // Walks every depth, adding one to progressMaxValue for each non-null child; the total
            // keeps growing across calls.
            foreach (Component2 child in component2.GetChildren())
            {
                //if the child is not empty, increment the total count
                if (child != null)
                {
                    progressMaxValue++;
                }
                //recursive call itself to count the child's children
                GetMaxValue(child);
            }
        }
        /// <summary>
        /// 获得零件名
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string PartName(string name)
        {
            // Example: "Sub1-1/Bolt-2" becomes "Bolt-2" and then "Bolt"; the title "Frame.SLDASM"
            // loses its extension, giving "Frame". A hyphen in the file name itself is cut too, so
            // "Base-Plate" gives "Base".
            name = name.Substring(name.LastIndexOf('/') + 1);
            if (name.ToLower().EndsWith(".sldasm"))
            {
                name = name.Remove(name.LastIndexOf('.'));
            }
            if (name.LastIndexOf('-') != -1)
            {
                name = name.Remove(name.LastIndexOf('-'));
            }
            return name;
        }

        public Image GetImage(string partPath, ModelDoc2 modelDoc2)
        {
            // An isometric, zoomed-to-fit view is set before saving so the picture shows the whole
            // model.
            modelDoc2.ShowNamedView2("", (int)swStandardViews_e.swIsometricView);
            modelDoc2.ViewZoomtofit2();

            swApp.SetUserPreferenceIntegerValue(385, 1);
            ModelDocExtension modelDocExtension = modelDoc2.Extension;
            // partPath is joined as is, so it needs its own trailing separator: out/ gives
            // out/AssemblyPic.JPG.
            string saveAsName = partPath + "AssemblyPic.JPG";
            int num = 0;
            int num2 = 0;
            modelDocExtension.SaveAs(saveAsName, 0, 1, null, ref num, ref num2);

            Image img = Image.FromFile(saveAsName);
            // Copying into a new Bitmap and disposing the loaded image releases the file that
            // Image.FromFile keeps locked, so the JPG can be overwritten by the next call.
            Image img2 = new Bitmap(img);
            img.Dispose();
            return img2;
        }
    }
}
