namespace Bom.Model
{
    /// <summary>
    /// One entry of the list that pairs the grid's columns with the export template's cells
    /// (message "BomList" + CurrentID). The code creates and passes these without reading any member.
    /// </summary>
    public class DyDataDridModel
    {
    }
}
