/*
 * Fills the last row of a bill-of-materials DataTable with values read from SolidWorks documents,
 * and saves view screenshots for them. GetSwParameter first resolves the model document and
 * configuration. It then writes file-name parts, path, material, mass properties, box size, sheet
 * size, sheet-metal flat data and custom properties, and touches only columns the table already
 * has, except in the custom-property modes that add columns. Sheet-metal values come from the
 * flat-pattern feature and its sub-features. Screenshots set a named view and display style, save
 * the view as an image, and may resize the SolidWorks window or the picture to match a configured
 * pixel size.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Bom.Model;
using Bom.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MD_SW_ConnectSW;
using Smart3dStyles.Dialog;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace Bom.Controller
{
    /// <summary>
    /// Holds the SolidWorks application and settings copied from the view model; GetSwParameter
    /// sets the unit and bend deduction fields before the sheet-metal helpers read them, so those
    /// helpers depend on that call order.
    /// </summary>
    class SwParameterClass
    {
        /// <summary>
        /// Bend deduction parsed from the view model and subtracted from every bend-line segment
        /// length before unit conversion, so it is in the API's metre unit; 0 when the text box is
        /// empty.
        /// </summary>
        private double zwqc;
        /// <summary>
        /// Length unit text; when it equals "毫米" (millimetres) metre values from the API are
        /// multiplied by 1000, otherwise lengths stay in metres.
        /// </summary>
        private string cddw;
        private Smart3dDialogCoordinator _coordinator;
        internal SldWorks sldWorks;
        /// <summary>
        /// Number of decimal places used when rounding lengths, areas, volume and weight.
        /// </summary>
        private int blxs = 2;

        /// <summary>
        /// Must be assigned by the caller before any method runs, because nearly every method reads
        /// its settings from it.
        /// </summary>
        public BothWayBindViewModel bothWayBindView;
        /// <summary>
        /// Appended to the "ErrorMsg" token so error messages reach the receiver registered under
        /// this ID.
        /// </summary>
        public int CurrentID=0;
        /// <summary>
        /// Takes the running SolidWorks instance from ConnectSW and defaults the unit to
        /// millimetres until GetSwParameter copies the chosen unit.
        /// </summary>
        public SwParameterClass()
        {
            sldWorks = ConnectSW.iSwApp;
            cddw = "毫米";
            _coordinator = Smart3dDialogCoordinator.Instance;
        }

        #region 取得SW系统参数
        /// <summary>
        /// Fills the last row of dt for one item and returns the same table, so dt must already
        /// hold that row. The item comes as a feature whose owning document is modelDoc2, as a
        /// component alone with modelDoc2 null, or as a document alone, and each form picks the
        /// configuration differently.
        /// </summary>
        internal DataTable GetSwParameter(ModelDoc2 modelDoc2, Component2 component2, Feature feature, DataTable dt,Hashtable hashtable)
        {
            // Refreshed on every call so the helpers below see the current unit and bend
            // deduction; a deduction text that is not a number makes double.Parse throw.
            cddw = bothWayBindView.LengthUnitItem.Text;
            if (string.IsNullOrEmpty(bothWayBindView.BendDeductText))
                zwqc = 0;
            else
                zwqc = double.Parse(bothWayBindView.BendDeductText);
            string configName = string.Empty;
            string strPartName = string.Empty;
            if (feature != null)
            {
                // With a feature, values are taken from the document's active configuration.
                configName = modelDoc2.ConfigurationManager.ActiveConfiguration.Name;
            }
            else if (modelDoc2 == null)
            {
                // Component-only path: the configuration the component references is the one read,
                // and a suppressed component is set to resolved so its model document can be
                // loaded.
                configName = component2.ReferencedConfiguration;
                bool isSuppressed = component2.IsSuppressed();
                int state = component2.GetSuppression();
                if (isSuppressed) component2.SetSuppression2((int)swComponentSuppressionState_e.swComponentResolved);
                modelDoc2 = (ModelDoc2)component2.GetModelDoc();
                if (modelDoc2 == null)
                {
                    // No document could be loaded; the error is reported and dt is returned
                    // unchanged just below.
                    Messenger.Default.Send("无法根据Component找到ModelDoc:" + component2.GetSelectByIDString(), "ErrorMsg" + CurrentID);
                }
                else
                {
                    // Switches the document to the component's configuration and rebuilds so mass,
                    // box and properties match it; if the switch fails and the active name still
                    // differs, only an error is sent and reading goes on with the active
                    // configuration.
                    if (modelDoc2.ConfigurationManager.ActiveConfiguration.Name != configName)
                    {
                        bool flag = modelDoc2.ShowConfiguration2(configName);
                        if (!flag)
                        {
                            if (((Configuration)modelDoc2.GetActiveConfiguration()).Name != configName)
                            {
                                Messenger.Default.Send("检查配置时出错配置[" + configName + "]打不开", "ErrorMsg" + CurrentID);
                            }
                        }
                        modelDoc2.EditRebuild3();
                    }
                }
                if (modelDoc2 == null)
                {
                    return dt;
                }
            }
            else
            {
                // Document-only path: the active configuration is used, or an empty name when
                // there is none.
                Configuration config = (Configuration)modelDoc2.GetActiveConfiguration();
                configName = config != null ? config.Name : "";
            }
            // Example: a title "Base.SLDPRT" gives filename "Base", which SplitFileName then
            // splits into name and code parts.
            string filename = PartName(modelDoc2.GetTitle());
            if (dt.Columns.Contains("$文件名"))
            {
                // Every write targets the last row, so callers add the row for this item before
                // calling.
                dt.Rows[dt.Rows.Count - 1]["$文件名"] = filename;
            }
            
            string[] job = SplitFileName(filename);
            if (dt.Columns.Contains("$文件名中的名称"))
            {
                dt.Rows[dt.Rows.Count - 1]["$文件名中的名称"] = job[0];
            }
            if (dt.Columns.Contains("$文件名中的代号"))
            {
                dt.Rows[dt.Rows.Count - 1]["$文件名中的代号"] = job[1];
            }
            
            if (dt.Columns.Contains("$路径"))
            {
                dt.Rows[dt.Rows.Count - 1]["$路径"] = modelDoc2.GetPathName();
            }
            if (dt.Columns.Contains("$配置名"))
            {
                dt.Rows[dt.Rows.Count - 1]["$配置名"] = configName;
            }

            //材料
            string db = string.Empty;
            if (dt.Columns.Contains("$材质"))
            {
                if (feature != null)
                {
                    // For a feature, the material comes from that feature. For a part document it
                    // is the material of configName, and other document types leave the cell
                    // untouched.
                    dt.Rows[dt.Rows.Count - 1]["$材质"] = feature.GetMaterialUserName();
                }
                else if (modelDoc2.GetType() == (int)swDocumentTypes_e.swDocPART)
                {
                    PartDoc partdoc = (PartDoc)modelDoc2;
                    dt.Rows[dt.Rows.Count - 1]["$材质"] = partdoc.GetMaterialPropertyName2(configName, out db);
                }
                
            }
                //单重
                if (dt.Columns.Contains("$单重"))
                {
                    // Weight, area and volume come straight from the mass property and are rounded
                    // to blxs places, without the unit conversion applied to lengths.
                    dt.Rows[dt.Rows.Count - 1]["$单重"] = GetPieceWeight(modelDoc2, blxs);
                }
                //表面积
                if (dt.Columns.Contains("$表面积"))
                {
                    dt.Rows[dt.Rows.Count - 1]["$表面积"] = GetSurfaceArea(modelDoc2, blxs).ToString();
                }
                //体积
                if (dt.Columns.Contains("$体积"))
                {
                    dt.Rows[dt.Rows.Count - 1]["$体积"] = GetVolume(modelDoc2, blxs).ToString();
                }
                //包络尺寸
                if (dt.Columns.Contains("$包络尺寸") || dt.Columns.Contains("$长") ||
                    dt.Columns.Contains("$宽") || dt.Columns.Contains("$高"))
                {
                    // GetBox returns length, width and height sorted from largest to smallest, so
                    // the envelope cell reads "L*W*H", for example "100*50*2".
                    double[] b = GetBox(modelDoc2);
                    if (dt.Columns.Contains("$包络尺寸")) dt.Rows[dt.Rows.Count - 1]["$包络尺寸"] = b[0].ToString() + "*" + b[1].ToString() + "*" + b[2].ToString();
                    if (dt.Columns.Contains("$长")) dt.Rows[dt.Rows.Count - 1]["$长"] = b[0].ToString();
                    if (dt.Columns.Contains("$宽")) dt.Rows[dt.Rows.Count - 1]["$宽"] = b[1].ToString();
                    if (dt.Columns.Contains("$高")) dt.Rows[dt.Rows.Count - 1]["$高"] = b[2].ToString();
                }
                if (dt.Columns.Contains("$纸张大小"))
                {
                    // For a part or assembly, the size comes from a drawing with the same base
                    // name in the same folder, if one exists.
                    dt.Rows[dt.Rows.Count - 1]["$纸张大小"] = GetCurrentSheetSize(modelDoc2);
                }
                if (dt.Columns.Contains("$钣金展开尺寸") || dt.Columns.Contains("$钣金展开长")
                    || dt.Columns.Contains("$钣金展开宽") || dt.Columns.Contains("$钣金展开长宽高")
                    || dt.Columns.Contains("$钣金厚度") || dt.Columns.Contains("$钣金加工周长")
                    || dt.Columns.Contains("$折弯道数") || dt.Columns.Contains("$折弯半径")
                    || dt.Columns.Contains("$K因子") || dt.Columns.Contains("$折弯系数")
                    || dt.Columns.Contains("$折弯扣除") || dt.Columns.Contains("$钣金孔数量")
                    || dt.Columns.Contains("$折弯总长") || dt.Columns.Contains("$折弯子长"))
                {
                    // The flat-pattern pass activates, rebuilds and closes the document, so it
                    // runs only when at least one sheet-metal column is present.
                    dt = GetMetalFlateParameter(modelDoc2, component2, dt);
                }
                // Custom properties are read last and may add new columns to dt, depending on the
                // load mode chosen in the view model.
                dt = GetCustomProperty(modelDoc2, configName, null, feature, dt,hashtable);
            
            return dt;
        }

        /// <summary>
        /// Copies custom properties of modelDoc2 into the last row of dt. The mode is the first
        /// checked entry of LoadConfigs, tested in the order 1, 2, 3, 0, and a non-null arrayList
        /// reads nothing. Any exception stops the copy, and the table is returned with whatever was
        /// filled so far.
        /// </summary>
        internal DataTable GetCustomProperty(ModelDoc2 modelDoc2, string configName, ArrayList arrayList, Feature feature, DataTable dt, Hashtable hashtable)
        {
            try
            {
                CustomPropertyManager CPM=null;
                if (arrayList == null)
                {
                    // Mode 1: configuration-specific properties of configName go into columns
                    // named with the "(配置)" suffix, and a column is added when it is missing.
                    if (bothWayBindView.LoadConfigs[1].IsCheck)
                    {
                        CPM = modelDoc2.IGetConfigurationByName(configName).CustomPropertyManager;
                        string[] propertyNames = CPM.GetNames();
                        if (propertyNames != null)
                        {
                            foreach (string propertyName in propertyNames)
                            {
                                string text, text2;
                                if (!dt.Columns.Contains(propertyName + "(配置)"))
                                {
                                    dt.Columns.Add(propertyName + "(配置)");
                                }
                                // Get2 gives the raw text and the resolved value; only the
                                // resolved value is stored.
                                CPM.Get2(propertyName, out text, out text2);
                                dt.Rows[dt.Rows.Count - 1][propertyName + "(配置)"] = text2;
                            }
                        }
                    }
                    else if(bothWayBindView.LoadConfigs[2].IsCheck)
                    {
                        // Mode 2: document-level custom properties, read from the manager for an
                        // empty configuration name, go into "(自定义)" columns.
                        CPM = modelDoc2.Extension.CustomPropertyManager[""];
                        string[] propertyNames = CPM.GetNames();
                        if (propertyNames != null)
                        {
                            foreach (string propertyName in propertyNames)
                            {
                                string text, text2;
                                if (!dt.Columns.Contains(propertyName + "(自定义)"))
                                {
                                    dt.Columns.Add(propertyName + "(自定义)");
                                }
                                CPM.Get2(propertyName, out text, out text2);
                                dt.Rows[dt.Rows.Count - 1][propertyName + "(自定义)"] = text2;
                            }
                        }
                    }
                    else if (bothWayBindView.LoadConfigs[3].IsCheck)
                    {
                        // Mode 3 does both: configuration properties go into "(配置)" columns, then
                        // document properties into "(自定义)" columns, so a name present in both gets
                        // one column of each kind.
                        CPM = modelDoc2.IGetConfigurationByName(configName).CustomPropertyManager;
                        string[] propertyNames = CPM.GetNames();
                        if (propertyNames != null)
                        {
                            foreach (string propertyName in propertyNames)
                            {
                                string text, text2;
                                if (!dt.Columns.Contains(propertyName + "(配置)"))
                                {
                                    dt.Columns.Add(propertyName + "(配置)");
                                }
                                CPM.Get2(propertyName, out text, out text2);
                                dt.Rows[dt.Rows.Count - 1][propertyName + "(配置)"] = text2;
                                
                            }
                        }

                        CPM = modelDoc2.Extension.CustomPropertyManager[""];
                        string[] customNames = CPM.GetNames();
                        if (customNames != null)
                        {
                            foreach (string customName in customNames)
                            {
                                string text, text2;
                                if (!dt.Columns.Contains(customName + "(自定义)"))
                                {
                                    dt.Columns.Add(customName + "(自定义)");
                                }
                                CPM.Get2(customName, out text, out text2);
                                dt.Rows[dt.Rows.Count - 1][customName + "(自定义)"] = text2;
                            }
                        }
                    }
                    else if (bothWayBindView.LoadConfigs[0].IsCheck)
                    {
                        // Mode 0 adds no columns and only fills existing suffixed columns, so the
                        // column set is fixed by earlier rows or the template; iterating Columns
                        // is allowed here because the loop adds none.
                        foreach(DataColumn dc in dt.Columns)
                        {
                            if (dc.ColumnName.EndsWith("(配置)"))
                            {
                                CPM = modelDoc2.IGetConfigurationByName(configName).CustomPropertyManager;
                                string text, text2;
                                // Strips the four-character suffix "(配置)"; for example, column
                                // "材料(配置)" looks up property "材料".
                                CPM.Get2(dc.ColumnName.Substring(0,dc.ColumnName.Length-4), out text, out text2);
                                dt.Rows[dt.Rows.Count - 1][dc.ColumnName] = text2;
                            }
                            else if (dc.ColumnName.EndsWith("(自定义)"))
                            {
                                CPM = modelDoc2.Extension.CustomPropertyManager[""];
                                string text, text2;
                                // Strips the five-character suffix "(自定义)" to get the property
                                // name.
                                CPM.Get2(dc.ColumnName.Substring(0, dc.ColumnName.Length - 5), out text, out text2);
                                dt.Rows[dt.Rows.Count - 1][dc.ColumnName] = text2;
                            }
                        }
                    }
                }
                return dt;
            }
            catch (Exception)
            {
                return dt;
            }
        }

        private string ConvertFileName(string text, string regexStr)
        {
            Regex r = new Regex(regexStr);
            return r.Match(text).Value;
        }
        #endregion

        #region 截图
        /// <summary>
        /// Takes one screenshot of modelDoc2 for each node in ScreenShotConfigs, passing the node
        /// name to ScreenShot as the view keyword; the saved paths are not returned.
        /// </summary>
        internal void GetScreenShot(ModelDoc2 modelDoc2, Component2 component2, Feature feature)
        {
            List<TreeNodeModel> Screenshotpartname = bothWayBindView.ScreenShotConfigs;
            string screenShotSavePath = bothWayBindView.ScreenShotSavePath;
            foreach (TreeNodeModel tnm in Screenshotpartname)  //循环截取SW视图的界面
            {

                ScreenShot(modelDoc2, screenShotSavePath, tnm.NodeName);  //SW截图（零件、装配体）

            }

        }
        #endregion

        #region 钣金
        /// <summary>
        /// Copies sheet-metal values from BuildMetalFlateParameter into whichever sheet-metal
        /// columns exist in the last row. The array positions are 0 flat length, 1 flat width, 2
        /// thickness, 4 cut perimeter, 5 bend count, 6 bend radius, 7 K factor, 8 bend allowance, 9
        /// bend deduction, 10 hole count, 11 total bend-line length and 12 per-line lengths.
        /// </summary>
        internal DataTable GetMetalFlateParameter(ModelDoc2 modelDoc2, Component2 component2, DataTable dt)
        {
            List<TreeNodeModel> Screenshotpartname = bothWayBindView.ScreenShotConfigs;
            // Find returns null when no option has this text, so the view model has to contain the
            // "始终重新截图" option for cbm.IsCheck to be read.
            CheckBoxModel cbm = bothWayBindView.ScreenShotConfigsCheck.Find(p => p.Content == "始终重新截图");
            string[] strarrary = BuildMetalFlateParameter(modelDoc2, Screenshotpartname, cbm.IsCheck);

            if (dt.Columns.Contains("$钣金展开尺寸"))
            {
                // An empty length marks a part with no flat result, so the combined cell stays
                // blank instead of reading "*".
                dt.Rows[dt.Rows.Count - 1]["$钣金展开尺寸"] = string.IsNullOrEmpty(strarrary[0]) ? "" : strarrary[0] + "*" + strarrary[1];
            }
            if (dt.Columns.Contains("$钣金展开长"))
            {
                dt.Rows[dt.Rows.Count - 1]["$钣金展开长"] = strarrary[0];
            }
            if (dt.Columns.Contains("$钣金展开宽"))
            {
                dt.Rows[dt.Rows.Count - 1]["$钣金展开宽"] = strarrary[1];
            }
            if (dt.Columns.Contains("$钣金展开长宽高"))
            {
                dt.Rows[dt.Rows.Count - 1]["$钣金展开长宽高"] = string.IsNullOrEmpty(strarrary[0]) ? "" : strarrary[0] + "*" + strarrary[1] + "*" + strarrary[2];
            }
            if (dt.Columns.Contains("$钣金厚度"))
            {
                dt.Rows[dt.Rows.Count - 1]["$钣金厚度"] = strarrary[2];
            }
            if (dt.Columns.Contains("$钣金加工周长"))
            {
                dt.Rows[dt.Rows.Count - 1]["$钣金加工周长"] = strarrary[4];
            }
            if (dt.Columns.Contains("$折弯道数"))
            {
                dt.Rows[dt.Rows.Count - 1]["$折弯道数"] = strarrary[5];
            }
            if (dt.Columns.Contains("$折弯半径"))
            {
                dt.Rows[dt.Rows.Count - 1]["$折弯半径"] = strarrary[6];
            }
            if (dt.Columns.Contains("$K因子"))
            {
                dt.Rows[dt.Rows.Count - 1]["$K因子"] = strarrary[7];
            }
            if (dt.Columns.Contains("$折弯系数"))
            {
                dt.Rows[dt.Rows.Count - 1]["$折弯系数"] = strarrary[8];
            }
            if (dt.Columns.Contains("$折弯扣除"))
            {
                dt.Rows[dt.Rows.Count - 1]["$折弯扣除"] = strarrary[9];
            }
            if (dt.Columns.Contains("$钣金孔数量"))
            {
                dt.Rows[dt.Rows.Count - 1]["$钣金孔数量"] = strarrary[10];
            }
            if (dt.Columns.Contains("$折弯总长"))
            {
                dt.Rows[dt.Rows.Count - 1]["$折弯总长"] = strarrary[11];
            }
            if (dt.Columns.Contains("$折弯子长"))
            {
                dt.Rows[dt.Rows.Count - 1]["$折弯子长"] = strarrary[12];
            }
            return dt;
        }
        /// <summary>
        /// Returns the 15-entry parameter array for a sheet-metal part; any other document, or a
        /// part with no flat-pattern feature, yields only empty strings. The method activates the
        /// document, unsuppresses the flat pattern while reading, restores its suppression and
        /// closes the document by title.
        /// </summary>
        private string[] BuildMetalFlateParameter(ModelDoc2 modelDoc2, List<TreeNodeModel> screenShotConfigs, bool isAlwaysReScreenShot)
        {
            string[] parameter = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            if (modelDoc2 == null) { return parameter; }
            if (modelDoc2.GetType() != (int)swDocumentTypes_e.swDocPART)
            {
                return parameter;
            }
            if (GetFlatPatternCount(modelDoc2) == 0)
            {
                parameter[0] = "";
                parameter[1] = "";
                parameter[2] = "";
                parameter[5] = "";
                parameter[6] = "";
                parameter[7] = "";
                parameter[8] = "";
                parameter[9] = "";
                parameter[11] = "";
                parameter[12] = "";
                return parameter;
            }
            double[] array3 = null;
            bool firstDo = true;
            try
            {
                bool state = false;
                Feature featureExpanded = null;
                while (true)
                {
                    state = false;
                    featureExpanded = null;
                    if (firstDo)
                    {
                        //强制激活该模型文档
                        sldWorks.ActivateDoc(modelDoc2.GetTitle());

                        // The flat pattern latest in the tree is taken without unsuppressing it,
                        // so that its previous suppression state can be kept in state and restored
                        // later.
                        featureExpanded = UnsuppressMetalFlate(modelDoc2, "", false);
                        featureExpanded.Select2(false, -1);
                        if (state = featureExpanded.IsSuppressed())
                        {
                            modelDoc2.EditUnsuppress2();
                        }
                        modelDoc2.ClearSelection2(true);

                        //刷新下数据
                        modelDoc2.EditRebuild3();
                        object box = new object();
                        // The flat pattern's box is kept as a fallback for length, width and
                        // thickness when the bounding-box sketch or sheet-metal data give nothing.
                        if (featureExpanded.GetBox(ref box))
                        {
                            array3 = (double[])box;
                        }
                    }

                    //获取钣金零件的各种参数
                    string[] returnStrArray = GetMetalFlateParameter(featureExpanded, modelDoc2, true, true, true);
                    parameter[0] = returnStrArray[0];
                    parameter[1] = returnStrArray[1];
                    parameter[2] = returnStrArray[2];
                    parameter[5] = returnStrArray[5];
                    parameter[6] = returnStrArray[6];
                    parameter[7] = returnStrArray[7];
                    parameter[8] = returnStrArray[8];
                    parameter[9] = returnStrArray[9];
                    parameter[11] = returnStrArray[11];
                    parameter[12] = returnStrArray[12];

                    if (parameter[0].Length != 0 || firstDo) break;
                    firstDo = true;
                }

                //钣金零件周长
                UpdateCutList(modelDoc2);
                double[] result1s = GetPerimeterAndHoles(modelDoc2, featureExpanded.Name);
                parameter[4] = result1s[0].ToString();
                parameter[10] = result1s[1].ToString();

                // The flat pattern is suppressed again only when it was suppressed before this
                // method unsuppressed it, so the part's folded state is left as it was found.
                if (firstDo && featureExpanded != null && state)
                {
                    featureExpanded.Select2(false, -1);
                    modelDoc2.EditSuppress2();
                    modelDoc2.ClearSelection2(true);
                }
            }
            catch (Exception ex)
            {
                // Any failure above is reported, and the method still falls through to the box
                // fallback and closes the document.
                Messenger.Default.Send("读取保留尺寸错误：" + ex.Message, "ErrorMsg" + CurrentID);
            }
            if (array3 != null)
            {
                // Example: a flat box from (0,0,0) to (0.3,0.2,0.002) with unit millimetres fills
                // length 300 and width 200, and fills thickness 2 if it is still empty.
                if (parameter[0].Trim().Length == 0 || parameter[1].Trim().Length == 0 || parameter[2].Trim().Length == 0)
                {
                    double[] whs = CulculateLengthWidth(array3);
                    if (parameter[0].Trim().Length == 0)
                    {
                        parameter[0] = whs[0].ToString();
                        parameter[1] = whs[1].ToString();
                    }
                    if (parameter[2].Trim().Length == 0)
                    {
                        parameter[2] = whs[2].ToString();
                    }
                }
            }

            // The document is closed by its title before returning, whether or not reading
            // succeeded.
            sldWorks.CloseDoc(modelDoc2.GetTitle());
            return parameter;
        }
        /// <summary>
        /// Turns a six-value box (x1,y1,z1,x2,y2,z2) into extents sorted as length ≥ width ≥
        /// height. mid is the sum minus max and min, which also holds when two extents are equal.
        /// Example: corners (0,0,0) and (0.05,0.1,0.002) give 0.1, 0.05 and 0.002, shown as 100, 50
        /// and 2 in millimetres.
        /// </summary>
        private double[] CulculateLengthWidth(double[] array3)
        {
            double[] sizeNum = { 0, 0, 0 };
            double p1 = Math.Abs(array3[0] - array3[3]);
            double p2 = Math.Abs(array3[1] - array3[4]);
            double p3 = Math.Abs(array3[2] - array3[5]);
            double max = Math.Max(p1, Math.Max(p2, p3));
            double min = Math.Min(p1, Math.Min(p2, p3));
            double mid = p1 + p2 + p3 - max - min;

            if (cddw.Equals("毫米"))
            {
                max *= 1000;
                mid *= 1000;
                min *= 1000;
            }
            sizeNum[0] = Math.Round(max, blxs);  //长
            sizeNum[1] = Math.Round(mid, blxs);  //宽
            sizeNum[2] = Math.Round(min, blxs);  //高

            return sizeNum;
        }
        //计算钣金的保留尺寸和保留尺寸数量
        private double[] GetPerimeterAndHoles(ModelDoc2 swModel, string name)
        {
            // Finds the largest planar face of the part's solid body and returns its total edge
            // length at index 0 and, at index 1, the number of closed circular edges on it,
            // counted as holes. With several bodies only the body whose name equals name is
            // measured; a single body is always measured.
            double[] results = new double[2];
            double result = 0;
            int result1 = 0;
            PartDoc part = (PartDoc)swModel;
            object[] oBodies = part.GetBodies2((int)swBodyType_e.swSolidBody, true);
            double maxArea = 0;
            Face2 maxFace = null;
            foreach (Body2 body in oBodies)
            {
                if (body != null)
                {
                    if (oBodies.Length > 1 && name != body.Name)
                    {
                        continue;
                    }
                    body.GetFaceCount();
                    object[] oFaces = body.GetFaces();
                    foreach (Face2 face in oFaces)
                    {
                        // Only planar faces count, and the one with the largest area is taken as
                        // the sheet's main face.
                        if (((Surface)face.GetSurface()).IsPlane())
                        {
                            double area = face.GetArea();
                            if (area > maxArea)
                            {
                                maxArea = area;
                                maxFace = face;
                            }
                        }
                    }
                }
            }
            if (maxFace != null)
            {
                ((Entity)maxFace).Select4(false, null);
                // Selecting the face and then showing the "*正视于" view turns the model normal to
                // that face, and the view stays that way afterwards.
                swModel.ShowNamedView2("*正视于", 0);
                swModel.ClearSelection2(true);
                maxFace.GetEdgeCount();
                object[] objs = maxFace.GetEdges();
                foreach (object obj in objs)
                {
                    var swCurve = ((Edge)obj).GetCurve() as Curve;
                    double startPt = 0;
                    double endPt = 0;
                    bool isClosed = false;
                    bool isPeriodic = false;
                    // Each edge is measured between its curve's own end parameters, so closed
                    // loops such as holes add their full circumference.
                    swCurve.GetEndParams(out startPt, out endPt, out isClosed, out isPeriodic);
                    var length = swCurve.GetLength3(startPt, endPt);
                    result += length;
                    if (isClosed)
                    {
                        // Only closed edges that are circles count as holes; slots and other
                        // closed shapes add to the perimeter but not to the count.
                        if (swCurve.IsCircle())
                        {
                            double[] swP = (double[])swCurve.CircleParams;
                            result1++;
                        }
                    }
                }
            }

            // Example: the edges of a 0.1 × 0.05 m rectangle with one hole of 0.01 m diameter sum
            // to 0.3 + 0.0314 m, shown as 331.42 in millimetres with a hole count of 1.
            if (cddw.Equals("毫米"))
            {
                result *= 1000;
            }
            result = results[0] = Math.Round(result, blxs);
            results[1] = result1;
            return results;
        }
        #region 获取钣金折弯次数

        /// <summary>
        /// Walks the sub-features of a flat pattern to count bends, total the bend lines and read
        /// the flat bounding box. It then reads thickness, radius and the bend allowance value from
        /// the matching sheet-metal feature. Results use the same 15-slot layout as
        /// BuildMetalFlateParameter, and an empty string means the value was not found.
        /// </summary>
        private string[] GetMetalFlateParameter(Feature feature, ModelDoc2 modelDoc2, bool v1, bool v2, bool v3)
        {
            string[] parameter = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            // A missing feature, or one that is not a flat pattern, is replaced by the flat
            // pattern latest in the tree.
            if (feature == null || feature.GetTypeName2() != "FlatPattern")
            {
                feature = UnsuppressMetalFlate(modelDoc2, "", false);
            }
            UpdateCutList(modelDoc2);
            int count = 0;
            try
            {
                Feature swFeat = (Feature)feature.GetFirstSubFeature();
                while (swFeat != null)
                {
                    string swFeatName = swFeat.Name;
                    // Each "UiBend" sub-feature is one bend, so count ends as the number of bends.
                    if (swFeat.GetTypeName2() == "UiBend") count++; //折弯道数

                    // The bend-line sketch is found by name in either UI language. If it has no
                    // segments while the flat pattern is suppressed, the flat pattern is
                    // unsuppressed and the sketch read again.
                    if (swFeatName.IndexOf("折弯-线") != -1 || swFeatName.IndexOf("Bend-Lines1") != -1)//折弯长度
                    {
                        Sketch swsk = (Sketch)swFeat.GetSpecificFeature2();
                        string result = "";
                        double result1 = 0;
                        object[] segments = null;
                        segments = swsk.GetSketchSegments();
                        if (segments == null && feature.IsSuppressed())
                        {
                            feature.Select2(false, -1);
                            modelDoc2.EditUnsuppress2();
                            segments = swsk.GetSketchSegments();
                        }
                        if (segments != null)
                        {
                            foreach (SketchSegment swLine in segments)
                            {
                                double dLen;
                                dLen = swLine.GetLength();
                                // The per-line text is always millimetres to two places, while the
                                // total follows the chosen unit; for example, segments 0.1 and
                                // 0.05 with zero deduction give "100/50/" and a total of 150 in
                                // millimetres.
                                dLen -= zwqc;

                                result1 += dLen;
                                result += Math.Round(dLen * 1000, 2) + "/";
                            }
                        }
                        if (cddw.Equals("毫米"))
                        {
                            result1 *= 1000;
                        }
                        result1 = Math.Round(result1, blxs);
                        parameter[11] = result1.ToString();
                        parameter[12] = result;
                    }

                    // The flat pattern's bounding-box sketch gives the flat size: its longest
                    // segment is the length and its shortest the width, and minLen starts at 99999
                    // so any real segment replaces it.
                    if (swFeatName.IndexOf("Bounding-Box") != -1 || swFeatName.IndexOf("边界框") != -1)
                    {
                        Sketch swsk = (Sketch)swFeat.GetSpecificFeature2();
                        // With fewer than four lines there is no usable rectangle, so length and
                        // width stay empty for the caller's box fallback.
                        if (swsk.GetLineCount() >= 4)
                        {
                            double maxLen = 0;
                            double minLen = 99999;
                            foreach (SketchSegment swLine in swsk.GetSketchSegments())
                            {
                                double dLen;
                                dLen = swLine.GetLength();
                                maxLen = Math.Max(maxLen, dLen);
                                minLen = Math.Min(minLen, dLen);
                            }
                            if (cddw.Equals("毫米"))
                            {
                                maxLen *= 1000;
                                minLen *= 1000;
                            }
                            maxLen = Math.Round(maxLen, blxs);
                            minLen = Math.Round(minLen, blxs);
                            parameter[0] = maxLen.ToString();
                            parameter[1] = minLen.ToString();
                        }
                    }


                    swFeat = (Feature)swFeat.GetNextSubFeature();
                }
            }
            catch (Exception exx)
            {
                Messenger.Default.Send("获取折弯道数出错：" + exx.Message, "ErrorMsg" + CurrentID);
            }
            // The bend count is written even when the walk threw, and then holds the bends seen
            // before the error.
            parameter[5] = count.ToString();
            // The sheet-metal feature is looked up from the flat pattern's name mapped to its
            // sheet-metal counterpart.
            Feature metalFlateFeature2 = GetMetalFlateFeature2(modelDoc2, feature.Name);
            if (metalFlateFeature2 != null)
            {
                SheetMetalFeatureData swFeatData = (SheetMetalFeatureData)metalFlateFeature2.GetDefinition();
                CustomBendAllowance swCustomBendAllowance = null;
                swCustomBendAllowance = swFeatData.GetCustomBendAllowance();
                double p7 = swFeatData.Thickness;
                double p9 = swFeatData.BendRadius;
                double NewBendAllowanceval = swCustomBendAllowance.BendAllowance;
                double p6 = swCustomBendAllowance.BendDeduction;
                if (cddw.Equals("毫米"))
                {
                    p7 *= 1000;
                    p9 *= 1000;
                    NewBendAllowanceval *= 1000;
                    p6 *= 1000;
                }
                p7 = Math.Round(p7, blxs);
                p9 = Math.Round(p9, blxs);
                NewBendAllowanceval = Math.Round(NewBendAllowanceval, blxs);
                p6 = Math.Round(p6, blxs);

                parameter[2] = p7.ToString();
                parameter[6] = p9.ToString();
                // Only the field that matches the bend allowance type is filled, and the others
                // stay empty; the K factor is written as given, without unit scaling or rounding.
                if (swCustomBendAllowance.Type == (int)swBendAllowanceTypes_e.swBendAllowanceKFactor)
                {
                    parameter[7] = swCustomBendAllowance.KFactor.ToString();
                }
                else if (swCustomBendAllowance.Type == (int)swBendAllowanceTypes_e.swBendAllowanceDirect)
                {
                    parameter[8] = NewBendAllowanceval.ToString();
                }
                else if (swCustomBendAllowance.Type == (int)swBendAllowanceTypes_e.swBendAllowanceDeduction)
                {
                    parameter[9] = p6.ToString();
                }
            }
            return parameter;
        }
        /// <summary>
        /// Finds the sheet-metal feature paired with a flat pattern; for example, "Flat-Pattern1"
        /// maps to "Sheet-Metal1" and "平板型式1" to "钣金1". It first selects by that name, then scans
        /// up to 200 features from the end of the tree for a "SheetMetal" feature with that name.
        /// Otherwise it returns null.
        /// </summary>
        private Feature GetMetalFlateFeature2(ModelDoc2 modelDoc2, string name2)
        {
            Feature swFeat1 = null;
            Feature swFeat2 = null;
            string name = name2.Replace("平板型式", "钣金").Replace("Flat-Pattern", "Sheet-Metal");
            int metalFlateCount = 0;
            if (name2.Length > 0)
            {
                if (modelDoc2.Extension.SelectByID2(name, "BODYFEATURE", 0, 0, 0, false, 0, null, 0))
                {
                    SelectionMgr swSelectMgr = (SelectionMgr)modelDoc2.SelectionManager;
                    swSelectMgr.GetSelectedObjectCount2(0);
                    Feature swFeat = (Feature)swSelectMgr.GetSelectedObject6(1, 0);
                    if (swFeat.Name == name)
                    {
                        swFeat2 = swFeat;
                    }
                }
            }

            if (swFeat2 == null)
            {
                for (int i = 0; i < 200; i++)
                {
                    Feature swFeat = (Feature)modelDoc2.FeatureByPositionReverse(i);
                    if (swFeat == null)
                    {
                        break;
                    }
                    else if (swFeat.GetTypeName2() == "SheetMetal")
                    {
                        metalFlateCount++;

                        string swFeatName = swFeat.Name;
                        if (swFeat1 == null)
                        {
                            swFeat1 = swFeat;
                        }
                        if (swFeatName == name && name.Length > 0)
                        {
                            swFeat2 = swFeat;
                            break;
                        }
                    }
                }
            }
            // The single-feature fallback applies only when the scan saw exactly one sheet-metal
            // feature; with several and no name match, null is returned.
            if (swFeat2 == null && swFeat1 != null && metalFlateCount == 1)
            {
                swFeat2 = swFeat1;
            }
            return swFeat2;
        }

        #endregion 获取钣金折弯次数

        //更新钣金切割清单
        private void UpdateCutList(ModelDoc2 modelDoc2)
        {
            // Updates a part's cut list so body and cut-list data are current. It first selects
            // the body folder named "实体"; when that selection fails, it walks every feature and
            // updates each solid body folder. Documents other than parts are left alone.
            if (modelDoc2.GetType() == (int)swDocumentTypes_e.swDocPART)
            {
                if (modelDoc2.Extension.SelectByID2("实体", "BDYFOLDER", 0, 0, 0, false, 0, null, 0) == true)
                {
                    SelectionMgr swMgr = (SelectionMgr)modelDoc2.SelectionManager;
                    Feature swFeat = (Feature)swMgr.GetSelectedObject6(1, -1);
                    if (swFeat.GetTypeName2().ToLower() == "solidbodyfolder")
                    {
                        BodyFolder swBodyFolder = (BodyFolder)swFeat.GetSpecificFeature2();
                        swBodyFolder.UpdateCutList();
                    }
                }
                else
                {
                    Feature swFeat = (Feature)modelDoc2.FirstFeature();
                    while (swFeat != null)
                    {
                        string type = swFeat.GetTypeName2().ToLower();
                        if (type == "solidbodyfolder")
                        {
                            BodyFolder swFold = (BodyFolder)swFeat.GetSpecificFeature2();
                            swFold.UpdateCutList();
                        }
                        swFeat = (Feature)swFeat.GetNextFeature();
                    }
                }
            }
        }

        //启用零件
        private Feature UnsuppressMetalFlate(ModelDoc2 modelDoc2, string name, bool isUnsuppress)
        {
            // Returns the flat-pattern feature latest in the tree, or only the one named name when
            // name is set, and unsuppresses it when isUnsuppress is true; returns null when none
            // matches.
            List<Feature> resultFeatures = GetMetalFlateFeature(modelDoc2, name);
            Feature result = null;
            if (resultFeatures.Count > 0)
            {
                // GetMetalFlateFeature returns features in tree order, so the last entry is the
                // flat pattern nearest the end of the tree.
                result = resultFeatures[resultFeatures.Count - 1];

            }
            if (result != null && isUnsuppress)
            {
                result.Select2(false, -1);
                if (result.IsSuppressed()) modelDoc2.EditUnsuppress2();
                modelDoc2.ClearSelection2(true);
            }

            return result;
        }
        /// <summary>
        /// Collects flat-pattern features recognised by a name prefix in either UI language or by
        /// the type name "FlatPattern". Scanning from the end and inserting each match at the front
        /// leaves them in tree order. A non-empty name limits the result to the first feature with
        /// exactly that name, which can be an empty list.
        /// </summary>
        private List<Feature> GetMetalFlateFeature(ModelDoc2 modelDoc2, string name)
        {
            List<Feature> resultFeatures = new List<Feature>();
            for (int i = 0, count = modelDoc2.GetFeatureCount(); i < count; i++)
            {
                var feat = (Feature)modelDoc2.FeatureByPositionReverse(i);
                if (feat != null)
                {
                    var featName = feat.Name;
                    if (featName.StartsWith("平板型式") || featName.StartsWith("Flat-Pattern") || feat.GetTypeName2() == "FlatPattern")
                    {
                        resultFeatures.Insert(0, feat);
                    }
                }
            }
            List<Feature> resultFeatures2 = null;

            //只查找指定的flatpattern
            if (name.Length > 0)
            {
                resultFeatures2 = new List<Feature>();
                List<Feature> resultFeatures1 = resultFeatures;
                foreach (Feature f in resultFeatures1)
                {
                    if (f.Name == name)
                    {
                        resultFeatures2.Add(f);
                        break;
                    }
                }
                return resultFeatures2;
            }

            return resultFeatures;
        }

        /// <summary>
        /// Counts flat-pattern features with the same test as GetMetalFlateFeature; zero tells
        /// BuildMetalFlateParameter that the part has no flat pattern.
        /// </summary>
        private int GetFlatPatternCount(ModelDoc2 modelDoc2)
        {
            int returncount = 0;
            for (int i = 0, count = modelDoc2.GetFeatureCount(); i < count; i++)
            {
                var feat = (Feature)modelDoc2.FeatureByPositionReverse(i);
                if (feat != null)
                {
                    var featName = feat.Name;
                    if (featName.StartsWith("平板型式") || featName.StartsWith("Flat-Pattern") || feat.GetTypeName2() == "FlatPattern")
                    {
                        returncount++;
                    }
                }
            }
            return returncount;
        }

        private int GetSwVision()
        {
            var revion = sldWorks.RevisionNumber();
            return Convert.ToInt32(revion.Remove(revion.IndexOf('.')));
        }
        #endregion

        #region 视图截图
        /// <summary>
        /// Sets up and saves one screenshot of modelDoc2 for the given view keyword, and returns
        /// the image path, or "" when modelDoc2 is null or no image could be written. Files go to
        /// screenShotSavePath, or to an "IMG" folder beside the document when that path is empty or
        /// does not exist, and are named from the document title.
        /// </summary>
        private string ScreenShot(ModelDoc2 modelDoc2, string screenShotSavePath, string screenShotConfig)
        {
            if (modelDoc2 == null)
            {
                return "";
            }
            if (screenShotSavePath.Length == 0 || !Directory.Exists(screenShotSavePath))
            {
                screenShotSavePath = Path.GetDirectoryName(modelDoc2.GetPathName()) + "\\IMG";
            }
            string path0 = modelDoc2.GetTitle();

            // Example: folder "D:\IMG", an assembly titled "Frame" and the keyword "$前视图" give
            // "D:\IMG\Frame-ASM-V1.jpg".
            screenShotSavePath += "\\" + path0;
            int type = modelDoc2.GetType();
            if (type == (int)swDocumentTypes_e.swDocASSEMBLY)
            {
                screenShotSavePath += "-ASM";
            }
            // The default is the isometric view saved as "-3D.jpg", and keywords matched by no
            // branch below keep it.
            int i = (int)swStandardViews_e.swIsometricView;
            string s = "*等轴测";
            string photoName = screenShotSavePath + "-3D.jpg";   //截图名称在此改名
            // The "$展开截图" keyword only changes the file suffix to "-2D.jpg" and keeps the current
            // view.
            if (screenShotConfig == "$展开截图")
            {
                photoName = screenShotSavePath + "-2D.jpg";
            }
            else if (screenShotConfig == "$正视图")
            {
                i = 0;
                s = "*正视于";
                photoName = screenShotSavePath + "-V0.jpg";
            }
            else if (screenShotConfig == "$前视图")
            {
                i = (int)swStandardViews_e.swFrontView;
                s = "*前视";
                photoName = screenShotSavePath + "-V1.jpg";
            }
            else if (screenShotConfig == "$后视图")
            {
                i = (int)swStandardViews_e.swBackView;
                s = "*后视";
                photoName = screenShotSavePath + "-V2.jpg";
            }
            else if (screenShotConfig == "$左视图")
            {
                i = (int)swStandardViews_e.swLeftView;
                s = "*左视";
                photoName = screenShotSavePath + "-V3.jpg";
            }
            else if (screenShotConfig == "$右视图")
            {
                i = (int)swStandardViews_e.swRightView;
                s = "*右视";
                photoName = screenShotSavePath + "-V4.jpg";
            }
            else if (screenShotConfig == "$上视图")
            {
                i = (int)swStandardViews_e.swTopView;
                s = "*上视";
                photoName = screenShotSavePath + "-V5.jpg";
            }
            else if (screenShotConfig == "$下视图")
            {
                i = (int)swStandardViews_e.swBottomView;
                s = "*下视";
                photoName = screenShotSavePath + "-V6.jpg";
            }
            // Unless always-retake is checked, an existing file whose size already matches the
            // configured picture size is returned without touching the model.
            if (!bothWayBindView.ScreenShotConfigsCheck.Find(p => p.Content == "始终重新截图").IsCheck && File.Exists(photoName))
            {
                if (screenShotSizeIsSame(photoName))
                {
                    return photoName;
                }
            }
            //强制激活该模型文档
            sldWorks.ActivateDoc(modelDoc2.GetTitle());

            // Hides all reference types, such as planes, axes and sketches, so they do not appear
            // in the image.
            modelDoc2.SetUserPreferenceToggle((int)swUserPreferenceToggle_e.swViewDisplayHideAllTypes, true);

            if (type == (int)swDocumentTypes_e.swDocPART)
            {
                // Only the last ten features are searched for one of type "ICE"; when one is found
                // it is selected and its bodies are shown.
                for (int i1 = 0; i1 < 10; i1++)
                {
                    Feature swFeat = (Feature)modelDoc2.FeatureByPositionReverse(i1);
                    string type1 = swFeat.GetTypeName2();
                    if (swFeat != null && type1 == "ICE")
                    {
                        swFeat.Select2(false, 0);
                        modelDoc2.FeatureManager.ShowBodies();
                        break;
                    }
                }
            }
            // The named view is applied by its name string together with the id chosen above.
            if (screenShotConfig != "$展开截图")
            {
                modelDoc2.ShowNamedView2(s, i);
            }
            return BuildScreenShot(modelDoc2, photoName);
        }

        /// <summary>
        /// Captures the current view into savePath, trying other save routes when a save leaves no
        /// file. With auto-size on, it adjusts the SolidWorks window up to three times until the
        /// image is within 5 pixels of the target size. The target comes from PictureDimItem in
        /// "width*height" form, such as "800*600", and a zero in either part turns sizing off.
        /// </summary>
        private string BuildScreenShot(ModelDoc2 modelDoc2, string savePath)
        {
            CheckBoxModel cbm_AutoWindowSize = bothWayBindView.ScreenShotConfigsCheck.Find(p => p.Content == "自动调整SW窗口大小");
            CheckBoxModel cbm_ZoomAfterShot = bothWayBindView.ScreenShotConfigsCheck.Find(p => p.Content == "截图前模型放大一次");
            bool isAutoSize = cbm_AutoWindowSize.IsCheck;
            string[] whs = bothWayBindView.PictureDimItem.Text.Split(new char[] { '*' });
            if (double.Parse(whs[0]) == 0 || double.Parse(whs[1]) == 0)
            {
                isAutoSize = false;
            }

            int sizecount = 0;
            // An existing file is removed first, so the File.Exists checks below reflect this
            // capture; if it cannot be deleted, the old path is returned as it is.
            if (File.Exists(savePath))
            {
                try
                {
                    File.Delete(savePath);
                }
                catch (Exception)
                {
                    Messenger.Default.Send("重新截图失败，原来的图片没法删除！", "ErrorMsg" + CurrentID);
                    return savePath;
                }
            }
            string dirpath = Path.GetDirectoryName(savePath);
            if (!Directory.Exists(dirpath))
            {
                Directory.CreateDirectory(dirpath);
            }

            // The display style key comes from the view model; ShowStyle holds the mapping.
            ShowStyle(modelDoc2, bothWayBindView.ShowStyleItem.Key);

            modelDoc2.SetUserPreferenceToggle((int)swUserPreferenceToggle_e.swViewDisplayHideAllTypes, true);

            while (true)
            {
                if (isAutoSize)
                {
                    // The frame is set to the normal window state so that its width and height can
                    // be changed below.
                    sldWorks.FrameState = (int)swWindowState_e.swWindowNormal;
                }
                // Zooms to fit before each capture, plus one zoom-in step when the "截图前模型放大一次"
                // option is checked.
                modelDoc2.ViewZoomtofit2();
                //特殊标准
                if (cbm_ZoomAfterShot.IsCheck)
                {
                    modelDoc2.ViewZoomin();
                }
                modelDoc2.SaveAs2(savePath, (int)swSaveAsVersion_e.swSaveAsCurrentVersion, true, true);

                if (!File.Exists(savePath))
                {
                    // Second route: save as "3D.jpg" at the root of the drive that holds the
                    // running assembly, then move the file into place; an assembly under
                    // "D:\Tools" saves to "D:\3D.jpg".
                    string path_3D = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).Substring(0, 1) + ":\\3D.jpg";
                    if (File.Exists(path_3D))
                    {
                        File.Delete(path_3D);
                    }
                    modelDoc2.SaveAs2(path_3D, (int)swSaveAsVersion_e.swSaveAsCurrentVersion, true, true);
                    if (File.Exists(path_3D))
                    {
                        File.Move(path_3D, savePath);
                    }
                }
                if (!File.Exists(savePath))
                {
                    // Third route: save through the extension API into the temp folder, then move
                    // the file.
                    string path_3D = Path.GetTempPath() + "3D.jpg";
                    if (File.Exists(path_3D))
                    {
                        File.Delete(path_3D);
                    }
                    SaveModelDocExtension(modelDoc2, path_3D);
                    if (File.Exists(path_3D))
                    {
                        File.Move(path_3D, savePath);
                    }
                }
                if (!File.Exists(savePath))
                {
                    return "";
                }

                // With no target size there is nothing to compare, so the first saved image is
                // returned.
                if (double.Parse(whs[0]) == 0 || double.Parse(whs[1]) == 0)
                {
                    return savePath;
                }
                if (!isAutoSize || sizecount >= 3)
                {
                    break;
                }
                else
                {
                    sizecount++;
                    Bitmap bitmap = new Bitmap(savePath);
                    int savePngWidth = bitmap.Width;
                    int savePngHeight = bitmap.Height;
                    bitmap.Dispose();
                    // cw and ch are the pixels the image falls short of the target; a target of
                    // 800*600 and a 780*590 image give cw 20 and ch 10, so the frame grows 20
                    // wider and 10 higher before the next pass.
                    int cw = int.Parse(whs[0]) - savePngWidth;
                    int ch = int.Parse(whs[1]) - savePngHeight;
                    if (Math.Abs(cw) <= 5 && Math.Abs(ch) <= 5)
                    {
                        break;
                    }
                    else
                    {
                        //删除修改窗口大小，重新生成
                        try
                        {
                            File.Delete(savePath);
                        }
                        catch { }
                        // The frame is kept at least 150 high and 100 wide.
                        sldWorks.FrameHeight = Math.Max(sldWorks.FrameHeight + ch, 150);
                        sldWorks.FrameWidth = Math.Max(sldWorks.FrameWidth + cw, 100);
                    }
                }
            }
            // An image still more than 10 pixels off after the loop is rescaled to the exact
            // target size; failures are swallowed and the capture is kept as it is.
            if (!screenShotSizeIsSame(savePath))
            {
                try
                {
                    SaveImage(savePath, int.Parse(whs[0]), int.Parse(whs[1]), 100);
                }
                catch
                {
                }
            }
            return savePath;
        }

        /// <summary>
        /// Rescales the image at savePath to width × height and writes it back to the same path, as
        /// JPEG at quality i for .jpg and .jpeg, and with Bitmap.Save defaults otherwise.
        /// </summary>
        private void SaveImage(string savePath, int width, int height, int i)
        {
            // BuildImage reads the bytes into memory and closes the file, so the original can be
            // deleted below while the bitmap is still in use.
            Bitmap bmp1 = new Bitmap(BuildImage(savePath, null));
            // The Bitmap(image, width, height) constructor stretches to the exact size, so the
            // aspect ratio is not preserved.
            Bitmap bmp2 = new Bitmap(bmp1, width, height);
            bmp1.Dispose();
            if (File.Exists(savePath))
            {
                File.Delete(savePath);
            }
            //for jpg
            if (savePath.ToLower().EndsWith(".jpg") || savePath.ToLower().EndsWith(".jpeg"))
            {
                SaveImageAsBit(bmp2, savePath, i);
            }
            else
            {
                bmp2.Save(savePath);
            }
        }
        /// <summary>
        /// Saves as JPEG with quality i on a 1–100 scale, and returns false on any error instead of
        /// throwing.
        /// </summary>
        private bool SaveImageAsBit(Bitmap bitmap, string savePath, int i)
        {
            try
            {
                //设置图片压缩参数
                EncoderParameters evenCoderPars = new EncoderParameters(1);   //创建一个带参数的对象
                System.Drawing.Imaging.EncoderParameter qualityEncoderPar = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)i);     //设置压缩的比例1-100
                evenCoderPars.Param[0] = qualityEncoderPar; //将质量设置加入到编码器中

                //保存文件为 JPEG 格式
                bitmap.Save(savePath, ConvertToImage("image/jpeg"), evenCoderPars);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the installed encoder whose MIME type equals imageType, or null if none does.
        /// </summary>
        private ImageCodecInfo ConvertToImage(string imageType)
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            for (int i = 0; i < encoders.Length; i++)
            {
                if (encoders[i].MimeType == imageType)
                {
                    return encoders[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the image decoded from an in-memory copy of the file, or null when the file is
        /// missing or cannot be read or decoded; FileShare.ReadWrite lets the read succeed while
        /// another handle has the file open for writing.
        /// </summary>
        private Image BuildImage(string savePath, ImageConverter imageConverter)
        {
            if (File.Exists(savePath))
            {
                try
                {
                    var stream = new FileStream(savePath, FileMode.Open,
                        FileAccess.Read, FileShare.ReadWrite);
                    var bytes = new byte[stream.Length];
                    stream.Read(bytes, 0, bytes.Length);
                    stream.Close();
                    stream.Dispose();
                    if (imageConverter == null)
                    {
                        imageConverter = new ImageConverter();
                    }
                    return (Image)imageConverter.ConvertFrom(bytes);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Tries the extension SaveAs silently first, then SaveAs4 with the same options; Err and
        /// Warning are filled, but only the success flag is returned.
        /// </summary>
        private bool SaveModelDocExtension(ModelDoc2 modelDoc2, string text2)
        {
            int Err = 0;
            int Warning = 0;
            bool rb = modelDoc2.Extension.SaveAs(text2, (int)swSaveAsVersion_e.swSaveAsCurrentVersion, (int)swSaveAsOptions_e.swSaveAsOptions_Silent, null, ref Err, ref Warning);
            if (!rb)
            {
                rb = modelDoc2.SaveAs4(text2, (int)swSaveAsVersion_e.swSaveAsCurrentVersion, (int)swSaveAsOptions_e.swSaveAsOptions_Silent, ref Err, ref Warning);
            }
            return rb;
        }

        /// <summary>
        /// Maps the display style key: 1 shaded with edges, 2 shaded, 3 hidden lines removed, 4
        /// hidden lines greyed and 5 wireframe; any other key leaves the display unchanged.
        /// </summary>
        private void ShowStyle(ModelDoc2 modelDoc2, int key)
        {
            switch (key)
            {
                case 1:
                    var modelView = (IModelView)modelDoc2.ActiveView;
                    modelView.DisplayMode = (int)swViewDisplayMode_e.swViewDisplayMode_ShadedWithEdges;
                    break;
                case 2:
                    modelDoc2.ViewDisplayShaded();
                    break;
                case 3:
                    modelDoc2.ViewDisplayHiddenremoved();
                    break;
                case 4:
                    modelDoc2.ViewDisplayHiddengreyed();
                    break;
                case 5:
                    modelDoc2.ViewDisplayWireframe();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns true when the image is within 10 pixels of the configured width and height in
        /// both directions, and also when the file does not exist; for example, target "800*600"
        /// and an 805*596 image return true.
        /// </summary>
        private bool screenShotSizeIsSame(string savePath)
        {
            if (!File.Exists(savePath))
            {
                return true;
            }
            Bitmap bitmap = new Bitmap(savePath);
            int savePngWidth = bitmap.Width;
            int savePngHeight = bitmap.Height;
            bitmap.Dispose();
            string[] whs = bothWayBindView.PictureDimItem.Text.Split(new char[] { '*' });
            if (Math.Abs(savePngWidth - double.Parse(whs[0])) < 10 && Math.Abs(savePngHeight - double.Parse(whs[1])) < 10)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 焊件
        internal void GetWeldmentParameter(ModelDoc2 modelDoc2, Component2 component2, Feature feature)
        {
        }
        #endregion

        #region 取值调用
        private double GetPieceWeight(ModelDoc2 modelDoc2, int blxs2)
        {
            // These three helpers build a fresh mass property on each call and round its value to
            // blxs2 places, in the units it reports.
            return Math.Round((double)modelDoc2.Extension.CreateMassProperty().Mass, blxs2);
        }
        private double GetSurfaceArea(ModelDoc2 modelDoc2, int blxs2)
        {
            return Math.Round((double)modelDoc2.Extension.CreateMassProperty().SurfaceArea, blxs2);
        }
        private double GetVolume(ModelDoc2 modelDoc2, int blxs2)
        {
            return Math.Round((double)modelDoc2.Extension.CreateMassProperty().Volume, blxs2);
        }
        /// <summary>
        /// Returns the part or assembly box as length, width and height through
        /// CulculateLengthWidth, or null when no box is available or the document is neither kind.
        /// A drawing is first replaced by the model referenced by its first view.
        /// </summary>
        private double[] GetBox(ModelDoc2 modelDoc2)
        {
            if (modelDoc2.GetType() == (int)swDocumentTypes_e.swDocDRAWING)
            {
                modelDoc2 = GetModelDocView((DrawingDoc)modelDoc2);
            }
            double[] box = null;

            switch (modelDoc2.GetType())
            {
                case (int)swDocumentTypes_e.swDocPART:
                    object objBox = ((PartDoc)modelDoc2).GetPartBox(true);
                    if (objBox != null)
                    {
                        box = (double[])objBox;
                    }
                    break;
                case (int)swDocumentTypes_e.swDocASSEMBLY:
                    object abox = ((AssemblyDoc)modelDoc2).GetBox(0);
                    if (abox != null)
                    {
                        box = (double[])abox;
                    }
                    break;
            }
            if (box != null)
            {
                box = CulculateLengthWidth(box);
            }
            return box;
        }
        /// <summary>
        /// When the drawing's first view has no referenced model name, the next view is used
        /// instead; the result is null when the drawing has no view.
        /// </summary>
        private ModelDoc2 GetModelDocView(DrawingDoc idrawingDoc)
        {
            ModelDoc2 view1 = null;
            if (idrawingDoc.GetFirstView() != null)
            {
                View view2 = (View)idrawingDoc.GetFirstView();
                if (view2 == null || view2.GetReferencedModelName() == "")
                {
                    view2 = (View)view2.GetNextView();
                }
                view1 = view2.ReferencedDocument;
            }
            return view1;
        }
        /// <summary>
        /// Returns the paper size name of the current sheet. A drawing document reads its own
        /// sheet; for a part or assembly, a ".slddrw" with the same base name in the same folder is
        /// used if it is already open, or opened view-only and closed afterwards. Returns "" when
        /// there is no path, no drawing or no sheet.
        /// </summary>
        private string GetCurrentSheetSize(ModelDoc2 modelDoc2)
        {
            DrawingDoc drawingDoc = null;
            bool isOpenDrawingDoc = true;
            if (modelDoc2 != null && modelDoc2.GetType() == (int)swDocumentTypes_e.swDocDRAWING)
            {
                drawingDoc = (DrawingDoc)modelDoc2;
                isOpenDrawingDoc = false;
            }
            else
            {
                string drawingPath = "";
                if (modelDoc2 != null)
                {
                    drawingPath = modelDoc2.GetPathName();
                    if (drawingPath.Length == 0)
                    {
                        return "";
                    }
                }
                if (drawingPath.ToLower().EndsWith(".slddrw"))
                {
                    isOpenDrawingDoc = false;
                    if (modelDoc2 != null)
                    {
                        drawingDoc = (DrawingDoc)modelDoc2;
                    }
                }
                else
                {

                    // Example: "C:\Parts\Frame.SLDPRT" becomes "C:\Parts\Frame.slddrw".
                    drawingPath = drawingPath.Remove(drawingPath.LastIndexOf('.'));
                    drawingPath += ".slddrw";
                    if (File.Exists(drawingPath))
                    {
                        modelDoc2 = RgeltModelDoc2(drawingPath);
                        if (modelDoc2 == null)
                        {
                            int err = 0;
                            int warn = 0;
                            drawingDoc = (DrawingDoc)sldWorks.OpenDoc6(drawingPath, (int)swDocumentTypes_e.swDocDRAWING,
                                (int)swOpenDocOptions_e.swOpenDocOptions_ViewOnly, "", ref err, ref warn);
                        }
                        else
                        {
                            drawingDoc = (DrawingDoc)modelDoc2;
                            isOpenDrawingDoc = false;
                        }
                    }
                }
            }
            if (drawingDoc != null)
            {
                Sheet sheet = (Sheet)drawingDoc.GetCurrentSheet();
                if (sheet == null)
                {
                    return "";
                }
                double width = 0;
                double height = 0;
                int paperType = sheet.GetSize(ref width, ref height);
                // Only a drawing opened here is closed; documents that were already open stay
                // open.
                if (isOpenDrawingDoc)
                {
                    sldWorks.CloseDoc(((ModelDoc2)drawingDoc).GetTitle());
                }
                return PaperSize(paperType, width, height);
            }
            return "";
        }
        /// <summary>
        /// Walks the open documents and returns the one whose path equals SwPath exactly, or null
        /// when SolidWorks is not connected or the walk ends without a match.
        /// </summary>
        private ModelDoc2 RgeltModelDoc2(string SwPath)
        {
            if (sldWorks == null)
            {
                return null;
            }
            EnumDocuments2 enumDocument1 = sldWorks.EnumDocuments2() as EnumDocuments2;
            if (enumDocument1 == null)
            {
                return null;
            }
            ModelDoc2 csModel = null;
            int fetched = 0;
            enumDocument1.Next(1, out csModel, ref fetched);
            while (csModel != null && SwPath != csModel.GetPathName())
            {
                enumDocument1.Next(1, out csModel, ref fetched);
            }
            return csModel;
        }
        /// <summary>
        /// Maps the sheet's standard paper type to "A4", "A4V", "A3", "A2", "A1" or "A0". Any other
        /// type is matched by its dimensions against ISO A sizes with a 60 mm tolerance, where the
        /// first match wins and "X" means nothing fit.
        /// </summary>
        private string PaperSize(int paperType, double width, double height)
        {
            string text = "";
            switch (paperType)
            {
                case (int)swDwgPaperSizes_e.swDwgPaperA4size:
                    text = "A4";
                    break;
                case (int)swDwgPaperSizes_e.swDwgPaperA4sizeVertical:
                    text = "A4V";
                    break;
                case (int)swDwgPaperSizes_e.swDwgPaperA3size:
                    text = "A3";
                    break;
                case (int)swDwgPaperSizes_e.swDwgPaperA2size:
                    text = "A2";
                    break;
                case (int)swDwgPaperSizes_e.swDwgPaperA1size:
                    text = "A1";
                    break;
                case (int)swDwgPaperSizes_e.swDwgPaperA0size:
                    text = "A0";
                    break;
                default:
                    text = "X";
                    break;
            }
            if (text == "X")
            {
                // Values up to 3 are taken as metres and scaled to millimetres. Example: a custom
                // 0.42 × 0.297 sheet becomes 420 × 297; the A0, A1 and A2 ranges reject it, and
                // the A3 range (max 365–485, min 245–365) accepts it, giving "A3".
                if (width <= 3)
                {
                    width *= 1000;
                }
                if (height <= 3)
                {
                    height *= 1000;
                }
                double max = Math.Max(width, height);
                double min = Math.Min(width, height);
                double buchang = 60;

                if (max > 1129 && max < 1189 + buchang && min > 841 - buchang && min < 841 + buchang)
                {
                    return "A0";
                }
                else if (max > 860 - buchang && max < 860 + buchang && min > 600 - buchang && min < 600 + buchang)
                {
                    return "A1";
                }
                else if (max > 600 - buchang && max < 600 + buchang && min > 425 - buchang && min < 425 + buchang)
                {
                    return "A2";
                }
                else if (max > 425 - buchang && max < 425 + buchang && min > 305 - buchang && min < 305 + buchang)
                {
                    return "A3";
                }
                else if (max > 305 - buchang && max < 305 + buchang && min > 215 - buchang && min < 215 + buchang)
                {
                    return "A4";
                }
                else if (max > 210 - buchang && max < 214 + buchang && min > 148 - buchang && min < 148 + buchang)
                {
                    return "A5";
                }
                else if (max > 148 - buchang && max < 152 + buchang && min > 105 - buchang && min < 105 + buchang)
                {
                    return "A6";
                }
                else
                    return "X";
            }
            return text;
        }

        /// <summary>
        /// Removes a ".sldasm" or ".sldprt" extension regardless of case, and returns other names,
        /// such as drawings, unchanged; "Frame.SLDPRT" gives "Frame".
        /// </summary>
        private string PartName(string name)
        {
            if (name.ToLower().EndsWith(".sldasm"))
            {
                return name.Remove(name.LastIndexOf('.'));
            }
            else if (name.ToLower().EndsWith(".sldprt"))
            {
                return name.Remove(name.LastIndexOf('.'));
            }
            return name;
        }
        #endregion

        #region 文件名拆分
        //把文件名拆分为名称和代号
        internal static string[] SplitFileName(string fileName)
        {
            // Splits a file name into a name part made of Chinese text and a code part made of the
            // other characters, returned as [name, code]. A path is first cut down to its file
            // name without extension.
            if (fileName.IndexOf('\\') != -1)
            {
                fileName = SplitPath(fileName)[1];
            }
            string[] result = new string[] { "", "" };
            string separator = GetNameSeparator();
            // A separator that does not start with "自动" splits the name on its first character and
            // puts the part holding Chinese characters first. If neither part or both parts hold
            // Chinese, the part with more characters from "0123456789-._" is treated as the code
            // and placed second. The whole split array is returned, so more than two parts can
            // come back.
            if (!separator.StartsWith("自动"))
            {
                if (separator == "" || separator == "空格")
                {
                    separator = " ";
                }
                string codeChars = "0123456789-._";
                string[] parts = fileName.Split(new char[] { separator[0] });
                if (parts.Length >= 2)
                {
                    string first = parts[0];
                    string second = parts[1];
                    int firstChineseCount = CountChinese(first);
                    int secondChineseCount = CountChinese(second);
                    if (firstChineseCount > 0 && secondChineseCount == 0)
                    {
                        return parts;
                    }
                    if (secondChineseCount > 0 && firstChineseCount == 0)
                    {
                        parts[0] = second;
                        parts[1] = first;
                        return parts;
                    }
                    int firstCodeCount = CountCharsIn(first, codeChars);
                    int secondCodeCount = CountCharsIn(second, codeChars);
                    if (firstCodeCount > secondCodeCount)
                    {
                        parts[0] = second;
                        parts[1] = first;
                        return parts;
                    }
                    return parts;
                }
            }
            // An all-Chinese name has no code, and a name with no character above 255 is all code.
            if (IsChinese(fileName, true))
            {
                return new string[] { fileName, "" };
            }
            if (!HasWideChar(fileName))
            {
                return new string[] { "", fileName };
            }
            // Records the first, last and summed positions of Chinese characters and of characters
            // up to 255; other wide characters count in neither group, and the 1000 and -1
            // starting values are replaced by the first hit.
            int chineseFirst = 1000;
            int chineseLast = -1;
            int asciiFirst = 1000;
            int asciiLast = -1;
            int chineseIndexSum = 0;
            int chineseCount = 0;
            int asciiIndexSum = 0;
            int asciiCount = 0;
            int indexSum = 0;
            for (int i = 0; i < fileName.Length; i++)
            {
                indexSum += i;
                if (IsChinese(fileName.Substring(i, 1), false))
                {
                    chineseFirst = Math.Min(chineseFirst, i);
                    chineseLast = Math.Max(chineseLast, i);
                    chineseIndexSum += i;
                    chineseCount++;
                }
                else if (fileName[i] <= 255)
                {
                    asciiFirst = Math.Min(asciiFirst, i);
                    asciiLast = Math.Max(asciiLast, i);
                    asciiIndexSum += i;
                    asciiCount++;
                }
            }
            if (asciiCount == 0)
            {
                return new string[] { fileName, "" };
            }
            // Chinese text on both sides of all the narrow characters means the narrow text sits
            // inside the name, so the whole string is the name.
            if (chineseFirst < asciiFirst && chineseLast > asciiLast)
            {
                return new string[] { fileName, "" };
            }
            // The average Chinese position is compared with the average of all positions to decide
            // whether the Chinese text comes first or last. For "支架AB-01", positions 0–6 average 3
            // and the Chinese ones 0.5, so the name runs up to the last Chinese character, "支架",
            // and the code is the rest, "AB-01".
            double averageIndex = Convert.ToDouble(indexSum) / Convert.ToDouble(fileName.Length);
            double chineseAverageIndex = Convert.ToDouble(chineseIndexSum) / Convert.ToDouble(chineseCount);
            if (chineseAverageIndex > averageIndex)
            {
                result[0] = fileName.Substring(chineseFirst).Trim();
                result[1] = fileName.Remove(chineseFirst).Trim();
            }
            else
            {
                result[0] = fileName.Remove(chineseLast + 1).Trim();
                result[1] = fileName.Substring(chineseLast + 1).Trim();
            }
            // When the name splits into exactly two non-empty parts on a space, '[' or '-', and
            // the characters on each side of the split differ in width, that split replaces the
            // position-based result. It returns at once when the left part has a wide character
            // and the right part has none.
            char[] splitChars = new char[] { ' ', '[', '-' };
            foreach (char splitChar in splitChars)
            {
                string[] parts = fileName.Split(new char[] { splitChar });
                if (parts.Length == 2 && parts[0].Length != 0 && parts[1].Length != 0)
                {
                    bool leftIsWide = HasWideChar(parts[0].Substring(Math.Max(parts[0].Length - 1, 0), 1));
                    bool rightIsWide = HasWideChar(parts[1].Substring(0, 1));
                    if (leftIsWide != rightIsWide)
                    {
                        if (chineseAverageIndex > averageIndex)
                        {
                            result[0] = parts[1].Trim();
                            result[1] = parts[0].Trim();
                        }
                        else
                        {
                            result[0] = parts[0].Trim();
                            result[1] = parts[1].Trim();
                        }
                        if (HasWideChar(parts[0]) && !HasWideChar(parts[1]))
                        {
                            return result;
                        }
                    }
                }
            }
            // Leading and trailing '-', ' ' and '.' are stripped from both parts, so "AB-01-"
            // becomes "AB-01".
            char[] trimChars = new char[] { '-', ' ', '.' };
            result[0] = result[0].Trim().TrimStart(trimChars).TrimEnd(trimChars);
            result[1] = result[1].Trim().TrimStart(trimChars).TrimEnd(trimChars);
            return result;
        }

        //拆分为目录、文件名和扩展名
        internal static string[] SplitPath(string path)
        {
            // Returns [folder, file name, extension with dot]; an extension that holds a wide
            // character or has ten or more characters is not treated as an extension. Example:
            // "C:\a\b.c.SLDPRT" gives ["C:\a", "b.c", ".SLDPRT"], and any exception returns what
            // was filled so far.
            string[] result = new string[] { "", "", "" };
            try
            {
                string fileName = path;
                if (path.IndexOf('\\') != -1)
                {
                    result[0] = path.Remove(path.LastIndexOf('\\'));
                    fileName = path.Substring(path.LastIndexOf('\\') + 1);
                }
                result[1] = fileName;
                if (fileName.IndexOf('.') == -1)
                {
                    return result;
                }
                string[] parts = fileName.Split(new char[] { '.' });
                string extension = parts[parts.Length - 1];
                if (HasWideChar(extension))
                {
                    return result;
                }
                if (extension.Length >= 10)
                {
                    return result;
                }
                result[1] = fileName.Remove(fileName.LastIndexOf('.'));
                result[2] = fileName.Substring(fileName.LastIndexOf('.'));
                return result;
            }
            catch
            {
                return result;
            }
        }

        internal static string GetNameSeparator()
        {
            // An empty separator is reported as "自动智能判断", which makes SplitFileName use its
            // automatic rules.
            string separator = "";
            if (separator == "")
            {
                return "自动智能判断";
            }
            return separator;
        }

        internal static int CountChinese(string text)
        {
            int count = 0;
            // Matches U+4E00–U+9FA5, the common CJK unified ideographs, testing one character at a
            // time.
            string pattern = @"[\u4e00-\u9fa5]";
            for (int i = 0; i < text.Length; i++)
            {
                if (Regex.IsMatch(text.Substring(i, 1), pattern))
                {
                    count++;
                }
            }
            return count;
        }

        internal static bool IsChinese(string text, bool allChars)
        {
            string pattern = @"[\u4e00-\u9fa5]";
            // With allChars, every character must be in the range, so an empty string counts as
            // Chinese; otherwise one matching character is enough.
            if (allChars)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    if (!Regex.IsMatch(text.Substring(i, 1), pattern))
                    {
                        return false;
                    }
                }
                return true;
            }
            if (Regex.IsMatch(text, pattern))
            {
                return true;
            }
            return false;
        }

        internal static bool HasWideChar(string text)
        {
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // Any character above 255, outside Latin-1, counts as wide.
                if (chars[i] > 255)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts the characters of text that appear anywhere in chars, counting repeats each time;
        /// "AB-01" against "0123456789-._" gives 3.
        /// </summary>
        internal static int CountCharsIn(string text, string chars)
        {
            int count = 0;
            foreach (char c in text)
            {
                if (chars.IndexOf(c) != -1)
                {
                    count++;
                }
            }
            return count;
        }
        #endregion

    }
}
