/*
 * Holds an empty placeholder class and the settings for one add-attribute request: the attribute
 * name and value, a whole-column flag and a write-to-config flag. All of them are stored without
 * validation.
 */
namespace Bom.Model
{
    class AttributeModel
    {
        /// <summary>
        /// An empty constructor, since the class has no state.
        /// </summary>
        public AttributeModel()
        {

        }
    }

    /// <summary>
    /// Each property is a plain field-backed accessor that raises no change notification, so
    /// setting a value in code does not refresh a bound control. Null names or values are stored as
    /// given.
    /// </summary>
    public class AddAttributeModel
    {
        private string attributeName;
        /// <summary>
        /// 属性名称
        /// </summary>
        public string AttributeName
        {
            get { return attributeName; }
            set { attributeName = value; }
        }
        private string attributeValue;
        /// <summary>
        /// 属性值
        /// </summary>
        public string AttributeValue
        {
            get { return attributeValue; }
            set { attributeValue = value; }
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
        private bool isWriteToConfig;
        /// <summary>
        /// 是否写入配置
        /// </summary>
        public bool IsWriteToConfig
        {
            get { return isWriteToConfig; }
            set { isWriteToConfig = value; }
        }
    }
}
