/*
 * Carries one cut-at-separator request for a column. It holds the separator text, the count as
 * text, which side to keep, whether to keep the separator, the column name and a whole-column
 * flag. Nothing is validated here, and the view model copies each value in before sending.
 */
namespace Bom.Model
{
    public class BeganInterceptModel
    {

        private string symbolText;
        /// <summary>
        /// 符号文本
        /// </summary>
        public string SymbolText
        {
            get { return symbolText; }
            set { symbolText = value; }
        }
        /// <summary>
        /// Kept as text. The view model only checks that it is digits or empty and never parses it,
        /// so the receiver must handle "" and any conversion.
        /// </summary>
        private string attributeLength;
        /// <summary>
        /// 截取数量
        /// </summary>
        public string AttributeLength
        {
            get { return attributeLength; }
            set { attributeLength = value; }
        }
        /// <summary>
        /// True when the view model's before-segment option is set. The view model's separate after
        /// option is not carried, so the only sign of it is this flag being false.
        /// </summary>
        private bool isBeforAttribute;
        /// <summary>
        /// 截取前数量
        /// </summary>
        public bool IsBeforAttribute
        {
            get { return isBeforAttribute; }
            set { isBeforAttribute = value; }
        }
        /// <summary>
        /// Copied straight from the view model's keep-separator checkbox value.
        /// </summary>
        private bool isSaveSymbol;
        /// <summary>
        /// 是否保留符号
        /// </summary>
        public bool IsSaveSymbol
        {
            get { return isSaveSymbol; }
            set { isSaveSymbol = value; }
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
