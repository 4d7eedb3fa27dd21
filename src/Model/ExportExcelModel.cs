/*
 * Plain holder for an Excel column name and a count.
 */
namespace Bom.Model
{
    class ExportExcelModel
    {
        //excel列名
        public string ColumnName { get; set; } 
        //如果第一列是序号，当首次遍历时判断第一列是否为标题列，该标题列的列数为大于0的数
        public int ColumnCount { get; set; }
    }
}
