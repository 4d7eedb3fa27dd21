/*
 * Brings a SolidWorks part to the front from either a double-clicked BOM tree item or a file path.
 * It first tries to activate the document if it is already open, and otherwise falls back to
 * MD_SW_OpenDoc. On failure, an error text is sent through the MVVM Light messenger under the
 * token "ErrorMsg" followed by the page ID, so a receiver can register for one page's errors.
 */
using GalaSoft.MvvmLight.Messaging;

using MD_SW_ConnectSW;
using MD_SW_ExMethod;
using SolidWorks.Interop.sldworks;
using System.IO;
namespace Bom.Controller
{
    class OpenSwPartClass
    {
        /// <summary>
        /// 打开对应图纸
        /// </summary>
        /// <param name="treeViewItem">双击的对象</param>
        internal static void OpenSwPart(object treeViewItem,int CurrentID)
        {
            var swapp = ConnectSW.iSwApp;

            //判断零件是否存在
            if (!File.Exists(((Model.BomBodyModel)treeViewItem).TreeTag.GetPathName()))
            {
                Messenger.Default.Send("找不到零件，请确认零件是否存在？", "ErrorMsg"+CurrentID);
                return;
            }
            // ActivateDoc yields null when the document is not already open, which sends control
            // to the open fallback.
            ModelDoc2 swmodel = swapp.ActivateDoc(((Model.BomBodyModel)treeViewItem).TreeTag.GetPathName());
            if (swmodel == null)
            {
                swmodel = swapp.MD_SW_OpenDoc(((Model.BomBodyModel)treeViewItem).TreeTag.GetPathName());
            }
            //找不到就提示文件丢失
            if (swmodel == null)
            {
                // This second check catches a file that exists on disk but still fails to open.
                Messenger.Default.Send("找不到零件，请确认零件是否存在？", "ErrorMsg" + CurrentID);
                return;
            }            
        }

        /// <summary>
        /// 打开对应图纸
        /// </summary>
        /// <param name="SwPartPath">零件路径</param>
        internal static void OpenSwPart(string SwPartPath, int CurrentID)
        {
            var swapp = ConnectSW.iSwApp;
            // Unlike the overload above, this one makes no File.Exists check, so a missing path is
            // caught only when both calls return null.
            ModelDoc2 swmodel = swapp.ActivateDoc(SwPartPath);
            if (swmodel == null)
            {
                swmodel = swapp.MD_SW_OpenDoc(SwPartPath);
            }
            //找不到就提示文件丢失
            if (swmodel == null)
            {
                Messenger.Default.Send("找不到零件，请确认零件是否存在？", "ErrorMsg" + CurrentID);
                return;
            }
        }
    }
}
