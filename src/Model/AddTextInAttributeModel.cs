/*
 * Carries one prefix/suffix request from the column-editing view model to its receiver: the
 * template text, the target column name and a whole-column flag. It is a plain settable holder
 * with no checks of its own.
 */
namespace Bom.Model
{
    public class AddTextInAttributeModel
    {
        /// <summary>
        /// Before sending, the view model requires this text to be non-empty and to contain the
        /// [原值] placeholder.
        /// </summary>
        private string addTextInAttributeText;
        /// <summary>
        /// 增加前后缀文本
        /// </summary>
        public string AddTextInAttributeText
        {
            get { return addTextInAttributeText; }
            set { addTextInAttributeText = value; }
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
