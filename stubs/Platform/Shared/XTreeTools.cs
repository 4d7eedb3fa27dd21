// Stand-in for the product's Shared.XTreeTools helpers for the (DevExpress) TreeList.
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Shared
{
    public static class XTreeTools
    {
        /// <summary>True when all selected nodes are on the same level of the tree (also for none or one).</summary>
        public static bool IsSelectionFromSameLevel(TreeListMultiSelection oSelection)
        {
            if (oSelection == null || oSelection.Count < 2) return true;
            int iLevel = -1;
            foreach (TreeListNode oNode in oSelection)
            {
                if (oNode == null) continue;
                if (iLevel == -1) iLevel = oNode.Level;
                else if (oNode.Level != iLevel) return false;
            }
            return true;
        }
    }
}
