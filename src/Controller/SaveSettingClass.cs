/*
 * Gathers the current BOM option values from the two-way-binding view model into a list of
 * OptionModel records. It then writes each record as a key under the "BOM配置" section of Config.ini
 * in the application base directory, using the Win32 WritePrivateProfileString call. SaveSetting
 * drives the flow: it calls the SaveCheckOption, SaveTreeOption and SaveTextOption helpers, which
 * all append to the shared optionModels field, and then loops over that list to write it. Boolean
 * states are stored as the strings "true" or "false". The config ID -1 set on each record is not
 * part of what gets written.
 */
using Bom.Model;
using Bom.ViewModel;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Bom.Controller
{
    class SaveSettingClass
    {
        //记录当前页索引
        private int CurrentID;
        /// <summary>
        /// Win32 call that creates or replaces one key in a section of an INI file, creating the
        /// file if needed; a null value deletes the key instead.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// 选项保存结果集
        /// </summary>
        List<OptionModel> optionModels = new List<OptionModel>();
        /// <summary>
        /// 保存Checkbox的选项
        /// </summary>
        /// <param name="checkBoxModels">需要保存的对象</param>
        /// <param name="configID">注释号</param>
        private void SaveCheckOption(List<CheckBoxModel> checkBoxModels, int configID)
        {
            // Each checkbox becomes one record keyed by its Content text.
            foreach (var item in checkBoxModels)
            {
                var val = item.IsCheck ? "true" : "false";
                var model = new OptionModel()
                {
                    ConfigID = configID,
                    OptionKey = item.Content,
                    OptionValue = val
                };
                optionModels.Add(model);
            }
        }
        /// <summary>
        /// 保存TreeView的选项
        /// </summary>
        /// <param name="treeNodeModels">需要保存的对象</param>
        /// <param name="configID">注释号</param>
        private void SaveTreeOption(List<TreeNodeModel> treeNodeModels, int configID)
        {
            // Each node is added before its children, giving depth-first order; for example, A
            // with children B and C yields A, B, C.
            foreach (var item in treeNodeModels)
            {
                var val = item.State ? "true" : "false";
                var model = new OptionModel()
                {
                    ConfigID = configID,
                    OptionKey = item.NodeName,
                    OptionValue = val
                };
                optionModels.Add(model);
                // A node with null Children is treated as a leaf and ends the recursion.
                if (item.Children != null)
                {
                    SaveTreeOption(item.Children, configID);
                }
            }
        }
        /// <summary>
        /// 保存TextOption
        /// </summary>
        /// <param name="optionName">键名</param>
        /// <param name="complexInfoModel">需要保存的对象</param>
        /// <param name="configID">注释号</param>
        private void SaveTextOption(string optionName, ComplexInfoModel complexInfoModel, int configID)
        {
            var val = string.Empty;
            // A null selection is stored as an empty string rather than skipped, so the key is
            // still written with no value.
            if (complexInfoModel != null)
            {
                val = complexInfoModel.Text;
            }
            var model = new OptionModel()
            {
                ConfigID = configID,
                OptionKey = optionName,
                OptionValue = val
            };
            optionModels.Add(model);
        }
        /// <summary>
        /// 保存TextOption
        /// </summary>
        /// <param name="optionName">键名</param>
        /// <param name="comboboxText">需要保存的文本</param>
        /// <param name="configID">注释号</param>
        private void SaveTextOption(string optionName, string comboboxText, int configID)
        {
            // The text is passed through unchanged; a null here makes the later write delete that
            // key.
            var model = new OptionModel()
            {
                ConfigID = configID,
                OptionKey = optionName,
                OptionValue = comboboxText
            };
            optionModels.Add(model);
        }
        /// <summary>
        /// 保存TextOption
        /// </summary>
        /// <param name="calculateTotalWeightModel">设置模型</param>
        /// <param name="configID">保存ID</param>
        private void SaveTextOption(CalculateTotalWeightModel calculateTotalWeightModel, int configID)
        {
            // Each of the three label and value pairs becomes its own record, with the label text
            // as the key.
            var model = new OptionModel()
            {
                ConfigID = configID,
                OptionKey = calculateTotalWeightModel.PieceWeightText,
                OptionValue = calculateTotalWeightModel.PieceWeightContent
            };
            optionModels.Add(model);
            model = new OptionModel()
            {
                ConfigID = configID,
                OptionKey = calculateTotalWeightModel.QuantityText,
                OptionValue = calculateTotalWeightModel.QuantityContent
            };
            optionModels.Add(model);
            model = new OptionModel()
            {
                ConfigID = configID,
                OptionKey = calculateTotalWeightModel.TotalWeightText,
                OptionValue = calculateTotalWeightModel.TotalWeightContent
            };
            optionModels.Add(model);
        }
        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="bothWayBindViewModel">双向绑定对象</param>
        /// <param name="isNative">确认本地保存</param>
        /// <param name="currentID">指定ID</param>
        internal bool SaveSetting(BothWayBindViewModel bothWayBindViewModel, bool isNative, int currentID)
        {
            this.CurrentID = currentID;
            // These calls set the write order; if two sources share a key, the value added later
            // is the one left in the file.
            SaveCheckOption(bothWayBindViewModel.BomConfigs, -1);
            SaveCheckOption(bothWayBindViewModel.LoadConfigs, -1);
            SaveCheckOption(bothWayBindViewModel.ScreenShotConfigsCheck, -1);
            SaveCheckOption(bothWayBindViewModel.WeldmentConfigs, -1);
            SaveTreeOption(bothWayBindViewModel.BomAttributeConfigs, -1);
            SaveTreeOption(bothWayBindViewModel.SheetMetalConfigs, -1);
            SaveTreeOption(bothWayBindViewModel.ScreenShotConfigs, -1);
            SaveTextOption("长度单位", bothWayBindViewModel.LengthUnitItem, -1);
            SaveTextOption("分类汇总", bothWayBindViewModel.SubtotalItem, -1);
            SaveTextOption("显示样式", bothWayBindViewModel.ShowStyleItem, -1);
            SaveTextOption("截图尺寸", bothWayBindViewModel.PictureDimItem, -1);
            // BendDeductText is a plain string, so this call uses the string overload rather than
            // the ComplexInfoModel one.
            SaveTextOption("折弯扣除", bothWayBindViewModel.BendDeductText, -1);
            foreach (var item in optionModels)
            {
                // The file path is ApplicationBase joined directly to "Config.ini", which relies
                // on ApplicationBase ending with a directory separator.
                WritePrivateProfileString("BOM配置", item.OptionKey, item.OptionValue, AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Config.ini");
            }
            // The method returns true whatever the individual writes returned.
            return true;
        }
    }
}
