/*
 * Hosts the BOM grid window. Each instance takes the next number from a shared counter and
 * registers MVVM Light messages whose tokens end in that number, so its view model can reach this
 * window. Through these messages the view model adds bound columns and shows dialogs. ShowColumns
 * caches the configuration list that ShowCustomColumns later uses to decide which columns are
 * visible. Menu and mouse handlers use the selected rows' $路径 values to open files or to toggle
 * columns with numeric headers.
 */
using CheckEnvironment;
using GalaSoft.MvvmLight.Messaging;
using Smart3dStyles.Control;
using Smart3dStyles.Dialog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;

namespace Bom
{
    /// <summary>
    /// BomControl.xaml 的交互逻辑
    /// </summary>
    public partial class BomControl : Smart3dWindow
    {
        private ViewModel.BomControlViewModel bomControlViewModel;
        /// <summary>
        /// Number taken from the shared counter at construction; passed to OpenSwPart when a path
        /// is double-clicked.
        /// </summary>
        private int _windowID;
        private Smart3dDialogCoordinator _coordinator = Smart3dDialogCoordinator.Instance;
        /// <summary>
        /// 隐藏指定列
        /// </summary>
        private List<int> _hiddenColumns = new List<int>();

        /// <summary>
        /// Copy of the configuration list received in ShowColumns. The all-columns and hide-empty
        /// modes of ShowCustomColumns dereference it, so ShowColumns must have run first.
        /// </summary>
        private List<Bom.Model.BomConfigsListModel> _BomConfigsLists;

        public BomControl()
        {
            InitializeComponent();
            try
            {

                // If the environment check fails, application shutdown is requested.
                if (!new CheckMethod().CheckData())
                {
                    Application.Current.Shutdown();
                }
                // The counter is incremented before use, so each window gets its own number. That
                // number becomes the view model's ID and the suffix of every message token below,
                // which lets senders address this window.
                Const.Const.CurrentID = Const.Const.CurrentID + 1;
                this._windowID = Const.Const.CurrentID;
                this.bomControlViewModel = new ViewModel.BomControlViewModel(Bom.Const.Const.CurrentID);
                this.DataContext = this.bomControlViewModel;
                Messenger.Default.Register<string[]>(this, $"BindingColumn{Const.Const.CurrentID}", BindingColumns);
                Messenger.Default.Register<string>(this, $"ViewMsg{Const.Const.CurrentID}", ShowMsgInfoAsync);
                Messenger.Default.Register<string>(this, $"ErrorMsg{Const.Const.CurrentID}", ShowErrorMsgInfo);
                Messenger.Default.Register<ViewModel.BothWayBindViewModel>(this, $"ShowColumns{Const.Const.CurrentID}", ShowColumns);
                Messenger.Default.Register<string>(this, $"ShowCustomColumns{Const.Const.CurrentID}", ShowCustomColumns);
            }
            catch(Exception ex)
            {
                // Any exception during setup, whether from the view model or from registration, is
                // shown in a message box, and construction still completes.
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// 四种显示情况：显示所有列，显示只读列，显示可编辑列，隐藏空列
        /// </summary>
        /// <param name="obj"></param>
        private void ShowCustomColumns(string obj)
        {
            // With no columns, no BOM has been generated yet, so the user is told to generate it
            // first.
            if (Bom_DataGrid.Columns.Count == 0)
            {
                _coordinator.MsgErrorBoxAsync(this.bomControlViewModel, "请先生成BOM");
                return;
            }
            // Editable mode collapses read-only columns and shows the rest. Columns whose display
            // index is in _hiddenColumns are left as they are, in this mode and in read-only mode.
            if (obj.Equals("显示可编辑列"))
            {
                foreach (var column in Bom_DataGrid.Columns)
                {
                    if(column.IsReadOnly == true && _hiddenColumns.Contains(column.DisplayIndex) == false)
                    {
                        column.Visibility = Visibility.Collapsed;
                    }
                    else if(_hiddenColumns.Contains(column.DisplayIndex) == false)
                    {
                        column.Visibility = Visibility.Visible;
                    }
                }
            }else if (obj.Equals("显示只读列"))
            {
                // Read-only mode mirrors the branch above, with the IsReadOnly test inverted.
                foreach (var column in Bom_DataGrid.Columns)
                {
                    if (column.IsReadOnly == false && _hiddenColumns.Contains(column.DisplayIndex) == false)
                    {
                        column.Visibility = Visibility.Collapsed;
                    }else if (_hiddenColumns.Contains(column.DisplayIndex) == false)
                    {
                        column.Visibility = Visibility.Visible;
                    }
                }
            }
            else if (obj.Equals("显示所有列"))
            {
                // All-columns mode: numeric headers are hidden when ClassifyChecked is true and
                // shown otherwise. Headers ending in (配置) or (自定义) are always shown. Any other
                // header is shown only if some configuration entry, passed through RegexReplace
                // with the pattern \[.*\], equals it.
                foreach (var column in Bom_DataGrid.Columns)
                {
                    if(IsNumeric(column.Header.ToString()))
                    {
                        if(this.bomControlViewModel.ClassifyChecked == true)
                        {
                            column.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            column.Visibility = Visibility.Visible;
                        }
                    }
                    else if(column.Header.ToString().EndsWith("(配置)") || column.Header.ToString().EndsWith("(自定义)"))
                    {
                        column.Visibility = Visibility.Visible;
                    }
                    else if(this._BomConfigsLists.ToList().Find(
                        p=> this.bomControlViewModel.RegexReplace(p.BomConfigs,"\\[.*\\]").Equals(column.Header.ToString())) == null)
                    {
                        column.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        column.Visibility = Visibility.Visible;
                    }
                }
            }else if (obj.Equals("隐藏空列")){
                // Hide-empty mode first applies the same rules as all-columns mode, then collapses
                // the columns that are empty in the data.
                foreach (var column in Bom_DataGrid.Columns)
                {
                    if (IsNumeric(column.Header.ToString()))
                    {
                        if (this.bomControlViewModel.ClassifyChecked == true)
                        {
                            column.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            column.Visibility = Visibility.Visible;
                        }
                    }
                    else if (column.Header.ToString().EndsWith("(配置)") || column.Header.ToString().EndsWith("(自定义)"))
                    {
                        column.Visibility = Visibility.Visible;
                    }
                    else if (this._BomConfigsLists.ToList().Find(
                        p => this.bomControlViewModel.RegexReplace(p.BomConfigs ,"\\[.*\\]").Equals(column.Header.ToString())) == null)
                    {
                        column.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        column.Visibility = Visibility.Visible;
                    }
                }
                // A data column counts as empty when every row is null or holds only spaces once "
                // " is removed; DBNull reads as an empty string. Example: values "" and "  " mean
                // the column is hidden, while "0" keeps it. With no rows, flag stays true, so
                // every matching column is hidden.
                foreach (DataColumn ColumnItem in this.bomControlViewModel.BomParameter.Columns)
                {
                    bool flag = true;
                    foreach (DataRow RowItem in this.bomControlViewModel.BomParameter.Rows)
                    {
                        if (RowItem[ColumnItem] != null && !String.IsNullOrEmpty(RowItem[ColumnItem].ToString().Replace(" ", "")))
                        {
                            flag = false;
                            break;
                        }
                    }
                    if (flag)
                    {
                        foreach(var column in Bom_DataGrid.Columns)
                        {
                            // Grid columns are matched to data columns by header, so only a grid
                            // column whose header equals the data column's name is affected.
                            if (column.Header.Equals(ColumnItem.ColumnName))
                            {
                                column.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                }
            }
        }

        private void ShowColumns(ViewModel.BothWayBindViewModel obj)
        {
            // Caches a copy for ShowCustomColumns. It then only collapses columns: those with
            // non-numeric headers that lack the (配置) or (自定义) suffix and have no matching
            // configuration entry. No column is made visible here.
            this._BomConfigsLists = obj.BomConfigsList.ToList();
            foreach(var column in Bom_DataGrid.Columns)
            {
                if (!IsNumeric(column.Header.ToString()))
                {
                    if (!column.Header.ToString().EndsWith("(配置)") && !column.Header.ToString().EndsWith("(自定义)"))
                    {
                        if (obj.BomConfigsList.ToList().Find(
                            p => this.bomControlViewModel.RegexReplace(p.BomConfigs,"\\[.*\\]")
                            .Equals(column.Header.ToString())) == null)
                        {
                            column.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        private void ShowErrorMsgInfo(string msg)
        {
            _coordinator.MsgErrorBoxAsync(this.bomControlViewModel, msg);
        }

        private void ShowMsgInfoAsync(string msg)
        {
            _coordinator.MsgBoxAsync(this.bomControlViewModel, msg);
        }


        private void BindingColumns(string[] obj)
        {
            // obj[0] is the header and obj[1] the binding path prefix, so obj needs at least two
            // elements. Example: {"$路径", "P"} gives a read-only column bound to P.ParameterValue,
            // since any header containing $ is made read-only.
            DataGridTextColumn dataGridTextColumn = new DataGridTextColumn();
            dataGridTextColumn.Header = obj[0];
            if (obj[0].Contains("$"))
            {
                dataGridTextColumn.IsReadOnly = true;
            }
            //属性
            Binding binding = new Binding(obj[1] + ".ParameterValue");
            dataGridTextColumn.Binding = binding;
            Bom_DataGrid.Columns.Add(dataGridTextColumn);

        }

        private void Bom_DataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
        }


        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Collapses the leading run of columns with numeric headers and stops at the first
            // non-numeric one. With headers "1", "2", "名称", "3", only the first two are hidden.
            for (int i = 0; Bom_DataGrid.Columns.Count > 0 && IsNumeric(Bom_DataGrid.Columns[i].Header.ToString()); i++)
            {
                Bom_DataGrid.Columns[i].Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Accepts an optional sign, digits, an optional dot and more digits. Every part is
        /// optional, so "", "+" and "." also count as numeric, while "12a" does not.
        /// </summary>
        private static bool IsNumeric(string value)
        {
            return Regex.IsMatch(value, @"^[+-]?\d*[.]?\d*$");
        }

        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            // Shows the same leading run of numeric-header columns that MenuItem_Click hides.
            for (int i = 0; Bom_DataGrid.Columns.Count > 0 && IsNumeric(Bom_DataGrid.Columns[i].Header.ToString()); i++)
            {
                Bom_DataGrid.Columns[i].Visibility = Visibility.Visible;
            }
        }

        private void Bom_DataGrid_SelectedCellsChanged_1(object sender, SelectedCellsChangedEventArgs e)
        {
        }

        private void Bom_DataGrid_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void OpenPartMenu_MouseDown(object sender, MouseButtonEventArgs e)
        {
            List<string> paths = new List<string>();
            // Several selected cells can belong to one row, so each distinct $路径 value is passed
            // to Process.Start only once. The cast expects that column to hold a string.
            foreach (var SelectedCellsItem in this.Bom_DataGrid.SelectedCells)
            {
                string path = (string)((DataRowView)SelectedCellsItem.Item).Row["$路径"];
                if (!paths.Contains(path))
                {
                    paths.Add(path);
                    System.Diagnostics.Process.Start(path);
                }
            }
        }

        private void Bom_DataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only cells in the $路径 column count. Each distinct path is passed once to OpenSwPart,
            // together with this window's number.
            List<string> paths = new List<string>();
            foreach (var SelectedCellsItem in this.Bom_DataGrid.SelectedCells)
            {
                if (SelectedCellsItem.Column.Header.Equals("$路径"))
                {
                    string path = (string)((DataRowView)SelectedCellsItem.Item).Row["$路径"];
                    if (!paths.Contains(path))
                    {
                        paths.Add(path);
                        Controller.OpenSwPartClass.OpenSwPart(path, this._windowID);
                    }
                }
            }
        }
    }
}
