using System;
using System.Data;

namespace BOM
{
    /// <summary>
    /// event argument for excel import
    /// </summary>
    public class EventArgumentForExcelImport : EventArgs
    {
        /// <summary>
        /// member variable holding the dataset
        /// </summary>
        private DataSet oImportedDataSet = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="roDataSetToImport"></param>
        internal EventArgumentForExcelImport(ref DataSet roDataSetToImport)
        {
            // The payload holds the caller's own DataSet reference, not a copy.
            this.oImportedDataSet = roDataSetToImport;
        }


        /// <summary>
        /// Property to retrieve imported dataset
        /// </summary>
        public DataSet ImportedDataSet
        {
            // Handlers get that same instance, so their changes are seen by whoever raised the
            // event.
            get { return this.oImportedDataSet; }
        }

    }
}
