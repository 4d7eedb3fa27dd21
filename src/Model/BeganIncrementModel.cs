/*
 * Carries one numbering request for a column: the start value, the step, the column name and a
 * whole-column flag. Values are stored unchecked.
 */
namespace Bom.Model
{
    public class BeganIncrementModel
    {
        /// <summary>
        /// Copied from the view model without any check, so it may be null or empty.
        /// </summary>
        private string beganSymbol;
        /// <summary>
        /// 开始符号
        /// </summary>
        public string BeganSymbol
        {
            get { return beganSymbol; }
            set { beganSymbol = value; }
        }
        /// <summary>
        /// Kept as a string. The view model sends it only after it matches ^[0-9]*$, a pattern that
        /// also accepts an empty string.
        /// </summary>
        private string increment;
        /// <summary>
        /// 增量
        /// </summary>
        public string Increment
        {
            get { return increment; }
            set { increment = value; }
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
