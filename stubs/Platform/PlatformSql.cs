// Stand-in helper for the product's data layer: parameterised SQL for the other modules' logic, over the session's PostgreSQL connection.
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;

namespace Shared
{
    /// <summary>Parameterised queries for the module stand-ins. Values are written @p0, @p1 ... in the SQL text.</summary>
    internal static class PlatformSql
    {
        private static readonly Dictionary<string, List<string>> mColumns = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The Tools used by classes the program builds without one (new CBom(), new CPartMaster() ...).</summary>
        internal static Tools Default(Tools oTools)
        {
            if (oTools != null) return oTools;
            if (WBizLogics.CAccessGateway.Session == null) WBizLogics.CAccessGateway.Session = new Tools();
            return WBizLogics.CAccessGateway.Session;
        }

        internal static bool TransactionOpen { get { return DataAccess.InTransaction; } }

        /// <summary>Runs fWork with a command on the session connection (Shared.DataAccess), inside the open DBTransaction
        /// if there is one, where a failure undoes only this command.</summary>
        private static TResult Run<TResult>(Tools oTools, string sSql, object[] args, Func<NpgsqlCommand, TResult> fWork)
        {
            return DataAccess.Run(oTools.ConnectionString, sSql, delegate (NpgsqlCommand oCmd)
            {
                for (int i = 0; args != null && i < args.Length; i++)
                {
                    object v = args[i];
                    if (v == null) v = DBNull.Value;
                    else if (v is Enum) v = Convert.ToInt32(v);
                    oCmd.Parameters.AddWithValue("p" + i, v);
                }
                return fWork(oCmd);
            });
        }

        /// <summary>Runs a SELECT; column names come back in upper case.</summary>
        internal static DataTable Query(this Tools oTools, string sSql, params object[] args)
        {
            oTools = Default(oTools);
            return Run(oTools, sSql, args, delegate (NpgsqlCommand oCmd)
            {
                DataTable dt = new DataTable("Table");
                using (NpgsqlDataAdapter oAd = new NpgsqlDataAdapter(oCmd))
                    oAd.Fill(dt);
                foreach (DataColumn c in dt.Columns) c.ColumnName = c.ColumnName.ToUpperInvariant();
                foreach (DataColumn c in dt.Columns) c.ReadOnly = false;
                // Mono does not find a column renamed only in case by its new name, so DataSet.Merge (as the vendors' Up and
                // Down do) would add it again; the copy holds the columns under their new names.
                return dt.Copy();
            });
        }

        /// <summary>Runs a SELECT into a new DataSet holding one table.</summary>
        internal static DataSet QuerySet(this Tools oTools, string sSql, params object[] args)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(Query(oTools, sSql, args));
            return ds;
        }

        /// <summary>Runs a statement and returns the rows affected.</summary>
        internal static int Exec(this Tools oTools, string sSql, params object[] args)
        {
            oTools = Default(oTools);
            return Run(oTools, sSql, args, delegate (NpgsqlCommand oCmd) { return oCmd.ExecuteNonQuery(); });
        }

        /// <summary>First column of the first row, or null.</summary>
        internal static object Scalar(this Tools oTools, string sSql, params object[] args)
        {
            oTools = Default(oTools);
            return Run(oTools, sSql, args, delegate (NpgsqlCommand oCmd)
            {
                object o = oCmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            });
        }

        internal static int ScalarInt(this Tools oTools, string sSql, params object[] args)
        {
            object o = Scalar(oTools, sSql, args);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        /// <summary>Takes the next value of a SYS_COUNTERS column and moves the counter on.</summary>
        internal static int NextId(this Tools oTools, string sCounter)
        {
            oTools = Default(oTools);
            object o = Scalar(oTools, "UPDATE SYS_COUNTERS SET " + sCounter + " = COALESCE(" + sCounter + ",1) + 1 RETURNING " + sCounter + " - 1");
            if (o == null)
            {
                Exec(oTools, "INSERT INTO SYS_COUNTERS (" + sCounter + ") VALUES (2)");
                return 1;
            }
            return Convert.ToInt32(o);
        }

        private static readonly Dictionary<string, Dictionary<string, string>> mTypes = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Column names of a table, upper case.</summary>
        internal static List<string> Columns(this Tools oTools, string sTable)
        {
            lock (mColumns)
            {
                List<string> l;
                if (mColumns.TryGetValue(sTable, out l)) return l;
                DataTable dt = Query(oTools, "SELECT column_name, data_type FROM information_schema.columns WHERE lower(table_name) = lower(@p0) AND table_schema = current_schema() ORDER BY ordinal_position", sTable);
                l = new List<string>();
                Dictionary<string, string> t = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (DataRow r in dt.Rows) { l.Add(r[0].ToString().ToUpperInvariant()); t[r[0].ToString()] = r[1].ToString(); }
                mColumns[sTable] = l;
                mTypes[sTable] = t;
                return l;
            }
        }

        /// <summary>A value converted to the column's database type (texts from sheets or text boxes become numbers or dates).</summary>
        private static object Typed(string sTable, string sCol, object v)
        {
            if (v == null || v == DBNull.Value) return null;
            Dictionary<string, string> t;
            string sType;
            if (!mTypes.TryGetValue(sTable, out t) || !t.TryGetValue(sCol, out sType)) return v;
            if (v is string && ((string)v).Trim().Length == 0 && sType != "character varying" && sType != "text" && sType != "character") return null;
            try
            {
                switch (sType)
                {
                    case "integer": case "smallint": return v is bool ? ((bool)v ? 1 : 0) : (object)Convert.ToInt32(Convert.ToDecimal(v, System.Globalization.CultureInfo.InvariantCulture));
                    case "bigint": return Convert.ToInt64(v);
                    case "numeric": case "double precision": case "real": return Convert.ToDecimal(v, System.Globalization.CultureInfo.InvariantCulture);
                    case "timestamp without time zone": case "date": return v is DateTime ? v : Convert.ToDateTime(v);
                    case "character varying": case "text": case "character": return v is string ? v : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
                    default: return v;
                }
            }
            catch (FormatException ex) { throw new FormatException("The value '" + v + "' does not suit the field " + sCol + ".", ex); }
        }

        private static object Value(DataRow dr, string sCol)
        {
            if (dr == null || !dr.Table.Columns.Contains(sCol)) return null;
            object v = dr[sCol];
            if (v == DBNull.Value) return null;
            if (v is string && ((string)v).Length == 0 && dr.Table.Columns[sCol].DataType != typeof(string)) return null;
            return v;
        }

        /// <summary>Inserts the values of a DataRow into the columns the table has; oSet overrides or adds values.</summary>
        internal static int InsertRow(this Tools oTools, string sTable, DataRow dr, IDictionary<string, object> oSet)
        {
            List<string> lCols = Columns(oTools, sTable);
            List<string> lNames = new List<string>();
            List<object> lVals = new List<object>();
            foreach (string c in lCols)
            {
                object v = null; bool bHas = false;
                if (oSet != null && oSet.ContainsKey(c)) { v = oSet[c]; bHas = true; }
                else if (dr != null && dr.Table.Columns.Contains(c)) { v = Value(dr, c); bHas = v != null; }
                if (!bHas) continue;
                lNames.Add(c); lVals.Add(Typed(sTable, c, v));
            }
            string[] sP = new string[lNames.Count];
            for (int i = 0; i < sP.Length; i++) sP[i] = "@p" + i;
            return Exec(oTools, "INSERT INTO " + sTable + " (" + string.Join(",", lNames.ToArray()) + ") VALUES (" + string.Join(",", sP) + ")", lVals.ToArray());
        }

        /// <summary>Updates the columns the table has from a DataRow (keys excluded), for the row(s) where sKey = oKey.</summary>
        internal static int UpdateRow(this Tools oTools, string sTable, DataRow dr, IDictionary<string, object> oSet, string sKey, object oKey)
        {
            List<string> lCols = Columns(oTools, sTable);
            List<string> lSets = new List<string>();
            List<object> lVals = new List<object>();
            foreach (string c in lCols)
            {
                if (string.Equals(c, sKey, StringComparison.OrdinalIgnoreCase)) continue;
                object v;
                if (oSet != null && oSet.ContainsKey(c)) v = oSet[c];
                else if (dr != null && dr.Table.Columns.Contains(c)) v = Value(dr, c);
                else continue;
                lSets.Add(c + " = @p" + lVals.Count); lVals.Add(Typed(sTable, c, v));
            }
            if (lSets.Count == 0) return 0;
            lVals.Add(oKey);
            return Exec(oTools, "UPDATE " + sTable + " SET " + string.Join(", ", lSets.ToArray()) + " WHERE " + sKey + " = @p" + (lVals.Count - 1), lVals.ToArray());
        }

        /// <summary>Runs fn inside one transaction unless the session already has one open.</summary>
        internal static void InTransaction(this Tools oTools, Action fn)
        {
            oTools = Default(oTools);
            string sErr = string.Empty;
            bool bOwn = !TransactionOpen;
            if (bOwn && oTools.DBTransaction("B", ref sErr) != 1) throw new Exception(sErr);
            try
            {
                fn();
                if (bOwn && oTools.DBTransaction("C", ref sErr) != 1) throw new Exception(sErr);
            }
            catch
            {
                if (bOwn) { string s = string.Empty; oTools.DBTransaction("R", ref s); }
                throw;
            }
        }

        internal static int ToInt(object o)
        {
            if (o == null || o == DBNull.Value) return 0;
            int i; double d;
            if (int.TryParse(o.ToString(), out i)) return i;
            if (double.TryParse(o.ToString(), out d)) return (int)d;
            return 0;
        }

        internal static string Login(Tools oTools)
        {
            oTools = Default(oTools);
            return oTools == null || oTools.LoginName == null ? string.Empty : oTools.LoginName.ToString();
        }

        internal static void Log(Tools oTools, Exception ex, string sWhere)
        {
            try { Default(oTools).ErrorLog(ex.ToString(), ex.Message, "", sWhere, "Platform"); } catch { }
        }
    }
}
