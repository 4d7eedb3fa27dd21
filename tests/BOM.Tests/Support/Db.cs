using System;
using System.Data;
using Npgsql;

namespace BOM.Tests
{
    /// <summary>
    /// The tests' database: the cluster of db/setup.sh (BOM_DB overrides the connection, as for the program).
    /// Each test seeds its own parts and BOMs with ids from a range of its own, and reads back what a job wrote.
    /// </summary>
    public static class Db
    {
        public static readonly string Connection =
            Environment.GetEnvironmentVariable("BOM_DB") ?? "Host=127.0.0.1;Port=5433;Database=bom;Username=postgres";
        private static int iNextId;
        private static Shared.Tools oTools;

        /// <summary>The program's session, as src/Program.cs creates it.</summary>
        public static Shared.Tools Tools()
        {
            if (oTools == null) oTools = new Shared.Tools();
            return oTools;
        }

        /// <summary>A fresh id, above every id in the database when the tests started; ids are 100 apart, so the rows that
        /// the program adds as "highest id + 1" after a seeded row never meet the next seeded id.</summary>
        public static int NextId()
        {
            if (iNextId == 0)
                iNextId = Convert.ToInt32(Scalar("SELECT GREATEST((SELECT MAX(PART_ID) FROM PART_MASTER), (SELECT MAX(BOM_ID) FROM BOM_HDR), " +
                    "(SELECT MAX(ITEM_ID) FROM BOM_DTL), 100000)")) / 1000 * 1000 + 1000;
            return iNextId += 100;
        }

        public static int Exec(string sSql, params object[] args)
        {
            using (var c = Open()) using (var cmd = Command(c, sSql, args)) return cmd.ExecuteNonQuery();
        }

        public static object Scalar(string sSql, params object[] args)
        {
            using (var c = Open()) using (var cmd = Command(c, sSql, args)) return cmd.ExecuteScalar();
        }

        public static DataTable Table(string sSql, params object[] args)
        {
            var dt = new DataTable();
            using (var c = Open()) using (var cmd = Command(c, sSql, args)) using (var r = cmd.ExecuteReader()) dt.Load(r);
            return dt;
        }

        /// <summary>A part (released unless told otherwise); returns its PART_ID.</summary>
        public static int Part(string sPartNo, int iStatus = 2, string sDesc = null)
        {
            int id = NextId();
            Exec("INSERT INTO PART_MASTER (PART_ID, PART_NO, PART_DESC, GENO_KEY, PART_TYPE_ID, PART_STATUS, UOM_CODE, REV_SERIES_ID, CREATED_BY, CREATED_ON) " +
                 "VALUES (@p0, @p1, @p2, 2, 2, @p3, 'EA', 1, 'ADMIN', now())", id, sPartNo, sDesc ?? sPartNo + " description", iStatus);
            return id;
        }

        /// <summary>A BOM of the parent part with one item per child part (item numbers 10, 20, ...); returns its BOM_ID.</summary>
        public static int Bom(int iParentPartId, params int[] iChildPartIds)
        {
            int iBomId = NextId();
            Exec("INSERT INTO BOM_HDR (BOM_ID, PARENT_PART_ID, BOM_USAGE_ID, BOM_GROUP_ID, BOM_CATEGORY_ID, BOM_STATUS, PLANT_ID, QTY, UOM_CODE, REV_SERIES_ID, VALID_FROM, CREATED_BY, CREATED_ON) " +
                 "VALUES (@p0, @p1, 1, 1, 0, 0, 1, 1, 'EA', 1, now(), 'ADMIN', now())", iBomId, iParentPartId);
            Exec("INSERT INTO BOM_PLANT (BOM_ID, PLANT_ID, EXTEND_ASSIGN) VALUES (@p0, 1, 1)", iBomId);
            int iItemNo = 0;
            foreach (int iChild in iChildPartIds)
            {
                iItemNo += 10;
                Exec("INSERT INTO BOM_DTL (ITEM_ID, BOM_ID, ITEM_NO, CHILD_PART_ID, BASE_QTY, BASE_UOM_CODE, PLANT_ID, CREATED_BY, CREATED_ON) " +
                     "VALUES (@p0, @p1, @p2, @p3, 2, 'EA', 1, 'ADMIN', now())", NextId(), iBomId, iItemNo, iChild);
            }
            return iBomId;
        }

        private static NpgsqlConnection Open()
        {
            var c = new NpgsqlConnection(Connection);
            c.Open();
            return c;
        }

        private static NpgsqlCommand Command(NpgsqlConnection c, string sSql, object[] args)
        {
            var cmd = new NpgsqlCommand(sSql, c);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }
    }
}
