// Stand-in for the DevExpress utility, data, printing and export types (not available here), built on Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.Data
{
    /// <summary>
    /// Supplies the enums and small appearance, format, tooltip, printing and export types the
    /// forms use, drawn over Windows Forms. AppearanceObject copies its colours, font and centring
    /// into a DataGridViewCellStyle, and FormatInfo turns a value into text with its format string.
    /// ToolTipController hooks a control's MouseMove, asks GetActiveObjectInfo handlers for text in
    /// the owner's coordinates and updates a ToolTip only when the object or text changes.
    /// LayoutXml saves and reads each column's name, field, visible index and width, and
    /// TableExport writes rows as HTML, a SpreadsheetML workbook or a Courier-only PDF.
    /// PrintableComponentLink.CreateDocument must run before PrintingSystem.ExportToPdf, which
    /// otherwise throws.
    /// </summary>
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseFont { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceObject
    {
        AppearanceOptions options = new AppearanceOptions();
        TextOptions textOptions = new TextOptions();
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get { return options; } }
        public TextOptions TextOptions { get { return textOptions; } }

        // Copies the colours set on this appearance into a grid cell style.
        internal void ApplyTo(DataGridViewCellStyle oStyle)
        {
            if (!BackColor.IsEmpty) oStyle.BackColor = BackColor;
            if (!ForeColor.IsEmpty) oStyle.ForeColor = ForeColor;
            if (Font != null) oStyle.Font = Font;
            // Only centred alignment reaches the cell; Near, Far and Default leave the cell's
            // alignment as it was, whereas the library applies each HorzAlignment value.
            if (Options.UseTextOptions && TextOptions.HAlignment == HorzAlignment.Center) oStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }

        internal string Format(object oValue)
        {
            if (oValue == null || oValue == DBNull.Value) return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && oValue is IFormattable)
            {
                try { return ((IFormattable)oValue).ToString(FormatString.Replace("{0:", "").Replace("}", ""), null); }
                catch { }
            }
            return oValue.ToString();
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
    }

    /// <summary>
    /// Empty body in this stub, unlike the library's SuperToolTip, which holds title and content
    /// items.
    /// </summary>
    public class SuperToolTip { }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object oObject, string sText) { Object = oObject; Text = sText; }
        public object Object { get; set; }
        public string Text { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control oControl, Point oPoint) { SelectedControl = oControl; ControlMousePosition = oPoint; }
        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Asks its handler for the text under the mouse and shows it in a plain ToolTip.</summary>
    public class ToolTipController : Component
    {
        ToolTip oTip = new ToolTip();
        object oLastObject;
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        // oOwner is the control reported to the handler; oSource is the control that gets the mouse.
        internal void Attach(Control oOwner, Control oSource)
        {
            oSource.MouseMove += (s, e) =>
            {
                var oArgs = new ToolTipControllerGetActiveObjectInfoEventArgs(oOwner, oOwner.PointToClient(oSource.PointToScreen(e.Location)));
                GetActiveObjectInfo?.Invoke(this, oArgs);
                string sText = oArgs.Info == null ? null : oArgs.Info.Text;
                object oObj = oArgs.Info == null ? null : oArgs.Info.Object;
                if (string.IsNullOrEmpty(sText)) { if (oLastObject != null) oTip.SetToolTip(oSource, ""); oLastObject = null; }
                else if (!Equals(oObj, oLastObject) || oTip.GetToolTip(oSource) != sText) { oTip.SetToolTip(oSource, sText); oLastObject = oObj; }
            };
        }

        protected override void Dispose(bool disposing) { if (disposing) oTip.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>Saves and restores column layouts as a small XML file; unknown content is ignored.</summary>
    internal static class LayoutXml
    {
        public static void Save(string sPath, IEnumerable<string[]> oColumns)
        {
            var oRoot = new System.Xml.Linq.XElement("Layout");
            foreach (string[] a in oColumns)
                oRoot.Add(new System.Xml.Linq.XElement("Column", new System.Xml.Linq.XAttribute("Name", a[0] ?? ""), new System.Xml.Linq.XAttribute("FieldName", a[1] ?? ""),
                    new System.Xml.Linq.XAttribute("VisibleIndex", a[2]), new System.Xml.Linq.XAttribute("Width", a[3])));
            string sDir = Path.GetDirectoryName(sPath);
            if (!string.IsNullOrEmpty(sDir) && !Directory.Exists(sDir)) Directory.CreateDirectory(sDir);
            oRoot.Save(sPath);
        }

        public static void Save(Stream oStream, IEnumerable<string[]> oColumns)
        {
            string sTemp = Path.GetTempFileName();
            Save(sTemp, oColumns);
            byte[] a = File.ReadAllBytes(sTemp);
            oStream.Write(a, 0, a.Length);
            File.Delete(sTemp);
        }

        // Calls fApply(name, fieldName, visibleIndex, width) for each column found in the file.
        public static void Restore(string sPath, Action<string, string, int, int> fApply)
        {
            System.Xml.Linq.XElement oRoot;
            try { oRoot = System.Xml.Linq.XElement.Load(sPath); } catch { return; }
            foreach (var e in oRoot.Descendants("Column"))
            {
                int iVis, iWidth;
                if (!int.TryParse((string)e.Attribute("VisibleIndex"), out iVis)) iVis = int.MinValue;
                if (!int.TryParse((string)e.Attribute("Width"), out iWidth)) iWidth = 0;
                try { fApply((string)e.Attribute("Name"), (string)e.Attribute("FieldName"), iVis, iWidth); } catch { }
            }
        }
    }

    /// <summary>Writes a table of texts as HTML, as an Excel-readable XML spreadsheet, or as a plain PDF.</summary>
    internal static class TableExport
    {
        public static void Write(string sPath, string sKind, string sTitle, List<string> oHeaders, List<string[]> oRows, bool bLandscape)
        {
            if (sKind == "pdf") { WritePdf(sPath, sTitle, oHeaders, oRows, bLandscape); return; }
            var sb = new StringBuilder();
            if (sKind == "html")
            {
                sb.Append("<html><head><meta charset=\"utf-8\"><title>").Append(Html(sTitle)).Append("</title></head><body>\n<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\">\n<tr>");
                foreach (string s in oHeaders) sb.Append("<th>").Append(Html(s)).Append("</th>");
                sb.Append("</tr>\n");
                foreach (string[] r in oRows) { sb.Append("<tr>"); foreach (string s in r) sb.Append("<td>").Append(Html(s)).Append("</td>"); sb.Append("</tr>\n"); }
                sb.Append("</table></body></html>\n");
            }
            else
            {
                // SpreadsheetML (Excel 2003 XML), which Excel and LibreOffice open as a workbook.
                sb.Append("<?xml version=\"1.0\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n<Worksheet ss:Name=\"Sheet1\"><Table>\n");
                AppendXmlRow(sb, oHeaders.ToArray());
                foreach (string[] r in oRows) AppendXmlRow(sb, r);
                sb.Append("</Table></Worksheet></Workbook>\n");
            }
            File.WriteAllText(sPath, sb.ToString(), new UTF8Encoding(false));
        }

        static void AppendXmlRow(StringBuilder sb, string[] r)
        {
            sb.Append("<Row>");
            foreach (string s in r)
            {
                double d;
                bool bNum = s.Length > 0 && s.Length < 15 && double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d);
                sb.Append("<Cell><Data ss:Type=\"").Append(bNum ? "Number" : "String").Append("\">").Append(Html(s)).Append("</Data></Cell>");
            }
            sb.Append("</Row>\n");
        }

        static string Html(string s) { return System.Security.SecurityElement.Escape(s ?? "") ?? ""; }

        static string PdfText(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s ?? "")
            {
                char ch = c < 32 || c > 126 ? '?' : c;
                if (ch == '(' || ch == ')' || ch == '\\') sb.Append('\\');
                sb.Append(ch);
            }
            return sb.ToString();
        }

        static void WritePdf(string sPath, string sTitle, List<string> oHeaders, List<string[]> oRows, bool bLandscape)
        {
            int iW = bLandscape ? 842 : 595, iH = bLandscape ? 595 : 842, iLinesPerPage = (iH - 80) / 12;
            var oLines = new List<string>();
            int[] aWidths = new int[oHeaders.Count];
            for (int i = 0; i < oHeaders.Count; i++) aWidths[i] = Math.Min(30, oHeaders[i].Length);
            foreach (string[] r in oRows) for (int i = 0; i < r.Length && i < aWidths.Length; i++) aWidths[i] = Math.Min(30, Math.Max(aWidths[i], r[i].Length));
            Func<string[], string> fLine = r =>
            {
                var sb = new StringBuilder();
                for (int i = 0; i < aWidths.Length; i++) { string s = i < r.Length ? r[i] : ""; if (s.Length > 30) s = s.Substring(0, 30); sb.Append(s.PadRight(aWidths[i] + 2)); }
                return sb.ToString().TrimEnd();
            };
            oLines.Add(fLine(oHeaders.ToArray()));
            oLines.Add(new string('-', Math.Max(1, oLines[0].Length)));
            foreach (string[] r in oRows) oLines.Add(fLine(r));
            int iChars = oLines.Count == 0 ? 1 : oLines[0].Length;
            foreach (string s in oLines) iChars = Math.Max(iChars, s.Length);
            double dSize = Math.Max(4, Math.Min(9, (iW - 60) / (iChars * 0.6)));
            var oPages = new List<string>();
            for (int iStart = 0; iStart < oLines.Count || iStart == 0; iStart += iLinesPerPage)
            {
                var sb = new StringBuilder();
                sb.Append("BT /F1 ").Append(dSize.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)).Append(" Tf 12 TL 30 ").Append(iH - 40).Append(" Td\n");
                if (iStart == 0 && !string.IsNullOrEmpty(sTitle)) sb.Append("(").Append(PdfText(sTitle)).Append(") ' \n");
                for (int i = iStart; i < oLines.Count && i < iStart + iLinesPerPage; i++) sb.Append("(").Append(PdfText(oLines[i])).Append(") '\n");
                sb.Append("ET\n");
                oPages.Add(sb.ToString());
                if (oLines.Count == 0) break;
            }
            var oObjects = new List<string>();
            oObjects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            var sKids = new StringBuilder();
            for (int i = 0; i < oPages.Count; i++) sKids.Append(4 + i * 2).Append(" 0 R ");
            oObjects.Add("<< /Type /Pages /Kids [" + sKids + "] /Count " + oPages.Count + " >>");
            oObjects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>");
            for (int i = 0; i < oPages.Count; i++)
            {
                oObjects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + iW + " " + iH + "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + i * 2) + " 0 R >>");
                oObjects.Add("<< /Length " + Encoding.ASCII.GetByteCount(oPages[i]) + " >>\nstream\n" + oPages[i] + "endstream");
            }
            var oOut = new StringBuilder("%PDF-1.4\n");
            var oOffsets = new List<int>();
            for (int i = 0; i < oObjects.Count; i++)
            {
                oOffsets.Add(Encoding.ASCII.GetByteCount(oOut.ToString()));
                oOut.Append(i + 1).Append(" 0 obj\n").Append(oObjects[i]).Append("\nendobj\n");
            }
            int iXref = Encoding.ASCII.GetByteCount(oOut.ToString());
            oOut.Append("xref\n0 ").Append(oObjects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in oOffsets) oOut.Append(o.ToString("D10")).Append(" 00000 n \n");
            oOut.Append("trailer\n<< /Size ").Append(oObjects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(iXref).Append("\n%%EOF\n");
            File.WriteAllBytes(sPath, Encoding.ASCII.GetBytes(oOut.ToString()));
        }
    }
}

namespace DevExpress.XtraPrinting
{
    public class PdfExportOptions
    {
        public bool Compressed { get; set; }
    }

    public class PageSettingsStandIn
    {
        public bool Landscape { get; set; }
    }

    /// <summary>Holds the document a link created and exports it.</summary>
    public class PrintingSystem : Component
    {
        PageSettingsStandIn oPage = new PageSettingsStandIn();
        internal PrintableComponentLink Link;
        public PageSettingsStandIn PageSettings { get { return oPage; } }

        public void ExportToPdf(string sPath)
        {
            // Only a link whose component is a grid with a GridView as its main view can be
            // exported here; the library's PrintingSystem exports whatever document the link
            // built.
            var oGrid = Link == null ? null : Link.Component as DevExpress.XtraGrid.GridControl;
            var oView = oGrid == null ? null : oGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (oView == null) throw new InvalidOperationException("No document has been created.");
            oView.Export(sPath, "pdf", PageSettings.Landscape || Link.Landscape);
        }
    }

    public class PrintableComponentLink : Component
    {
        public object Component { get; set; }
        public bool Landscape { get; set; }
        /// <summary>
        /// Builds nothing in this stub: it only records the link, so the grid is read at export
        /// time, while the library's CreateDocument generates the document's pages.
        /// </summary>
        public void CreateDocument(PrintingSystem oSystem) { oSystem.Link = this; }
    }
}

// Namespaces the forms name in using lines only.
namespace DevExpress.Utils.Menu { public class DXPopupMenu { } }
namespace DevExpress.XtraBars { public class BarManagerStandIn { } }
namespace DevExpress.XtraEditors.DXErrorProvider { public class DXErrorProviderStandIn { } }
namespace DevExpress.XtraEditors.Registrator { public class EditorRegistrationInfo { } }
namespace DevExpress.XtraGrid.Menu { public class GridViewMenu { } }
namespace DevExpress.XtraGrid.RepositoryItems { public class GridRepositoryItemsStandIn { } }
namespace DevExpress.XtraGrid.Views { public class GridViewsStandIn { } }
namespace DevExpress.XtraGrid.Views.Base.ViewInfo { public class BaseViewInfo { } }
namespace DevExpress.XtraPrintingLinks { public class CompositeLinkStandIn { } }
namespace DevExpress.XtraTreeList.Menu { public class TreeListMenu { } }
namespace DevExpress.XtraTreeList.Print { public class TreeListPrintInfo { } }
namespace DevExpress.XtraTreeList.StyleFormatConditions { public class TreeListFormatRule { } }
namespace DevExpress.XtraTreeList.ViewInfo { public class TreeListViewInfo { } }
