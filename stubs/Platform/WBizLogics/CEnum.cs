// Stand-in for the product's WBizLogics.CEnum enumerations (every spelling the BOM code uses is its own member).
namespace WBizLogics
{
    public class CEnum
    {
        /// <summary>Success names are 1, failure names -1 (as Tools returns them).</summary>
        public enum ReturnCodes
        {
            SUCCESS = 1, Success = 1, DBI_SUCCESS = 1, DBOPERATIONSUCCESS = 1, DBReturnSuccess = 1, DS_RECORD_OK = 1,
            NORMAL_RETURN = 1, OK = 1, RC_SUCCESS = 1, RETURN_SUCCESS = 1,
            FAILURE = -1, Failure = -1, FAILED = -1, Failed = -1, APP_FAILED = -1, ERROR = -1, ERR_ERROR = -1, EXCEPTION = -1,
            GATEWAY_FAILED = -1, NOT_OK = -1, RC_FAILURE = -1, UNKNOWNERROR = -1,
            NOT_SET = 0, UNPROCESSED = 0
        }

        public enum Action
        {
            ADD = 1, Add = 1, NEW = 1, New = 1,
            EDIT = 2, Edit = 2, MODIFY = 2, Modify = 2, UPDATE = 2,
            VIEW = 3, View = 3, ReadOnly = 3,
            PROPERTIES = 4, Assign = 5
        }

        /// <summary>
        /// BOM_HDR.BOM_CATEGORY_ID: 0 the general/engineering (process) kind, the product structure that may hold
        /// configurable parts; 1 the manufacturing (material) kind, the bill of material of non-configurable parts with its
        /// alternates and variants. Names the code chooses between by the stored category (EBOM or else BASE, Finished or
        /// else Designer, PRODUCT_STRUCTURE or BILL_OF_MATERIAL) take the two values.
        /// </summary>
        public enum BOMCategory
        {
            GeneralBOM = 0, EBOM = 0, Engineering = 0, BOMENGG = 0, Buy = 0, CATEGORY_PROCESS = 0, FINISHED_GOODS = 0, Finished = 0, FG = 0,
            STANDARD = 0, STANDARDBOM = 0, SingleLevel = 0, PBOM = 0, ProductBOM = 0, PRODUCT_STRUCTURE = 0,
            Make = 1, Manufacturing = 1, MBOM = 1, BOMMFG = 1, MF = 1, CATEGORY_MATERIAL = 1, MATERIAL_BOM = 1, MaterialBOM = 1,
            RAW_MATERIAL = 1, Raw = 1, RM = 1, ALTERNATE = 1, Alternative = 1, BILL_OF_MATERIAL = 1, BASE = 1, Designer = 1,
            MODEL_BOM = 2, COSTING_BOM = 3, CONFIGBOM = 4, ConfigBOM = 4, Config = 4, CONFIGURABLE = 4,
            PROJECT_SPECIFIC_TEMPLATE = 5, BOOK = 6, MASK = 7, WIP = 8, Archieve = 9, BOM_LIST = 10,
            ALL = 99, NONE = -1
        }

        public enum WorkflowAction
        {
            NONE = 0, WF_NONE = 0, CREATE = 1, ACTION_EDIT = 3, ACTION_ROUTE = 4, WF_ROUTE = 4, ACTION_RESOURCE_REASSIGNMENT = 5,
            WF_DETAILS = 9, WF_WORKFLOW = 10,
            CANAssignDefW = 11, CANAssignW = 12, CANPmtToNextStep = 13, CANUpdateW = 14, aborted = 15, validated = 16,
            // The BOM properties screen reads GetWorkflowData's answers under these names: no workflow yet (assign),
            // a workflow the user only follows (show), the user's active stage (show, flush), a workspace step (show, flush, route).
            ASSIGN = CANAssignDefW, ROUTED_FOR_APPROVAL = CANAssignW, ROUTED_FOR_APPROVAL_2 = CANPmtToNextStep, STEP_BY_STEP_EXECUTION = CANUpdateW
        }

        /// <summary>BOM_DTL.ITEM_INDICATOR.</summary>
        public enum ItemIndicator { STD = 0, Standard = 0, ALT = 1, Alternate = 1, OPT = 2, Optional = 2 }

        /// <summary>BOM_HDR.BOM_STATUS: 0 work in progress, 1 completed, 2 released.</summary>
        public enum BOM_Status { WIP = 0, DRAFT = 0, BOM_UNDER_EDIT = 0, BOM_FROZEN = 1, BOM_RELEASED = 2 }

        public enum BOM_Level_Indicator { Parent = 0, Child = 1, Reference = 2 }
        public enum ITEM_CATEGORY { STANDARD = 0, OPTION = 1, TEXT = 2 }
        public enum eOBJECT_TYPES { BOM_HEADER = 8, BOMDETAIL = 10 }
        public enum IS_PUBLIC { NO = 0, YES = 1 }
        public enum Status { FAILURE = -1, RELEASED = 2 }
        public enum CAPAActionType { AddItem = 1, Modify = 2 }
        public enum Messages { MESSAGES_IN_DB = 1, W_MESSAGES = 2 }
        public enum BOMStatusCodes { RELEASED = 2 }
        /// <summary>BOM_HDR.BOM_STATUS as the Excel import tests it: RELEASED is the status a BOM is open for edit in (0,
        /// work in progress); any other status is refused with M_437.</summary>
        public enum BOMStatus { RELEASED = 0 }
        public enum BOM_CONFIGURE_TYPE { NORMAL = 0 }
        public enum BOM_VARIANT_TYPE { CHILD = 1 }
        public enum BomFields { ITEM_ID }
        public enum ObjectId { BOM = 8 }
        public enum ObjectType { BomItem = 10 }
        public enum PartStatus { MODIFIED = 4 }
        public enum PreProcessEvents { Revise = 1 }
        public enum ReturnValues { Success = 1 }

        public class BOMEnums
        {
            public enum ObjectTypes { BOM = 8 }
        }
    }
}
