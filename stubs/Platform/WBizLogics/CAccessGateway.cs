// Stand-in for the product's static data gateway WBizLogics.CAccessGateway; it works on the session's connection (see Shared.Tools).
using System;
using System.Data;
using Shared;

namespace WBizLogics
{
    public static class CAccessGateway
    {
        private static Tools moSession;

        /// <summary>The session whose settings and connection the gateway uses: the first Tools created, unless set.</summary>
        public static Tools Session
        {
            get { return moSession; }
            set { moSession = value; }
        }

        private static Tools Current
        {
            get
            {
                if (moSession == null) moSession = new Tools();
                return moSession;
            }
        }

        private static CEnum.ReturnCodes Code(int iResult)
        {
            return iResult == 1 ? CEnum.ReturnCodes.SUCCESS : CEnum.ReturnCodes.FAILURE;
        }

        public static int miPlantID { get { return Current.miPlantID; } }

        /// <summary>One DataTable per "*,&lt;sql&gt;" payload, in order.</summary>
        public static CEnum.ReturnCodes GetData(string[] sPayloads, ref DataSet oDs, ref string sErr)
        {
            return Code(DataAccess.GetData(Current.ConnectionString, sPayloads, ref oDs, ref sErr));
        }

        public static CEnum.ReturnCodes ExecuteSQL(string[] sStatements, ref string[] sResults, ref string sErr)
        {
            return Code(DataAccess.ExecuteSQL(Current.ConnectionString, sStatements, ref sResults, ref sErr));
        }

        /// <summary>Value of sField (a column or an expression) of the first row of sTable matching sWhere; "" when none.</summary>
        public static CEnum.ReturnCodes GetFieldValue(string sField, string sTable, string sWhere, ref string sValue, ref string sErr)
        {
            return Code(DataAccess.GetFieldValue(Current.ConnectionString, DataAccess.FieldSql(sField, sTable, sWhere), ref sValue, ref sErr));
        }

        /// <summary>First column of the first row of the query; "" when none.</summary>
        public static CEnum.ReturnCodes GetFieldValue(string sSql, ref string sValue, ref string sErr)
        {
            return Code(DataAccess.GetFieldValue(Current.ConnectionString, sSql, ref sValue, ref sErr));
        }

        /// <summary>Takes the next id of counter sField in sTable (the counter moves on by one).</summary>
        public static CEnum.ReturnCodes GetNextID(string sField, string sTable, ref int iValue, ref string sErr)
        {
            int iFirst = 0;
            if (DataAccess.NextIDs(Current.ConnectionString, sField, sTable, 1, ref iFirst, ref sErr) != 1) return CEnum.ReturnCodes.FAILURE;
            iValue = iFirst;
            return CEnum.ReturnCodes.SUCCESS;
        }

        /// <summary>Server date and time as text ("yyyy-MM-dd HH:mm:ss").</summary>
        public static CEnum.ReturnCodes GetDate(ref string sDate, ref string sErr)
        {
            return Code(DataAccess.GetDate(Current.ConnectionString, ref sDate, ref sErr));
        }
    }
}
