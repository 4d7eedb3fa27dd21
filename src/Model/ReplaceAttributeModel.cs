/*
 * Carries one find-and-replace request for a column: the original text, its replacement, the
 * column name and a whole-column flag. It stores values with no checks or change notification.
 */
using GalaSoft.MvvmLight;

namespace Bom.Model
{
    public class ReplaceAttributeModel
    {
        /// <summary>
        /// The view model only builds this once the original text is non-empty.
        /// </summary>
        private string orginAttribute;
        /// <summary>
        /// 原值
        /// </summary>
        public string OrginAttribute
        {
            get { return orginAttribute; }
            set { orginAttribute = value; }
        }
        /// <summary>
        /// The replacement is forwarded unchecked, so it may be null or empty.
        /// </summary>
        private string replaceAttribute;
        /// <summary>
        /// 替换值
        /// </summary>
        public string ReplaceAttribute
        {
            get { return replaceAttribute; }
            set { replaceAttribute = value; }
        }
        private bool isProcessingSelectedRows;
        /// <summary>
        /// 是否整列处理
        /// </summary>
        public bool IsProcessingSelectedRows
        {
            get { return isProcessingSelectedRows; }
            set { isProcessingSelectedRows = value; }
        }
        private string attributeName;
        /// <summary>
        /// 列名称
        /// </summary>
        public string AttributeName
        {
            get { return attributeName; }
            set { attributeName = value; }
        }
    }
}
