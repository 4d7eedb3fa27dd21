/*
 * Nested enumerations for the explorer form: which caller opened it, whether it is locked or in
 * edit mode, and search direction.
 */
namespace BOM
{
    public partial class frmBOMExplorer : System.Windows.Forms.Form
    {
        /// <summary>
        /// None is zero, so an unassigned field of this type reads as None.
        /// </summary>
        public enum CalledFrom
        {
            None = 0,
            BOMPropertyValues = 1,
            Explorer = 2,
            WBS = 3,
            FO = 4
        }
        private enum OperationMode
        {
            None = 0,
            Locked = 1,
            Edit = 2
        }

        #region Enumeration
        private enum SearchType
        {
            Next = 0,
            Previous = 1
        }
        #endregion
    }
}
