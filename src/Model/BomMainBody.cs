using SolidWorks.Interop.sldworks;

namespace Bom.Model
{
    /// <summary>
    /// 树状图
    /// </summary>
    class BomMainBody
    {
        /// <summary>
        /// 树节点ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 树节点组件
        /// </summary>
        public Component2 TreeTag { get; set; }
        /// <summary>
        /// 树节点名称
        /// </summary>
        public string TreeName { get; set; }
        /// <summary>
        /// 树节点文字
        /// </summary>
        public string TreeHeader { get; set; }
        /// <summary>
        /// 父节点ID
        /// </summary>
        public int ParentsID { get; set; }
        /// <summary>
        /// 树节点个数
        /// </summary>
        public int ComponentCount { get; set; }
    }
}
