/*
 * Declares the namespace's enums for import status and operation kinds, and two Excel-import event
 * delegate signatures.
 */
using System.Xml;

using System.Windows.Forms;
using System.Web;


using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;


namespace BOM
{
    #region BOM Enums
    internal enum EBOM_IMPORT_STATUS
    {
        /// <summary>
        /// Members take default values in order, OPEN as 0 through PENDING as 3, so reordering
        /// changes their numbers.
        /// </summary>
        OPEN, ABORTED, COMPLETED, PENDING
    };
    public enum BOMOperations
    {
        Delete,                
        Add,      
        Modify                      
    }
    #endregion

    public delegate void EventHandlerForExcelImport(object sender, EventArgumentForExcelImport Earg);

    public delegate void EventHandlerForExcelImport1(object sender, EventArgumentForExcelImport Earg);


}
