/*
 * Backs the column-editing panel. The constructor builds the list of editable columns from a BOM
 * DataTable and a fixed separator list, and two-way properties hold the user's input. Four lazily
 * created commands validate that input, copy it into a request model and broadcast it through the
 * MvvmLight messenger. Nothing here edits the table itself. A receiver registered under the
 * operation name plus CurrentID does the work, while validation failures go out as plain strings
 * under the shared "ReplaceAttributeErrorMsg" token. Every command also refuses to send while the
 * column list is empty.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Bom.Model;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace Bom.ViewModel
{
    class ReplaceAttributeViewModel : ViewModelBase
    {
        /// <summary>
        /// Appended to every request token, so it must equal the ID the target window registered
        /// with. Left at 0, it only reaches receivers on tokens such as "ReplaceAttribute0". As a
        /// public field it raises no change notification.
        /// </summary>
        public int CurrentID = 0;
        private bool isProcessingSelectedRows = false;
        private ObservableCollection<ComplexInfoModel> attributeNameList = new ObservableCollection<ComplexInfoModel>();
        private ComplexInfoModel attributeNameItem;
        private string attributeNameText;
        private string orginAttribute;
        private string replaceAttribute;
        /// <summary>
        /// Starts with the [原值] placeholder so the prefix/suffix command passes its check without
        /// the user typing it.
        /// </summary>
        private string addTextInAttributeText = "[原值]";
        private ObservableCollection<ComplexInfoModel> symbolList;
        private ComplexInfoModel symbolItem;
        private string symbolText;
        /// <summary>
        /// IsBeforAttribute and IsAfterAttribute are separate flags that nothing here keeps
        /// mutually exclusive. Only IsBeforAttribute is copied into the intercept request.
        /// </summary>
        private bool isBeforAttribute = true;
        private bool isAfterAttribute = false;
        /// <summary>
        /// The default count for the intercept command. It is kept as text and only checked as
        /// digits when the command runs.
        /// </summary>
        private string attributeLength = "10";
        private bool isSaveSymbol = false;
        private string beganSymbol;
        /// <summary>
        /// The default step for numbering, also kept as text and checked as digits only on send.
        /// </summary>
        private string increment = "1";
        #region 构造函数
        /// <summary>
        /// The table is read once here, so a later change to it does not rebuild AttributeNameList.
        /// </summary>
        public ReplaceAttributeViewModel(DataTable BomParameter)
        {
            InitAttributeNameList(BomParameter);
            InitSymbolList();
        }
        /// <summary>
        /// Keys are the list positions 0 to 4. SymbolText is set to "." to match the first entry,
        /// while SymbolItem stays null until the view sets it.
        /// </summary>
        private void InitSymbolList()
        {
            SymbolList = new ObservableCollection<ComplexInfoModel>();
            SymbolList.Add(new ComplexInfoModel { Text = ".", Key = 0 });
            SymbolList.Add(new ComplexInfoModel { Text = "-", Key = 1 });
            SymbolList.Add(new ComplexInfoModel { Text = "_", Key = 2 });
            SymbolList.Add(new ComplexInfoModel { Text = " ", Key = 3 });
            SymbolList.Add(new ComplexInfoModel { Text = "=", Key = 4 });
            SymbolText = ".";
        }

        /// <summary>
        /// Lists only columns whose name contains "(自定义)" or "(配置)", keeping the column index as
        /// Key. For columns [名称, 材料(自定义), 重量(配置)] it adds Key 1 and Key 2 and selects "材料(自定义)". A
        /// null table, or one with no rows, returns early and leaves the list empty even if columns
        /// exist. Every command then answers "请先生成BOM！".
        /// </summary>
        private void InitAttributeNameList(DataTable bomParameter)
        {
            if (bomParameter == null || bomParameter.Rows.Count == 0)
            {
                return;
            }
            for (int i = 0; i < bomParameter.Columns.Count; i++)
            {
                if (bomParameter.Columns[i].ColumnName.Contains("(自定义)") || bomParameter.Columns[i].ColumnName.Contains("(配置)"))
                {
                    var Model = new ComplexInfoModel
                    {
                        Text = bomParameter.Columns[i].ColumnName,
                        Key = i
                    };
                    AttributeNameList.Add(Model);
                    // Only the first matching column becomes the default selected text; later
                    // matches are just added to the list.
                    if (AttributeNameList.Count == 1)
                    {
                        AttributeNameText = bomParameter.Columns[i].ColumnName;
                    }
                }
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// 是否整列处理
        /// </summary>
        public bool IsProcessingSelectedRows
        {
            // Copied unchanged into every request; the receiver decides which rows true or false
            // covers.
            get { return isProcessingSelectedRows; }
            set
            {
                isProcessingSelectedRows = value;
                RaisePropertyChanged(() => IsProcessingSelectedRows);
            }
        }
        /// <summary>
        /// 属性列表
        /// </summary>
        public ObservableCollection<ComplexInfoModel> AttributeNameList
        {
            get { return attributeNameList; }
            set
            {
                attributeNameList = value;
                RaisePropertyChanged(() => AttributeNameList);
            }
        }
        /// <summary>
        /// 属性
        /// </summary>
        public ComplexInfoModel AttributeNameItem
        {
            // Stored and notified only. The commands send AttributeNameText, so the column acted
            // on is whatever text the view binds there.
            get { return attributeNameItem; }
            set
            {
                attributeNameItem = value;
                RaisePropertyChanged(() => AttributeNameItem);
            }
        }
        /// <summary>
        /// 属性文本
        /// </summary>
        public string AttributeNameText
        {
            get { return attributeNameText; }
            set
            {
                attributeNameText = value;
                RaisePropertyChanged(() => AttributeNameText);
            }
        }
        /// <summary>
        /// 原值
        /// </summary>
        public string OrginAttribute
        {
            get { return orginAttribute; }
            set
            {
                orginAttribute = value;
                RaisePropertyChanged(() => OrginAttribute);
            }
        }
        /// <summary>
        /// 替换值
        /// </summary>
        public string ReplaceAttribute
        {
            get { return replaceAttribute; }
            set
            {
                replaceAttribute = value;
                RaisePropertyChanged(() => ReplaceAttribute);
            }
        }
        /// <summary>
        /// 前后缀
        /// </summary>
        public string AddTextInAttributeText
        {
            get { return addTextInAttributeText; }
            set
            {
                addTextInAttributeText = value;
                RaisePropertyChanged(() => AddTextInAttributeText);
            }
        }
        /// <summary>
        /// 符号列表
        /// </summary>
        public ObservableCollection<ComplexInfoModel> SymbolList
        {
            get { return symbolList; }
            set
            {
                symbolList = value;
                RaisePropertyChanged(() => SymbolList);
            }
        }
        /// <summary>
        /// 符号
        /// </summary>
        public ComplexInfoModel SymbolItem
        {
            get { return symbolItem; }
            set
            {
                symbolItem = value;
                RaisePropertyChanged(() => SymbolItem);
            }
        }
        /// <summary>
        /// 符号文本
        /// </summary>
        public string SymbolText
        {
            // Sent as the separator for the intercept command without checks, so a typed value
            // outside SymbolList is forwarded as is.
            get { return symbolText; }
            set
            {
                symbolText = value;
                RaisePropertyChanged(() => SymbolText);
            }
        }
        /// <summary>
        /// 截取前段
        /// </summary>
        public bool IsBeforAttribute
        {
            get { return isBeforAttribute; }
            set
            {
                isBeforAttribute = value;
                RaisePropertyChanged(() => IsBeforAttribute);
            }
        }
        /// <summary>
        /// 截取后段
        /// </summary>
        public bool IsAfterAttribute
        {
            get { return isAfterAttribute; }
            set
            {
                isAfterAttribute = value;
                RaisePropertyChanged(() => IsAfterAttribute);
            }
        }
        /// <summary>
        /// 截取数量
        /// </summary>
        public string AttributeLength
        {
            get { return attributeLength; }
            set
            {
                attributeLength = value;
                RaisePropertyChanged(() => AttributeLength);
            }
        }
        /// <summary>
        /// 保留符号
        /// </summary>
        public bool IsSaveSymbol
        {
            get { return isSaveSymbol; }
            set
            {
                isSaveSymbol = value;
                RaisePropertyChanged(() => IsSaveSymbol);
            }
        }
        /// <summary>
        /// 以谁开始
        /// </summary>
        public string BeganSymbol
        {
            get { return beganSymbol; }
            set
            {
                beganSymbol = value;
                RaisePropertyChanged(() => BeganSymbol);
            }
        }
        /// <summary>
        /// 增量
        /// </summary>
        public string Increment
        {
            get { return increment; }
            set
            {
                increment = value;
                RaisePropertyChanged(() => Increment);
            }
        }
        #endregion

        #region 命令
        private RelayCommand replaceAttributeCommand;
        /// <summary>
        /// 替换原值
        /// </summary>
        public RelayCommand ReplaceAttributeCommand
        {
            get
            {
                // Created on first read and cached in the field. The setter can swap in another
                // command, which later reads then return.
                return replaceAttributeCommand ?? (replaceAttributeCommand = new RelayCommand(() =>
                {
                    ExcuteReplaceAttributeCommand();
                }));
            }
            set { replaceAttributeCommand = value; }
        }

        /// <summary>
        /// Checks run in order: an empty original value is rejected first, then an empty column
        /// list. ReplaceAttribute itself is not checked, so null or empty is forwarded. With
        /// CurrentID 3 the request goes out under "ReplaceAttribute3", and only recipients
        /// registered with that exact token receive it.
        /// </summary>
        private void ExcuteReplaceAttributeCommand()
        {
            if (string.IsNullOrEmpty(OrginAttribute))
            {
                Messenger.Default.Send("替换字符不能为空！", "ReplaceAttributeErrorMsg");
                return;
            }
            if (AttributeNameList.Count == 0)
            {
                Messenger.Default.Send("请先生成BOM！", "ReplaceAttributeErrorMsg");
                return;
            }
            ReplaceAttributeModel addAttributeItem = new ReplaceAttributeModel();
            addAttributeItem.AttributeName = AttributeNameText;
            addAttributeItem.IsProcessingSelectedRows = IsProcessingSelectedRows;
            addAttributeItem.OrginAttribute = OrginAttribute;
            addAttributeItem.ReplaceAttribute = ReplaceAttribute;
            Messenger.Default.Send<ReplaceAttributeModel>(addAttributeItem, "ReplaceAttribute" + CurrentID);
        }

        private RelayCommand addTextInAttributeCommand;
        /// <summary>
        /// 增加前后缀
        /// </summary>
        public RelayCommand AddTextInAttributeCommand
        {
            get
            {
                return addTextInAttributeCommand ?? (addTextInAttributeCommand = new RelayCommand(() =>
                {
                    ExcuteAddTextInAttributeCommand();
                }));
            }
            set { addTextInAttributeCommand = value; }
        }
        private void ExcuteAddTextInAttributeCommand()
        {
            // The null-or-empty test comes first, so Contains is never called on null. A template
            // such as "A-[原值]-B" passes, while "A-B" is rejected and nothing is sent.
            if (string.IsNullOrEmpty(AddTextInAttributeText) || (!AddTextInAttributeText.Contains("[原值]")))
            {
                Messenger.Default.Send("再增加前后缀时需要有[原值]为基础！", "ReplaceAttributeErrorMsg");
                return;
            }
            if (AttributeNameList.Count == 0)
            {
                Messenger.Default.Send("请先生成BOM！", "ReplaceAttributeErrorMsg");
                return;
            }
            AddTextInAttributeModel addTextInAttributeItem = new AddTextInAttributeModel();
            addTextInAttributeItem.AddTextInAttributeText = AddTextInAttributeText;
            addTextInAttributeItem.AttributeName = AttributeNameText;
            addTextInAttributeItem.IsProcessingSelectedRows = IsProcessingSelectedRows;
            Messenger.Default.Send<AddTextInAttributeModel>(addTextInAttributeItem, "AddTextInAttribute" + CurrentID);
        }

        private RelayCommand beganInterceptCommand;
        /// <summary>
        /// 开始截取
        /// </summary>
        public RelayCommand BeganInterceptCommand
        {
            get
            {
                return beganInterceptCommand ?? (beganInterceptCommand = new RelayCommand(() =>
                {
                    ExcuteBeganInterceptCommand();
                }));
            }
            set { beganInterceptCommand = value; }
        }
        private void ExcuteBeganInterceptCommand()
        {
            //检测数据合理性
            //字符合理性
            if (!Regex.IsMatch(AttributeLength, "^[0-9]*$"))
            {
                Messenger.Default.Send("请输入正确的截取数字!", "ReplaceAttributeErrorMsg");
                return;
            }
            if (AttributeNameList.Count == 0)
            {
                Messenger.Default.Send("请先生成BOM！", "ReplaceAttributeErrorMsg");
                return;
            }
            BeganInterceptModel BeganInterceptItem = new BeganInterceptModel();
            BeganInterceptItem.SymbolText = SymbolText;
            BeganInterceptItem.AttributeLength = AttributeLength;
            // Only the before flag is carried; the receiver sees the after choice only as this
            // flag being false.
            BeganInterceptItem.IsBeforAttribute = IsBeforAttribute;
            BeganInterceptItem.IsSaveSymbol = IsSaveSymbol;
            BeganInterceptItem.AttributeName = AttributeNameText;
            BeganInterceptItem.IsProcessingSelectedRows = IsProcessingSelectedRows;
            Messenger.Default.Send<BeganInterceptModel>(BeganInterceptItem, "BeganIntercept" + CurrentID);
        }

        private RelayCommand beganIncrementCommand;
        /// <summary>
        /// 以为增量
        /// </summary>
        public RelayCommand BeganIncrementCommand
        {
            get
            {
                return beganIncrementCommand ?? (beganIncrementCommand = new RelayCommand(() =>
                {
                    ExcuteBeganIncrementCommand();
                }));
            }
            set { beganIncrementCommand = value; }
        }
        private void ExcuteBeganIncrementCommand()
        {
            //检测数据合理性
            //字符合理性
            if (!Regex.IsMatch(Increment, "^[0-9]*$"))
            {
                Messenger.Default.Send("请输入正确的增量!", "ReplaceAttributeErrorMsg");
                return;
            }
            if (AttributeNameList.Count == 0)
            {
                Messenger.Default.Send("请先生成BOM！", "ReplaceAttributeErrorMsg");
                return;
            }
            BeganIncrementModel BeganIncrementItem = new BeganIncrementModel();
            BeganIncrementItem.BeganSymbol = BeganSymbol;
            BeganIncrementItem.Increment = Increment;
            BeganIncrementItem.AttributeName = AttributeNameText;
            BeganIncrementItem.IsProcessingSelectedRows = IsProcessingSelectedRows;
            // The token is "BeganIncrement" plus CurrentID, for example "BeganIncrement0" with the
            // default ID.
            Messenger.Default.Send<BeganIncrementModel>(BeganIncrementItem, "BeganIncrement" + CurrentID);
        }
        #endregion
    }
}
