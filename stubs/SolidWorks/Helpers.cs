// Stand-in for the SolidWorks helper assemblies MD_SW_ExMethod and CheckEnvironment that the tool calls.
using SolidWorks.Interop.sldworks;

namespace MD_SW_ExMethod
{
    public static class SwExMethod
    {
        /// <summary>Opens a part, assembly or drawing silently, its type taken from the extension.</summary>
        public static ModelDoc2 MD_SW_OpenDoc(this SldWorks swApp, string path)
        {
            string ext = System.IO.Path.GetExtension(path).ToUpperInvariant();
            int type = ext == ".SLDPRT" ? 1 : ext == ".SLDASM" ? 2 : ext == ".SLDDRW" ? 3 : 0;
            int errors = 0, warnings = 0;
            return swApp.OpenDoc6(path, type, 1, "", ref errors, ref warnings);
        }
    }
}

namespace CheckEnvironment
{
    /// <summary>The tool's licence/environment gate. No licence service stands behind it here, so it never passes.</summary>
    public class CheckMethod
    {
        public bool CheckData() => false;
    }
}
