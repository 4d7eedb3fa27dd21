/*
 * Runs one BOM window, identified by CurrentID, around a single DataTable, BomParameter, which the
 * view's grid binds to. Loading builds one column per configured field, lets BulidingBomData fill
 * the rows and return the model tree, then makes the numeric-named and '$' columns read-only. Row
 * filters, renumbering, Excel export and grid edits all read or change that table. Edits and batch
 * attribute operations go through ChangeSwParameterClass with BomBodyTree, and each success is
 * copied into every row of the same file. Settings, column layouts and batch requests arrive as
 * Messenger messages on tokens ending in CurrentID.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Windows;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using Smart3dStyles.Dialog;

using Bom.Model;
using Bom.Controller;
using Bom.Model.ExcelModel;
using MahApps.Metro.Controls.Dialogs;

namespace Bom.ViewModel
{
    /// <summary>
    /// Derives from MvvmLight's ViewModelBase. The data properties with backing fields raise
    /// PropertyChanged in their setters, and each command property builds its RelayCommand the
    /// first time it is read.
    /// </summary>
    class BomControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Shared dialog coordinator behind the async message boxes in the export and edit flows;
        /// ExcuteAboutUsComand reaches the same Instance directly.
        /// </summary>
        private Smart3dDialogCoordinator _coordinator = Smart3dDialogCoordinator.Instance;

        #region&按钮
        /// <summary>
        /// Backing fields for the commands below. Each getter creates its command on first access
        /// through ??, and the public setters can replace it.
        /// </summary>
        private RelayCommand _showBomSettingCommand;
        /// <summary>
        /// Settings window kept after it is first opened, so ExcuteCheckCommand reuses this
        /// instance instead of building a new one.
        /// </summary>
        private BomSetting _bomSetting;
        private RelayCommand _loadBomCommand;
        private RelayCommand<string> _eportExcelCommand;
        private RelayCommand<IList<DataGridCellInfo>> _exportSelectedRowsCommand;
        private RelayCommand<DataGridCellEditEndingEventArgs> _changeParameterCommand;
        private RelayCommand _openAssemblyLoadBomCommand;
        private RelayCommand _importBomCommand;
        private RelayCommand _refreshSerialNumberCommand;
        private RelayCommand _buildingFilterListCommand;
        private RelayCommand _dataFilterCommand;
        private RelayCommand<string> _showCustomColumnsCommand;
        private RelayCommand<string> _showCustomRowsCommand;
        private RelayCommand<string> _batchAttributeCommand;
        private RelayCommand<IList<DataGridCellInfo>> _getSelectedCellsIndexCommand;
        private RelayCommand<object> _openSwPartCommand;
        private RelayCommand _aboutUsComand;
        private RelayCommand _helpCommand;
        private RelayCommand<IList<DataGridCellInfo>> _openPartCommand;

        #endregion

        /// <summary>
        /// Window identifier appended to most Messenger tokens this class registers or sends, so
        /// several BOM windows do not receive each other's messages. The two window-close tokens
        /// sent by the batch handlers carry no ID.
        /// </summary>
        int CurrentID;
        /// <summary>
        /// The BOM grid table. Export, the batch handlers and SelectCellsIndexList index rows by
        /// their position in Rows, not in the filtered or sorted DefaultView.
        /// </summary>
        private DataTable bomParameter;
        private DataTable bomDetail;
        private MainViewModel mainView;
        /// <summary>
        /// Model tree returned by BulidingBomData.BuildingBomBodyTree when loading. It is passed to
        /// every ChangeSwParameter call, together with a 'file[config]' key built from the row.
        /// </summary>
        private List<BomBodyModel> bomBodyTree;
        private List<BomParameterModel> bomParameterList;
        /// <summary>
        /// Set from the 'BomList'+CurrentID message through SetBomList.
        /// </summary>
        private List<DyDataDridModel> dyDataDridList;
        private string dataGridSelectValue;
        /// <summary>
        /// Column chosen for value filtering. ExcuteBuildingFilterListCommand and
        /// ExcuteDataFilterCommand use its Text as the column name, so it must be set before either
        /// runs.
        /// </summary>
        private ComplexInfoModel columnItem;
        private BothWayBindViewModel bothWayBindView = new BothWayBindViewModel();
        private string bomVersion = "1.0";

        /// <summary>
        /// BOM的时间戳
        /// </summary>
        private DateTime bomVersionDate = DateTime.Now;
        /// <summary>
        /// ComplexInfoModel entries, each with Key 0, one per column of a loaded table.
        /// ExcuteLoadBomCommand appends to this list on each load.
        /// </summary>
        private ObservableCollection<ComplexInfoModel> columnsList = new ObservableCollection<ComplexInfoModel>();
        /// <summary>
        /// Display-mode flags, with level mode on at start. The three setters below switch between
        /// the modes, and the level and collect setters also clear the row filter.
        /// </summary>
        private bool levelChecked = true;
        private bool collectChecked;
        private bool classifyChecked;
        /// <summary>
        /// When true, export takes rows by their positions in SelectCellsIndexList instead of
        /// copying the current filtered view.
        /// </summary>
        private bool isExportSomeRows;
        private ObservableCollection<FilterListModel> filterList = new ObservableCollection<FilterListModel>();
        /// <summary>
        /// Positions in BomParameter.Rows of the rows that hold a selected cell.
        /// ExcuteGetSelectedCellsIndexCommand fills it, and export and the batch handlers read it
        /// when they work on selected rows only.
        /// </summary>
        private ObservableCollection<int> selectCellsIndexList = new ObservableCollection<int>();

        public BomControlViewModel(int CurrentID)
        {
            this.CurrentID = CurrentID;
            // Each token is an operation name plus CurrentID, so a handler runs only for messages
            // of its type sent on this window's token. For example, AddAttributeToBom runs for an
            // AddAttributeModel sent on 'AddAttribute' plus the same ID.
            Messenger.Default.Register<BothWayBindViewModel>(this, "BomSetting" + CurrentID, showBomSetting);
            Messenger.Default.Register<List<DyDataDridModel>>(this, "BomList" + CurrentID, SetBomList);
            Messenger.Default.Register<AddAttributeModel>(this, "AddAttribute" + CurrentID, AddAttributeToBom);
            Messenger.Default.Register<ReplaceAttributeModel>(this, "ReplaceAttribute" + CurrentID, ReplaceAttributeToBom);
            Messenger.Default.Register<AddTextInAttributeModel>(this, "AddTextInAttribute" + CurrentID, AddTextInAttributeToBom);
            Messenger.Default.Register<BeganInterceptModel>(this, "BeganIntercept" + CurrentID, BeganInterceptToBom);
            Messenger.Default.Register<BeganIncrementModel>(this, "BeganIncrement" + CurrentID, BeganIncrementToBom);
        }

        /// <summary>
        /// 过滤生成BOM信息的列表
        /// </summary>
        private void FilterBomColumns()
        {
            // The columns before $排序号 are listed first, in table order. The table must contain a
            // column with that name, or the index runs past the last column and the indexer
            // throws.
            List<string> bomColumnsList = new List<string>();
            int i;
            for (i = 0; BomParameter.Columns[i].ColumnName != "$排序号"; i++)
            {
                bomColumnsList.Add(BomParameter.Columns[i].ColumnName);
            }
            // Configured fields come next. Names starting with '$' are listed as they are, even
            // when the table lacks them. Any other name gets a new string column if it is missing,
            // so the name list and the table agree.
            foreach (BomConfigsListModel bomConfigsListModel in BothWayBindView.BomConfigsList)
            {
                // An empty configured name makes Substring(0, 1) throw.
                if (bomConfigsListModel.BomConfigs.Substring(0, 1).Equals("$"))
                {
                    bomColumnsList.Add(bomConfigsListModel.BomConfigs);
                    continue;
                }
                if (BomParameter.Columns.Contains(bomConfigsListModel.BomConfigs))
                {
                    bomColumnsList.Add(bomConfigsListModel.BomConfigs);
                    continue;
                }
                else
                {
                    BomParameter.Columns.Add(bomConfigsListModel.BomConfigs);
                    bomColumnsList.Add(bomConfigsListModel.BomConfigs);
                }
            }
            // Attribute columns are then listed by suffix. BomConfigs[1] adds the '(配置)' columns,
            // [2] adds the '(自定义)' columns, and [3] adds both. When none of these is checked, an
            // unchecked [0] also adds both, while a checked [0] adds none.
            if (BothWayBindView.BomConfigs[1].IsCheck)
            {
                foreach (DataColumn item in BomParameter.Columns)
                {
                    if (item.ColumnName.Contains("(配置)"))
                    {
                        bomColumnsList.Add(item.ColumnName);
                    }
                }
            }
            else if (BothWayBindView.BomConfigs[2].IsCheck)
            {
                foreach (DataColumn item in BomParameter.Columns)
                {
                    if (item.ColumnName.Contains("(自定义)"))
                    {
                        bomColumnsList.Add(item.ColumnName);
                    }
                }
            }
            else if (BothWayBindView.BomConfigs[3].IsCheck)
            {
                foreach (DataColumn item in BomParameter.Columns)
                {
                    if (item.ColumnName.Contains("(自定义)") || item.ColumnName.Contains("(配置)"))
                    {
                        bomColumnsList.Add(item.ColumnName);
                    }
                }
            }
            else if (!BothWayBindView.BomConfigs[0].IsCheck)
            {
                foreach (DataColumn item in BomParameter.Columns)
                {
                    if (item.ColumnName.Contains("(自定义)") || item.ColumnName.Contains("(配置)"))
                    {
                        bomColumnsList.Add(item.ColumnName);
                    }
                }
            }
            // Setting the property to null and back raises PropertyChanged twice, so bindings on
            // BomParameter re-read the same table and pick up the columns added above.
            DataTable dataTable = BomParameter;
            BomParameter = null;
            BomParameter = dataTable;
            // MvvmLight routes by message type as well as token. This List<string> and the
            // BothWayBindViewModel that ExcuteLoadBomCommand sends on the same token therefore
            // reach different recipients.
            Messenger.Default.Send<List<string>>(bomColumnsList, "ShowColumns" + CurrentID);

        }

        /// <summary>
        /// 设置wpf列与html模板表格内容
        /// </summary>
        /// <param name="obj"></param>
        private void SetBomList(List<DyDataDridModel> obj)
        {
            // Stores the column layout from the 'BomList' message; the property setter raises
            // PropertyChanged.
            DyDataDridList = obj;
        }

        /// <summary>
        /// Adds one typed column per tree node, walking depth-first in list order, with startId as
        /// the depth. Nodes at depth 0, and nodes whose names start with 'Parent' or '$Group', add
        /// no column, but their children are still visited at depth + 1.
        /// </summary>
        private DataTable BuildingBomColumns(DataTable dt, List<TreeNodeModel> treeNodeModels, int startId)
        {
            foreach (TreeNodeModel bomTreeItem in treeNodeModels)
            {
                if (!bomTreeItem.NodeName.StartsWith("Parent") && !bomTreeItem.NodeName.StartsWith("$Group") && startId > 0)
                {
                    // Only the node types 'string', 'int' and 'double' produce a column; any other
                    // type is skipped. There is no Contains check here, so a repeated name makes
                    // Columns.Add throw DuplicateNameException.
                    if (bomTreeItem.NodeType.Equals("string"))
                    {
                        // The greedy pattern removes everything from the first '[' to the last
                        // ']'. For example, '长度[mm]' becomes '长度', and 'A[x]B[y]' becomes 'A'.
                        dt.Columns.Add(RegexReplace(bomTreeItem.NodeName, @"\[.*\]"), Type.GetType("System.String"));
                    }
                    else if (bomTreeItem.NodeType.Equals("int"))
                    {
                        dt.Columns.Add(RegexReplace(bomTreeItem.NodeName, @"\[.*\]"), Type.GetType("System.Int32"));
                    }
                    else if (bomTreeItem.NodeType.Equals("double"))
                    {
                        dt.Columns.Add(RegexReplace(bomTreeItem.NodeName, @"\[.*\]"), Type.GetType("System.Double"));
                    }
                }
                // Children are walked even when their parent added no column, so a skipped group
                // still contributes its members.
                if (bomTreeItem.Children != null)
                {
                    BuildingBomColumns(dt, bomTreeItem.Children, startId + 1);
                }
            }
            return dt;
        }
        /// <summary>
        /// Adds one column per configured field after stripping the bracketed part of its name.
        /// Names that already have a column are skipped, so two fields that strip to the same name
        /// give one column.
        /// </summary>
        private DataTable BuildingBomColumns(DataTable dt, List<BomConfigsListModel> bomConfigsList, int v)
        {
            foreach (BomConfigsListModel bomConfigsListItem in bomConfigsList)
            {
                if (!dt.Columns.Contains(RegexReplace(bomConfigsListItem.BomConfigs, @"\[.*\]")))
                {
                    string tempname = RegexReplace(bomConfigsListItem.BomConfigs, @"\[.*\]");
                    // The four count fields are typed int and the two weight fields double; every
                    // other field becomes a string column. ExcuteExportSelectedRowsCommand and
                    // ExcuteGetSelectedCellsIndexCommand cast $排序号 to int, which relies on this
                    // typing.
                    if (tempname.Equals("$排序号") || tempname.Equals("$本级别数量") || tempname.Equals("$数量小计") || tempname.Equals("$总数量"))
                    {
                        dt.Columns.Add(tempname, typeof(int));
                    }
                    else if (tempname.Equals("$单重") || tempname.Equals("$总重"))
                    {
                        dt.Columns.Add(tempname, typeof(double));
                    }
                    else
                    {
                        dt.Columns.Add(tempname);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Replaces the settings object when a BothWayBindViewModel arrives on
        /// 'BomSetting'+CurrentID. Later loads, exports and column filtering read the new instance.
        /// </summary>
        private void showBomSetting(BothWayBindViewModel obj)
        {
            BothWayBindView = obj;
        }

        public BothWayBindViewModel BothWayBindView
        {
            get { return bothWayBindView; }
            set
            {
                bothWayBindView = value;
                RaisePropertyChanged(() => BothWayBindView);
            }
        }

        /// <summary>
        /// PropertyChanged is raised only when the reference is replaced. Adding columns or rows to
        /// the same table does not raise it, which is why other methods set this property to null
        /// and back.
        /// </summary>
        public DataTable BomParameter
        {
            get { return bomParameter; }
            set
            {
                bomParameter = value;
                RaisePropertyChanged(() => BomParameter);
            }
        }

        public DataTable BomDetail
        {
            get { return bomDetail; }
            set
            {
                bomDetail = value;
                RaisePropertyChanged(() => BomDetail);
            }
        }

        public MainViewModel MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                RaisePropertyChanged(() => MainView);
            }
        }

        public List<BomBodyModel> BomBodyTree
        {
            get { return bomBodyTree; }
            set
            {
                bomBodyTree = value;
                RaisePropertyChanged(() => BomBodyTree);
            }
        }

        public List<BomParameterModel> BomParameterList
        {
            get { return bomParameterList; }
            set
            {
                bomParameterList = value;
                RaisePropertyChanged(() => BomParameterList);
            }
        }

        public List<DyDataDridModel> DyDataDridList
        {
            get { return dyDataDridList; }
            set
            {
                dyDataDridList = value;
                RaisePropertyChanged(() => DyDataDridList);
            }
        }

        public string DataGridSelectValue
        {
            get { return dataGridSelectValue; }
            set
            {
                dataGridSelectValue = value;
                RaisePropertyChanged(() => DataGridSelectValue);
            }
        }

        public string BomVersion
        {
            get { return bomVersion; }
            set
            {
                bomVersion = value;
                RaisePropertyChanged(() => BomVersion);
            }
        }

        public DateTime BomVersionDate
        {
            get { return bomVersionDate; }
            set
            {
                bomVersionDate = value;
                RaisePropertyChanged(() => BomVersionDate);
            }
        }

        public ComplexInfoModel ColumnItem
        {
            get { return columnItem; }
            set
            {
                columnItem = value;
                RaisePropertyChanged(() => ColumnItem);
            }
        }

        public ObservableCollection<ComplexInfoModel> ColumnsList
        {
            get { return columnsList; }
            set
            {
                columnsList = value;
                RaisePropertyChanged(() => ColumnsList);
            }
        }

        public ObservableCollection<FilterListModel> FilterList
        {
            get { return filterList; }
            set
            {
                filterList = value;
                RaisePropertyChanged(() => FilterList);
            }
        }

        public ObservableCollection<int> SelectCellsIndexList
        {
            get { return selectCellsIndexList; }
            set
            {
                selectCellsIndexList = value;
                RaisePropertyChanged(() => SelectCellsIndexList);
            }
        }

        public bool LevelChecked
        {
            get { return levelChecked; }
            set
            {
                // Turning level mode on is accepted only while collect or classify mode is on. The
                // flag is set, the other two are cleared, and the row filter is removed. Setting
                // true while neither other mode is on does nothing.
                if (value && (CollectChecked || ClassifyChecked))
                {
                    // This field must change before the other flags are cleared. Their setters
                    // accept false only while some other flag is already true, and this one now
                    // is.
                    levelChecked = value;
                    RaisePropertyChanged(() => LevelChecked);
                    CollectChecked = false;
                    ClassifyChecked = false;
                    if (BomParameter != null)
                    {
                        BomParameter.DefaultView.RowFilter = "";
                    }
                }
                // Turning level mode off is accepted only while another mode is on, so this setter
                // never leaves all three flags off.
                if (!value && (CollectChecked || ClassifyChecked))
                {
                    levelChecked = value;
                    RaisePropertyChanged(() => LevelChecked);
                }
            }
        }

        public bool CollectChecked
        {
            get { return collectChecked; }
            set
            {
                // Turning collect mode on follows the same order as LevelChecked. The own flag is
                // set first, then the others are cleared and the row filter is removed.
                if (value && (LevelChecked || ClassifyChecked))
                {
                    collectChecked = value;
                    RaisePropertyChanged(() => CollectChecked);
                    LevelChecked = false;
                    ClassifyChecked = false;
                    if (BomParameter != null)
                    {
                        BomParameter.DefaultView.RowFilter = "";
                    }
                }
                // Turning collect mode off is accepted while collect or classify mode is on.
                if (!value && (CollectChecked || ClassifyChecked))
                {
                    collectChecked = value;
                    RaisePropertyChanged(() => CollectChecked);
                }
            }
        }

        public bool ClassifyChecked
        {
            get { return classifyChecked; }
            set
            {
                // Turning classify mode on clears the other two flags but leaves the row filter in
                // place. ExcuteDataFilterCommand relies on this, because it sets its filter just
                // before switching to this mode.
                if (value && (LevelChecked || CollectChecked))
                {
                    classifyChecked = value;
                    RaisePropertyChanged(() => ClassifyChecked);
                    LevelChecked = false;
                    CollectChecked = false;
                }
                if (!value && (CollectChecked || ClassifyChecked))
                {
                    classifyChecked = value;
                    RaisePropertyChanged(() => ClassifyChecked);
                }
            }
        }

        public bool IsExportSomeRows
        {
            get { return isExportSomeRows; }
            set
            {
                isExportSomeRows = value;
                RaisePropertyChanged(() => IsExportSomeRows);
            }
        }

        /// <summary>
        /// Zero-based row numbers ($排序号 minus one) of the rows chosen by
        /// ExcuteExportSelectedRowsCommand, rebuilt on each run.
        /// </summary>
        public List<int> listID { get; set; }
        public List<string> ShowColumnList { get; set; }

        #region&功能块
        public RelayCommand ShowBomSettingCommand
        {
            get
            {
                // The false argument is MvvmLight's keepTargetAlive, so the command keeps only a
                // weak reference to the lambda's target. Every command below is built the same
                // way.
                return _showBomSettingCommand
                ?? (_showBomSettingCommand = new RelayCommand(
                    () =>
                    {
                        ExcuteCheckCommand();
                    }, false));
            }
            set => _showBomSettingCommand = value;
        }

        private void ExcuteCheckCommand()
        {
            // The first call builds the settings window around the shared BothWayBindView and
            // opens it with ShowDialog. Later calls only set the kept window's Visibility to
            // Visible.
            if (_bomSetting == null)
            {
                _bomSetting = new BomSetting(BothWayBindView, CurrentID);
                _bomSetting.ShowDialog();
            }
            else
            {
                _bomSetting.Visibility = Visibility.Visible;
            }
        }

        public RelayCommand LoadBomCommand
        {
            get
            {
                return _loadBomCommand
                ?? (_loadBomCommand = new RelayCommand(
                    () =>
                    {
                        ExcuteLoadBomCommand();
                    }, false));
            }
            set => _loadBomCommand = value;
        }

        public RelayCommand<string> ExportExcelCommand
        {
            get
            {
                return _eportExcelCommand
                ?? (_eportExcelCommand = new RelayCommand<string>(
                    p =>
                    {
                        ExcuteExportExcelCommand(p);
                    }, false));
            }
            set => _eportExcelCommand = value;
        }

        private async void ExcuteExportExcelCommand(string header)
        {
            // Export needs a generated table with columns. Without one, an error message goes to
            // this window and nothing else happens.
            if (BomParameter == null || BomParameter.Columns.Count == 0)
            {
                Messenger.Default.Send<string>("请先生成BOM", "ErrorMsg" + CurrentID);
                return;
            }
            DataTable bomTable = new DataTable();
            // Selected-rows export copies the schema, then adds rows by their positions in
            // BomParameter.Rows. Filter and sort are ignored, and rows come in the list's order:
            // indexes [4, 1] export table row 4, then row 1.
            if (IsExportSomeRows)
            {
                foreach (DataColumn item in bomParameter.Columns)
                {
                    bomTable.Columns.Add(item.ColumnName, item.DataType);
                }
                foreach (int index in SelectCellsIndexList)
                {
                    bomTable.Rows.Add(BomParameter.Rows[index].ItemArray);
                }
            }
            else
            {
                // Otherwise the current DefaultView is copied, so the export holds the grid's
                // visible rows with their filter and sort.
                bomTable = BomParameter.DefaultView.ToTable();
            }
            ExportExcelClass exportExcel = new ExportExcelClass();
            exportExcel.CurrentID = CurrentID;
            string modelPath = string.Empty;
            string savePath = string.Empty;

            // Each '导出到模板[...]' header is paired with one .xls template in the BOM folder under
            // the application base. It may first offer to edit the template, then asks for a save
            // path, rejects the template itself as the target, and exports. The matching
            // '自定义模板[...]' header only opens that template. The same steps repeat for each layout
            // below.
            if (header.Equals("导出到模板[单表单页]"))
            {
                // BomConfigs[9] turns on the extra question. Answering '模板设置' opens the template
                // with its associated program and ends the export.
                if (bothWayBindView.BomConfigs[9].IsCheck)
                {
                    var dialogResult = await _coordinator.CustomMsgBoxAsync(this,
                    "导出EXCEL", "是否需要先自定义模板？",//获取或设置对话框标题并设置对话时的内容 MVVM模式
                    MessageDialogStyle.AffirmativeAndNegative,
                    new MetroDialogSettings
                    {
                        AffirmativeButtonText = "模板设置",
                        NegativeButtonText = "导出",

                    });
                    if (dialogResult == MessageDialogResult.Affirmative)
                    {
                        modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom单表单页.xls";
                        System.Diagnostics.Process.Start(modelPath);
                        return;
                    }
                }
                // GetSaveFilePath returns an empty string when the dialog is cancelled, which ends
                // the command without exporting.
                savePath = GetSaveFilePath("Excel文档(*.xls)|*.xls", "");
                if (String.IsNullOrEmpty(savePath))
                {
                    return;
                }
                modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom单表单页.xls";
                // string.Equals compares ordinally and case-sensitively, so only an identical path
                // string is rejected here.
                if (modelPath.Equals(savePath))
                {
                    Messenger.Default.Send<string>("模板与保存的EXCEL不允许为同一个EXCEL", "ErrorMsg" + CurrentID);
                    return;
                }
                // Export receives the table, an empty second argument, the target path and the
                // template path. Its result is not checked; the File.Exists test at the end
                // decides whether the saved file is opened.
                exportExcel.Export(bomTable, "", savePath, modelPath);
            }
            else if (header.Equals("自定义模板[单表单页]"))
            {
                // Opens the template with its associated program for editing; no table data is
                // written.
                modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom单表单页.xls";
                System.Diagnostics.Process.Start(modelPath);
                return;
            }
            else if (header.Equals("导出到模板[单表多页]"))
            {
                if (bothWayBindView.BomConfigs[9].IsCheck)
                {
                    var dialogResult = await _coordinator.CustomMsgBoxAsync(this,
                  "导出EXCEL", "是否需要先自定义模板？",//获取或设置对话框标题并设置对话时的内容 MVVM模式
                  MessageDialogStyle.AffirmativeAndNegative,
                  new MetroDialogSettings
                  {
                      AffirmativeButtonText = "模板设置",
                      NegativeButtonText = "导出",

                  });
                    if (dialogResult == MessageDialogResult.Affirmative)
                    {
                        modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom单表多页.xls";
                        System.Diagnostics.Process.Start(modelPath);
                        return;
                    }
                }
                savePath = GetSaveFilePath("Excel文档(*.xls)|*.xls", "");
                if (String.IsNullOrEmpty(savePath))
                {
                    return;
                }
                modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom单表多页.xls";
                if (modelPath.Equals(savePath))
                {
                    Messenger.Default.Send<string>("模板与保存的EXCEL不允许为同一个EXCEL", "ErrorMsg" + CurrentID);
                    return;
                }
                exportExcel.Export(bomTable, "", savePath, modelPath);

            }
            else if (header.Equals("自定义模板[单表多页]"))
            {
                modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom单表多页.xls";
                System.Diagnostics.Process.Start(modelPath);
                return;
            }
            else if (header.Equals("导出到模板[多表横向]"))
            {
                if (bothWayBindView.BomConfigs[9].IsCheck)
                {
                    var dialogResult = await _coordinator.CustomMsgBoxAsync(this,
                  "导出EXCEL", "是否需要先自定义模板？",//获取或设置对话框标题并设置对话时的内容 MVVM模式
                  MessageDialogStyle.AffirmativeAndNegative,
                  new MetroDialogSettings
                  {
                      AffirmativeButtonText = "模板设置",
                      NegativeButtonText = "导出",

                  });
                    if (dialogResult == MessageDialogResult.Affirmative)
                    {
                        modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom多表横向.xls";
                        System.Diagnostics.Process.Start(modelPath);
                        return;
                    }
                }
                savePath = GetSaveFilePath("Excel文档(*.xls)|*.xls", "");
                if (String.IsNullOrEmpty(savePath))
                {
                    return;
                }
                modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom多表横向.xls";
                if (modelPath.Equals(savePath))
                {
                    Messenger.Default.Send<string>("模板与保存的EXCEL不允许为同一个EXCEL", "ErrorMsg" + CurrentID);
                    return;
                }
                exportExcel.Export(bomTable, "", savePath, modelPath);
            }
            else if (header.Equals("自定义模板[多表横向]"))
            {
                modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom多表横向.xls";
                System.Diagnostics.Process.Start(modelPath);
                return;
            }
            else if (header.Equals("导出到模板[多表纵向]"))
            {
                if (bothWayBindView.BomConfigs[9].IsCheck)
                {
                    var dialogResult = await _coordinator.CustomMsgBoxAsync(this,
                  "导出EXCEL", "是否需要先自定义模板？",//获取或设置对话框标题并设置对话时的内容 MVVM模式
                  MessageDialogStyle.AffirmativeAndNegative,
                  new MetroDialogSettings
                  {
                      AffirmativeButtonText = "模板设置",
                      NegativeButtonText = "导出",

                  });
                    if (dialogResult == MessageDialogResult.Affirmative)
                    {
                        modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom多表纵向.xls";
                        System.Diagnostics.Process.Start(modelPath);
                        return;
                    }
                }
                savePath = GetSaveFilePath("Excel文档(*.xls)|*.xls", "");
                if (String.IsNullOrEmpty(savePath))
                {
                    return;
                }
                modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom多表纵向.xls";
                if (modelPath.Equals(savePath))
                {
                    Messenger.Default.Send<string>("模板与保存的EXCEL不允许为同一个EXCEL", "ErrorMsg" + CurrentID);
                    return;
                }
                exportExcel.Export(bomTable, "", savePath, modelPath);
            }
            else if (header.Equals("自定义模板[多表纵向]"))
            {
                modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom多表纵向.xls";
                System.Diagnostics.Process.Start(modelPath);
                return;
            }
            else if (header.Equals("导出到模板[无表尾单页]"))
            {
                if (bothWayBindView.BomConfigs[9].IsCheck)
                {
                    var dialogResult = await _coordinator.CustomMsgBoxAsync(this,
                  "导出EXCEL", "是否需要先自定义模板？",//获取或设置对话框标题并设置对话时的内容 MVVM模式
                  MessageDialogStyle.AffirmativeAndNegative,
                  new MetroDialogSettings
                  {
                      AffirmativeButtonText = "模板设置",
                      NegativeButtonText = "导出",

                  });
                    if (dialogResult == MessageDialogResult.Affirmative)
                    {
                        modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom无表尾单页.xls";
                        System.Diagnostics.Process.Start(modelPath);
                        return;
                    }
                }
                savePath = GetSaveFilePath("Excel文档(*.xls)|*.xls", "");
                if (String.IsNullOrEmpty(savePath))
                {
                    return;
                }
                modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom无表尾单页.xls";
                if (modelPath.Equals(savePath))
                {
                    Messenger.Default.Send<string>("模板与保存的EXCEL不允许为同一个EXCEL", "ErrorMsg" + CurrentID);
                    return;
                }
                exportExcel.Export(bomTable, "", savePath, modelPath);
            }
            else if (header.Equals("自定义模板[无表尾单页]"))
            {
                modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom无表尾单页.xls";
                System.Diagnostics.Process.Start(modelPath);
                return;
            }
            else if (header.Equals("导出到模板[无表尾级别]"))
            {
                if (bothWayBindView.BomConfigs[9].IsCheck)
                {
                    var dialogResult = await _coordinator.CustomMsgBoxAsync(this,
                  "导出EXCEL", "是否需要先自定义模板？",//获取或设置对话框标题并设置对话时的内容 MVVM模式
                  MessageDialogStyle.AffirmativeAndNegative,
                  new MetroDialogSettings
                  {
                      AffirmativeButtonText = "模板设置",
                      NegativeButtonText = "导出",

                  });
                    if (dialogResult == MessageDialogResult.Affirmative)
                    {
                        modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom无表尾级别.xls";
                        System.Diagnostics.Process.Start(modelPath);
                        return;
                    }
                }
                savePath = GetSaveFilePath("Excel文档(*.xls)|*.xls", "");
                if (String.IsNullOrEmpty(savePath))
                {
                    return;
                }
                modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom无表尾级别.xls";
                if (modelPath.Equals(savePath))
                {
                    Messenger.Default.Send<string>("模板与保存的EXCEL不允许为同一个EXCEL", "ErrorMsg" + CurrentID);
                    return;
                }
                exportExcel.Export(bomTable, "", savePath, modelPath);
            }
            else if (header.Equals("自定义模板[无表尾级别]"))
            {
                modelPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BOM\" + "Bom无表尾级别.xls";
                System.Diagnostics.Process.Start(modelPath);
                return;
            }
            else if (header.Equals("导出到自定义模板"))
            {
                // With a free template choice, each file dialog is preceded by a message box
                // naming the file to pick next. Cancelling either dialog ends the command.
                await _coordinator.MsgBoxAsync(this, "请选择模板文件");
                modelPath = OpenFile("", "打开Excel模板", "Excel文档(*.xls)|*.xls");
                if (String.IsNullOrEmpty(modelPath))
                {
                    return;
                }
                await _coordinator.MsgBoxAsync(this, "请选择保存路径");
                savePath = GetSaveFilePath("Excel文档(*.xls)|*.xls", "");
                if (String.IsNullOrEmpty(savePath))
                {
                    return;
                }
                // Here the template is a file the user chose, so the check compares the two chosen
                // paths.
                if (modelPath.Equals(savePath))
                {
                    Messenger.Default.Send<string>("模板与保存的EXCEL不允许为同一个EXCEL", "ErrorMsg" + CurrentID);
                    return;
                }
                exportExcel.Export(bomTable, "", savePath, modelPath);
            }
            // Only the export branches reach this point, because every '自定义模板' branch and every
            // cancelled dialog returns earlier. If the header matched no branch, savePath is still
            // empty and File.Exists is false, so nothing is opened.
            if (File.Exists(savePath))
            {
                System.Diagnostics.Process.Start(savePath);
            }
        }

        public RelayCommand<IList<DataGridCellInfo>> ExportSelectedRowsCommand
        {
            get
            {
                return _exportSelectedRowsCommand
                ?? (_exportSelectedRowsCommand = new RelayCommand<IList<DataGridCellInfo>>(
                   e =>
                   {
                       ExcuteExportSelectedRowsCommand(e);
                   }, false));
            }
            set => _exportSelectedRowsCommand = value;
        }

        private void ExcuteExportSelectedRowsCommand(IList<DataGridCellInfo> list)
        {
            // Collects the table rows behind the selected cells as $排序号 minus one, one entry per
            // row. For example, cells in rows numbered 5, 5 and 7 give listID [4, 6].
            if (BomParameter == null || BomParameter.Columns.Count == 0)
            {
                Messenger.Default.Send<string>("请先生成BOM", "ErrorMsg" + CurrentID);
                return;
            }
            ExportExcelClass exportExcel = new ExportExcelClass();
            listID = new List<int>();
            foreach (var itemParse in list)
            {
                // The value must be a non-null int, matching the int-typed column, or the cast
                // throws.
                int id = (int)((DataRowView)itemParse.Item).Row["$排序号"];
                if (!listID.Contains(id - 1))
                {
                    listID.Add(id - 1);
                }
            }
        }

        public RelayCommand<DataGridCellEditEndingEventArgs> ChangeParameterCommand
        {
            get
            {
                return _changeParameterCommand
                ?? (_changeParameterCommand = new RelayCommand<DataGridCellEditEndingEventArgs>(
                    e =>
                    {
                        ExcuteChangeParameterCommand(e);

                    }, false));
            }
            set => _changeParameterCommand = value;
        }

        private async void ExcuteChangeParameterCommand(DataGridCellEditEndingEventArgs e)
        {
            // GetIndex gives the row's position in the displayed view. Values are therefore read
            // from DefaultView.ToTable(), which has the same filter and order. Reading
            // BomParameter.Rows at this index would pick a different row once the view is filtered
            // or sorted.
            int index = e.Row.GetIndex();
            string headerName = e.Column.Header.ToString();

            string orginValue = BomParameter.DefaultView.ToTable().Rows[index][headerName].ToString();
            ChangeSwParameterClass changeSwParameter = new ChangeSwParameterClass();
            // The cast assumes a text-box cell editor; any other editing element throws
            // InvalidCastException here.
            System.Windows.Controls.TextBox txt = (System.Windows.Controls.TextBox)e.EditingElement;
            string configName = BomParameter.DefaultView.ToTable().Rows[index]["$配置名"].ToString();
            string fileString = string.Empty;
            // '.SLDPRT' and '.SLDASM' are both 7 characters long, so the key drops the extension:
            // 'Part1.SLDPRT' with configuration 'Default' gives 'Part1[Default]'. ToUpper makes
            // the extension test case-insensitive, and any other file name keeps its full text.
            if (BomParameter.DefaultView.ToTable().Rows[index]["$文件名"].ToString().ToUpper().EndsWith(".SLDPRT") || BomParameter.DefaultView.ToTable().Rows[index]["$文件名"].ToString().ToUpper().EndsWith(".SLDASM"))
            {
                fileString = BomParameter.DefaultView.ToTable().Rows[index]["$文件名"].ToString().Substring(0, BomParameter.DefaultView.ToTable().Rows[index]["$文件名"].ToString().Length - 7) + "[" + configName + "]";
            }
            else
            {
                fileString = BomParameter.DefaultView.ToTable().Rows[index]["$文件名"].ToString() + "[" + configName + "]";
            }
            // An unchanged value returns here, before the confirmation dialog, so leaving a cell
            // as it was does not prompt.
            if (orginValue.Equals(txt.Text))
            {
                return;
            }
            // The confirmation is awaited, so the rest of this handler runs after the grid's
            // edit-ending event has returned.
            var dialogResult = await _coordinator.MsgYesNoBoxAsync(this, "是否要变更参数");
            if (dialogResult == MessageDialogResult.Affirmative)
            {
                // On failure, Cancel is set on the edit arguments and an error message goes to
                // this window. The table itself is not changed.
                if (!changeSwParameter.ChangeSwParameter(BomBodyTree, txt.Text, fileString, headerName, configName))
                {
                    e.Cancel = true;
                    Messenger.Default.Send<string>("替换参数失败！", "ErrorMsg" + CurrentID);
                }
                else
                {
                    Messenger.Default.Send<string>("替换参数完成！", "ViewMsg" + CurrentID);

                    // The same file can occupy several rows, so each row with this $文件名 gets the
                    // new text. Rows are matched by file name alone, not by configuration.
                    string fileName = BomParameter.DefaultView.ToTable().Rows[index]["$文件名"].ToString();
                    foreach (DataRow item in BomParameter.Rows)
                    {
                        if (item["$文件名"].ToString().Equals(fileName))
                        {
                            item[headerName] = txt.Text;
                        }
                    }
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        public RelayCommand OpenAssemblyLoadBomCommand
        {
            get
            {
                return _openAssemblyLoadBomCommand
                ?? (_openAssemblyLoadBomCommand = new RelayCommand(
                    () =>
                    {
                        ExcuteOpenAssemblyLoadBomCommand();

                    }, false));
            }
            set => _openAssemblyLoadBomCommand = value;

        }

        private void ExcuteOpenAssemblyLoadBomCommand()
        {
            // The dialog is filtered to assembly files. Cancelling returns before anything is
            // opened. Otherwise BulidingBomData opens the file and the table is rebuilt through
            // ExcuteLoadBomCommand.
            string filePath = OpenFile("", "打开装配体", "装配体(*.SLDASM)|*.SLDASM");
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            BulidingBomData Building = new BulidingBomData() { CurrentID = CurrentID };
            Building.OpenSwFile(filePath);
            ExcuteLoadBomCommand();
        }

        private void ExcuteLoadBomCommand()
        {
            DataTable dt = new DataTable();
            // Starts with an empty table holding one column per configured field.
            // BuildingBomBodyTree then fills rows into it and returns the model tree.
            BomParameter = BuildingBomColumns(dt, BothWayBindView.BomConfigsList.ToList(), 0);
            BulidingBomData Building = new BulidingBomData() { CurrentID = CurrentID };
            dt = BomParameter;
            // dt is passed by ref, so the builder may replace it. The code goes on with whatever
            // dt holds afterwards and assigns that to BomParameter at the end.
            BomBodyTree = Building.BuildingBomBodyTree(ref dt, bothWayBindView);
            // A null tree, or a table with no rows, returns early. Both skip the read-only,
            // ordering and notification steps below.
            if (BomBodyTree == null)
            {
                return;
            }
            int ti = 0;
            if (dt.Rows.Count == 0)
            {
                return;
            }
            // Leading columns whose names pass IsNumeric, such as '1' and '2', become read-only
            // and are counted in ti. The scan stops at the first other name.
            while (IsNumeric(dt.Columns[ti].ColumnName))
            {
                dt.Columns[ti].ReadOnly = true;
                ti++;
            }
            // Every '$' column becomes read-only, so grid edits reach only the remaining attribute
            // columns. Each column name is also appended to ColumnsList.
            foreach (DataColumn item in dt.Columns)
            {
                if (item.ColumnName.Substring(0, 1).Equals("$"))
                {
                    item.ReadOnly = true;
                }
                ColumnsList.Add(new ComplexInfoModel { Key = 0, Text = item.ColumnName });
            }
            // $排序号 is moved to position ti, directly after the numeric columns. If the table lacks
            // that column, the indexer returns null and the call throws.
            dt.Columns["$排序号"].SetOrdinal(ti);
            // Null and then the table makes bound grids rebind, so they take the new columns,
            // read-only flags and order.
            BomParameter = null;
            BomParameter = dt;
            // After the table is in place, the settings object is sent on 'ShowColumns'+CurrentID
            // to recipients of BothWayBindViewModel.
            Messenger.Default.Send<BothWayBindViewModel>(BothWayBindView, "ShowColumns" + CurrentID);
        }

        public RelayCommand ImportBomCommand
        {
            get
            {
                return _importBomCommand
                ?? (_importBomCommand = new RelayCommand(
                    () =>
                    {
                        ExcuteImportBomCommand();
                    }, false));
            }
            set => _importBomCommand = value;
        }

        private void ExcuteImportBomCommand()
        {
        }


        public RelayCommand RefreshSerialNumberCommand
        {
            get
            {
                return _refreshSerialNumberCommand
                ?? (_refreshSerialNumberCommand = new RelayCommand(
                    () =>
                    {
                        ExcuteRefreshSerialNumberCommand();
                    }, false));
            }
            set => _refreshSerialNumberCommand = value;
        }

        private void ExcuteRefreshSerialNumberCommand()
        {
            // Renumbers $排序号 as 1..n in the order rows appear under the current view sort, after
            // clearing the row filter. For example, a view showing numbers 3, 1, 2 turns them into
            // 1, 2, 3 in that order. An empty or missing table is left as it is.
            if (BomParameter == null || BomParameter.Rows.Count == 0)
            {
                return;
            }
            DataView dataView = BomParameter.DefaultView;
            // Clearing the filter first makes the view hold every row. dt then lines up with
            // BomParameter.Rows in count, so every row finds a new number.
            dataView.RowFilter = "";

            DataTable dt = dataView.ToTable();
            // The column is read-only after loading, so the flag is lifted for these writes and
            // restored afterwards.
            BomParameter.Columns["$排序号"].ReadOnly = false;
            foreach (DataRow item in BomParameter.Rows)
            {
                // Each table row is matched to its view position by its old number, compared as
                // text. When several rows share an old number, each takes the first position
                // holding it. The inner scan makes the work grow with the square of the row count.
                for (int i = 0; i < dataView.Table.Rows.Count; i++)//取出值
                {
                    if ((item["$排序号"]).ToString().Equals(dt.Rows[i]["$排序号"].ToString()))
                    {
                        item["$排序号"] = i + 1;
                        break;
                    }
                }
            }
            BomParameter.Columns["$排序号"].ReadOnly = true;
        }

        public RelayCommand BuildingFilterListCommand
        {
            get
            {
                return _buildingFilterListCommand
                ?? (_buildingFilterListCommand = new RelayCommand(
                    () =>
                    {
                        ExcuteBuildingFilterListCommand();
                    }, false));
            }
            set => _buildingFilterListCommand = value;
        }

        private void ExcuteBuildingFilterListCommand()
        {
            // Rebuilds FilterList for the column named by ColumnItem.Text. It starts with '所有类型',
            // then adds one entry per distinct value labelled with its row count, such as
            // '钢板[3项]'.
            FilterList.Clear();
            // A new DataView ignores the default view's current filter, so the distinct values and
            // counts cover every row.
            DataView dataView1 = new DataView(BomParameter);
            DataTable distinctDt = dataView1.ToTable("Dist", true, new String[] { ColumnItem.Text.ToString() });
            FilterList.Add(new FilterListModel() { HeaderName = "所有类型", IsChecked = false });
            foreach (DataRow item in distinctDt.Rows)
            {
                if (String.IsNullOrEmpty(item[ColumnItem.Text.ToString()].ToString()))
                {
                    // Empty strings and nulls share one label, '[空][n项]', where n counts both
                    // kinds. Column names are bracketed so names with '$' or other symbols parse
                    // in the filter expression.
                    DataRow[] dRow = BomParameter.Select("[" + ColumnItem.Text + "]= ''" + " or " + "[" + ColumnItem.Text + "] is null ");
                    FilterList.Add(new FilterListModel() { HeaderName = "[空][" + dRow.Length + "项]", IsChecked = false });
                }
                else
                {
                    // Single quotes are doubled inside the filter literal, so the value O'Ring is
                    // written as 'O''Ring'.
                    DataRow[] dRow = BomParameter.Select("[" + ColumnItem.Text + "]= '" + item[ColumnItem.Text.ToString()].ToString().Replace("'", "''") + "'");
                    FilterList.Add(new FilterListModel() { HeaderName = item[ColumnItem.Text.ToString()].ToString() + "[" + dRow.Length + "项]", IsChecked = false });
                }
            }
        }

        public RelayCommand DataFilterCommand
        {
            get
            {
                return _dataFilterCommand
                ?? (_dataFilterCommand = new RelayCommand(
                    () =>
                    {
                        ExcuteDataFilterCommand();
                    }, false));
            }
            set => _dataFilterCommand = value;
        }

        private void ExcuteDataFilterCommand()
        {
            // Builds an OR filter from the checked FilterList entries and applies it to the
            // default view. If nothing is checked, the filter stays empty and every row shows.
            string rowFilter = string.Empty;
            foreach (var item in FilterList)
            {
                if (!item.IsChecked)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(rowFilter))
                {
                    if (item.HeaderName.StartsWith("[空]"))
                    {
                        rowFilter = "[" + ColumnItem.Text + "]=''" + " or " + "[" + ColumnItem.Text + "] is null";
                        continue;
                    }
                    // Reaching a checked '所有类型' stops the scan. Because that entry comes first in
                    // the list, checking it leaves the filter empty and every row shows.
                    if (item.HeaderName.Equals("所有类型"))
                    {
                        break;
                    }
                    // Labels are cut at their last '[' to drop the count, so '钢板[3项]' filters on
                    // '钢板', and a value that itself contains '[' keeps that part.
                    rowFilter = "[" + ColumnItem.Text + "]='" + item.HeaderName.Substring(0, item.HeaderName.LastIndexOf("[")).Replace("'", "''") + "'";
                }
                else
                {
                    {
                        if (item.HeaderName.StartsWith("[空]"))
                        {
                            rowFilter += " or " + "[" + ColumnItem.Text + "]=''" + " or " + "[" + ColumnItem.Text + "] is null";
                            continue;
                        }
                        if (item.HeaderName.Equals("所有类型"))
                        {
                            break;
                        }
                        rowFilter += " or " + "[" + ColumnItem.Text + "]='" + item.HeaderName.Substring(0, item.HeaderName.LastIndexOf("[")).Replace("'", "''") + "'";
                    }
                }
            }
            // The filter expression is built from the labels produced by
            // ExcuteBuildingFilterListCommand, so it assumes ColumnItem has not changed since that
            // list was built.
            BomParameter.DefaultView.RowFilter = rowFilter;
            // Switches to classify mode after the filter is set. That setter clears the other
            // modes without touching RowFilter.
            ClassifyChecked = true;
        }

        public RelayCommand<string> ShowCustomColumnsCommand
        {
            get
            {
                return _showCustomColumnsCommand
                ?? (_showCustomColumnsCommand = new RelayCommand<string>(
                    p =>
                    {
                        ExcuteShowCustomColumnsCommand(p);
                    }, false));
            }
            set => _showCustomColumnsCommand = value;
        }

        private void ExcuteShowCustomColumnsCommand(string header)
        {
            // Forwards the menu header on 'ShowCustomColumns'+CurrentID. Unlike the row command
            // below, this makes no check that a table exists.
            Messenger.Default.Send<string>(header, "ShowCustomColumns" + CurrentID);
        }

        public RelayCommand<string> ShowCustomRowsCommand
        {
            get
            {
                return _showCustomRowsCommand
                ?? (_showCustomRowsCommand = new RelayCommand<string>(
                    p =>
                    {
                        ExcuteShowCustomRowsCommand(p);
                    }, false));
            }
            set => _showCustomRowsCommand = value;
        }

        private void ExcuteShowCustomRowsCommand(string header)
        {
            if (BomParameter == null || BomParameter.Columns.Count == 0)
            {
                Messenger.Default.Send<string>("请先生成BOM", "ErrorMsg" + CurrentID);
                return;
            }
            // Shows only part rows or only assembly rows by filtering $模型类型, or clears the filter.
            // Any other header changes nothing. Each case replaces any value filter set earlier.
            if (header.Equals("隐藏装配行"))
            {
                BomParameter.DefaultView.RowFilter = "[$模型类型] = '零件'";
            }
            else if (header.Equals("隐藏零件行"))
            {
                BomParameter.DefaultView.RowFilter = "[$模型类型] = '装配体'";
            }
            else if (header.Equals("显示所有行"))
            {
                BomParameter.DefaultView.RowFilter = "";
            }
        }

        public RelayCommand<string> BatchAttributeCommand
        {
            get
            {
                return _batchAttributeCommand
                ?? (_batchAttributeCommand = new RelayCommand<string>(
                    p =>
                    {
                        ExcuteBatchAttributeCommand(p);
                    }, false));
            }
            set => _batchAttributeCommand = value;
        }

        private void ExcuteBatchAttributeCommand(string header)
        {
            // Opens the add or replace dialog with ShowDialog over the current table. This
            // window's CurrentID is passed along; it is the same ID used in the tokens the
            // constructor registered for the batch handlers.
            if (header.Equals("批量添加属性"))
            {
                AddAttribute addAttribute = new AddAttribute(BomParameter, CurrentID);
                addAttribute.ShowDialog();
            }
            else if (header.Equals("批量替换属性"))
            {
                ReplaceAttribute replaceAttribute = new ReplaceAttribute(BomParameter, CurrentID);
                replaceAttribute.ShowDialog();
            }
        }

        public RelayCommand<IList<DataGridCellInfo>> GetSelectedCellsIndexCommand
        {
            get
            {
                return _getSelectedCellsIndexCommand
                ?? (_getSelectedCellsIndexCommand = new RelayCommand<IList<DataGridCellInfo>>(
                    p =>
                    {
                        ExcuteGetSelectedCellsIndexCommand(p);
                    }, false));
            }
            set => _getSelectedCellsIndexCommand = value;
        }

        /// <summary>
        /// Each stored index is a row position in BomParameter.Rows, so it does not depend on the
        /// current filter or sort. Several selected cells of one row give one entry. $排序号 must
        /// hold a non-null int, which matches its typed column, or the cast throws. The table is
        /// scanned for every selected cell.
        /// </summary>
        private void ExcuteGetSelectedCellsIndexCommand(IList<DataGridCellInfo> list)
        {
            SelectCellsIndexList.Clear();
            foreach (var itemParse in list)
            {
                int id = (int)((DataRowView)itemParse.Item).Row["$排序号"];
                DataTable defaultDataTable = BomParameter;
                foreach (DataRow item in defaultDataTable.Rows)
                {
                    if ((int)item["$排序号"] == id)
                    {
                        int tableIndex = defaultDataTable.Rows.IndexOf(item);
                        if (!SelectCellsIndexList.Contains(tableIndex))
                        {
                            SelectCellsIndexList.Add(tableIndex);
                        }
                    }
                }
            }
        }

        public RelayCommand<object> OpenSwPartCommand
        {
            get
            {
                return _openSwPartCommand
                ?? (_openSwPartCommand = new RelayCommand<object>(
                    p =>
                    {
                        ExcuteOpenSwPartCommand(p);
                    }, false));
            }
            set => _openSwPartCommand = value;
        }

        private void ExcuteOpenSwPartCommand(object treeViewItem)
        {
            // A null item returns at once. Otherwise OpenSwPartClass handles the item together
            // with this window's CurrentID.
            if (treeViewItem == null)
            {
                return;
            }
            OpenSwPartClass.OpenSwPart(treeViewItem, CurrentID);
        }

        public RelayCommand AboutUsComand
        {
            get
            {
                return _aboutUsComand
                ?? (_aboutUsComand = new RelayCommand(
                    () =>
                    {
                        ExcuteAboutUsComand();
                    }, false));
            }
            set => _aboutUsComand = value;
        }

        private void ExcuteAboutUsComand()
        {
            Smart3dDialogCoordinator.Instance.ShowAboutUsAsync(this);
        }

        public RelayCommand HelpCommand
        {
            get
            {
                return _helpCommand
                ?? (_helpCommand = new RelayCommand(
                    () =>
                    {
                        ExcuteHelpCommand();
                    }, false));
            }
            set => _helpCommand = value;
        }

        private void ExcuteHelpCommand()
        {
            // Opens the manual PDF in the application base folder with its associated program. If
            // the file is missing, an error message goes to this window instead.
            if (File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "BOM工具使用手册.pdf"))
            {
                System.Diagnostics.Process.Start(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "BOM工具使用手册.pdf");
            }
            else
            {
                Messenger.Default.Send<string>("未找到BOM帮助文件，请重新下载BOM！", "ErrorMsg" + CurrentID);
            }
        }

        public RelayCommand<IList<DataGridCellInfo>> OpenPartCommand
        {
            get
            {
                return _openPartCommand
                ?? (_openPartCommand = new RelayCommand<IList<DataGridCellInfo>>(
                    e =>
                    {
                        ExcuteOpenPartCommand(e);
                    }, false));
            }
            set => _openPartCommand = value;
        }

        private void ExcuteOpenPartCommand(IList<DataGridCellInfo> dataGridCellInfos)
        {
            // Opens each distinct $路径 among the selected cells once, even when several cells of
            // one row are selected. Paths that do not exist are skipped without a message.
            List<string> filePathList = new List<string>();

            foreach (var itemParse in dataGridCellInfos)
            {
                // A DBNull path makes this string cast throw.
                var fileName = (String)((DataRowView)itemParse.Item).Row["$路径"];
                if (filePathList.Contains(fileName))
                {
                    continue;
                }
                filePathList.Add(fileName);
                if (!File.Exists(fileName))
                {
                    continue;
                }
                Process.Start(fileName);
            }
        }

        #endregion


        private void BeganIncrementToBom(BeganIncrementModel obj)
        {
            // Numbers a column by pattern. Each '{digits}' in BeganSymbol is a counter that starts
            // at its own value and grows by Increment for every processed row. For example,
            // 'A-{001}' with Increment 1 writes 'A-001', 'A-002' and so on, and 'B{015}' with
            // Increment 5 writes 'B015', 'B020'.
            if (BomParameter == null || BomParameter.Columns.Count == 0)
            {
                Messenger.Default.Send<string>("请先生成BOM", "ErrorMsg" + CurrentID);
                return;
            }
            string headerName = string.Empty;
            headerName = obj.AttributeName;
            // The lazy match keeps 'x{1}y{2}' as two counters instead of one span covering both.
            MatchCollection incrementResults = Regex.Matches(obj.BeganSymbol, "{(.*?)}");
            List<int> incrementList = new List<int>();
            foreach (Match incrementResult in incrementResults)
            {
                // Each counter starts one step below its written value, so the first increment
                // inside the row loop brings it back. Each braces text, and Increment when braces
                // are present, must parse as an int, or Int32.Parse throws before any row changes.
                incrementList.Add(Int32.Parse(incrementResult.Value.Substring(1, incrementResult.Value.Length - 2)) - Int32.Parse(obj.Increment));
            }
            // Selected-rows mode walks SelectCellsIndexList in its order; otherwise every table
            // row is processed in table order. Counters advance once per processed row, whether or
            // not the write succeeds.
            if (obj.IsProcessingSelectedRows)
            {
                foreach (var selectedIndex in SelectCellsIndexList)
                {
                    ChangeSwParameterClass changeSwParameter = new ChangeSwParameterClass();
                    string parameterValue = obj.BeganSymbol;
                    for (int index = 0; index < incrementResults.Count; index++)
                    {
                        incrementList[index] += Int32.Parse(obj.Increment);
                        // Padding applies when the number has fewer digits than the braces text:
                        // the braces text's leading characters fill the gap. '{001}' with counter
                        // 12 keeps one character, '0', and writes '012'. A counter of 1234 is
                        // wider and is written in full.
                        if (incrementResults[index].Value.Length - 2 > incrementList[index].ToString().Length)
                        {
                            parameterValue = parameterValue.Replace(incrementResults[index].Value, incrementResults[index].Value.Substring(1, incrementResults[index].Value.Length - incrementList[index].ToString().Length - 2) + incrementList[index].ToString());
                        }
                        else
                        {
                            parameterValue = parameterValue.Replace(incrementResults[index].Value, incrementList[index].ToString());
                        }
                    }
                    string configName = BomParameter.Rows[selectedIndex]["$配置名"].ToString();
                    // Builds the 'file[config]' key from this row's $文件名 and $配置名.
                    string fileValue = BomParameter.Rows[selectedIndex]["$文件名"].ToString() + "[" + configName + "]";
                    // On success, the value is copied into every row sharing this file name. On
                    // failure, the table keeps the old value and the loop goes on to the next row.
                    if (changeSwParameter.ChangeSwParameter(BomBodyTree, parameterValue, fileValue, headerName, configName))
                    {
                        string fileName = BomParameter.Rows[selectedIndex]["$文件名"].ToString();
                        foreach (DataRow item in BomParameter.Rows)
                        {
                            if (item["$文件名"].ToString().Equals(fileName))
                            {
                                item[headerName] = parameterValue;
                            }
                        }
                    }
                }
            }
            else
            {
                for (int rowIndex = 0; rowIndex < BomParameter.Rows.Count; rowIndex++)
                {
                    ChangeSwParameterClass changeSwParameter = new ChangeSwParameterClass();
                    string parameterValue = obj.BeganSymbol;
                    for (int index = 0; index < incrementResults.Count; index++)
                    {
                        incrementList[index] += Int32.Parse(obj.Increment);
                        if (incrementResults[index].Value.Length - 2 > incrementList[index].ToString().Length)
                        {
                            parameterValue = parameterValue.Replace(incrementResults[index].Value, incrementResults[index].Value.Substring(1, incrementResults[index].Value.Length - incrementList[index].ToString().Length - 2) + incrementList[index].ToString());
                        }
                        else
                        {
                            parameterValue = parameterValue.Replace(incrementResults[index].Value, incrementList[index].ToString());
                        }
                    }
                    string configName = BomParameter.Rows[rowIndex]["$配置名"].ToString();
                    string fileValue = BomParameter.Rows[rowIndex]["$文件名"].ToString() + "[" + configName + "]";
                    if (changeSwParameter.ChangeSwParameter(BomBodyTree, parameterValue, fileValue, headerName, configName))
                    {
                        string fileName = BomParameter.Rows[rowIndex]["$文件名"].ToString();
                        foreach (DataRow item in BomParameter.Rows)
                        {
                            if (item["$文件名"].ToString().Equals(fileName))
                            {
                                item[headerName] = parameterValue;
                            }
                        }
                    }
                }
            }
            // Both messages are sent whatever the per-row results were. The first uses a fixed
            // token without CurrentID.
            Messenger.Default.Send<string>("属性替换完成！", "ReplaceAttributeCloseWindow");
            Messenger.Default.Send<string>("递增完成！", "ViewMsg" + CurrentID);
        }

        private void BeganInterceptToBom(BeganInterceptModel obj)
        {
            // Removes AttributeLength characters beside the first SymbolText in each processed
            // cell and writes the result back; rows without the symbol are left alone. Before the
            // symbol, without IsSaveSymbol: 'ABCD-X' with '-' and length 2 loses 'CD', giving
            // 'AB-X'. After it, with IsSaveSymbol: 'AB-CDE' loses 'CD', giving 'AB-E'. After it,
            // without IsSaveSymbol, the cut starts at the symbol itself: '-C' goes, giving 'ABDE'.
            if (BomParameter == null || BomParameter.Columns.Count == 0)
            {
                Messenger.Default.Send<string>("请先生成BOM", "ErrorMsg" + CurrentID);
                return;
            }
            string headerName = string.Empty;
            headerName = obj.AttributeName;
            if (obj.IsProcessingSelectedRows)
            {
                foreach (var selectedIndex in SelectCellsIndexList)
                {
                    ChangeSwParameterClass changeSwParameter = new ChangeSwParameterClass();
                    string parameterValue = string.Empty;
                    if (BomParameter.Rows[selectedIndex][headerName].ToString() != null)
                    {
                        // IndexOf finds the first occurrence, and an empty SymbolText matches at
                        // position 0. The later Replace removes every copy of the cut text in the
                        // cell, not only the one beside the symbol. A cut reaching past either end
                        // of the text throws ArgumentOutOfRangeException.
                        int beginIndex = BomParameter.Rows[selectedIndex][headerName].ToString().IndexOf(obj.SymbolText);
                        if (beginIndex >= 0)
                        {
                            if (obj.IsBeforAttribute)
                            {
                                if (obj.IsSaveSymbol)
                                {
                                    parameterValue = BomParameter.Rows[selectedIndex][headerName].ToString().Replace(BomParameter.Rows[selectedIndex][headerName].ToString().Substring(beginIndex - Int32.Parse(obj.AttributeLength) - 1, Int32.Parse(obj.AttributeLength)), "");
                                }
                                else
                                {
                                    parameterValue = BomParameter.Rows[selectedIndex][headerName].ToString().Replace(BomParameter.Rows[selectedIndex][headerName].ToString().Substring(beginIndex - Int32.Parse(obj.AttributeLength), Int32.Parse(obj.AttributeLength)), "");
                                }
                            }
                            else
                            {
                                if (obj.IsSaveSymbol)
                                {
                                    parameterValue = BomParameter.Rows[selectedIndex][headerName].ToString().Replace(BomParameter.Rows[selectedIndex][headerName].ToString().Substring(beginIndex + 1, Int32.Parse(obj.AttributeLength)), "");
                                }
                                else
                                {
                                    parameterValue = BomParameter.Rows[selectedIndex][headerName].ToString().Replace(BomParameter.Rows[selectedIndex][headerName].ToString().Substring(beginIndex, Int32.Parse(obj.AttributeLength)), "");
                                }
                            }
                        }
                        // Rows without the symbol skip the write-back entirely.
                        if (beginIndex < 0)
                        {
                            continue;
                        }
                        string configName = BomParameter.Rows[selectedIndex]["$配置名"].ToString();
                        string fileValue = BomParameter.Rows[selectedIndex]["$文件名"].ToString() + "[" + configName + "]";
                        if (changeSwParameter.ChangeSwParameter(BomBodyTree, parameterValue, fileValue, headerName, configName))
                        {
                            string fileName = BomParameter.Rows[selectedIndex]["$文件名"].ToString();
                            foreach (DataRow item in BomParameter.Rows)
                            {
                                if (item["$文件名"].ToString().Equals(fileName))
                                {
                                    item[headerName] = parameterValue;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                for (int rowIndex = 0; rowIndex < BomParameter.Rows.Count; rowIndex++)
                {
                    ChangeSwParameterClass changeSwParameter = new ChangeSwParameterClass();
                    string parameterValue = string.Empty;
                    // Same cut as the selected-rows branch, applied to every table row in order.
                    int beginIndex = BomParameter.Rows[rowIndex][headerName].ToString().IndexOf(obj.SymbolText);
                    if (beginIndex >= 0)
                    {
                        if (obj.IsBeforAttribute)
                        {
                            if (obj.IsSaveSymbol)
                            {
                                parameterValue = BomParameter.Rows[rowIndex][headerName].ToString().Replace(BomParameter.Rows[rowIndex][headerName].ToString().Substring(beginIndex - Int32.Parse(obj.AttributeLength) - 1, Int32.Parse(obj.AttributeLength)), "");
                            }
                            else
                            {
                                parameterValue = BomParameter.Rows[rowIndex][headerName].ToString().Replace(BomParameter.Rows[rowIndex][headerName].ToString().Substring(beginIndex - Int32.Parse(obj.AttributeLength), Int32.Parse(obj.AttributeLength)), "");
                            }
                        }
                        else
                        {
                            if (obj.IsSaveSymbol)
                            {
                                parameterValue = BomParameter.Rows[rowIndex][headerName].ToString().Replace(BomParameter.Rows[rowIndex][headerName].ToString().Substring(beginIndex + 1, Int32.Parse(obj.AttributeLength)), "");
                            }
                            else
                            {
                                parameterValue = BomParameter.Rows[rowIndex][headerName].ToString().Replace(BomParameter.Rows[rowIndex][headerName].ToString().Substring(beginIndex, Int32.Parse(obj.AttributeLength)), "");
                            }
                        }
                        string configName = BomParameter.Rows[rowIndex]["$配置名"].ToString();
                        string fileValue = BomParameter.Rows[rowIndex]["$文件名"].ToString() + "[" + configName + "]";
                        if (changeSwParameter.ChangeSwParameter(BomBodyTree, parameterValue, fileValue, headerName, configName))
                        {
                            string fileName = BomParameter.Rows[rowIndex]["$文件名"].ToString();
                            foreach (DataRow item in BomParameter.Rows)
                            {
                                if (item["$文件名"].ToString().Equals(fileName))
                                {
                                    item[headerName] = parameterValue;
                                }
                            }
                        }
                    }
                }
            }
            Messenger.Default.Send<string>("属性替换完成！", "ReplaceAttributeCloseWindow");
            Messenger.Default.Send<string>("字符串截取完成！", "ViewMsg" + CurrentID);
        }

        private void AddTextInAttributeToBom(AddTextInAttributeModel obj)
        {
            // '[原值]' in the template stands for the cell's current text. Template 'X-[原值]-A' on
            // '100' writes 'X-100-A', and a DBNull cell counts as empty text, giving 'X--A'. A
            // template without '[原值]' writes the same text to every processed row.
            if (BomParameter == null || BomParameter.Columns.Count == 0)
            {
                Messenger.Default.Send<string>("请先生成BOM", "ErrorMsg" + CurrentID);
                return;
            }
            string headerName = string.Empty;
            headerName = obj.AttributeName;
            if (obj.IsProcessingSelectedRows)
            {
                foreach (var selectedIndex in SelectCellsIndexList)
                {
                    ChangeSwParameterClass changeSwParameter = new ChangeSwParameterClass();
                    string parameterValue = string.Empty;
                    if (BomParameter.Rows[selectedIndex][headerName].ToString() != null)
                    {
                        parameterValue = obj.AddTextInAttributeText.Replace("[原值]", BomParameter.Rows[selectedIndex][headerName].ToString());
                    }
                    else
                    {
                        parameterValue = obj.AddTextInAttributeText.Replace("[原值]", "");
                    }
                    string configName = BomParameter.Rows[selectedIndex]["$配置名"].ToString();
                    string fileValue = BomParameter.Rows[selectedIndex]["$文件名"].ToString() + "[" + configName + "]";
                    if (changeSwParameter.ChangeSwParameter(BomBodyTree, parameterValue, fileValue, headerName, configName))
                    {
                        string fileName = BomParameter.Rows[selectedIndex]["$文件名"].ToString();
                        foreach (DataRow item in BomParameter.Rows)
                        {
                            if (item["$文件名"].ToString().Equals(fileName))
                            {
                                item[headerName] = parameterValue;
                            }
                        }
                    }
                }
            }
            else
            {
                for (int rowIndex = 0; rowIndex < BomParameter.Rows.Count; rowIndex++)
                {
                    ChangeSwParameterClass changeSwParameter = new ChangeSwParameterClass();
                    string parameterValue = string.Empty;
                    if (BomParameter.Rows[rowIndex][headerName].ToString() != null)
                    {
                        parameterValue = obj.AddTextInAttributeText.Replace("[原值]", BomParameter.Rows[rowIndex][headerName].ToString());
                    }
                    else
                    {
                        parameterValue = obj.AddTextInAttributeText.Replace("[原值]", "");
                    }
                    string configName = BomParameter.Rows[rowIndex]["$配置名"].ToString();
                    string fileValue = BomParameter.Rows[rowIndex]["$文件名"].ToString() + "[" + configName + "]";
                    if (changeSwParameter.ChangeSwParameter(BomBodyTree, parameterValue, fileValue, headerName, configName))
                    {
                        string fileName = BomParameter.Rows[rowIndex]["$文件名"].ToString();
                        foreach (DataRow item in BomParameter.Rows)
                        {
                            if (item["$文件名"].ToString().Equals(fileName))
                            {
                                item[headerName] = parameterValue;
                            }
                        }
                    }
                }
            }

            Messenger.Default.Send<string>("属性替换完成！", "ReplaceAttributeCloseWindow");
            Messenger.Default.Send<string>("前后缀添加完成！", "ViewMsg" + CurrentID);
        }

        private void ReplaceAttributeToBom(ReplaceAttributeModel obj)
        {
            // Replaces every occurrence of OrginAttribute with ReplaceAttribute in the cell text.
            // The result is written even when nothing changed, so every processed row makes a
            // ChangeSwParameter call. An empty OrginAttribute makes string.Replace throw
            // ArgumentException.
            if (BomParameter == null || BomParameter.Columns.Count == 0)
            {
                Messenger.Default.Send<string>("请先生成BOM", "ErrorMsg" + CurrentID);
                return;
            }
            string headerName = string.Empty;
            headerName = obj.AttributeName;
            if (obj.IsProcessingSelectedRows)
            {
                foreach (var selectedIndex in SelectCellsIndexList)
                {
                    ChangeSwParameterClass changeSwParameter = new ChangeSwParameterClass();
                    string parameterValue = string.Empty;
                    if (BomParameter.Rows[selectedIndex][headerName].ToString() != null)
                    {
                        parameterValue = BomParameter.Rows[selectedIndex][headerName].ToString().Replace(obj.OrginAttribute, obj.ReplaceAttribute);
                        string configName = BomParameter.Rows[selectedIndex]["$配置名"].ToString();
                        string fileValue = BomParameter.Rows[selectedIndex]["$文件名"].ToString() + "[" + configName + "]";
                        if (changeSwParameter.ChangeSwParameter(BomBodyTree, parameterValue, fileValue, headerName, configName))
                        {
                            string fileName = BomParameter.Rows[selectedIndex]["$文件名"].ToString();
                            foreach (DataRow item in BomParameter.Rows)
                            {
                                if (item["$文件名"].ToString().Equals(fileName))
                                {
                                    item[headerName] = parameterValue;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                for (int rowIndex = 0; rowIndex < BomParameter.Rows.Count; rowIndex++)
                {
                    ChangeSwParameterClass changeSwParameter = new ChangeSwParameterClass();
                    string parameterValue = string.Empty;
                    if (BomParameter.Rows[rowIndex][headerName].ToString() != null)
                    {
                        parameterValue = BomParameter.Rows[rowIndex][headerName].ToString().Replace(obj.OrginAttribute, obj.ReplaceAttribute);
                        string configName = BomParameter.Rows[rowIndex]["$配置名"].ToString();
                        string fileValue = BomParameter.Rows[rowIndex]["$文件名"].ToString() + "[" + configName + "]";
                        if (changeSwParameter.ChangeSwParameter(BomBodyTree, parameterValue, fileValue, headerName, configName))
                        {
                            string fileName = BomParameter.Rows[rowIndex]["$文件名"].ToString();
                            foreach (DataRow item in BomParameter.Rows)
                            {
                                if (item["$文件名"].ToString().Equals(fileName))
                                {
                                    item[headerName] = parameterValue;
                                }
                            }
                        }
                    }
                }
            }
            Messenger.Default.Send<string>("属性替换完成！", "ReplaceAttributeCloseWindow");
            Messenger.Default.Send<string>("属性替换完成！", "ViewMsg" + CurrentID);
        }

        private void AddAttributeToBom(AddAttributeModel obj)
        {
            // The target column gets the '(配置)' suffix when IsWriteToConfig is set, otherwise
            // '(自定义)'. The suffix is added only if it is missing, so 'Material' becomes
            // 'Material(配置)'. FilterBomColumns looks for these suffixes.
            string headerName = string.Empty;
            if (BomParameter == null || BomParameter.Columns.Count == 0)
            {
                Messenger.Default.Send<string>("请先生成BOM", "ErrorMsg" + CurrentID);
                return;
            }
            if (obj.IsWriteToConfig)
            {
                if (!obj.AttributeName.EndsWith("(配置)"))
                {
                    headerName = obj.AttributeName + "(配置)";
                }
                else
                {
                    headerName = obj.AttributeName;
                }
            }
            else
            {
                if (!obj.AttributeName.EndsWith("(自定义)"))
                {
                    headerName = obj.AttributeName + "(自定义)";
                }
                else
                {
                    headerName = obj.AttributeName;
                }
            }
            // A missing target column is added as a string column before any row is written, so
            // the value can be stored.
            if (!BomParameter.Columns.Contains(headerName))
            {
                BomParameter.Columns.Add(headerName);
            }
            if (obj.IsProcessingSelectedRows)
            {
                foreach (var selectedIndex in SelectCellsIndexList)
                {
                    ChangeSwParameterClass changeSwParameter = new ChangeSwParameterClass();
                    string parameterValue = string.Empty;
                    // A value in square brackets is copied from another column of the same row:
                    // '[$文件名]' writes each row's own file name. The bracketed name must exist as a
                    // column, or the row indexer throws.
                    if (obj.AttributeValue.StartsWith("[") && obj.AttributeValue.EndsWith("]"))
                    {
                        parameterValue = BomParameter.Rows[selectedIndex][obj.AttributeValue.Substring(1, obj.AttributeValue.Length - 2)].ToString();
                    }
                    else
                    {
                        parameterValue = obj.AttributeValue;
                    }
                    string configName = BomParameter.Rows[selectedIndex]["$配置名"].ToString();
                    string fileValue = BomParameter.Rows[selectedIndex]["$文件名"].ToString() + "[" + configName + "]";
                    // On success, the value goes into this column of every row with the same file
                    // name; on failure, the row keeps its old value.
                    if (changeSwParameter.ChangeSwParameter(BomBodyTree, parameterValue, fileValue, headerName, configName))
                    {
                        string fileName = BomParameter.Rows[selectedIndex]["$文件名"].ToString();
                        foreach (DataRow item in BomParameter.Rows)
                        {
                            if (item["$文件名"].ToString().Equals(fileName))
                            {
                                item[headerName] = parameterValue;
                            }
                        }
                    }
                }
            }
            else
            {
                for (int rowIndex = 0; rowIndex < BomParameter.Rows.Count; rowIndex++)
                {
                    ChangeSwParameterClass changeSwParameter = new ChangeSwParameterClass();
                    string parameterValue = string.Empty;
                    if (obj.AttributeValue.StartsWith("[") && obj.AttributeValue.EndsWith("]"))
                    {
                        parameterValue = BomParameter.Rows[rowIndex][obj.AttributeValue.Substring(1, obj.AttributeValue.Length - 2)].ToString();
                    }
                    else
                    {
                        parameterValue = obj.AttributeValue;
                    }
                    string configName = BomParameter.Rows[rowIndex]["$配置名"].ToString();
                    string fileValue = BomParameter.Rows[rowIndex]["$文件名"].ToString() + "[" + configName + "]";
                    if (changeSwParameter.ChangeSwParameter(BomBodyTree, parameterValue, fileValue, headerName, configName))
                    {
                        string fileName = BomParameter.Rows[rowIndex]["$文件名"].ToString();
                        foreach (DataRow item in BomParameter.Rows)
                        {
                            if (item["$文件名"].ToString().Equals(fileName))
                            {
                                item[headerName] = parameterValue;
                            }
                        }
                    }
                }
            }
            // Null and back makes the grid pick up a newly added column. The add window is then
            // told to close on a token without CurrentID, and a status message goes to this
            // window.
            DataTable dataTable = new DataTable();
            dataTable = BomParameter;
            BomParameter = null;
            BomParameter = dataTable;
            Messenger.Default.Send<string>("", "AddAttributeWindowClose");
            Messenger.Default.Send<string>("属性添加完成！", "ViewMsg" + CurrentID);
        }



        #region&公共方法
        /// <summary>
        /// Regex替换内容
        /// </summary>
        /// <param name="text"></param>
        /// <param name="regexStr"></param>
        /// <returns></returns>
        internal string RegexReplace(string text, string regexStr)
        {
            // Removes every match of the pattern. Callers pass the bracket pattern to turn
            // configured field names into column names.
            return Regex.Replace(text, regexStr, "");
        }

        private static bool IsNumeric(string value)
        {
            // An optional sign, digits, at most one '.', and more digits, each part optional. So
            // '12', '-3.5' and '.5' pass, and so do '' and '-'.
            return Regex.IsMatch(value, @"^[+-]?\d*[.]?\d*$");
        }


        /// <summary>
        /// 获取保存的路径
        /// </summary>
        /// <param name="fileType"></param>
        /// <param name="saveFileName"></param>
        /// <returns></returns>
        public static string GetSaveFilePath(string fileType, string saveFileName)
        {
            // Uses the WinForms SaveFileDialog. An empty filter means all files, and AddExtension
            // appends the filter's extension when the typed name has none.
            SaveFileDialog dlg = new SaveFileDialog();
            if (fileType == "")
            {
                fileType = "(*.*)|*.*";
            }
            dlg.Filter = fileType;
            dlg.FileName = saveFileName;
            dlg.AddExtension = true;
            DialogResult result = dlg.ShowDialog();
            // Returns the chosen path, or '' when the dialog is cancelled; each export branch
            // treats '' as the signal to stop.
            if (result == DialogResult.OK)
            {
                return dlg.FileName;
            }
            else
            {
                return "";
            }
        }

        public static string OpenFile(string sPath, string sTitle, string sFilter)
        {
            string strDirectoryName = String.Empty;
            // A non-empty sPath sets the start folder to its directory; an empty one leaves
            // InitialDirectory empty.
            if (sPath != String.Empty)
            {
                strDirectoryName = System.IO.Path.GetDirectoryName(sPath);
            }
            if (sFilter == "")
            {
                sFilter = "(*.*)|*.*";
            }
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Title = sTitle,//标题
                InitialDirectory = strDirectoryName,
                Filter = sFilter
            };

            // Returns the chosen file, or '' when the dialog is cancelled; callers here stop on
            // ''.
            DialogResult dialogResult = openFileDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                strDirectoryName = openFileDialog.FileName;
                return strDirectoryName;
            }
            else
            {
                return "";
            }
        }
        #endregion

    }
}
