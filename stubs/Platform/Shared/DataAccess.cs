// Stand-in for the product's database layer: one session connection to PostgreSQL (Npgsql) shared by Tools and CAccessGateway.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Npgsql;
using NpgsqlTypes;

namespace Shared
{
    internal static class DataAccess
    {
        private static readonly object oLock = new object();
        private static NpgsqlConnection oConn;
        private static string sConnString;
        private static NpgsqlTransaction oTrans;
        private static int iSavepoint;
        private static int iTransDepth;

        private static NpgsqlConnection Connection(string sConn)
        {
            // outside a transaction a connection the server has dropped (e.g. the database was recreated) is replaced
            if (oConn != null && oTrans == null && oConn.State == ConnectionState.Open)
            {
                try { using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT 1", oConn)) cmd.ExecuteScalar(); }
                catch (Exception) { try { oConn.Dispose(); } catch (Exception) { } oConn = null; }
            }
            if (oConn != null && (oConn.State != ConnectionState.Open || (oTrans == null && sConn != sConnString)))
            {
                try { oConn.Dispose(); } catch (Exception) { }
                oConn = null;
                oTrans = null;
            }
            if (oConn == null)
            {
                NpgsqlConnection c = new NpgsqlConnection(sConn);
                c.Open();
                oConn = c;
                sConnString = sConn;
            }
            return oConn;
        }

        /// <summary>oValues, when given, are the parameters @p0, @p1 ... (null goes as NULL, an enum as its number).</summary>
        private static NpgsqlCommand Command(NpgsqlConnection c, string sSql, object[] oValues = null)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sSql, c, oTrans);
            cmd.CommandTimeout = 300;
            for (int k = 0; oValues != null && k < oValues.Length; k++)
                cmd.Parameters.AddWithValue("p" + k, oValues[k] == null ? DBNull.Value : oValues[k] is Enum ? Convert.ToInt32(oValues[k]) : oValues[k]);
            return cmd;
        }

        /// <summary>Runs fWork; inside a transaction a failing statement is undone alone (savepoint), as on the original server.</summary>
        private static T Guarded<T>(NpgsqlConnection c, Func<T> fWork)
        {
            if (oTrans == null) return fWork();
            string sName = "sp" + (++iSavepoint);
            using (NpgsqlCommand cmd = new NpgsqlCommand("SAVEPOINT " + sName, c, oTrans)) cmd.ExecuteNonQuery();
            try
            {
                T r = fWork();
                using (NpgsqlCommand cmd = new NpgsqlCommand("RELEASE SAVEPOINT " + sName, c, oTrans)) cmd.ExecuteNonQuery();
                return r;
            }
            catch (Exception)
            {
                try { using (NpgsqlCommand cmd = new NpgsqlCommand("ROLLBACK TO SAVEPOINT " + sName, c, oTrans)) cmd.ExecuteNonQuery(); }
                catch (Exception) { }
                throw;
            }
        }

        /// <summary>Reads a result into a DataTable with upper-case column names; bigint columns whose values fit become int.</summary>
        private static DataTable Read(NpgsqlCommand cmd, string sName)
        {
            DataTable dt = new DataTable(sName);
            dt.Locale = CultureInfo.InvariantCulture;
            using (NpgsqlDataReader rd = cmd.ExecuteReader())
            {
                int n = rd.FieldCount;
                List<object[]> oRows = new List<object[]>();
                while (rd.Read())
                {
                    object[] v = new object[n];
                    for (int i = 0; i < n; i++)
                    {
                        try { v[i] = rd.IsDBNull(i) ? DBNull.Value : rd.GetValue(i); }
                        catch (InvalidCastException) { v[i] = rd.GetProviderSpecificValue(i).ToString(); }
                    }
                    oRows.Add(v);
                }
                Type[] oTypes = new Type[n];
                for (int i = 0; i < n; i++)
                {
                    Type t;
                    try { t = rd.GetFieldType(i); } catch (Exception) { t = typeof(string); }
                    if (t == typeof(long))
                    {
                        bool bFits = true;
                        foreach (object[] v in oRows)
                            if (v[i] != DBNull.Value && ((long)v[i] > int.MaxValue || (long)v[i] < int.MinValue)) { bFits = false; break; }
                        if (bFits)
                        {
                            t = typeof(int);
                            foreach (object[] v in oRows) if (v[i] != DBNull.Value) v[i] = Convert.ToInt32(v[i]);
                        }
                    }
                    if (t == null || t == typeof(object) || t.IsArray && t != typeof(byte[])) t = typeof(string);
                    oTypes[i] = t;
                    string sCol = rd.GetName(i).ToUpperInvariant();
                    string sUnique = sCol;
                    for (int k = 1; dt.Columns.Contains(sUnique); k++) sUnique = sCol + k;
                    dt.Columns.Add(sUnique, t);
                }
                foreach (object[] v in oRows)
                {
                    for (int i = 0; i < n; i++)
                        if (v[i] != DBNull.Value && v[i].GetType() != oTypes[i])
                            v[i] = oTypes[i] == typeof(string) ? Convert.ToString(v[i], CultureInfo.InvariantCulture) : Convert.ChangeType(v[i], oTypes[i], CultureInfo.InvariantCulture);
                    dt.Rows.Add(v);
                }
            }
            dt.AcceptChanges();
            return dt;
        }

        /// <summary>For the other modules' logic: runs fWork with a command of sSql on the session connection, inside the
        /// open DBTransaction if there is one (a failure then undoes only this command). Exceptions pass to the caller.</summary>
        internal static T Run<T>(string sConn, string sSql, Func<NpgsqlCommand, T> fWork)
        {
            lock (oLock)
            {
                NpgsqlConnection c = Connection(sConn);
                return Guarded(c, () => { using (NpgsqlCommand cmd = Command(c, sSql)) return fWork(cmd); });
            }
        }

        /// <summary>True while a DBTransaction is open.</summary>
        internal static bool InTransaction { get { return oTrans != null; } }

        /// <summary>oValues, when given, are the payloads' parameters @p0, @p1 ... (see Command).</summary>
        public static int GetData(string sConn, string[] sPayloads, ref DataSet oDs, ref string sErr, object[] oValues = null)
        {
            oDs = new DataSet();
            if (sPayloads == null) return 1;
            string sSql = string.Empty;
            lock (oLock)
            {
                try
                {
                    NpgsqlConnection c = Connection(sConn);
                    for (int i = 0; i < sPayloads.Length; i++)
                    {
                        if (sPayloads[i] == null) continue;
                        sSql = SqlDialect.Translate(SqlDialect.StripPrefix(sPayloads[i]), true);
                        string sQuery = sSql;
                        DataTable dt = Guarded(c, () =>
                        {
                            using (NpgsqlCommand cmd = Command(c, sQuery, oValues))
                                return Read(cmd, "Table");
                        });
                        dt.TableName = oDs.Tables.Count == 0 ? "Table" : "Table" + oDs.Tables.Count;
                        oDs.Tables.Add(dt);
                    }
                    return 1;
                }
                catch (Exception ex)
                {
                    sErr = ex.Message + "\n" + sSql;
                    return -1;
                }
            }
        }

        private static int Execute(NpgsqlConnection c, string sStatement, object[] oValues)
        {
            string sCond, sThen, sElse;
            bool bNot;
            if (SqlDialect.SplitIfExists(sStatement, out sCond, out bNot, out sThen, out sElse))
            {
                bool bExists;
                using (NpgsqlCommand cmd = Command(c, "SELECT EXISTS(" + SqlDialect.Translate(sCond, true) + ")", oValues))
                    bExists = (bool)cmd.ExecuteScalar();
                string sBranch = bExists != bNot ? sThen : sElse;
                return sBranch.Trim().Length == 0 ? 0 : ExecuteBatch(c, sBranch, oValues);
            }
            using (NpgsqlCommand cmd = Command(c, SqlDialect.Translate(sStatement, false), oValues))
                return Math.Max(cmd.ExecuteNonQuery(), 0);
        }

        private static int ExecuteBatch(NpgsqlConnection c, string sText, object[] oValues)
        {
            int iRows = 0;
            foreach (string s in SqlDialect.SplitStatements(sText)) iRows += Execute(c, s, oValues);
            return iRows;
        }

        /// <summary>oValues, when given, are the statements' parameters @p0, @p1 ... (as for GetData).</summary>
        public static int ExecuteSQL(string sConn, string[] sStatements, ref string[] sResults, ref string sErr, object[] oValues = null)
        {
            if (sStatements == null) return 1;
            if (sResults == null || sResults.Length < sStatements.Length) sResults = new string[sStatements.Length];
            lock (oLock)
            {
                bool bOwnTrans = false;
                int iCurrent = -1;
                try
                {
                    NpgsqlConnection c = Connection(sConn);
                    if (oTrans == null)
                    {
                        oTrans = c.BeginTransaction();
                        bOwnTrans = true;
                    }
                    for (int i = 0; i < sStatements.Length; i++)
                    {
                        if (string.IsNullOrEmpty(sStatements[i]) || sStatements[i].Trim().Length == 0) continue;
                        iCurrent = i;
                        // a query payload ("*,SELECT ...") given to ExecuteSQL runs as its statement
                        string sText = SqlDialect.StripPrefix(sStatements[i]);
                        int iRows = bOwnTrans ? ExecuteBatch(c, sText, oValues) : Guarded(c, () => ExecuteBatch(c, sText, oValues));
                        sResults[i] = iRows.ToString(CultureInfo.InvariantCulture);
                    }
                    if (bOwnTrans)
                    {
                        oTrans.Commit();
                        oTrans = null;
                    }
                    return 1;
                }
                catch (Exception ex)
                {
                    if (bOwnTrans && oTrans != null)
                    {
                        try { oTrans.Rollback(); } catch (Exception) { }
                        oTrans = null;
                    }
                    sErr = ex.Message + (iCurrent >= 0 ? "\n" + sStatements[iCurrent] : string.Empty);
                    if (iCurrent >= 0) sResults[iCurrent] = sStatements[iCurrent];
                    return -1;
                }
            }
        }

        public static int Transaction(string sConn, string sMode, ref string sErr)
        {
            lock (oLock)
            {
                try
                {
                    string m = (sMode ?? string.Empty).Trim().ToUpperInvariant();
                    if (m == "B")
                    {
                        // nested begins are counted; the outermost commit ends the transaction
                        NpgsqlConnection c = Connection(sConn);
                        if (oTrans == null)
                        {
                            oTrans = c.BeginTransaction();
                            iTransDepth = 0;
                        }
                        iTransDepth++;
                        return 1;
                    }
                    if (m == "C" || m == "R")
                    {
                        if (oTrans == null) { sErr = "No transaction is open."; return -1; }
                        if (m == "C" && iTransDepth > 1) { iTransDepth--; return 1; }
                        NpgsqlTransaction t = oTrans;
                        oTrans = null;
                        iTransDepth = 0;
                        if (m == "C") t.Commit(); else t.Rollback();
                        return 1;
                    }
                    sErr = "Unknown transaction mode " + sMode;
                    return -1;
                }
                catch (Exception ex)
                {
                    sErr = ex.Message;
                    return -1;
                }
            }
        }

        public static int GetDate(string sConn, ref string sDate, ref string sErr)
        {
            lock (oLock)
            {
                try
                {
                    NpgsqlConnection c = Connection(sConn);
                    using (NpgsqlCommand cmd = Command(c, "SELECT LOCALTIMESTAMP(0)"))
                    {
                        DateTime d = Convert.ToDateTime(cmd.ExecuteScalar());
                        sDate = d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    return 1;
                }
                catch (Exception ex)
                {
                    sErr = ex.Message;
                    return -1;
                }
            }
        }

        public static string FieldSql(string sField, string sTable, string sWhere)
        {
            string s = "SELECT " + sField + " FROM " + sTable;
            if (!string.IsNullOrEmpty(sWhere) && sWhere.Trim().Length > 0) s += " WHERE " + sWhere;
            return s;
        }

        /// <summary>First column of the first row as text ("" when there is no row). 1 / -1.</summary>
        public static int GetFieldValue(string sConn, string sSql, ref string sValue, ref string sErr)
        {
            lock (oLock)
            {
                try
                {
                    NpgsqlConnection c = Connection(sConn);
                    string sQuery = SqlDialect.Translate(SqlDialect.StripPrefix(sSql), true);
                    object o = Guarded(c, () => { using (NpgsqlCommand cmd = Command(c, sQuery)) return cmd.ExecuteScalar(); });
                    sValue = o == null || o == DBNull.Value ? string.Empty : Convert.ToString(o, CultureInfo.InvariantCulture);
                    return 1;
                }
                catch (Exception ex)
                {
                    sErr = ex.Message;
                    return -1;
                }
            }
        }

        /// <summary>Reserves iCount ids of the counter column sField: iFirst .. iFirst + iCount - 1. 1 / -1.</summary>
        public static int NextIDs(string sConn, string sField, string sTable, int iCount, ref int iFirst, ref string sErr)
        {
            lock (oLock)
            {
                try
                {
                    if (!System.Text.RegularExpressions.Regex.IsMatch(sField + sTable, "^[A-Za-z0-9_]+$")) throw new ArgumentException("Invalid counter name.");
                    if (iCount < 0) iCount = 0;
                    NpgsqlConnection c = Connection(sConn);
                    object o = Guarded(c, () =>
                    {
                        using (NpgsqlCommand cmd = Command(c, "UPDATE " + sTable + " SET " + sField + " = COALESCE(" + sField + ", 1) + @n RETURNING " + sField + " - @n"))
                        {
                            cmd.Parameters.AddWithValue("n", iCount);
                            return cmd.ExecuteScalar();
                        }
                    });
                    if (o == null || o == DBNull.Value) throw new Exception("No counter row in " + sTable + ".");
                    iFirst = Convert.ToInt32(o);
                    return 1;
                }
                catch (Exception ex)
                {
                    sErr = ex.Message;
                    return -1;
                }
            }
        }

        public static int BulkCopy(string sConn, DataSet oDs, string[] sFields, string[] sValues, string sTable, ref string sErr)
        {
            if (oDs == null || oDs.Tables.Count == 0) return 1;
            DataTable dt = oDs.Tables[0];
            lock (oLock)
            {
                try
                {
                    if (!System.Text.RegularExpressions.Regex.IsMatch(sTable, "^[A-Za-z0-9_.]+$")) throw new ArgumentException("Invalid table name.");
                    NpgsqlConnection c = Connection(sConn);
                    Dictionary<string, string> oTarget = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    using (NpgsqlCommand cmd = Command(c, "SELECT column_name, data_type FROM information_schema.columns WHERE table_name = @t AND table_schema = current_schema()"))
                    {
                        cmd.Parameters.AddWithValue("t", sTable.ToLowerInvariant());
                        using (NpgsqlDataReader rd = cmd.ExecuteReader())
                            while (rd.Read()) oTarget[rd.GetString(0)] = rd.GetString(1);
                    }
                    if (oTarget.Count == 0) throw new Exception("Table " + sTable + " does not exist.");
                    List<DataColumn> oCols = new List<DataColumn>();
                    foreach (DataColumn col in dt.Columns)
                        if (oTarget.ContainsKey(col.ColumnName)) oCols.Add(col);
                    if (oCols.Count == 0) throw new Exception("No column of the data matches table " + sTable + ".");
                    string sInto = "INSERT INTO " + sTable + " (" + string.Join(",", oCols.ConvertAll(x => x.ColumnName).ToArray()) + ") VALUES (";
                    int iRows = 0;
                    bool bOwnTrans = oTrans == null;
                    if (bOwnTrans) oTrans = c.BeginTransaction();
                    try
                    {
                    Guarded(c, () =>
                    {
                        foreach (DataRow r in dt.Rows)
                        {
                            if (r.RowState == DataRowState.Deleted) continue;
                            // as a bulk copy does, an empty value takes the column's default
                            System.Text.StringBuilder sb = new System.Text.StringBuilder(sInto);
                            for (int i = 0; i < oCols.Count; i++)
                                sb.Append(i > 0 ? "," : "").Append(r[oCols[i]] == DBNull.Value ? "DEFAULT" : "@p" + i);
                            sb.Append(")");
                            using (NpgsqlCommand cmd = Command(c, sb.ToString()))
                            {
                                for (int i = 0; i < oCols.Count; i++)
                                {
                                    object v = r[oCols[i]];
                                    if (v == DBNull.Value) continue;
                                    NpgsqlParameter p = new NpgsqlParameter("p" + i, v);
                                    if (v is string || v is char) p.NpgsqlDbType = NpgsqlDbType.Unknown;
                                    else if (v is bool && oTarget[oCols[i].ColumnName] != "boolean") p.Value = (bool)v ? 1 : 0;
                                    cmd.Parameters.Add(p);
                                }
                                iRows += cmd.ExecuteNonQuery();
                            }
                        }
                        return iRows;
                    });
                    if (bOwnTrans) { oTrans.Commit(); oTrans = null; }
                    }
                    catch (Exception)
                    {
                        if (bOwnTrans && oTrans != null) { try { oTrans.Rollback(); } catch (Exception) { } oTrans = null; }
                        throw;
                    }
                    return 1;
                }
                catch (Exception ex)
                {
                    sErr = ex.Message;
                    return -1;
                }
            }
        }
    }
}
