/*
 * Event arguments that hand a DataSet of imported data to event handlers through a read-only
 * property.
 */
using System;
using System.Data;

namespace BOM
{
    public class EventArgumentForExcelImport1 : EventArgs
    {
        public System.Data.DataSet ImportedDataSet
        {
            // There is no setter, so handlers can only read the backing field.
            get { return oImportedDataSet; }
        }
        private System.Data.DataSet oImportedDataSet = null;

        public EventArgumentForExcelImport1()
        {
        }
    }
}
