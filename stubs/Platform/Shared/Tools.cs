// Stand-in for the product's session object Shared.Tools (settings, data access over PostgreSQL, logging, host callbacks).
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Shared
{
    /// <summary>Arguments of the host callbacks raised by Tools.</summary>
    public class HostEventArgs : EventArgs
    {
        public string Name;
        public int[] Values;
        public string Text;
        public HostEventArgs(string sName, string sText, params int[] iValues) { Name = sName; Text = sText; Values = iValues; }
    }

    public class Tools
    {
        public enum SysConfig_FieldName { DefaultNumberOfSearchResults }

        private string msApplicationName;
        private string msLoginName;
        private int miPlant;
        private string msLocalPath;
        private string msVaultPath;
        private string msDateFormat;
        private string msConnection;
        private Stopwatch moDiag;

        /// <summary>Last text given to Msg (status bar text); empty after Msg().</summary>
        public string StatusText = string.Empty;

        public event EventHandler<HostEventArgs> StatusChanged;
        public event EventHandler<HostEventArgs> BOMDetailsRequested;
        public event EventHandler<HostEventArgs> DocDetailsRequested;
        public event EventHandler<HostEventArgs> CNRequested;
        public event EventHandler<HostEventArgs> CRRequested;
        public event EventHandler<HostEventArgs> HelpRequested;
        public event EventHandler<HostEventArgs> UserRequested;
        public event EventHandler<HostEventArgs> BOMCRRaised;
        public event EventHandler<HostEventArgs> DocumentCRRaised;
        public event EventHandler<HostEventArgs> FastTrakBOMCRRaised;
        public event EventHandler<HostEventArgs> FastTrakDocumentCRRaised;

        /// <summary>Reads the settings of the program's config file; BOM_DB overrides the connection.</summary>
        public Tools()
        {
            msApplicationName = Setting("ApplicationName", "BOM");
            msLoginName = Setting("LoginName", "ADMIN");
            int.TryParse(Setting("PlantID", "1"), out miPlant);
            msDateFormat = Setting("DateFormat", "dd/MM/yyyy");
            msLocalPath = Setting("LocalDataFolder", "");
            if (msLocalPath.Length == 0)
                msLocalPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), msApplicationName);
            msVaultPath = Setting("VaultFolder", "");
            if (msVaultPath.Length == 0) msVaultPath = Path.Combine(msLocalPath, "Vault");
            msConnection = Environment.GetEnvironmentVariable("BOM_DB");
            if (string.IsNullOrEmpty(msConnection))
            {
                try
                {
                    ConnectionStringSettings oSet = ConfigurationManager.ConnectionStrings["BOM"];
                    if (oSet != null) msConnection = oSet.ConnectionString;
                }
                catch (Exception) { }
            }
            if (string.IsNullOrEmpty(msConnection))
                msConnection = "Host=127.0.0.1;Port=5433;Database=bom;Username=postgres";
            try
            {
                Directory.CreateDirectory(Path.Combine(msLocalPath, "Cache"));
            }
            catch (Exception) { }
            if (WBizLogics.CAccessGateway.Session == null) WBizLogics.CAccessGateway.Session = this;
        }

        private static string Setting(string sKey, string sDefault)
        {
            try
            {
                string s = ConfigurationManager.AppSettings[sKey];
                if (!string.IsNullOrEmpty(s)) return s;
            }
            catch (Exception) { }
            return sDefault;
        }

        #region Properties
        public string ApplicationName { get { return msApplicationName; } }
        public string LoginName { get { return msLoginName; } }
        /// <summary>Name of the native data provider; passed back to GetData/ExecuteSQL.</summary>
        public string Native { get { return "NATIVE"; } }
        public int miPlantID { get { return miPlant; } }
        public int PlantID { get { return miPlant; } }
        public string LocalUserAppDataPath { get { return msLocalPath; } }
        public string VaultPath { get { return msVaultPath; } }
        public string sLocalDateFormat { get { return msDateFormat; } }
        public string ConnectionString { get { return msConnection; } }
        /// <summary>File type icons: [0, i, 0] index, [0, i, 1] extension, [0, i, 2] Icon.</summary>
        public object[,,] objIconArray { get { return new object[1, 0, 3]; } }
        public ArrayList objAListIcon { get { return new ArrayList(); } }
        #endregion

        #region Data access
        /// <summary>Runs each "*,&lt;sql&gt;" payload and fills one DataTable per payload, in order. 1 / -1.</summary>
        public int GetData(string sNative, string[] sPayloads, ref DataSet oDs, ref string sErr)
        {
            return DataAccess.GetData(msConnection, sPayloads, ref oDs, ref sErr);
        }

        public int GetData(object oNative, string[] sPayloads, out DataSet oDs, out string sErr)
        {
            oDs = null;
            sErr = string.Empty;
            return DataAccess.GetData(msConnection, sPayloads, ref oDs, ref sErr);
        }

        /// <summary>As GetData, with the values of the payloads' parameters @p0, @p1 ... (oValues[0], oValues[1] ...). 1 / -1.</summary>
        public int GetData(string sNative, string[] sPayloads, object[] oValues, ref DataSet oDs, ref string sErr)
        {
            return DataAccess.GetData(msConnection, sPayloads, ref oDs, ref sErr, oValues);
        }

        /// <summary>Runs the statements; sResults gets the rows affected of each. 1 / -1.</summary>
        public int ExecuteSQL(string sNative, string[] sStatements, ref string[] sResults, ref string sErr)
        {
            return DataAccess.ExecuteSQL(msConnection, sStatements, ref sResults, ref sErr);
        }

        /// <summary>As ExecuteSQL, with the values of the statements' parameters @p0, @p1 ... (oValues[0], oValues[1] ...). 1 / -1.</summary>
        public int ExecuteSQL(string sNative, string[] sStatements, object[] oValues, ref string[] sResults, ref string sErr)
        {
            return DataAccess.ExecuteSQL(msConnection, sStatements, ref sResults, ref sErr, oValues);
        }

        /// <summary>Inserts the rows of the first table of oDs into sTable. sFields/sValues, when given,
        /// name the columns to copy (sValues are the source column names of sFields).</summary>
        public int BulkCopy(DataSet oDs, string[] sFields, string[] sValues, string sTable, ref string sErr)
        {
            return DataAccess.BulkCopy(msConnection, oDs, sFields, sValues, sTable, ref sErr);
        }

        /// <summary>"B" begins, "C" commits, "R" rolls back the session's transaction. 1 / -1.</summary>
        public int DBTransaction(string sMode, ref string sErr)
        {
            return DataAccess.Transaction(msConnection, sMode, ref sErr);
        }

        /// <summary>Server date and time as text ("yyyy-MM-dd HH:mm:ss"). 1 / -1.</summary>
        public int GetDate(ref string sDate, ref string sErr)
        {
            return DataAccess.GetDate(msConnection, ref sDate, ref sErr);
        }

        public Enumerators.ReturnCodes GetFieldValue(string sField, string sTable, string sWhere, ref string sValue, ref string sErr)
        {
            return DataAccess.GetFieldValue(msConnection, DataAccess.FieldSql(sField, sTable, sWhere), ref sValue, ref sErr) == 1
                ? Enumerators.ReturnCodes.Success : Enumerators.ReturnCodes.UnknownError;
        }

        public Enumerators.ReturnCodes GetFieldValue(string sSql, ref string sValue, ref string sErr)
        {
            return DataAccess.GetFieldValue(msConnection, sSql, ref sValue, ref sErr) == 1
                ? Enumerators.ReturnCodes.Success : Enumerators.ReturnCodes.UnknownError;
        }

        /// <summary>Reserves iCount ids of counter sField; iValue + 1 .. iValue + iCount are the caller's. 1 / -1.</summary>
        public int GetNextIDs(string sField, string sTable, int iCount, ref int iValue, ref string sErr)
        {
            int iFirst = 0;
            if (DataAccess.NextIDs(msConnection, sField, sTable, iCount, ref iFirst, ref sErr) != 1) return -1;
            iValue = iFirst - 1;
            return 1;
        }

        /// <summary>Escapes a value for a quoted SQL literal (doubles single quotes).</summary>
        public string CompileSQL(string sValue)
        {
            if (sValue == null) return string.Empty;
            return sValue.Replace("'", "''");
        }

        public object get_SysConfigData(SysConfig_FieldName eField)
        {
            string sValue = string.Empty, sErr = string.Empty;
            if (eField == SysConfig_FieldName.DefaultNumberOfSearchResults)
            {
                if (DataAccess.GetFieldValue(msConnection, "SELECT DEFAULT_SEARCH_RESULTS FROM SYS_CONFIG", ref sValue, ref sErr) == 1 && sValue.Length > 0)
                    return sValue;
                return 100;
            }
            return null;
        }
        #endregion

        #region Logging and UI
        /// <summary>Appends an entry to ErrorLog.txt in the local data folder.</summary>
        public void ErrorLog(string sDetail, string sMessage, string sExtra, string sSource, string sModule)
        {
            try
            {
                Directory.CreateDirectory(msLocalPath);
                StringBuilder sb = new StringBuilder();
                sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append(" [").Append(sModule).Append("] ")
                  .Append(sSource).Append(": ").Append(sMessage);
                if (!string.IsNullOrEmpty(sExtra)) sb.Append(" (").Append(sExtra).Append(")");
                sb.AppendLine();
                if (!string.IsNullOrEmpty(sDetail)) sb.Append("    ").AppendLine(sDetail.Replace("\n", "\n    "));
                File.AppendAllText(Path.Combine(msLocalPath, "ErrorLog.txt"), sb.ToString());
            }
            catch (Exception) { }
        }

        /// <summary>Returns the message text to show; with bShowCode the code is added.</summary>
        public string GetMessage(string sMessage, int iCode, bool bShowCode)
        {
            return sMessage ?? string.Empty;
        }

        public string GetMessage(string sMessage, int iCode)
        {
            return GetMessage(sMessage, iCode, false);
        }

        /// <summary>Shows a text in the status bar (raises StatusChanged).</summary>
        public void Msg(string sText)
        {
            StatusText = sText ?? string.Empty;
            StatusChanged?.Invoke(this, new HostEventArgs("Msg", StatusText));
        }

        /// <summary>Clears the status bar text.</summary>
        public void Msg()
        {
            Msg(string.Empty);
        }

        /// <summary>sText repeated iCount times.</summary>
        public string GetString(string sText, int iCount)
        {
            if (string.IsNullOrEmpty(sText) || iCount <= 0) return string.Empty;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < iCount; i++) sb.Append(sText);
            return sb.ToString();
        }

        /// <summary>Form texts stay as the resources give them.</summary>
        public void Localize(Form oForm, Enumerators.FormID eForm)
        {
        }

        public void DiagStart()
        {
            moDiag = Stopwatch.StartNew();
        }

        public void PrintDiagResult(string sText)
        {
            long lMs = moDiag == null ? 0 : moDiag.ElapsedMilliseconds;
            Debug.WriteLine(sText + ": " + lMs + " ms");
        }

        /// <summary>Returns 1 when sText has none of \ / : * ? " &lt; &gt; |, else 0 with a message.</summary>
        public int FindIllegalCharacters(string sText, ref string sErr)
        {
            const string sIllegal = "\\/:*?\"<>|";
            foreach (char c in sText ?? string.Empty)
            {
                if (sIllegal.IndexOf(c) >= 0)
                {
                    sErr = "The name must not contain any of these characters: \\ / : * ? \" < > |";
                    return 0;
                }
            }
            return 1;
        }

        /// <summary>True when the file exists and can be opened for writing (not read-only, not locked).</summary>
        public bool CanWrite(string sPath, ref string sErr)
        {
            try
            {
                if (!File.Exists(sPath))
                {
                    sErr = "File not found: " + sPath;
                    return false;
                }
                using (FileStream fs = new FileStream(sPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
                return true;
            }
            catch (Exception ex)
            {
                sErr = "The file " + sPath + " is read-only or in use by another program. " + ex.Message;
                return false;
            }
        }

        /// <summary>A copy of oArray with iLength elements.</summary>
        public Array ResizeArray(Array oArray, int iLength)
        {
            Type t = oArray == null ? typeof(object) : oArray.GetType().GetElementType();
            Array oNew = Array.CreateInstance(t, iLength);
            if (oArray != null) Array.Copy(oArray, oNew, Math.Min(oArray.Length, iLength));
            return oNew;
        }

        public static void AllowOnlyNumbersOnKeyPress(object sender, KeyPressEventArgs e, bool bAllowDecimal)
        {
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)) return;
            if (bAllowDecimal && e.KeyChar == '.')
            {
                Control c = sender as Control;
                if (c == null || c.Text.IndexOf('.') < 0) return;
            }
            e.Handled = true;
        }

        public static bool IsNumeric(string sValue)
        {
            double d;
            return double.TryParse(sValue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d);
        }
        #endregion

        #region Host callbacks
        /// <summary>Raises a host event; a request that no subscriber takes is recorded in APP_REQUESTS (kind and ids), as the outside applications' requests are.</summary>
        private void Raise(EventHandler<HostEventArgs> oHandler, HostEventArgs e)
        {
            if (oHandler != null) { oHandler(this, e); return; }
            try { Document.Vault.Request(this, e.Name, 0, 0, 0, "", "ids=" + string.Join(",", e.Values) + (e.Text == null ? "" : ";text=" + e.Text)); }
            catch (Exception ex) { PlatformSql.Log(this, ex, "Tools." + e.Name); }
        }

        public void ShowBOMDetails(int iCategoryId, int iGenoKey, int iBomId, int iTab)
        {
            Raise(BOMDetailsRequested, new HostEventArgs("ShowBOMDetails", null, iCategoryId, iGenoKey, iBomId, iTab));
        }

        /// <summary>The host shows the document's details: a handler when one is joined, else the document module's details dialog.</summary>
        public void ShowDocDetails(int iDocId)
        {
            if (DocDetailsRequested != null) { DocDetailsRequested(this, new HostEventArgs("ShowDocDetails", null, iDocId)); return; }
            Tools t = this; string sErr = string.Empty;
            if (new Document.DocumentTools(ref t).Show(iDocId, 0, ref sErr) != 1) MessageBox.Show(sErr, ApplicationName);
        }

        public void ShowCN(int iObjectId, int iRevNo, int iType)
        {
            Raise(CNRequested, new HostEventArgs("ShowCN", null, iObjectId, iRevNo, iType));
        }

        public void Show_Cn(int iObjectId, int iCnId)
        {
            Raise(CNRequested, new HostEventArgs("Show_Cn", null, iObjectId, iCnId));
        }

        public void Show_Cr(int iObjectId, int iRevNo, int iType)
        {
            Raise(CRRequested, new HostEventArgs("Show_Cr", null, iObjectId, iRevNo, iType));
        }

        public void ShowHelp_Event()
        {
            Raise(HelpRequested, new HostEventArgs("ShowHelp", null));
        }

        public void ShowUser_Event(string sUser)
        {
            Raise(UserRequested, new HostEventArgs("ShowUser", sUser));
        }

        public void RaiseBOMCR_Event(int iBomId, int iType)
        {
            Raise(BOMCRRaised, new HostEventArgs("RaiseBOMCR", null, iBomId, iType));
        }

        public void RaiseDocumentCR_Event(int iDocId, int iType)
        {
            Raise(DocumentCRRaised, new HostEventArgs("RaiseDocumentCR", null, iDocId, iType));
        }

        public void FastTrakBOMCR_Event(int iBomId, int iType)
        {
            Raise(FastTrakBOMCRRaised, new HostEventArgs("FastTrakBOMCR", null, iBomId, iType));
        }

        public void FastTrakDocumentCR_Event(int iDocId, int iType)
        {
            Raise(FastTrakDocumentCRRaised, new HostEventArgs("FastTrakDocumentCR", null, iDocId, iType));
        }
        #endregion
    }
}
