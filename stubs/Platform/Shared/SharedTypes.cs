// Stand-in for small types of the product's Shared assembly (return values, constants, UI helpers) used by the BOM code.
using System;
using System.Windows.Forms;

namespace Shared
{
    /// <summary>Return values of the product's helpers.</summary>
    public static class ReturnValues
    {
        public const int SUCCESS = 1;
        public const int FAIL = -1;
    }

    public static class CommonConstants
    {
        public enum ReturnValues { FAIL = -1, SUCCESS = 1 }
        public enum TransactionType { Document = 0, Part = 2, BOM = 8 }
    }

    public static class Language
    {
        public enum Application { BOM }
    }

    public enum EntityTypes { Document = 0, Part = 2, BillofMaterial = 8 }

    /// <summary>A return code that callers compare both with numbers (1, -1) and with CEnum.ReturnCodes
    /// (CWEIManager.Initialise; usable by any method whose callers do both).</summary>
    public struct ResultCode
    {
        private readonly int miValue;
        public ResultCode(int iValue) { miValue = iValue; }
        public static implicit operator int(ResultCode r) { return r.miValue; }
        public static implicit operator WBizLogics.CEnum.ReturnCodes(ResultCode r) { return (WBizLogics.CEnum.ReturnCodes)r.miValue; }
        public static implicit operator ResultCode(int i) { return new ResultCode(i); }
        public static implicit operator ResultCode(WBizLogics.CEnum.ReturnCodes e) { return new ResultCode((int)e); }
        public override string ToString() { return ((WBizLogics.CEnum.ReturnCodes)miValue).ToString(); }
    }

    /// <summary>Loads the extensions configured for a screen; this installation has none.</summary>
    public class CWEIManager
    {
        private Tools moTools;

        public CWEIManager(ref Tools oTools) { moTools = oTools; }

        /// <summary>No extension is installed: the form stays as it is and the call succeeds.</summary>
        public ResultCode Initialise(string sAssembly, string sFormName, ref object oForm, ref string sErr)
        {
            return new ResultCode(1);
        }
    }

    /// <summary>Applies stored UI customisation to a form; this installation has none, so the form stays as it is.</summary>
    public class CGuiApi
    {
        public int CustomiseUI(string sAssembly, ref Form oForm, ref string sErr)
        {
            return 1;
        }
    }

    /// <summary>Window list operations of the host program.</summary>
    public class UIOperations
    {
        public enum ExpViewOprTypes { Reset }

        /// <summary>Raised when a screen asks the host to reset the explorer view.</summary>
        public static event EventHandler ExplorerViewReset;

        /// <summary>Activates an open form of that name (or caption); 1 when found, 0 otherwise.</summary>
        public int ShowExistingForm(string sName)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == sName || f.Text == sName)
                {
                    if (f.WindowState == FormWindowState.Minimized) f.WindowState = FormWindowState.Normal;
                    f.Activate();
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>The form is closing; the host's window list forgets it.</summary>
        public static void Close(string sCaption, Form oForm)
        {
        }

        public static void Close(string sCaption, Form oForm, string sReason)
        {
        }

        /// <summary>The form's caption changed; the host's window list shows the new one.</summary>
        public static void Rename(string sCaption, Form oForm)
        {
        }

        public static void ExplorerViewOperations(ExpViewOprTypes eType)
        {
            ExplorerViewReset?.Invoke(null, EventArgs.Empty);
        }
    }

    /// <summary>Visual styles for a form (Windows Forms draws them itself).</summary>
    public static class WidowsXP
    {
        public static void XPVisualize(Form oForm)
        {
        }
    }
}
