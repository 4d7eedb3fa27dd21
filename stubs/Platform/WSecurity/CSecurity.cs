// Stand-in for the product's rights module (WSecurity): a user in USER_MSTR who is not disabled has every right.
using System;
using System.Data;
using Shared;

namespace WSecurity
{
    public class CSecurity
    {
        /// <summary>The rights the BOM screens ask for (each spelling is its own member).</summary>
        public enum SecurityAccess
        {
            AllowExtendedActions_1, Allow_Access, BOMModify, BOMRelease, COMPLETE, CheckPermission, Complete, CompleteBOM, Create,
            CreateAccess, CreateChild, CreateOrEditAccess, DELETE, EDIT, Edit, EditBOM, EditBomItemAccess, EditPart, EditTransfer,
            ImprovedReviseBOM, MANAGERELEASE, MODIFY, ModifyBomAccess, Modify_Access, Obsolete, ObsoleteGenealogy, Release,
            Revise_Access, Update, Validate, View, View_Edit, saf_View
        }

        private Shared.Tools oTools;

        public CSecurity(ref Shared.Tools roTools) { oTools = roTools; }

        /// <summary>True when the user may act; otherwise false with the reason in rsErr.</summary>
        internal static bool UserActive(Shared.Tools oTools, string sLogin, ref string rsErr)
        {
            try
            {
                DataTable dt = oTools.Query("SELECT COALESCE(USERDISABLED,0) FROM USER_MSTR WHERE UPPER(LOGIN_NAME) = UPPER(@p0)", (sLogin ?? "").Trim());
                if (dt.Rows.Count == 0) { rsErr = "The user " + sLogin + " is not registered."; return false; }
                if (PlatformSql.ToInt(dt.Rows[0][0]) != 0) { rsErr = "The user " + sLogin + " is disabled."; return false; }
                return true;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                PlatformSql.Log(oTools, ex, "CSecurity");
                return false;
            }
        }

        public bool SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects eObject, int iObjectId, string sLogin, SecurityAccess eAccess, ref string rsErr)
        {
            return UserActive(PlatformSql.Default(oTools), sLogin, ref rsErr);
        }

        public bool SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects eObject, int iObjectId, string sLogin, Enumerators.Part_Security eAccess, ref string rsErr)
        {
            return UserActive(PlatformSql.Default(oTools), sLogin, ref rsErr);
        }

        public bool SM_CheckGenealogySecurity(NucleusEnumerators.Nucleus_Objects eObject, int iGenoKey, string sLogin, SecurityAccess eAccess, ref string rsErr)
        {
            return UserActive(PlatformSql.Default(oTools), sLogin, ref rsErr);
        }
    }

    /// <summary>Administration rights (a different class from Shared.Tools).</summary>
    public class Tools
    {
        private Shared.Tools oTools;

        public Tools(ref Shared.Tools roTools) { oTools = roTools; }

        /// <summary>1 when the user is an administrator (USER_MSTR.IS_ADMIN = 1), 0 when not, -1 on error.</summary>
        public int GetAdminAccess(string sLogin, ref string rsErr)
        {
            try
            {
                return PlatformSql.Default(oTools).ScalarInt("SELECT COALESCE(MAX(IS_ADMIN),0) FROM USER_MSTR WHERE UPPER(LOGIN_NAME) = UPPER(@p0) AND COALESCE(USERDISABLED,0) = 0", (sLogin ?? "").Trim()) == 1 ? 1 : 0;
            }
            catch (Exception ex) { rsErr = ex.Message; return -1; }
        }
    }
}
