// Stand-in for small constant types of the product's Shared assembly used by the BOM code.
using System;
using System.Globalization;

namespace Shared
{
    /// <summary>Modules of the product (message and log sources).</summary>
    public enum WBSModules { BOM = 8 }

    public static class ETCommon
    {
        public enum WBSModules { BOM = 8 }
    }

    /// <summary>Where the old-revisions screen was opened from.</summary>
    public enum FromProperty { FromBOMExplorer = 0, FromBOMProperty = 1 }

    public static class CConstant
    {
        public const int C_INT_SUCCESS = 1;
        public const string MODULENAME_BOM = "BOM";

        /// <summary>Object kinds a work breakdown task can be linked to.</summary>
        public static class WBSLinkInput
        {
            public const string BOM = "BOM";
        }
    }

    public static class MessageCodes
    {
        public enum MsgCodes { Information = 0, Warning = 1, Error = 2 }
    }

    /// <summary>Reads date texts in the formats users type.</summary>
    public class CDateTimeFormatter
    {
        private static readonly string[] msFormats =
        {
            "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy/MM/dd", "yyyy/MM/dd HH:mm", "dd/MM/yyyy", "dd-MM-yyyy", "dd.MM.yyyy",
            "dd/MM/yyyy HH:mm:ss", "d/M/yyyy", "dd-MMM-yyyy", "MM/dd/yyyy", "yyyyMMdd"
        };

        /// <summary>True with dtValue set when sText is a date (fixed formats first, then the current culture).</summary>
        public bool ForceFormat(string sText, ref DateTime dtValue, ref string sErr)
        {
            string s = (sText ?? string.Empty).Trim();
            DateTime d;
            if (DateTime.TryParseExact(s, msFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
            {
                dtValue = d;
                return true;
            }
            sErr = "'" + s + "' is not a valid date.";
            return false;
        }
    }
}

