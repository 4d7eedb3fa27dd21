namespace BOM
{
    public partial class frmBOMDetails : System.Windows.Forms.Form
    {
        public static class VaraibleItems
        {
            /// <summary>
            /// Grid Columns
            /// </summary>
            public const string PropertyName = "PROPERTY_NAME";
            public const string ColumnValue = "COLUMN_VALUE";
            public const string FiledName = "FIELD_NAME";
            public const string PartAttribute = "PART_ATTRIBUTE";
        }
    }
}
