// Stand-in for the product's Shared.Enumerators enumerations (every spelling the BOM code uses is its own member).
namespace Shared
{
    public class Enumerators
    {
        public enum BOM_Actions
        {
            Create = 1, Modify = 2, Validate = 3, VALIDATE = 4, ValidateAll = 5, Completed = 6, Accept = 7, AcceptMajor = 8,
            Release = 9, ReleaseMajor = 10, Released = 11, RELEASEDALL = 12, RELEASE_ALL = 13, Revise = 14, REVISIONUP = 15,
            Revoke = 16, Send = 17, Workflow = 18
        }

        /// <summary>BOM_HDR.BOM_STATUS: 0 work in progress (INWORK, WIP, UnderConstruction, Work_In_Progress, Draft), 1 completed
        /// (APPROVED), 2 released (RELEASED, Released), 3 archived. APPROVED, OPEN and NEW_BOM are read back by name
        /// (ToString), so they have values of their own (a BOM the Excel import creates as OPEN or NEW_BOM is stored as 0: db/schema.sql,
        /// BOM_HDR_STATUS); Approved and KIV only stand for a status in code.</summary>
        public enum BOM_Status
        {
            INWORK = 0, WIP = 0, UnderConstruction = 0, Work_In_Progress = 0, Draft = 0,
            APPROVED = 1, RELEASED = 2, Released = 2, Archived = 3, OPEN = 4, NEW_BOM = 5,
            Approved = 101, KIV = 102
        }

        /// <summary>PART_MASTER.PART_STATUS: 0 work in progress, 1 approved, 2 released, 3 obsoleted.</summary>
        public enum Part_Status
        {
            Locked = 0, RELEASED = 2, Release = 2, OBSOLETED = 3, PartObsolete = 3, CANCELLED = 5, DEPRECATED = 6, REVISED = 7
        }

        public enum Objects { Part = 2, PartMaster = 2, BOM = 8, BomItems = 10, ITEM = 10, Item = 10, ItemValues = 10, Project = 12 }
        /// <summary>PART_DOCUMENTS.LINK_TYPE: 0 linked (LINK, and Reference that the nav bar's "Add Linked Document" passes), 1 referred
        /// (REF, REFER, and Attachment of "Add Referred Document"). LINK is named first: a caller reads the name of 0 back (ToString).</summary>
        public enum Part_Obj_Relation { LINK = 0, Reference = 0, REF = 1, REFER = 1, Attachment = 1, OBJ_FILE_RELATION = 2 }

        public class Mail
        {
            public enum ExternalMailList
            {
                NONE = 0, None = 0, BOM_Create = 1, BOM_Modify = 2, BOM_COMPLETED = 3, BOM_Release = 4, BOM_RELEASED = 4, BOM_REVISED = 5
            }
        }

        public enum CanChangePlant { NO = 0, No = 0, Yes = 1 }
        public enum FormID { BOMExplorer = 1, BOMeXCELLINKS = 2, EXCELBOM = 3 }
        public enum Part_Actions { RELEASE = 1, PART_RELEASE = 2 }
        public enum BOM_WorkFlow_Purp { INTR = 0, REL = 1 }
        public enum Part_Security { IncompleteBOM = 1 }
        public enum Design_Driven_Part { YES = 1 }
        /// <summary>Variable size properties of a BOM item: [i, 0] the BOM_DTL column, [i, 1] the name a shape formula uses.</summary>
        public static class LevelSecurity
        {
            public static readonly object[,] VariableItem =
            {
                { "VAR_SIZE1", "SIZE1" }, { "VAR_SIZE2", "SIZE2" }, { "VAR_SIZE3", "SIZE3" },
                { "VAR_SIZE4", "SIZE4" }, { "VAR_SIZE5", "SIZE5" }, { "VAR_SIZE6", "SIZE6" },
                { "VAR_SIZE7", "SIZE7" }, { "VAR_SIZE8", "SIZE8" }, { "VAR_SIZE9", "SIZE9" }
            };
        }
        public enum ObjectType { BOM = 8 }
        public enum ViewDomain { Bom = 1 }
        public enum Workflow_Obj_Type { DOC = 0 }
        public enum Document_Status { WIP = 0 }
        public enum Boolean { False = 0, True = 1 }
        public enum Applications { SolidEdge = 1 }
        public enum Implementation_Types { OBJECT_CHANGE = 1 }
        public enum ObjectStatus { UnderWork = 0 }
        public enum NUClusProcesses { Approve = 1 }
        public enum Notification { ReleaseEffectivity = 1 }
        public enum CustFormMode { Release = 1 }
        public enum BOM_DISPLAY_TABS { PROPERTIES = 1 }
        public enum ModuleObjects { BOM = 8 }

        public class PersonalFolder
        {
            public enum VaultObjectTypes { BOM = 8 }
        }

        public enum FolderType { Resource = 1 }
        public enum PartSearchCriteria { PartList = 1 }
        public enum SearchIds { Shape = 1, Vendor = 2 }
        public enum SearchSelection { Single = 0, MultiSelect = 1 }
        public enum ObjectSharingStatus { Private = 0, SharedAll = 1 }
        public enum ReturnCodes { Success = 1, UnknownError = -1 }
    }
}
