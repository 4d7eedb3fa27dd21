// Stand-in for the product's Shared.NucleusEnumerators enumerations (every spelling the BOM code uses is its own member).
namespace Shared
{
    public class NucleusEnumerators
    {
        /// <summary>Object types as stored in OBJECT_TYPE columns: 0 document, 2 part, 8 BOM.</summary>
        public enum Nucleus_Objects
        {
            TECHNICAL_DOCUMENT = 0, Image = 1, PART = 2, Part = 2, PARTS = 2, Parts = 2, PARTMASTER = 2, PartMaster = 2,
            CATEGORY = 3, Genealogy = 4, ITEM = 5, MTD_Structure = 6, Product_Structure = 7,
            BOM = 8, Bom = 8, Bill_of_Material = 8, BOM_New = 8, BOM_Usage = 9
        }

        public enum ReturnCode_Nucleus
        {
            Success = 1, Failure = -1, Failed = -1, UnknownError = -2, Invalid = -3, Could_Not_Get_Date = -4,
            Import_Thread_Is_Running = -5, Invalid_Column_Records = -6, Stock_is_Empty = -7
        }

        /// <summary>BOM_HDR.BOM_STATUS 0: the BOM is checked in (work in progress).</summary>
        public enum BOM_Status { CheckedIn = 0 }

        public class ProductStructure
        {
            public enum Security { Edit = 1, EDIT = 2, ViewPropertyValues = 3, Workflow = 4 }
        }

        public class PartMaster
        {
            public enum Security { ViewPropertyValues = 3 }
        }

        public enum SecurityAccess { NONE = 0, NA = 1, ViewRights = 2 }

        public class WorkFlow
        {
            public enum Operations { CloseWFActiveStages = 1 }
        }

        public class Document
        {
            public enum DocumentType { OTHER = 0 }
        }
    }
}
