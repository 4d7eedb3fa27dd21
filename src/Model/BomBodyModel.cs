using SolidWorks.Interop.sldworks;
using System.Collections.Generic;

namespace Bom.Model
{
    public class BomBodyModel
    {
        /// <summary>
        /// Children starts as an empty list so nodes can be added without a null check. ParentsID 0
        /// is set explicitly although it is the int default.
        /// </summary>
        public BomBodyModel()
        {
            Children = new List<BomBodyModel>();
            ParentsID = 0;
        }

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
        /// <summary>
        /// 零件数量
        /// </summary>
        public int PartQuantity { get; set; }
        /// <summary>
        /// 零件总数
        /// </summary>
        public int PartTotalQuantity { get; set; }
        /// <summary>
        /// 树节点图片
        /// </summary>
        public string TreeImage { get; set; }
        /// <summary>
        /// 子节点
        /// </summary>
        public List<BomBodyModel> Children { get; set; }
    }
}
