/*
 * A tree node with a checkable state, an enabled flag, a name, a type and child nodes. Only State
 * raises a change notification when set, so a bound checkbox follows code changes to it.
 */
using GalaSoft.MvvmLight;
using System.Collections.Generic;

namespace Bom.Model
{
    public class TreeNodeModel : ObservableObject
    {
        /// <summary>
        /// 状态
        /// </summary>
        private bool state;
        /// <summary>
        /// Each set raises PropertyChanged, even if the value is unchanged.
        /// </summary>
        public bool State
        {
            get
            {
                return state;
            }

            set
            {
                state = value;
                this.RaisePropertyChanged(() => State);
            }
        }
        /// <summary>
        /// 是否启用
        /// </summary>
        private bool isEnable = true;
        public bool IsEnable
        {
            get { return isEnable; }
            set { isEnable = value; }
        }
        /// <summary>
        /// 节点名称
        /// </summary>
        public string NodeName { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string NodeType { get; set; }
        /// <summary>
        /// 子节点
        /// </summary>
        public List<TreeNodeModel> Children { get; set; }
    }
}
