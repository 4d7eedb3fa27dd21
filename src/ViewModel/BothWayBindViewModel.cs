/*
 * Backs a WPF settings window for BOM export options through MVVM Light bindings: option trees,
 * combo-box lists, check-box lists and a few text values, each exposed as a property that raises
 * PropertyChanged when it is replaced. The constructor first builds every list with hard-coded
 * defaults. It then overwrites the check states and selected indexes from the "BOM配置" section of
 * Config.ini beside the executable, read through the Win32 GetPrivateProfileString call. Tree
 * nodes stored as "true" are also appended to BomConfigsList, which the check-box command later
 * edits in place. Commands let the view pick a screenshot folder, save through SaveSettingClass,
 * delete the selected configuration through DeleteSettingClass, and normalise text typed into a
 * DataGrid cell. Save and delete report back through Messenger tokens suffixed with CurrentID.
 */
using Bom.Controller;
using Bom.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

namespace Bom.ViewModel
{
    public class BothWayBindViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Appended to the Messenger tokens used by the save and delete commands, so only
        /// recipients registered with the same suffix receive those messages. It is 0 until
        /// something outside this class assigns it.
        /// </summary>
        public int CurrentID;

        public BothWayBindViewModel()
        {
            // Every Init call must run before the Load calls below, because the loaders change the
            // objects these calls create in place: they set State and IsCheck, set the Index
            // properties and append to the lists. The field initializers for _ConfigPath and
            // bomConfigsList have already run when this body starts, so the loaders can use the
            // INI path and append to BomConfigsList.
            InitBomAttributeConfigs();
            InitSheetMetalConfigs();
            InitScreenShotConfigs();
            InitLengthUnitList();
            InitSubtotalList();
            InitShowStyleList();
            InitPictureDimList();
            InitBendDeductList();
            InitLoadConfigs();
            InitBomConfigs();
            InitScreenShotConfigsCheck();
            InitWeldmentConfigs();
            InitCalculateWeight();
            InitScreenShotSavePath();
            InitLengthUnitItem();
            InitSubtotalItem();
            InitShowStyleItem();
            InitBendDeductItem();
            InitPictureDimItem();
            // Nothing in this class adds to ConfigList; ExcuteDeleteSettingCommand only removes
            // from it.
            InitConfigList();
            // LoadOption clears BomConfigsList, so it has to come before LoadTreeOption, which
            // refills that list from the INI file. InitConfigList leaves ConfigList empty, so
            // this branch does not run.
            if (ConfigList != null && ConfigList.Count > 0)
            {
                LoadOption(ConfigList[0].Text, ConfigList[0].Key);
            }
            // The three trees are walked in this order. BomConfigsList therefore lists checked
            // attribute nodes first, then sheet-metal nodes, then screenshot nodes, each group in
            // depth-first order within its tree.
            LoadTreeOption(BomAttributeConfigs);
            LoadTreeOption(SheetMetalConfigs);
            LoadTreeOption(ScreenShotConfigs);
            // Each call reads one key from Config.ini and sets the matching Index property to the
            // Key of the list entry whose Text equals the stored value, appending a new entry when
            // none matches.
            LoadTextOption("长度单位", LengthUnitList);
            LoadTextOption("分类汇总", SubtotalList);
            LoadTextOption("显示样式", ShowStyleList);
            LoadTextOption("截图尺寸", PictureDimList);
            LoadTextOption("折弯扣除", BendDeductList);
            // Every IsCheck set by the Init methods is replaced here with the value read from
            // Config.ini.
            LoadCheckOption(BomConfigs);
            LoadCheckOption(LoadConfigs);
            LoadCheckOption(ScreenShotConfigsCheck);
            LoadCheckOption(WeldmentConfigs);
        }

        /// <summary>
        /// LoadTreeOption later sets each node's State in place rather than replacing this list, so
        /// loading raises no PropertyChanged for BomAttributeConfigs itself.
        /// </summary>
        private List<TreeNodeModel> bomAttributeConfigs;
        public List<TreeNodeModel> BomAttributeConfigs
        {
            get { return bomAttributeConfigs; }
            set
            {
                bomAttributeConfigs = value;
                RaisePropertyChanged(() => BomAttributeConfigs);
            }
        }

        private List<TreeNodeModel> sheetMetalConfigs;
        public List<TreeNodeModel> SheetMetalConfigs
        {
            get { return sheetMetalConfigs; }
            set
            {
                sheetMetalConfigs = value;
                RaisePropertyChanged(() => SheetMetalConfigs);
            }
        }

        private List<TreeNodeModel> screenShotConfigs;
        public List<TreeNodeModel> ScreenShotConfigs
        {
            get { return screenShotConfigs; }
            set
            {
                screenShotConfigs = value;
                RaisePropertyChanged(() => ScreenShotConfigs);
            }
        }

        /// <summary>
        /// Holds the Key of the selected LengthUnitList entry. Every Init list numbers its keys 0,
        /// 1, 2… in order, and LoadTextOption gives appended entries Key = Count, so the Key is
        /// also the entry's position in the list.
        /// </summary>
        private int lengthUnitIndex;
        public int LengthUnitIndex
        {
            get { return lengthUnitIndex; }
            set
            {
                lengthUnitIndex = value;
                RaisePropertyChanged(() => LengthUnitIndex);
            }
        }

        /// <summary>
        /// Set once by InitLengthUnitItem to a new ComplexInfoModel rather than to an element of
        /// LengthUnitList. The loaders in this class drive the selection through LengthUnitIndex
        /// instead.
        /// </summary>
        private ComplexInfoModel lengthUnitItem;
        public ComplexInfoModel LengthUnitItem
        {
            get { return lengthUnitItem; }
            set
            {
                lengthUnitItem = value;
                RaisePropertyChanged(() => LengthUnitItem);
            }
        }

        private List<ComplexInfoModel> lengthUnitList;
        /// <summary>
        /// List&lt;T&gt; raises no collection-change notifications, so an entry that LoadTextOption
        /// appends later is not announced to bound views; only replacing the whole list raises
        /// PropertyChanged. ConfigList and BomConfigsList are ObservableCollections and do announce
        /// adds and removals.
        /// </summary>
        public List<ComplexInfoModel> LengthUnitList
        {
            get { return lengthUnitList; }
            set
            {
                lengthUnitList = value;
                RaisePropertyChanged(() => LengthUnitList);
            }
        }

        /// <summary>
        /// Same role as LengthUnitIndex, for SubtotalList and the "分类汇总" key.
        /// </summary>
        private int subtotalIndex;
        public int SubtotalIndex
        {
            get { return subtotalIndex; }
            set
            {
                subtotalIndex = value;
                RaisePropertyChanged(() => SubtotalIndex);
            }
        }

        private ComplexInfoModel subtotalItem;
        public ComplexInfoModel SubtotalItem
        {
            get { return subtotalItem; }
            set
            {
                subtotalItem = value;
                RaisePropertyChanged(() => SubtotalItem);
            }
        }

        private List<ComplexInfoModel> subtotalList;
        public List<ComplexInfoModel> SubtotalList
        {
            get { return subtotalList; }
            set
            {
                subtotalList = value;
                RaisePropertyChanged(() => SubtotalList);
            }
        }

        /// <summary>
        /// Same role as LengthUnitIndex, for ShowStyleList and the "显示样式" key.
        /// </summary>
        private int showStyleIndex;
        public int ShowStyleIndex
        {
            get { return showStyleIndex; }
            set
            {
                showStyleIndex = value;
                RaisePropertyChanged(() => ShowStyleIndex);
            }
        }

        private ComplexInfoModel showStyleItem;
        public ComplexInfoModel ShowStyleItem
        {
            get { return showStyleItem; }
            set
            {
                showStyleItem = value;
                RaisePropertyChanged(() => ShowStyleItem);
            }
        }

        private List<ComplexInfoModel> showStyleList;
        public List<ComplexInfoModel> ShowStyleList
        {
            get { return showStyleList; }
            set
            {
                showStyleList = value;
                RaisePropertyChanged(() => ShowStyleList);
            }
        }

        /// <summary>
        /// Same role as LengthUnitIndex, for PictureDimList and the "截图尺寸" key.
        /// </summary>
        private int pictureDimIndex;
        public int PictureDimIndex
        {
            get { return pictureDimIndex; }
            set
            {
                pictureDimIndex = value;
                RaisePropertyChanged(() => PictureDimIndex);
            }
        }

        private ComplexInfoModel pictureDimItem;
        public ComplexInfoModel PictureDimItem
        {
            get { return pictureDimItem; }
            set
            {
                pictureDimItem = value;
                RaisePropertyChanged(() => PictureDimItem);
            }
        }

        private List<ComplexInfoModel> pictureDimList;
        public List<ComplexInfoModel> PictureDimList
        {
            get { return pictureDimList; }
            set
            {
                pictureDimList = value;
                RaisePropertyChanged(() => PictureDimList);
            }
        }

        /// <summary>
        /// Same role as LengthUnitIndex, for BendDeductList and the "折弯扣除" key.
        /// </summary>
        private int bendDeductIndex;
        public int BendDeductIndex
        {
            get { return bendDeductIndex; }
            set
            {
                bendDeductIndex = value;
                RaisePropertyChanged(() => BendDeductIndex);
            }
        }

        private string bendDeductText;
        public string BendDeductText
        {
            get { return bendDeductText; }
            set
            {
                bendDeductText = value;
                RaisePropertyChanged(()=>BendDeductText);
            }
        }

        private ComplexInfoModel bendDeductItem;
        public ComplexInfoModel BendDeductItem
        {
            get { return bendDeductItem; }
            set
            {
                bendDeductItem = value;
                RaisePropertyChanged(() => BendDeductItem);
            }
        }

        private List<ComplexInfoModel> bendDeductList;
        public List<ComplexInfoModel> BendDeductList
        {
            get { return bendDeductList; }
            set
            {
                bendDeductList = value;
                RaisePropertyChanged(() => BendDeductList);
            }
        }

        private int configIndex;
        public int ConfigIndex
        {
            get { return configIndex; }
            set
            {
                configIndex = value;
                RaisePropertyChanged(() => ConfigIndex);
            }
        }

        private ComplexInfoModel configItem;
        /// <summary>
        /// Setting a non-null item raises PropertyChanged and then calls LoadOption, which empties
        /// BomConfigsList; setting null only raises PropertyChanged. ExcuteDeleteSettingCommand
        /// takes the name of the setting to delete from this item's Text.
        /// </summary>
        public ComplexInfoModel ConfigItem
        {
            get { return configItem; }
            set
            {
                configItem = value;
                RaisePropertyChanged(() => ConfigItem);
                if (configItem != null)
                {
                    LoadOption(configItem.Text, configItem.Key);
                }
            }
        }

        /// <summary>
        /// ConfigIndex has to stay in step with this collection, because delete removes by
        /// ConfigIndex rather than by ConfigItem.
        /// </summary>
        private ObservableCollection<ComplexInfoModel> configList;
        public ObservableCollection<ComplexInfoModel> ConfigList
        {
            get { return configList; }
            set
            {
                configList = value;
                RaisePropertyChanged(() => ConfigList);
            }
        }

        private string configText;
        public string ConfigText
        {
            get { return configText; }
            set
            {
                configText = value;
                RaisePropertyChanged(() => ConfigList);
            }
        }

        private List<CheckBoxModel> loadConfigs;
        public List<CheckBoxModel> LoadConfigs
        {
            get { return loadConfigs; }
            set
            {
                loadConfigs = value;
                RaisePropertyChanged(() => LoadConfigs);
            }
        }

        private List<CheckBoxModel> bomConfigs;
        public List<CheckBoxModel> BomConfigs
        {
            get { return bomConfigs; }
            set
            {
                bomConfigs = value;
                RaisePropertyChanged(() => BomConfigs);
            }
        }

        /// <summary>
        /// Created at declaration so that LoadTreeOption can append to it while the constructor
        /// runs. ExcuteCheckCommand treats entries whose BomConfigs is null or empty as free slots
        /// to fill.
        /// </summary>
        private ObservableCollection<BomConfigsListModel> bomConfigsList = new ObservableCollection<BomConfigsListModel>();
        public ObservableCollection<BomConfigsListModel> BomConfigsList
        {
            get { return bomConfigsList; }
            set
            {
                bomConfigsList = value;
                RaisePropertyChanged(() => BomConfigsList);
            }
        }

        private List<CheckBoxModel> screenShotConfigsCheck;
        public List<CheckBoxModel> ScreenShotConfigsCheck
        {
            get { return screenShotConfigsCheck; }
            set
            {
                screenShotConfigsCheck = value;
                RaisePropertyChanged(() => ScreenShotConfigsCheck);
            }
        }

        /// <summary>
        /// Starts as the user's Pictures folder from InitScreenShotSavePath and is replaced by
        /// whatever OpenFloder returns, which is an empty string when the dialog is cancelled.
        /// </summary>
        private string screenShotSavePath = string.Empty;
        public string ScreenShotSavePath
        {
            get { return screenShotSavePath; }
            set
            {
                screenShotSavePath = value;
                RaisePropertyChanged(() => ScreenShotSavePath);
            }
        }

        private List<CheckBoxModel> weldmentConfigs;
        public List<CheckBoxModel> WeldmentConfigs
        {
            get { return weldmentConfigs; }
            set
            {
                weldmentConfigs = value;
                RaisePropertyChanged(() => WeldmentConfigs);
            }
        }

        /// <summary>
        /// Pairs a label with a column name for totals; the column names use the same "$" prefix as
        /// the computed nodes in the attribute tree.
        /// </summary>
        private CalculateTotalWeightModel calculateTotalWeight;
        public CalculateTotalWeightModel CalculateTotalWeight
        {
            get { return calculateTotalWeight; }
            set
            {
                calculateTotalWeight = value;
                RaisePropertyChanged(() => CalculateTotalWeight);
            }
        }

        private RelayCommand<CheckBox> checkCommand;
        /// <summary>
        /// Gets the CheckCommand.
        /// </summary>
        public RelayCommand<CheckBox> CheckCommand
        {
            get
            {
                // Created on first read and cached in the field, so the view gets the same command
                // instance on every read; the public setter can replace it. The other commands in
                // this class follow the same pattern.
                return checkCommand
                    ?? (checkCommand = new RelayCommand<CheckBox>(p => ExcuteCheckCommand(p)));
            }

            set
            {
                checkCommand = value;
            }
        }

        /// <summary>
        /// Keeps BomConfigsList in step with the CheckBox passed as the command parameter, using
        /// the CheckBox's Content text as the entry value. Checking fills the first free slot or
        /// appends a new entry; unchecking removes the first entry whose text matches. An
        /// indeterminate IsChecked (null) is handled as unchecked.
        /// </summary>
        private void ExcuteCheckCommand(CheckBox p)
        {
            if (p.IsChecked == true)
            {
                // Looks for a free slot (null or empty BomConfigs) in every entry except the last,
                // and replaces it so the ObservableCollection reports a replace. Example: ["A",
                // "", "B"] with "C" checked becomes ["A", "C", "B"]. With no free slot, or with
                // zero or one entries, the loop finds nothing and the item is appended.
                for (int i = 0; i < BomConfigsList.Count - 1; i++)
                {
                    if (string.IsNullOrEmpty(BomConfigsList[i].BomConfigs))
                    {
                        BomConfigsList[i] = new BomConfigsListModel() { BomConfigs = p.Content.ToString() };
                        return;
                    }
                }
                BomConfigsList.Add(new BomConfigsListModel() { BomConfigs = p.Content.ToString() });
            }
            else
            {
                // Only the first matching entry is removed, so if the same text was added twice,
                // one copy stays. Entries with a null BomConfigs are skipped before Equals is
                // called on them.
                for (int i = 0; i < BomConfigsList.Count; i++)
                {
                    if (BomConfigsList[i].BomConfigs != null && BomConfigsList[i].BomConfigs.Equals(p.Content.ToString()))
                    {
                        BomConfigsList.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        private RelayCommand getScreenShotSavePathCommand;
        /// <summary>
        /// Gets the GetScreenShotSavePathCommand.
        /// </summary>
        public RelayCommand GetScreenShotSavePathCommand
        {
            get
            {
                // Bound to the parameterless ExcuteCheckCommand overload, which opens the folder
                // picker, not to the CheckBox overload above.
                return getScreenShotSavePathCommand
                    ?? (getScreenShotSavePathCommand = new RelayCommand(() => ExcuteCheckCommand()));
            }

            set
            {
                getScreenShotSavePathCommand = value;
            }
        }

        /// <summary>
        /// The dialog opens at the current path, so each use starts from the folder chosen last
        /// time.
        /// </summary>
        private void ExcuteCheckCommand()
        {
            ScreenShotSavePath = OpenFloder(ScreenShotSavePath, "选择截图保存路径");
        }

        /// <summary>
        /// 选择文件夹路径 
        /// </summary> 
        public static string OpenFloder(string path, string title)
        {
            // Shows a Windows Forms folder dialog modally, opened at path. It returns the chosen
            // folder on OK, and string.Empty rather than the incoming path for any other result.
            System.Windows.Forms.FolderBrowserDialog floderDialog = new System.Windows.Forms.FolderBrowserDialog();
            floderDialog.Description = title;
            floderDialog.SelectedPath = path;
            if (floderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return floderDialog.SelectedPath;
            }
            return string.Empty;
        }

        private RelayCommand saveSettingCommand;
        /// <summary>
        /// Gets the SaveSettingCommand.
        /// </summary>
        public RelayCommand SaveSettingCommand
        {
            get
            {
                return saveSettingCommand
                    ?? (saveSettingCommand = new RelayCommand(() => ExcuteSaveSettingCommand()));
            }

            set
            {
                saveSettingCommand = value;
            }
        }

        private void ExcuteSaveSettingCommand()
        {
            SaveSettingClass saveSettingClass = new SaveSettingClass();
            // Hands this whole view model to SaveSettingClass. false and CurrentID are passed
            // through unchanged, so their meaning is defined in that class.
            saveSettingClass.SaveSetting(this, false, CurrentID);
            // Sent after SaveSetting returns. Only a recipient registered for the exact token
            // receives the text, for example "HideWindow3" when CurrentID is 3.
            Messenger.Default.Send<string>("配置保存完成！", "HideWindow" + CurrentID);
        }

        private RelayCommand deleteSettingCommand;
        /// <summary>
        /// Gets the DeleteSettingCommand.
        /// </summary>
        public RelayCommand DeleteSettingCommand
        {
            get
            {
                return deleteSettingCommand
                    ?? (deleteSettingCommand = new RelayCommand(() => ExcuteDeleteSettingCommand()));
            }

            set
            {
                deleteSettingCommand = value;
            }
        }

        /// <summary>
        /// Needs a selected ConfigItem, and ConfigIndex must point at that same item in ConfigList.
        /// With no ConfigItem selected, nothing is deleted. The message token is suffixed with
        /// CurrentID in the same way as for saving.
        /// </summary>
        private void ExcuteDeleteSettingCommand()
        {
            if (ConfigItem == null)
            {
                return;
            }
            DeleteSettingClass deleteSettingClass = new DeleteSettingClass();
            deleteSettingClass.DeleteSetting(ConfigItem.Text);
            // ConfigIndex must be a valid position in ConfigList. A value outside 0..Count-1 makes
            // RemoveAt throw ArgumentOutOfRangeException, after DeleteSetting has already run.
            ConfigList.RemoveAt(ConfigIndex);
            // Unlike the save message, this one uses the "ViewMsg2" token prefix, so it reaches a
            // different registration.
            Messenger.Default.Send<string>("配置删除完成！", "ViewMsg2" + CurrentID);
        }

        private RelayCommand<DataGridCellEditEndingEventArgs> editEndingCommand;
        /// <summary>
        /// Gets the EditEndingCommand.
        /// </summary>
        public RelayCommand<DataGridCellEditEndingEventArgs> EditEndingCommand
        {
            get
            {
                return editEndingCommand
                    ?? (editEndingCommand = new RelayCommand<DataGridCellEditEndingEventArgs>(e => ExcuteEditEndingCommand(e)));
            }

            set
            {
                editEndingCommand = value;
            }
        }

        /// <summary>
        /// Rewrites the text in the editing TextBox when a DataGrid cell edit ends. Empty text and
        /// text starting with "$" are left alone. A trailing "(自定义)" or "(配置)" written with any mix
        /// of full-width and half-width parentheses is rewritten with half-width ones. Any other
        /// text not starting with "Parent" gets "(配置)" appended.
        /// </summary>
        private void ExcuteEditEndingCommand(DataGridCellEditEndingEventArgs e)
        {
            // The cast assumes the cell's editing element is a TextBox; any other editor makes it
            // throw InvalidCastException.
            TextBox textBox = ((TextBox)e.EditingElement);
            if (!textBox.Text.StartsWith("$") && !string.IsNullOrEmpty(textBox.Text))
            {
                if (textBox.Text.EndsWith("（自定义）") ||
                    textBox.Text.EndsWith("（自定义)") ||
                    textBox.Text.EndsWith("(自定义)") ||
                    textBox.Text.EndsWith("(自定义）"))
                {
                    // Each accepted suffix is five characters long (three characters between two
                    // parentheses), so cutting five removes it whatever bracket widths were used.
                    // Example: "名称（自定义）" becomes "名称" + "(自定义)".
                    textBox.Text = textBox.Text.Substring(0, textBox.Text.Length - 5) + "(自定义)";
                }
                else if (textBox.Text.EndsWith("（配置）") ||
                    textBox.Text.EndsWith("（配置)") ||
                    textBox.Text.EndsWith("(配置)") ||
                    textBox.Text.EndsWith("(配置）"))
                {
                    // The 配置 suffixes are four characters long. Example: "材料（配置)" becomes
                    // "材料(配置)".
                    textBox.Text = textBox.Text.Substring(0, textBox.Text.Length - 4) + "(配置)";
                }
                else if (!textBox.Text.StartsWith("$") && !textBox.Text.StartsWith("Parent"))
                {
                    textBox.Text = textBox.Text + "(配置)";
                }
            }
        }

        private RelayCommand<System.Windows.Input.KeyEventHandler> deleteRowCommand;
        /// <summary>
        /// Gets the DeleteRowCommand.
        /// </summary>
        public RelayCommand<System.Windows.Input.KeyEventHandler> DeleteRowCommand
        {
            get
            {
                return deleteRowCommand
                    ?? (deleteRowCommand = new RelayCommand<System.Windows.Input.KeyEventHandler>(e => ExcuteDeleteRowCommand(e)));
            }

            set
            {
                deleteRowCommand = value;
            }
        }

        private void ExcuteDeleteRowCommand(System.Windows.Input.KeyEventHandler e)
        {
        }

        #region 不是绑定属性的初始化
        /// <summary>
        /// Node names serve three purposes: they are shown to the user, they are the Config.ini
        /// keys that LoadTreeOption looks up, and they are the values it puts into BomConfigsList.
        /// Renaming a node therefore means a setting stored under the old name is no longer read.
        /// </summary>
        private void InitBomAttributeConfigs()
        {
            BomAttributeConfigs = new List<TreeNodeModel>()
            {
                new TreeNodeModel()
                {
                    // Root nodes have IsEnable=false, but LoadTreeOption still looks them up in
                    // Config.ini and sets their State like any other node.
                    NodeName="$表示插件统计的信息(非属性)",State=false,IsEnable=false,NodeType="string",
                    Children=new List<TreeNodeModel>()
                    {
                        new TreeNodeModel(){ NodeName="$文件名",State=false,NodeType="string",
                            Children=new List<TreeNodeModel>()
                            {
                                new TreeNodeModel(){ NodeName="$文件名中的代号",State=false,NodeType="string"},
                                new TreeNodeModel(){ NodeName="$文件名中的名称",State=false,NodeType="string"},
                            }
                        },
                        new TreeNodeModel(){ NodeName="$路径",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$配置名",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$排序号",State=false,NodeType="int"},
                        new TreeNodeModel(){ NodeName="$本级别数量[级别表统计]",State=false,NodeType="int"},
                        new TreeNodeModel(){ NodeName="$数量小计[本级数*上级数...]",State=false,NodeType="int"},
                        new TreeNodeModel(){ NodeName="$总数量[汇总表统计]",State=false,NodeType="int"},
                        new TreeNodeModel(){ NodeName="$材质",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$单重[自动计算单重,耗时较多]",State=false,NodeType="double"},
                        new TreeNodeModel(){ NodeName="$总重[数量*单重,耗时较多]",State=false,NodeType="double"},
                        new TreeNodeModel(){ NodeName="$表面积[耗时较多]",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$体积[耗时较多]",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$包络尺寸[长*宽*高]",State=false,NodeType="string",
                            Children=new List<TreeNodeModel>()
                            {
                                new TreeNodeModel(){ NodeName="$长",State=false,NodeType="double"},
                                new TreeNodeModel(){ NodeName="$宽",State=false,NodeType="double"},
                                new TreeNodeModel(){ NodeName="$高",State=false,NodeType="double"},
                            }
                        },
                        new TreeNodeModel(){ NodeName="$纸张大小",State=false,NodeType="string"},
                    }
                },
                new TreeNodeModel()
                {
                    NodeName="父节点的信息用Parent列名称",State=false,IsEnable=false,NodeType="string",
                    Children=new List<TreeNodeModel>()
                    {
                        new TreeNodeModel(){ NodeName="Parent代号",State=false,NodeType="string"},
                    }
                },
                new TreeNodeModel()
                {
                    NodeName="用Group开头将多列组合为一列",State=false,IsEnable=false,NodeType="string",
                    Children=new List<TreeNodeModel>()
                    {
                        new TreeNodeModel(){ NodeName="$Group\"代号\"-\"名称\"",State=false,NodeType="string"},
                    }
                }
            };
        }

        /// <summary>
        /// These node names share the one "BOM配置" INI section with every other option, so a name
        /// used both here and elsewhere reads the same stored value.
        /// </summary>
        private void InitSheetMetalConfigs()
        {
            SheetMetalConfigs = new List<TreeNodeModel>()
            {
                new TreeNodeModel()
                {
                    NodeName="读取钣金件信息",State=false,IsEnable=false,NodeType="string",
                    Children=new List<TreeNodeModel>()
                    {
                        new TreeNodeModel(){ NodeName="$钣金厚度",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$钣金展开尺寸[长*宽]",State=false,NodeType="string",
                            Children=new List<TreeNodeModel>()
                            {
                                new TreeNodeModel(){ NodeName="$钣金展开长",State=false,NodeType="string"},
                                new TreeNodeModel(){ NodeName="$钣金展开宽",State=false,NodeType="string"},
                                new TreeNodeModel(){ NodeName="$钣金展开长宽高",State=false,NodeType="string"},
                            }
                        },
                        new TreeNodeModel(){ NodeName="$钣金加工周长[需展开]",State=false,NodeType="string",
                            Children=new List<TreeNodeModel>()
                            {
                                new TreeNodeModel(){ NodeName="$钣金孔数量",State=false,NodeType="string"},
                            }
                        },
                        new TreeNodeModel(){ NodeName="$折弯道数",State=false,NodeType="string",
                            Children=new List<TreeNodeModel>()
                            {
                                new TreeNodeModel(){ NodeName="$折弯总长",State=false,NodeType="string"},
                                new TreeNodeModel(){ NodeName="$折弯子长",State=false,NodeType="string"},
                                new TreeNodeModel(){ NodeName="$折弯半径",State=false,NodeType="string"},
                                new TreeNodeModel(){ NodeName="$K因子",State=false,NodeType="string"},
                                new TreeNodeModel(){ NodeName="$折弯系数",State=false,NodeType="string"},
                                new TreeNodeModel(){ NodeName="$折弯扣除",State=false,NodeType="string"},
                            }
                        },
                    }
                },
                new TreeNodeModel()
                {
                    NodeName="$读取其他信息",State=false,IsEnable=false,NodeType="string",
                    Children=new List<TreeNodeModel>()
                    {
                        new TreeNodeModel(){ NodeName="$级别号[2.1.3]",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$焊件规格[轮廓]",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$焊件名称",State=false,NodeType="string"},
                    }
                },
            };
        }

        /// <summary>
        /// One disabled root with nine children; as in the other trees, LoadTreeOption overwrites
        /// every State.
        /// </summary>
        private void InitScreenShotConfigs()
        {
            ScreenShotConfigs = new List<TreeNodeModel>()
            {
                new TreeNodeModel()
                {
                    NodeName="$截取三维图设置",State=false,IsEnable=false,NodeType="string",
                    Children=new List<TreeNodeModel>()
                    {
                        new TreeNodeModel(){ NodeName="$展开截图[需展开]",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$三维截图[等轴测]",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$正视图",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$前视图",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$后视图",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$左视图",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$右视图",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$上视图",State=false,NodeType="string"},
                        new TreeNodeModel(){ NodeName="$下视图",State=false,NodeType="string"},
                    }
                }
            };
        }

        /// <summary>
        /// Keys are 0 and 1 in list order. LoadTextOption relies on keys matching positions,
        /// because it gives an appended entry Key = Count.
        /// </summary>
        private void InitLengthUnitList()
        {
            LengthUnitList = new List<ComplexInfoModel>()
            {
                new ComplexInfoModel(){Key=0,Text="毫米"},
                new ComplexInfoModel(){Key=1,Text="米"},
            };
        }

        private void InitSubtotalList() {
            SubtotalList = new List<ComplexInfoModel>()
            {
                new ComplexInfoModel(){Key=0,Text="类别"},
                new ComplexInfoModel(){Key=1,Text="零件类型"},
                new ComplexInfoModel(){Key=2,Text="不限类别"},
                new ComplexInfoModel(){Key=3,Text="展开分类表的依据"},
            };
        }

        private void InitShowStyleList()
        {
            ShowStyleList = new List<ComplexInfoModel>()
            {
                new ComplexInfoModel(){Key=0,Text="带边线上色"},
                new ComplexInfoModel(){Key=1,Text="上色视图"},
                new ComplexInfoModel(){Key=2,Text="消除隐藏线"},
                new ComplexInfoModel(){Key=3,Text="隐藏线可见"},
                new ComplexInfoModel(){Key=4,Text="线架图"},
                new ComplexInfoModel(){Key=5,Text="原始的样式"},
            };
        }

        private void InitPictureDimList()
        {
            // Twelve entries with keys 0 to 11 in order. A stored "截图尺寸" value matching none of
            // them is appended: "250*180" read from Config.ini adds {Key=12, Text="250*180"} and
            // sets PictureDimIndex to 12.
            PictureDimList = new List<ComplexInfoModel>()
            {
                new ComplexInfoModel(){Key=0,Text="100*60"},
                new ComplexInfoModel(){Key=1,Text="120*90"},
                new ComplexInfoModel(){Key=2,Text="160*120"},
                new ComplexInfoModel(){Key=3,Text="200*150"},
                new ComplexInfoModel(){Key=4,Text="300*200"},
                new ComplexInfoModel(){Key=5,Text="360*260"},
                new ComplexInfoModel(){Key=6,Text="400*300"},
                new ComplexInfoModel(){Key=7,Text="0*0"},
                new ComplexInfoModel(){Key=8,Text=""},
                new ComplexInfoModel(){Key=9,Text="(最后一项0表示SW窗口的大小)"},
                new ComplexInfoModel(){Key=10,Text="(请提前把窗口调的小一些）"},
                new ComplexInfoModel(){Key=11,Text="(也可以手动输入尺寸)"},
            };
        }

        private void InitBendDeductList()
        {
            // Ten entries with keys 0 to 9. A stored "折弯扣除" value such as "1.5" is not among them,
            // so it is appended with Key 10, which becomes BendDeductIndex.
            BendDeductList = new List<ComplexInfoModel>()
            {
                new ComplexInfoModel(){Key=0,Text="0.5"},
                new ComplexInfoModel(){Key=1,Text="1"},
                new ComplexInfoModel(){Key = 2, Text = "2"},
                new ComplexInfoModel(){Key = 3, Text = "3"},
                new ComplexInfoModel(){Key = 4, Text = "4"},
                new ComplexInfoModel(){Key = 5, Text = "5"},
                new ComplexInfoModel(){Key = 6, Text = "6"},
                new ComplexInfoModel(){Key = 7, Text = "7"},
                new ComplexInfoModel(){Key = 8, Text = "8"},
                new ComplexInfoModel(){Key = 9, Text = "9"},
            };
        }

        /// <summary>
        /// Each Content string is also the Config.ini key that LoadCheckOption reads, so it must
        /// match the stored key text exactly.
        /// </summary>
        private void InitLoadConfigs()
        {
            LoadConfigs = new List<CheckBoxModel>()
            {
                new CheckBoxModel(){Content="仅读取列表中的属性",IsCheck=false},
                new CheckBoxModel(){Content="读配置属性（推荐）",IsCheck=false},
                new CheckBoxModel(){Content="读自定义属性（全局）",IsCheck=false},
                new CheckBoxModel(){Content="配置+自定义（慢）",IsCheck=false},
            };
        }

        private void InitBomConfigs()
        {
            // One entry starts checked, but LoadCheckOption in the constructor reassigns every
            // IsCheck. It ends up true only if Config.ini stores exactly "true" under its Content.
            BomConfigs = new List<CheckBoxModel>()
            {
                new CheckBoxModel(){Content="忽略装配体",IsCheck=false},
                new CheckBoxModel(){Content="忽略压缩零件",IsCheck=false},
                new CheckBoxModel(){Content="忽略SpeedPad零件",IsCheck=false},
                new CheckBoxModel(){Content="忽略封套零部件",IsCheck=false},
                new CheckBoxModel(){Content="忽略镜像的零件",IsCheck=false},
                new CheckBoxModel(){Content="忽略设为不在明细表的",IsCheck=false},
                new CheckBoxModel(){Content="忽略设为隐藏的零件",IsCheck=false},
                new CheckBoxModel(){Content="列出每一个配置的属性",IsCheck=false},
                new CheckBoxModel(){Content="读取大量数据前提醒",IsCheck=false},
                new CheckBoxModel(){Content="导出EXCEL时是否提醒修改自定义模板",IsCheck=true},
                new CheckBoxModel(){Content="按装配顺序排列",IsCheck=false},
            };
        }

        /// <summary>
        /// As with the other check-box lists, these false defaults are replaced from Config.ini
        /// during construction.
        /// </summary>
        private void InitScreenShotConfigsCheck()
        {
            ScreenShotConfigsCheck = new List<CheckBoxModel>()
            {
                new CheckBoxModel(){Content="始终重新截图",IsCheck=false},
                new CheckBoxModel(){Content="自动调整SW窗口大小",IsCheck=false},
                new CheckBoxModel(){Content="截图前模型放大一次",IsCheck=false},
                new CheckBoxModel(){Content="备选导出方案",IsCheck=false},
                new CheckBoxModel(){Content="导出截图带链接",IsCheck=false},
            };
        }

        /// <summary>
        /// Keyed in Config.ini by Content, like the other check-box lists.
        /// </summary>
        private void InitWeldmentConfigs()
        {
            WeldmentConfigs = new List<CheckBoxModel>()
            {
                new CheckBoxModel(){Content="子焊件截图",IsCheck=false},
                new CheckBoxModel(){Content="子焊件另存为零件",IsCheck=false},
                new CheckBoxModel(){Content="读取子焊件属性",IsCheck=false},
            };
        }

        private void InitCalculateWeight()
        {
            // Each *Content value names a column using the "$" prefix that the attribute tree uses
            // for computed values.
            CalculateTotalWeight = new CalculateTotalWeightModel()
            {
                TotalWeightText = "表示总重的列:",
                TotalWeightContent = "$总重",
                PieceWeightText = "表示单重的列:",
                PieceWeightContent = "$单重",
                QuantityText = "表示数量的列:",
                QuantityContent = "$数量",
            };
        }

        private void InitScreenShotSavePath()
        {
            // Resolves to the current user's Pictures folder, which becomes the start folder for
            // the first OpenFloder call.
            ScreenShotSavePath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
        }

        private void InitLengthUnitItem()
        {
            LengthUnitItem = new ComplexInfoModel() { Text = "毫米", Key = 0 };
        }

        private void InitBendDeductItem()
        {
            BendDeductItem = new ComplexInfoModel() { Text = "类别", Key = 0 };
        }

        private void InitShowStyleItem()
        {
            ShowStyleItem = new ComplexInfoModel() { Text = "带边线上色", Key = 0 };
        }

        private void InitSubtotalItem()
        {
            SubtotalItem = new ComplexInfoModel() { Text = "0.5", Key = 0 };
        }

        private void InitPictureDimItem()
        {
            PictureDimItem = new ComplexInfoModel() { Text = "100*60", Key = 0 };
        }

        private void InitConfigList()
        {
            // ConfigItem stays null until it is set from outside, so ExcuteDeleteSettingCommand
            // does nothing before a selection is made.
            ConfigList = new ObservableCollection<ComplexInfoModel>();
        }
        #endregion

        /// <summary>
        /// Empties BomConfigsList so that anything loaded afterwards starts from an empty list.
        /// Called from the constructor and from the ConfigItem setter; the Count check only avoids
        /// calling Clear on a list that is already empty.
        /// </summary>
        private void LoadOption(string configName, int configKey)
        {
            if (BomConfigsList.Count > 0)
            {
                BomConfigsList.Clear();
            }
        }

        /// <summary>
        /// Counterpart of the INI-based check loader that takes options already parsed into
        /// OptionModel pairs. A check box is checked only if an option whose OptionKey equals its
        /// Content has OptionValue exactly "true"; a missing option unchecks it.
        /// </summary>
        private void LoadCheckOption(List<OptionModel> optionModels, List<CheckBoxModel> checkBoxModels)
        {
            foreach (CheckBoxModel item in checkBoxModels)
            {
                bool IsCheck = false;
                if (optionModels.Find(p => p.OptionKey.Equals(item.Content)) != null)
                {
                    // Find runs again with the same predicate, so it returns the option that was
                    // just tested as non-null.
                    IsCheck = optionModels.Find(p => p.OptionKey.Equals(item.Content)).OptionValue.Equals("true") ? true : false;
                }
                item.IsCheck = IsCheck;
            }
        }

        /// <summary>
        /// Win32 INI reader. With no CharSet given, strings are marshalled as ANSI, so the Chinese
        /// section and key names pass through the system code page. It copies the value, or the
        /// given default when the key is absent, into retVal, truncated to fit the buffer size.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        /// <summary>
        /// Config.ini in the application's base directory. As a field initializer it is set before
        /// the constructor body calls the INI loaders.
        /// </summary>
        private string _ConfigPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Config.ini";
        /// <summary>
        /// Sets each check box from the "BOM配置" section, keyed by its Content. Only a stored value
        /// of exactly "true" (case-sensitive) checks it; "True", "1" or a missing key leave it
        /// unchecked.
        /// </summary>
        private void LoadCheckOption(List<CheckBoxModel> checkBoxModels)
        {
            foreach (CheckBoxModel item in checkBoxModels)
            {
                bool IsCheck = false;
                StringBuilder temp = new StringBuilder(500);
                if (GetPrivateProfileString("BOM配置", item.Content, "", temp, 500, this._ConfigPath) != -1)
                {
                    IsCheck = temp.ToString().Equals("true") ? true : false;
                }
                item.IsCheck = IsCheck;
            }
        }

        /// <summary>
        /// OptionModel-based counterpart of the INI LoadTextOption below, with the same matching
        /// and appending. Nothing happens when no option has an OptionKey equal to optionName.
        /// </summary>
        private void LoadTextOption(List<OptionModel> optionModels, string optionName, List<ComplexInfoModel> complexInfoModels)
        {
            OptionModel optionModel = optionModels.Find(p => p.OptionKey.Equals(optionName));
            if (optionModel != null)
            {
                // Matching is by exact, case-sensitive Text, and the first match wins.
                ComplexInfoModel complexInfoModel = complexInfoModels.Find(p => p.Text.Equals(optionModel.OptionValue));
                if (complexInfoModel == null)
                {
                    // Key = Count makes the new entry's key equal to its position, so the Index
                    // properties can still be used as list positions.
                    complexInfoModels.Add(new ComplexInfoModel()
                    {
                        Key = complexInfoModels.Count,
                        Text = optionModel.OptionValue
                    });
                    // Only the five known option names set an Index property; any other name still
                    // appends the entry but selects nothing.
                    switch (optionName)
                    {
                        case "长度单位":
                            LengthUnitIndex = complexInfoModels[complexInfoModels.Count - 1].Key;
                            break;
                        case "分类汇总":
                            SubtotalIndex = complexInfoModels[complexInfoModels.Count - 1].Key;
                            break;
                        case "显示样式":
                            ShowStyleIndex = complexInfoModels[complexInfoModels.Count - 1].Key;
                            break;
                        case "截图尺寸":
                            PictureDimIndex = complexInfoModels[complexInfoModels.Count - 1].Key;
                            break;
                        case "折弯扣除":
                            BendDeductIndex = complexInfoModels[complexInfoModels.Count - 1].Key;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (optionName)
                    {
                        case "长度单位":
                            LengthUnitIndex = complexInfoModel.Key;
                            break;
                        case "分类汇总":
                            SubtotalIndex = complexInfoModel.Key;
                            break;
                        case "显示样式":
                            ShowStyleIndex = complexInfoModel.Key;
                            break;
                        case "截图尺寸":
                            PictureDimIndex = complexInfoModel.Key;
                            break;
                        case "折弯扣除":
                            BendDeductIndex = complexInfoModel.Key;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads optionName from the "BOM配置" section and selects the matching entry in
        /// complexInfoModels by setting that option's Index property to the entry's Key. A stored
        /// value missing from the list is appended with Key = Count and selected. Example: "米"
        /// stored for "长度单位" matches Key 1, so LengthUnitIndex becomes 1.
        /// </summary>
        private void LoadTextOption(string optionName, List<ComplexInfoModel> complexInfoModels)
        {
            StringBuilder temp = new StringBuilder(500);
            if (GetPrivateProfileString("BOM配置", optionName, "", temp, 500, this._ConfigPath) != -1)
            {
                ComplexInfoModel complexInfoModel = complexInfoModels.Find(p => p.Text.Equals(temp.ToString()));
                if (complexInfoModel == null)
                {
                    // The list is changed in place, so the appended entry stays in it for the life
                    // of this view model.
                    complexInfoModels.Add(new ComplexInfoModel()
                    {
                        Key = complexInfoModels.Count,
                        Text = temp.ToString()
                    });
                    // Same five-way mapping as the OptionModel overload; the newly appended entry
                    // is always the last one, so its Key is Count - 1.
                    switch (optionName)
                    {
                        case "长度单位":
                            LengthUnitIndex = complexInfoModels[complexInfoModels.Count - 1].Key;
                            break;
                        case "分类汇总":
                            SubtotalIndex = complexInfoModels[complexInfoModels.Count - 1].Key;
                            break;
                        case "显示样式":
                            ShowStyleIndex = complexInfoModels[complexInfoModels.Count - 1].Key;
                            break;
                        case "截图尺寸":
                            PictureDimIndex = complexInfoModels[complexInfoModels.Count - 1].Key;
                            break;
                        case "折弯扣除":
                            BendDeductIndex = complexInfoModels[complexInfoModels.Count - 1].Key;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (optionName)
                    {
                        case "长度单位":
                            LengthUnitIndex = complexInfoModel.Key;
                            break;
                        case "分类汇总":
                            SubtotalIndex = complexInfoModel.Key;
                            break;
                        case "显示样式":
                            ShowStyleIndex = complexInfoModel.Key;
                            break;
                        case "截图尺寸":
                            PictureDimIndex = complexInfoModel.Key;
                            break;
                        case "折弯扣除":
                            BendDeductIndex = complexInfoModel.Key;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private void LoadTextOption(List<OptionModel> optionModels, string optionName, string comboboxText)
        {
            OptionModel optionModel = optionModels.Find(p => p.OptionKey.Equals(optionName));
            if (optionModel != null)
            {
                comboboxText = optionModel.OptionValue;
            }
        }

        private void LoadTextOption(string optionName, string comboboxText)
        {
            StringBuilder temp = new StringBuilder(500);
            if (GetPrivateProfileString("BOM配置", optionName, "", temp, 500, this._ConfigPath) != -1)
            {
                comboboxText = temp.ToString();
            }
        }

        /// <summary>
        /// Copies the option value into complexInfoModel.Text, first creating the model if the
        /// caller passed null. Because the parameter is ref, the caller's variable then refers to
        /// the new instance. Key is not set here.
        /// </summary>
        private void LoadTextOption(List<OptionModel> optionModels, string optionName, ref ComplexInfoModel complexInfoModel)
        {
            OptionModel optionModel = optionModels.Find(p => p.OptionKey.Equals(optionName));
            if (optionModel != null)
            {
                if (complexInfoModel == null)
                {
                    complexInfoModel = new ComplexInfoModel();
                }
                complexInfoModel.Text = optionModel.OptionValue;
            }
        }

        /// <summary>
        /// INI-reading version of the overload above: the value of optionName in the "BOM配置"
        /// section becomes Text, and a null model is replaced through ref with a new one.
        /// </summary>
        private void LoadTextOption(string optionName, ref ComplexInfoModel complexInfoModel)
        {
            StringBuilder temp = new StringBuilder(500);
            if (GetPrivateProfileString("BOM配置", optionName, "", temp, 500, this._ConfigPath) != -1)
            {
                if (complexInfoModel == null)
                {
                    complexInfoModel = new ComplexInfoModel();
                }
                complexInfoModel.Text = temp.ToString();
            }
        }

        /// <summary>
        /// OptionModel-based counterpart of the INI tree loader below. It walks every node
        /// depth-first, sets State from the option whose OptionKey equals NodeName, and appends
        /// each node found "true" to BomConfigsList.
        /// </summary>
        private void LoadTreeOption(List<OptionModel> optionModels, List<TreeNodeModel> treeNodeModels)
        {
            foreach (TreeNodeModel item in treeNodeModels)
            {
                bool IsCheck = false;
                OptionModel optionModel = optionModels.Find(p => p.OptionKey.Equals(item.NodeName));
                if (optionModel != null)
                {
                    IsCheck = optionModels.Find(p => p.OptionKey.Equals(item.NodeName)).OptionValue.Equals("true") ? true : false;
                    if (IsCheck)
                    {
                        // OptionKey equals NodeName here because that equality was the match
                        // condition.
                        BomConfigsList.Add(new BomConfigsListModel()
                        {
                            BomConfigs = optionModel.OptionKey
                        });
                    }
                }
                item.State = IsCheck;
                if (item.Children != null)
                {
                    LoadTreeOption(optionModels, item.Children);
                }
            }
        }

        /// <summary>
        /// Walks the tree depth-first, parent before children, reading each NodeName from the
        /// "BOM配置" section. A node is checked only when the stored value is exactly "true", and its
        /// name is then appended to BomConfigsList without a check for an existing entry. Example:
        /// with "$文件名" and "$文件名中的代号" both stored as "true", both get State true and the list gains
        /// "$文件名" then "$文件名中的代号".
        /// </summary>
        private void LoadTreeOption(List<TreeNodeModel> treeNodeModels)
        {
            foreach (TreeNodeModel item in treeNodeModels)
            {
                bool IsCheck = false;
                StringBuilder temp = new StringBuilder(500);
                if (GetPrivateProfileString("BOM配置", item.NodeName, "", temp, 500, this._ConfigPath) != -1)
                {
                    IsCheck = temp.ToString().Equals("true") ? true : false;
                    if (IsCheck)
                    {
                        BomConfigsList.Add(new BomConfigsListModel()
                        {
                            BomConfigs = item.NodeName
                        });
                    }
                }
                // State is assigned on every node, so the false defaults from the Init methods are
                // always overwritten by what Config.ini holds.
                item.State = IsCheck;
                if (item.Children != null)
                {
                    // The loader descends only into a non-null Children list, so a node built
                    // without one ends the descent.
                    LoadTreeOption(item.Children);
                }
            }
        }
    }
}
