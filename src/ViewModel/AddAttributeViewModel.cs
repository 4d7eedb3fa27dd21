/*
 * Builds the state behind a form for adding an attribute from the columns of a BOM parameter
 * table, and publishes the user's choices through the MVVM Light messenger. The constructor fills
 * the name and value lists once and preselects the first column's texts. The view binds to the
 * properties, each of which raises a change notification when set. The WriteAttributes command
 * runs ExcuteWriteAttributes. That method either sends an error string or sends an
 * AddAttributeModel on a token built from CurrentID, so CurrentID must be set before the command
 * runs.
 */
using System.Data;
using System.Collections.ObjectModel;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

using Bom.Model;
using GalaSoft.MvvmLight.Messaging;

namespace Bom.ViewModel
{
    class AddAttributeViewModel: ViewModelBase
    {
        /// <summary>
        /// A null table leaves both lists empty, and every later command then only reports the
        /// error.
        /// </summary>
        public AddAttributeViewModel(DataTable BomParameter)
        {
            InitComboboxValue(BomParameter);
        }

        #region -------------------------------- 属性 ---------------------------------

        /// <summary>
        /// This is appended to the message token, so a value of 3 sends on "AddAttribute3"; only a
        /// receiver registered under that exact token gets the model.
        /// </summary>
        public int CurrentID = 0;

        bool isProcessingSelectedRows = false;
        bool isWriteToCustom = false;
        bool isWriteToConfig = true;

        ComplexInfoModel attributeNameItem;
        string attributeNameText;
        ComplexInfoModel attributeValueItem;
        string attributeValueText;


        /// <summary>
        /// These lists are created inline so that InitComboboxValue can add to them during
        /// construction.
        /// </summary>
        ObservableCollection<ComplexInfoModel> attributeNameList=new ObservableCollection<ComplexInfoModel>();
        ObservableCollection<ComplexInfoModel> attributeValueList=new ObservableCollection<ComplexInfoModel>();

        RelayCommand writeAttributes;
        #endregion

        #region --------------------------对外的属性 ------------------------
        public bool IsProcessingSelectedRows
        {
            get
            {
                return isProcessingSelectedRows;
            }

            set
            {
                isProcessingSelectedRows = value;
                RaisePropertyChanged(() => IsProcessingSelectedRows);
            }
        }

        public bool IsWriteToConfig
        {
            get
            {
                return isWriteToConfig;
            }

            set
            {
                isWriteToConfig = value;
                RaisePropertyChanged(() => IsWriteToConfig);
            }
        }

        public bool IsWriteToCustom
        {
            get
            {
                return isWriteToCustom;
            }

            set
            {
                isWriteToCustom = value;
                RaisePropertyChanged(() => IsWriteToCustom);
            }
        }

        public ObservableCollection<ComplexInfoModel> AttributeNameList
        {
            get
            {
                return attributeNameList;
            }

            set
            {
                attributeNameList = value;
                RaisePropertyChanged(() => AttributeNameList);
            }
        }

        public ComplexInfoModel AttributeNameItem
        {
            get
            {
                return attributeNameItem;
            }

            set
            {
                attributeNameItem = value;
                RaisePropertyChanged(() => AttributeNameItem);
            }
        }

        public string AttributeNameText
        {
            get
            {
                return attributeNameText;
            }

            set
            {
                attributeNameText = value;
                RaisePropertyChanged(() => AttributeNameText);
            }
        }

        public ObservableCollection<ComplexInfoModel> AttributeValueList
        {
            get
            {
                return attributeValueList;
            }

            set
            {
                attributeValueList = value;
                RaisePropertyChanged(() => AttributeValueList);
            }
        }

        public ComplexInfoModel AttributeValueItem
        {
            get
            {
                return attributeValueItem;
            }

            set
            {
                attributeValueItem = value;
                RaisePropertyChanged(() => AttributeValueItem);
            }
        }

        public string AttributeValueText
        {
            get
            {
                return attributeValueText;
            }

            set
            {
                attributeValueText = value;
                RaisePropertyChanged(() => AttributeValueText);
            }
        }
        #endregion

        #region -------------------------------对外的操作 ------------------------
        public RelayCommand WriteAttributes
        {
            get
            {
                // The command is created lazily on first read and then reused, unless the setter
                // replaces it.
                if (writeAttributes == null)
                    writeAttributes = new RelayCommand(() =>
                    {
                        ExcuteWriteAttributes();
                    });
                return writeAttributes;
            }

            set
            {
                writeAttributes = value;
            }
        }
        #endregion

        #region  ---------------------- 执行的具体方法 ------------------------
        private void ExcuteWriteAttributes()
        {
            // An empty name list means the constructor got null or a table with no columns, so
            // there is nothing to attach an attribute to.
            if(AttributeNameList .Count ==0)
            {
                Messenger.Default.Send<string>("请先生成BOM！", "AddAttributeErrorMsg");
                return;
            }
            // The typed AttributeNameText and AttributeValueText are sent, not the selected items.
            // With no edits, they still hold the first column's texts seeded at construction.
            AddAttributeModel AddAttributeModel = new AddAttributeModel()
            {
                AttributeName = AttributeNameText,
                AttributeValue =AttributeValueText,
                IsProcessingSelectedRows = IsProcessingSelectedRows,
                IsWriteToConfig = IsWriteToConfig
               
            };
            // The model goes out on the default messenger. If nothing is registered on the token,
            // the send has no effect.
            Messenger.Default.Send<AddAttributeModel>(AddAttributeModel, "AddAttribute"+CurrentID);
        }
        #endregion


        #region 将之前的代码进行重构

        /// <summary>
        /// Each column yields one name entry and one value entry that share Key = column index, so
        /// the two lists stay aligned position by position.
        /// </summary>
        private void InitComboboxValue(DataTable bomParameter)
        {
            if (bomParameter == null)
            {
                return;
            }
            for (int i = 0; i < bomParameter.Columns.Count; i++)
            {
                string ColumnName = string.Empty;
                // A leading "$" is dropped from the displayed name unless the name ends in one of
                // the two suffixes, in which case the name is kept whole. For example, "$Qty"
                // shows as "Qty" and "Part" shows as "Part".
                if (bomParameter.Columns[i].ColumnName.StartsWith("$"))
                {
                    if (bomParameter.Columns[i].ColumnName.EndsWith("(自定义)") ||
                        bomParameter.Columns[i].ColumnName.EndsWith("(配置)"))
                    {
                        ColumnName = bomParameter.Columns[i].ColumnName;
                    }
                    else
                    {
                        // Substring(1, Length - 1) takes everything after the first character, and
                        // the StartsWith check guarantees that character is "$".
                        ColumnName = bomParameter.Columns[i].ColumnName.Substring(1,
                            bomParameter.Columns[i].ColumnName.Length - 1);
                    }
                }
                else
                {
                    ColumnName = bomParameter.Columns[i].ColumnName;
                }

                ComplexInfoModel Item = new ComplexInfoModel() { Text = ColumnName, Key = i };

                AttributeNameList.Add(Item);

                // Only column 0 seeds the name text, so the form opens showing the first column.
                if (i ==0)
                {
                    AttributeNameText = Item.Text;
                }
                // The value entry always wraps the raw column name, including any "$", in
                // brackets: "$Qty" becomes "[$Qty]" and "Part" becomes "[Part]".
                Item = new ComplexInfoModel()
                {
                    Text = "[" + bomParameter.Columns[i].ColumnName + "]",
                    Key = i
                };
                AttributeValueList.Add(Item);

                // Column 0 also seeds the value text, so the initial value refers to the same
                // column as the initial name.
                if (i ==0)
                {
                    AttributeValueText = Item.Text;
                }

            }
        }
        #endregion
    }
}
