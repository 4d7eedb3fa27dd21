/*
 * Writes one edited BOM cell back to the SolidWorks model it came from. The component is found by
 * matching the part name against headers in the BOM tree. The column header's suffix picks between
 * a configuration-specific property ("(配置)") and a document-wide custom property ("(自定义)"). Before
 * the value is added or overwritten, the model is unsuppressed, opened or switched to the
 * requested configuration, and it is saved afterwards. The SolidWorks connection is taken once,
 * when the object is built.
 */
using Bom.Model;
using MD_SW_ConnectSW;
using System;
using System.Collections.Generic;
using System.Linq;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace Bom.Controller
{
    class ChangeSwParameterClass
    {
        /// <summary>
        /// Set as a side effect of GetComponent and read right after. It is not cleared between
        /// calls.
        /// </summary>
        private Component2 component2;
        private SldWorks swApp;

        //更改指定模型自定义属性
        internal bool ChangeSwParameter(List<BomBodyModel> bomBodyTree, string changeValue, string partName, string columnHeader, string configName)
        {
            // Searches the whole tree, including all nested children.
            GetComponent(bomBodyTree, partName);
            if (component2 == null)
            {
                return false;
            }
            ModelDoc2 modelDoc2 = GetModelDoc(component2, configName);
            if (modelDoc2 == null)
            {
                return false;
            }
            // Headers of 5 characters or fewer change no property, but the model is still saved
            // and true is returned.
            if (columnHeader.Length > 5)
            {
                if (columnHeader.Substring(columnHeader.Length - 4, 4).Equals("(配置)"))
                {
                    CustomPropertyManager customPropertyManager = null;
                    // Example: "材料(配置)" becomes the property "材料", stored on the named
                    // configuration only.
                    string customPropertyName = columnHeader.Substring(0, columnHeader.Length - 4);
                    customPropertyManager = modelDoc2.IGetConfigurationByName(configName).CustomPropertyManager;
                    // GetNames returns null when no properties exist; in that case, or when the
                    // name is absent, the property is added as text instead of being set.
                    if (customPropertyManager.GetNames() == null || !((string[])customPropertyManager.GetNames()).Contains(customPropertyName))
                    {
                        customPropertyManager.Add2(customPropertyName, (int)swCustomInfoType_e.swCustomInfoText, changeValue);
                    }
                    else
                    {
                        customPropertyManager.Set(customPropertyName, changeValue);
                    }
                }
                else if (columnHeader.Substring(columnHeader.Length - 5, 5).Equals("(自定义)"))
                {
                    string customPropertyName = columnHeader.Substring(0, columnHeader.Length - 5);
                    // An empty configuration name gives the document-level property manager,
                    // shared by all configurations.
                    CustomPropertyManager customPropertyManager = modelDoc2.Extension.get_CustomPropertyManager("");
                    string[] CustomProperties = (string[])customPropertyManager.GetNames();
                    if (CustomProperties == null)
                    {
                        customPropertyManager.Add2(customPropertyName, (int)swCustomInfoType_e.swCustomInfoText, changeValue);
                        modelDoc2.Save();
                        return true;
                    }
                    foreach (string customProperty in CustomProperties)
                    {
                        // Each pass checks the full name list again, so the property is added on
                        // the first pass and then set on any later pass.
                        if (((string[])customPropertyManager.GetNames()).Contains(customPropertyName))
                        {
                            customPropertyManager.Set(customPropertyName, changeValue);
                        }
                        else
                        {
                            customPropertyManager.Add2(customPropertyName, (int)swCustomInfoType_e.swCustomInfoText, changeValue);
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            modelDoc2.Save();
            return true;
        }

        //打开SW对应模型
        private ModelDoc2 GetModelDoc(Component2 component2, string configName)
        {
            bool isSuppressed = component2.IsSuppressed();
            component2.GetSuppression();
            if (isSuppressed)
            {
                // A suppressed component has no loaded model, so it is set to resolved before its
                // model document is read.
                component2.SetSuppression2((int)swComponentSuppressionState_e.swComponentResolved);
            }
            ModelDoc2 modelDoc2 = component2.GetModelDoc2() as ModelDoc2;
            if (modelDoc2 == null)
            {
                int Error = 0;
                int Warning = 0;
                // When the component's model is not in memory, it is opened silently from its own
                // path. A path ending in SLDPRT is opened as a part and anything else as an
                // assembly.
                modelDoc2 = swApp.OpenDoc6(component2.GetPathName(),//文件完全路径名称
                (int)(component2.GetPathName().ToUpper().EndsWith("SLDPRT") ? swDocumentTypes_e.swDocPART : swDocumentTypes_e.swDocASSEMBLY),//文件类型，可以使零件、装配体、工程图
                (int)swOpenDocOptions_e.swOpenDocOptions_Silent, null,
                 ref Error, ref Warning);
                if (modelDoc2 == null)
                {
                    return null;
                }
            }
            else
            {
                // A model already in memory is switched to the requested configuration if needed
                // and then rebuilt.
                if (!(modelDoc2.ConfigurationManager.ActiveConfiguration.Name == configName))
                {
                    if (!modelDoc2.ShowConfiguration2(configName))
                    {
                        // ShowConfiguration2 reporting false still counts as success when the
                        // requested configuration turns out to be active.
                        if (!((Configuration)modelDoc2.GetActiveConfiguration()).Name.Equals(configName))
                        {
                            return null;
                        }
                    }
                    modelDoc2.EditRebuild3();
                }
            }
            if (modelDoc2 == null)
            {
                return null;
            }
            return modelDoc2;
        }

        //获取组件
        private void GetComponent(List<BomBodyModel> bomBodyTree, string partName)
        {
            foreach (var item in bomBodyTree)
            {
                // Keeps going after a match, so when names repeat the last match in tree order
                // wins.
                if (item.TreeHeader == partName)
                {
                    this.component2 = item.TreeTag as Component2;
                }
                if (item.Children != null)
                {
                    GetComponent(item.Children, partName);
                }
            }
        }

        public ChangeSwParameterClass()
        {
            // Takes the shared SolidWorks application once, for use when a model has to be opened.
            swApp = ConnectSW.iSwApp;
        }
    }
}
