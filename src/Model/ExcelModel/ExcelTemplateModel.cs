namespace Bom.Model.ExcelModel
{
    /// <summary>
    /// Models of the Excel export templates. The view model names this namespace; the export itself
    /// reads its settings straight from the template's "Setup" sheet, so nothing here is used yet.
    /// </summary>
    class ExcelTemplateModel
    {
    }
}
