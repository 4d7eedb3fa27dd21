/*
 * Pairs a column header name with a checked flag, with no behaviour.
 */
namespace Bom.Model
{
    /// <summary>
    /// 不加载的列列表
    /// </summary>
    class FilterListModel
    {
        public string HeaderName { get; set; }
        public bool IsChecked { get; set; }
    }
}
