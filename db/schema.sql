-- Stand-in for the product's database (PostgreSQL 15): the tables and columns the BOM code's SQL names,
-- the compatibility objects its T-SQL text needs (ISNULL, GETDATE, text + text, dbo.FNGETUSERID),
-- its stored procedures as functions, and the reference rows a first start needs.
-- Flags are integers (0/1), ids integers, quantities numeric, texts varchar, dates timestamp.

SET client_min_messages = warning;

-- ---------------------------------------------------------------------------------------------
-- Compatibility objects
-- ---------------------------------------------------------------------------------------------
CREATE FUNCTION ISNULL(a anycompatible, b anycompatible) RETURNS anycompatible
    LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE(a, b)';

CREATE FUNCTION GETDATE() RETURNS timestamp
    LANGUAGE sql STABLE AS 'SELECT LOCALTIMESTAMP';

-- string concatenation with + (varchar + varchar, varchar + literal)
CREATE FUNCTION text_plus(a text, b text) RETURNS text
    LANGUAGE sql IMMUTABLE AS 'SELECT a || b';
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = text_plus);

-- ---------------------------------------------------------------------------------------------
-- Users, plants, counters, settings
-- ---------------------------------------------------------------------------------------------
CREATE TABLE USER_MSTR (
    USER_ID          integer PRIMARY KEY,
    LOGIN_NAME       varchar(100) NOT NULL UNIQUE,
    USER_NAME        varchar(200),
    MAIL_ID          varchar(200),
    USERDISABLED     integer NOT NULL DEFAULT 0,
    BOM_VIEW_FILE_ID integer,
    PRT_GENO_KEY     integer,
    BOM_COMP_DOC_VIEW integer NOT NULL DEFAULT 0,
    IS_GRID          integer NOT NULL DEFAULT 0
);

CREATE SCHEMA dbo;
-- USER_ID of a login name (0 when unknown)
CREATE FUNCTION dbo.FNGETUSERID(p_login text) RETURNS integer
    LANGUAGE sql STABLE AS
    'SELECT COALESCE((SELECT USER_ID FROM USER_MSTR WHERE UPPER(LOGIN_NAME) = UPPER(p_login)), 0)';

CREATE TABLE PLANT_MASTER (
    PLANT_ID   integer PRIMARY KEY,
    PLANT_CODE varchar(50) NOT NULL,
    PLANT_DESC varchar(200)
);

CREATE TABLE PLANT_OBJECTS (
    OBJECT_TYPE    integer NOT NULL,
    OBJECT_ID      integer NOT NULL,
    PLANT_ID       integer NOT NULL,
    OPERATION_TYPE integer NOT NULL DEFAULT 0
);

CREATE TABLE SYS_COUNTERS (
    NEXT_BOM_ID  integer NOT NULL DEFAULT 1,
    NEXT_ITEM_ID integer NOT NULL DEFAULT 1,
    NEXT_PART_ID integer NOT NULL DEFAULT 1
);

CREATE TABLE SYS_CONFIG (
    PR_DEFAULT_COPIES      integer,
    PR_DEFAULT_PURPOSE     integer,
    DEFAULT_SEARCH_RESULTS integer
);

CREATE TABLE PRINT_PURPOSE_MSTR (
    PURPOSE_ID   integer PRIMARY KEY,
    PURPOSE_DESC varchar(200)
);

CREATE TABLE CONFIG_PART (
    PART_NUM_AUTOGEN               integer NOT NULL DEFAULT 0,
    REL_PART_ON_DOC_REL            integer NOT NULL DEFAULT 0,
    DOC_NO_EQLTO_PART_NO           integer NOT NULL DEFAULT 0,
    DOC_NO_EQLTO_PART_NO_PART_TYPE integer NOT NULL DEFAULT 0,
    DOC_NO_EQLTO_PART_NO_GENO_CODE integer NOT NULL DEFAULT 0,
    ALLOW_PART_NO_DUPLICATE_BOM    integer NOT NULL DEFAULT 0,
    PART_PARTIAL_SEARCH_WIDTH      integer
);

CREATE TABLE CONFIG_BOM (
    QTY_SAME_GROSS_WT integer NOT NULL DEFAULT 0
);

CREATE TABLE MESSAGE_SETTING (
    LOGIN_NAME        varchar(100) PRIMARY KEY,
    BOM_COMPLETE_MAIL integer NOT NULL DEFAULT 0,
    BOM_RELEASE_MAIL  integer NOT NULL DEFAULT 0
);

-- ---------------------------------------------------------------------------------------------
-- Masters
-- ---------------------------------------------------------------------------------------------
CREATE TABLE UOM_MSTR (
    UOM_CODE varchar(20) PRIMARY KEY,
    UOM      varchar(100)
);

CREATE TABLE BOM_USAGE_MASTER (
    BOM_USAGE_ID integer PRIMARY KEY,
    BOM_USAGE    varchar(100) NOT NULL
);

CREATE TABLE BOM_GROUP_MASTER (
    BOM_GROUP_ID integer PRIMARY KEY,
    BOM_GROUP    varchar(100) NOT NULL
);

CREATE TABLE PART_TYPE_MASTER (
    PART_TYPE_ID   integer PRIMARY KEY,
    PART_TYPE_CODE varchar(50) NOT NULL,
    PART_TYPE_DESC varchar(200)
);

CREATE TABLE REV_SERIES_HDR_MST (
    REV_SERIES_ID integer PRIMARY KEY,
    DESCR         varchar(100) NOT NULL,
    IS_BOM_SERIES integer NOT NULL DEFAULT 0
);

CREATE TABLE REV_SERIES_DTL_MSTR (
    REV_SERIES_ID         integer NOT NULL,
    INTERNAL_REV_NO       integer NOT NULL,
    EXTERNAL_REV_NO       varchar(20) NOT NULL,
    EXTERNAL_REV_NO_MINOR varchar(20),
    PRIMARY KEY (REV_SERIES_ID, INTERNAL_REV_NO)
);

CREATE TABLE SOURCE_MASTER (
    SOURCE_ID   integer PRIMARY KEY,
    SOURCE_CODE varchar(50) NOT NULL,
    SOURCE_NAME varchar(200)
);

CREATE TABLE SHAPE_MASTER (
    SHAPE_ID   integer PRIMARY KEY,
    SHAPE_CODE varchar(50),
    SHAPE_DESC varchar(200),
    FORMULA    varchar(500),
    CONSTANT1 numeric(18,6), CONSTANT2 numeric(18,6), CONSTANT3 numeric(18,6), CONSTANT4 numeric(18,6),
    CONSTANT5 numeric(18,6), CONSTANT6 numeric(18,6), CONSTANT7 numeric(18,6), CONSTANT8 numeric(18,6),
    CONSTANT9 numeric(18,6)
);

-- sub-item numbers: SUB_ITEM_VAL is the item indicator (0 standard, 1 alternate, 2 optional),
-- INTERNAL_SERIES_ID the position in its series, EXTERNAL_SERIES_ID the number shown
CREATE TABLE SUB_ITEM_SERIES_MASTER (
    SUB_ITEM_VAL       integer NOT NULL,
    INTERNAL_SERIES_ID integer NOT NULL,
    EXTERNAL_SERIES_ID varchar(20) NOT NULL
);

-- Genealogy (classification tree) and number levels
CREATE TABLE GENEALOGY (
    GENO_KEY         integer PRIMARY KEY,
    PARENT_GENO_KEY  integer,
    OBJECT           integer NOT NULL,
    LEVEL_CODE       varchar(100),
    LEVEL_NUMBER     integer NOT NULL DEFAULT 0,
    GENEALOGY_STRING varchar(1000)
);

CREATE TABLE LEVEL_MASTER (
    OBJECT           integer NOT NULL,
    LEVEL_NUMBER     integer NOT NULL,
    LEVEL_FIELD_NAME varchar(100)
);

CREATE TABLE DP_LEVEL_BOM (
    GENO_KEY      integer PRIMARY KEY,
    ITEM_START_BY integer NOT NULL DEFAULT 10,
    ITEM_INCR_BY  integer NOT NULL DEFAULT 10
);

CREATE TABLE DP_OBJECT_LINK_GENO (
    OBJECT_ID       integer NOT NULL,
    LINKED_GENO_KEY integer NOT NULL
);

-- ---------------------------------------------------------------------------------------------
-- Parts and documents
-- ---------------------------------------------------------------------------------------------
CREATE TABLE PART_MASTER (
    PART_ID            integer PRIMARY KEY,
    PART_NO            varchar(100) NOT NULL,
    PART_DESC          varchar(500),
    PART_LONG_DESC     varchar(2000),
    GENO_KEY           integer,
    PART_TYPE_ID       integer,
    PART_STATUS        integer NOT NULL DEFAULT 0,
    ERP_STATUS         integer NOT NULL DEFAULT 0,
    UOM_CODE           varchar(20),
    WEIGHT_UOM         varchar(20),
    UNIT_WEIGHT        numeric(18,6),
    SHAPE_ID           integer,                      -- default shape and source an item of the part takes
    SOURCE_ID          integer,
    REV_SERIES_ID      integer,
    INT_REV_NO         integer NOT NULL DEFAULT 0,
    INT_REV_NO_INDEX   integer NOT NULL DEFAULT 0,
    INT_VER_NO         integer NOT NULL DEFAULT 0,
    SRV_ID             integer,
    IS_ASSEMBLY        integer NOT NULL DEFAULT 0,
    IS_ASSEMBLY_DRIVEN integer NOT NULL DEFAULT 0,
    IS_CONFIGURABLE    integer NOT NULL DEFAULT 0,
    IS_DESIGN_DRIVEN   integer NOT NULL DEFAULT 0,
    IS_APPROVAL_REQD   integer NOT NULL DEFAULT 0,
    IS_CIR_REF_REQD    integer NOT NULL DEFAULT 0,
    MANUFACTURER_PART_NO varchar(100),
    CREATED_BY         varchar(100),
    CREATED_ON         timestamp,
    LAST_EDITED_BY     varchar(100),
    LAST_EDITED_ON     timestamp
);

CREATE TABLE FILE_INDEX (
    FILE_ID          integer PRIMARY KEY,
    FILE_TYPE        varchar(20),
    ORIGINAL_F_NAME  varchar(500),
    COUT_BY          varchar(100)
);

CREATE TABLE DOC_STATUS_MSTR (
    DOC_STATUS_ID   integer PRIMARY KEY,
    DOC_STATUS_DESC varchar(100)
);

CREATE TABLE DOC_SIZE_MSTR (
    SHT_SIZE varchar(20) PRIMARY KEY,
    SHT_DESC varchar(100)
);

CREATE TABLE DOC_INFO (
    IDOC_ID         integer PRIMARY KEY,
    DOC_NO          varchar(100) NOT NULL,
    DOC_DESCRIPTION varchar(500),
    DOC_STATUS      integer NOT NULL DEFAULT 0,
    DOC_TYPE        integer,
    FILE_ID         integer,
    REV_NO_VALUE    varchar(20),
    IREV_NO         integer NOT NULL DEFAULT 0,
    SHEET_NO        integer,
    NO_OF_SHEETS    integer,
    SHEET_SIZE      varchar(20)
);

CREATE TABLE PART_DOCUMENTS (
    PART_ID   integer NOT NULL,
    IDOC_ID   integer NOT NULL,
    LINK_TYPE integer NOT NULL DEFAULT 0,
    LINKED_REFERED_DESC varchar(100)
);

-- ---------------------------------------------------------------------------------------------
-- BOM
-- ---------------------------------------------------------------------------------------------
CREATE TABLE BOM_HDR (
    BOM_ID           integer PRIMARY KEY,
    PARENT_PART_ID   integer NOT NULL,
    BOM_USAGE_ID     integer,
    BOM_GROUP_ID     integer,
    BOM_ALT          integer NOT NULL DEFAULT 0,
    IS_VARIANT       integer NOT NULL DEFAULT 0,
    BOM_CATEGORY_ID  integer NOT NULL DEFAULT 0,
    BOM_STATUS       integer NOT NULL DEFAULT 0,
    STATUS           varchar(50),
    BOM_ERP_STATUS   integer NOT NULL DEFAULT 0,
    PLANT_ID         integer,
    QTY              numeric(18,6) NOT NULL DEFAULT 1,
    UOM_CODE         varchar(20),
    WEIGHT_UOM       varchar(20),
    REMARKS          varchar(2000),
    VALID_FROM       timestamp,
    REV_SERIES_ID    integer,
    INT_REV_NO       integer NOT NULL DEFAULT 0,
    INT_REV_NO_INDEX integer NOT NULL DEFAULT 0,
    IS_UNDER_REV     integer NOT NULL DEFAULT 0,
    STD_BOM_ID       integer,
    ORDER_ID         integer,
    ROUTING_ID       integer,
    WF_TEAM_ID       integer,
    CREATED_BY       varchar(100),
    CREATED_ON       timestamp,
    LAST_EDITED_BY   varchar(100),
    LAST_EDITED_ON   timestamp,
    APPROVED_BY      varchar(100),
    APPROVED_ON      timestamp,
    RELEASED_BY      varchar(100),
    RELEASED_ON      timestamp,
    REVOKED_BY       varchar(100),
    REVOKED_ON       timestamp,
    COMMENT_ON_COMPLETE varchar(2000),
    COMMENT_ON_RELEASE  varchar(2000),
    COMMENT_ON_REVOKE   varchar(2000)
);

-- released revisions of BOM headers
CREATE TABLE BOM_HDR_REV (
    BOM_ID           integer NOT NULL,
    PARENT_PART_ID   integer,
    REV_SERIES_ID    integer,
    INT_REV_NO       integer NOT NULL,
    INT_REV_NO_INDEX integer NOT NULL DEFAULT 0,
    BOM_STATUS       integer,
    QTY              numeric(18,6),
    REMARKS          varchar(2000),
    CREATED_BY       varchar(100),
    CREATED_ON       timestamp,
    APPROVED_BY      varchar(100),
    APPROVED_ON      timestamp,
    RELEASED_BY      varchar(100),
    RELEASED_ON      timestamp
);

CREATE TABLE BOM_DTL (
    ITEM_ID          integer PRIMARY KEY,
    BOM_ID           integer NOT NULL,
    ITEM_NO          integer NOT NULL DEFAULT 0,
    SUB_ITEM_NO      varchar(20),
    CHILD_PART_ID    integer,
    CHILD_BOM_ID     integer,
    BASE_QTY         numeric(18,6) NOT NULL DEFAULT 1,
    BASE_UOM_CODE    varchar(20),
    QTY_AS_REQD      integer NOT NULL DEFAULT 0,
    ITEM_INDICATOR   integer NOT NULL DEFAULT 0,
    ITEM_CAT_ID      integer NOT NULL DEFAULT 0,
    IS_DELETED       integer NOT NULL DEFAULT 0,
    PLANT_ID         integer,
    ORDER_ID         integer,
    SOURCE_ID        integer,
    SHAPE_ID         integer,
    CIRCUIT_REF      varchar(4000),
    TEXT_ITEM1       varchar(2000),
    TEXT_ITEM2       varchar(2000),
    REMARKS          varchar(2000),
    UNIT_WEIGHT      numeric(18,6),
    NET_WEIGHT       numeric(18,6),
    NET_WEIGHT_UOM   varchar(20),
    GROSS_WEIGHT     numeric(18,6),
    NET_VOLUME       numeric(18,6),
    PRIORITY         integer,
    IS_NON_MOUNTED   integer NOT NULL DEFAULT 0,
    ITEM_PART_REV_NO_ON_RELEASE  integer,
    LAST_MODIFIED_BOM_INT_REV_NO integer,
    STD_BOM_ITEM_ID  integer,
    ROUTING_SUB_ID   integer,
    INPUT_QTY        numeric(18,6),
    INPUT_UOM        varchar(20),
    DIMENSION1 numeric(18,6), DIMENSION2 numeric(18,6), DIMENSION3 numeric(18,6), DIMENSION4 numeric(18,6),
    DIMENSION5 numeric(18,6), DIMENSION6 numeric(18,6), DIMENSION7 numeric(18,6), DIMENSION8 numeric(18,6),
    DIMENSION9 numeric(18,6),
    VAR_SIZE1 numeric(18,6), VAR_SIZE2 numeric(18,6), VAR_SIZE3 numeric(18,6), VAR_SIZE4 numeric(18,6),
    VAR_SIZE5 numeric(18,6), VAR_SIZE6 numeric(18,6), VAR_SIZE7 numeric(18,6), VAR_SIZE8 numeric(18,6),
    VAR_SIZE9 numeric(18,6),
    CONV_UOM1 varchar(20), CONV_UOM2 varchar(20), CONV_UOM3 varchar(20), CONV_UOM4 varchar(20), CONV_UOM5 varchar(20),
    CONV_FACT1 numeric(18,6), CONV_FACT2 numeric(18,6), CONV_FACT3 numeric(18,6), CONV_FACT4 numeric(18,6), CONV_FACT5 numeric(18,6),
    CONV_VOL1 numeric(18,6), CONV_VOL2 numeric(18,6), CONV_VOL3 numeric(18,6), CONV_VOL4 numeric(18,6), CONV_VOL5 numeric(18,6),
    CREATED_BY       varchar(100),
    CREATED_ON       timestamp,
    LAST_EDITED_BY   varchar(100),
    LAST_EDITED_ON   timestamp
);
CREATE INDEX BOM_DTL_BOM ON BOM_DTL (BOM_ID);
CREATE INDEX BOM_DTL_CHILD_PART ON BOM_DTL (CHILD_PART_ID);

CREATE TABLE BOM_PLANT (
    BOM_ID        integer NOT NULL,
    PLANT_ID      integer NOT NULL,
    EXTEND_ASSIGN integer NOT NULL DEFAULT 0
);

CREATE TABLE BOM_CIRCUIT_REF (
    BOM_ID      integer NOT NULL,
    ITEM_ID     integer NOT NULL,
    CIRCUIT_REF varchar(100) NOT NULL
);

-- Excel import: imports, saved column links
CREATE TABLE BOM_IMP_HDR (
    IMPORT_ID  integer PRIMARY KEY,
    BOM_ID     integer,
    FILE_ID    integer,
    STATUS     integer NOT NULL DEFAULT 0,
    CREATED_BY varchar(100),
    CREATED_ON timestamp
);

CREATE TABLE BOM_IMP_LINK_HDR (
    LINK_ID      integer PRIMARY KEY,
    LINK_NAME    varchar(200) NOT NULL,
    BOM_CATEGORY integer,
    CREATED_BY   varchar(100),
    CREATED_ON   timestamp
);

CREATE TABLE BOM_IMP_LINK_DTL (
    LINK_ID      integer NOT NULL,
    WRENCH_FIELD varchar(200),
    EXCEL_COLUMN varchar(200),
    TYPE         integer
);

-- Views and column selections
CREATE TABLE BOM_VIEWS (
    FILE_ID    integer PRIMARY KEY,
    VIEW_NAME  varchar(200) NOT NULL,
    VIEW_TYPE  integer NOT NULL DEFAULT 0,
    IS_PUBLIC  integer NOT NULL DEFAULT 0,
    LOGIN_NAME varchar(100)
);

CREATE TABLE CHOOSE_COLUMN_HDR (
    SELECTION_ID   integer PRIMARY KEY,
    SELECTION_NAME varchar(200) NOT NULL,
    LOGIN_NAME     varchar(100),
    IS_DEFAULT     integer NOT NULL DEFAULT 0,
    OPERATION_TYPE integer,
    SCOPE          integer
);

CREATE TABLE CHOOSE_COLUMN_DTL (
    SELECTION_ID integer NOT NULL,
    COLUMN_NAME  varchar(200) NOT NULL,
    OBJECT_TYPE  integer
);

-- Orders
CREATE TABLE ORDER_MASTER (
    ORDER_ID integer PRIMARY KEY,
    ORDER_NO varchar(100)
);

CREATE TABLE ORDER_LINE_ITEMS (
    ORDER_ID    integer NOT NULL,
    OBJECT_ID   integer NOT NULL,
    OBJECT_TYPE integer
);

-- ---------------------------------------------------------------------------------------------
-- Change notices, mail lists, folders
-- ---------------------------------------------------------------------------------------------
CREATE TABLE DCN_MST (
    DCN_ID integer PRIMARY KEY,
    DCN_NO varchar(100),
    STATUS integer NOT NULL DEFAULT 0,
    CR_ID  integer
);

CREATE TABLE DCN_OBJECTS (
    DCN_ID      integer NOT NULL,
    OBJECT_ID   integer NOT NULL,
    OBJECT_TYPE integer NOT NULL,
    REVISION_NO integer NOT NULL DEFAULT 0
);

CREATE TABLE OBJECT_INFORMED_USERLIST (
    OBJECT_ID     integer,
    OBJECT_TYPE   integer,
    OBJECT_REV_NO integer,
    LOGIN_NAME    varchar(100),
    PURPOSE       integer,
    MAIL_ID       varchar(200)
);

CREATE TABLE PERSONAL_FOLDER (
    FOLDER_ID       integer PRIMARY KEY,
    FOLDER_NAME     varchar(200) NOT NULL,
    CREATED_USER_ID integer,
    OBJECT_TYPE     integer,
    RULE_INTERNAL   varchar(2000)
);

CREATE TABLE EXPLORER_PF_SEND_TO (
    FOLDER_ID   integer NOT NULL,
    FOLDER_TYPE integer,
    OBJECT_ID   integer NOT NULL
);

-- ---------------------------------------------------------------------------------------------
-- Custom properties
-- ---------------------------------------------------------------------------------------------
CREATE TABLE CUSTOM_CHAR_MSTR (
    CHAR_ID       integer PRIMARY KEY,
    CHAR_NAME     varchar(200) NOT NULL,
    FIELD_NAME    varchar(100),
    TABLE_ID      integer,
    DATA_TYPE     integer,
    FIELD_SIZE    integer,
    DECIMAL_SIZE  integer,
    DEFAULT_VALUE varchar(500),
    IS_MANDATORY  integer NOT NULL DEFAULT 0,
    LOV_TYPE      integer NOT NULL DEFAULT 0
);

CREATE TABLE CUSTOM_CLASS_CHAR_MSTR (
    CLASS_ID    integer NOT NULL,
    CHAR_ID     integer NOT NULL,
    IS_OBSOLETE integer NOT NULL DEFAULT 0
);

CREATE TABLE CUSTOM_OBJ_TYPE_CLASS_LINK (
    O_C_LINK_ID       integer PRIMARY KEY,
    OBJ_TYPE          integer,
    OBJ_TYPE_ID       integer,
    CLASS_ID          integer,
    FIELD_OBJECT_TYPE integer
);

CREATE TABLE CUSTOM_OBJECT_TYPE_CHAR_LINK (
    CHAR_ID     integer NOT NULL,
    OBJECT_TYPE integer NOT NULL,
    FIELD_NAME  varchar(100)
);

CREATE TABLE CUSTOM_CLASS_WORKFLOW_LINK (
    O_C_LINK_ID  integer,
    CHAR_ID      integer,
    WF_ID        integer,
    WF_TEAM_ID   integer,
    WF_STAGE_ID  integer,
    IS_MANDATORY integer NOT NULL DEFAULT 0
);

CREATE TABLE CUSTOM_LOV_MSTR (
    LOV_ID    integer PRIMARY KEY,
    CHAR_ID   integer,
    CLASS_ID  integer,
    LOV_VALUE varchar(500)
);

-- values of custom properties; one column per property (CUSTOM_OBJECT_TYPE_CHAR_LINK.FIELD_NAME) is added when a property is defined
CREATE TABLE CUSTOM_BOM_CHAR_DETAILS (
    OBJECT_ID     integer NOT NULL,
    OBJECT_TYPE   integer NOT NULL,
    OBJECT_REV_NO integer NOT NULL DEFAULT 0
);

CREATE TABLE CUSTOM_PRODUCT_STRUCTURE_CHAR_DETAILS (
    OBJECT_ID     integer NOT NULL,
    OBJECT_TYPE   integer NOT NULL,
    OBJECT_REV_NO integer NOT NULL DEFAULT 0
);

-- ---------------------------------------------------------------------------------------------
-- Workflow
-- ---------------------------------------------------------------------------------------------
CREATE TABLE WF_TEAM_MST (
    WF_TEAM_ID   integer PRIMARY KEY,
    WF_TEAM_NAME varchar(200) NOT NULL,
    WF_ID        integer,
    STATUS       integer NOT NULL DEFAULT 1
);

CREATE TABLE WF_TEAM_STAGE_DET (
    WF_TEAM_ID         integer,
    STAGE_ID           integer,
    STAGE_TYPE         integer,
    TRANSMITTAL_NEEDED integer NOT NULL DEFAULT 0
);

CREATE TABLE WF_STAGE_DET (
    WF_ID      integer NOT NULL,
    STAGE_ID   integer NOT NULL,
    STAGE_NAME varchar(200)
);

CREATE TABLE WF_RUN (
    RUN_ID      integer PRIMARY KEY,
    WF_TEAM_ID  integer,
    OBJECT_ID   integer,
    OBJECT_TYPE varchar(20)
);

-- resources of the active stage of running workflows
CREATE TABLE WF_RUN_STAGE_RES_LIST_PRES (
    RUN_ID      integer,
    OBJECT_ID   integer NOT NULL,
    OBJECT_TYPE varchar(20) NOT NULL,
    LOGIN_NAME  varchar(100)
);

-- ---------------------------------------------------------------------------------------------
-- Reports
-- ---------------------------------------------------------------------------------------------
CREATE TABLE SPR_SP_DETAILS (
    SP_ID   integer PRIMARY KEY,
    SP_NAME varchar(200)
);

CREATE TABLE SPR_SP_INPUTS (
    SP_ID    integer NOT NULL,
    PARAM_ID integer NOT NULL
);

CREATE TABLE SPR_INPUT_PARM_DEF (
    PARAM_ID       integer PRIMARY KEY,
    PARAM_NAME     varchar(200),
    FIELD_NAME     varchar(200),
    SELECTION_TYPE integer,
    INPUT_TYPE     integer
);

CREATE TABLE SPR_CONFIG_REPORT (
    CONFIG_REPORT_ID   integer PRIMARY KEY,
    CONFIG_REPORT_NAME varchar(200),
    REPORT_TEMPLATE_ID integer,
    CREATED_BY         varchar(100),
    ACCESSIBILITY      integer
);

CREATE TABLE SPR_GEN_REPORT_DTLS (
    GEN_REPORT_ID    integer,
    CONFIG_REPORT_ID integer,
    PARAM_ID         integer,
    SELECTED_ID      varchar(500),
    SELECTED_VALUE   varchar(2000),
    IS_VARIABLE      integer NOT NULL DEFAULT 0
);

-- ---------------------------------------------------------------------------------------------
-- Stored procedures (called without EXEC; the data layer sends SELECT * FROM NAME(args))
-- ---------------------------------------------------------------------------------------------

-- One row per BOM item as the BOM explorer tree shows it, plus one row per BOM header (ITEM_ID 0, BOM_ID NULL,
-- CHILD_BOM_ID = the BOM) standing for the top of a tree. Assembly columns (BOM_STATUS ... EXTERNAL_REV_NO) describe the item's child BOM.
CREATE VIEW BOM_TREE_ITEM AS
SELECT D.ITEM_ID, D.BOM_ID, D.ITEM_NO, D.SUB_ITEM_NO,
       CAST(D.ITEM_NO AS varchar) || COALESCE(D.SUB_ITEM_NO, '') AS ITEM_NO_DESC,
       H.PARENT_PART_ID, D.CHILD_PART_ID, NULLIF(D.CHILD_BOM_ID, 0) AS CHILD_BOM_ID,
       D.BASE_QTY, D.BASE_UOM_CODE, D.ITEM_INDICATOR, D.ITEM_CAT_ID, D.QTY_AS_REQD, D.CIRCUIT_REF,
       D.SOURCE_ID, D.TEXT_ITEM1, D.PLANT_ID, D.IS_DELETED,
       D.VAR_SIZE1, D.VAR_SIZE2, D.VAR_SIZE3, D.VAR_SIZE4, D.VAR_SIZE5, D.VAR_SIZE6, D.VAR_SIZE7, D.VAR_SIZE8, D.VAR_SIZE9
FROM BOM_DTL D JOIN BOM_HDR H ON H.BOM_ID = D.BOM_ID
UNION ALL
SELECT 0, NULL, 0, NULL, '', 0, H.PARENT_PART_ID, H.BOM_ID,
       H.QTY, H.UOM_CODE, 0, 0, 0, NULL, NULL, NULL, H.PLANT_ID, 0,
       NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL
FROM BOM_HDR H;

CREATE VIEW BOM_TREE_INFO AS
SELECT T.*,
       PM.PART_NO, PM.PART_DESC, PM.PART_LONG_DESC, PTM.PART_TYPE_CODE,
       COALESCE(UM.UOM, T.BASE_UOM_CODE, PM.UOM_CODE) AS UOM,
       PM.PART_STATUS,
       CASE PM.PART_STATUS WHEN 0 THEN 'WORK-IN-PROGRESS' WHEN 1 THEN 'APPROVED' WHEN 2 THEN 'RELEASED' ELSE 'OBSOLETED' END AS PART_STATUS_DESC,
       COALESCE(PRS.EXTERNAL_REV_NO, CAST(PM.INT_REV_NO AS varchar)) AS PART_REV_NO,
       COALESCE(PM.IS_DESIGN_DRIVEN, 0) AS IS_DESIGN_DRIVEN,
       COALESCE(PM.IS_CONFIGURABLE, 0) AS IS_CONFIGURABLE,
       CASE WHEN PM.IS_ASSEMBLY_DRIVEN = 1 THEN 'YES' ELSE 'NO' END AS ASSEMBLY_DRIVEN_STATUS,
       CASE WHEN PM.IS_CONFIGURABLE = 1 THEN 'YES' ELSE 'NO' END AS CONFIGURABLE_STATUS,
       PM.MANUFACTURER_PART_NO, G.GENEALOGY_STRING, SM.SOURCE_NAME,
       (SELECT COUNT(*) FROM PART_DOCUMENTS PD WHERE PD.PART_ID = T.CHILD_PART_ID)::integer AS HAS_DOC,
       0 AS HAS_SUBSTITUE_PARTS,
       CASE WHEN EXISTS (SELECT 1 FROM BOM_DTL C WHERE C.BOM_ID = T.CHILD_BOM_ID AND C.IS_DELETED = 0) THEN 1 ELSE 0 END AS HAS_CHILDREN,
       1 AS CAN_VIEW,
       CH.BOM_STATUS,
       CASE WHEN CH.BOM_ID IS NULL THEN NULL WHEN CH.BOM_STATUS = 0 THEN 'WORK-IN-PROGRESS' WHEN CH.BOM_STATUS = 1 THEN 'COMPLETED' ELSE 'RELEASED' END AS BOM_STATUS_DESC,
       CH.BOM_CATEGORY_ID,
       CASE WHEN CH.BOM_ID IS NULL THEN NULL WHEN CH.BOM_CATEGORY_ID = 1 THEN 'MANUFACTURING' ELSE 'ENGINEERING' END AS BOM_CATEGORY_DESC,
       BUM.BOM_USAGE,
       CASE WHEN CH.BOM_ID IS NULL THEN NULL WHEN CH.IS_VARIANT = 1 THEN 'VAR' ELSE 'ALT' END AS BOM_TYPE,
       CH.BOM_ALT,
       CASE WHEN CH.BOM_ID IS NULL THEN NULL WHEN CH.IS_VARIANT = 1 THEN 'VAR: ' ELSE 'ALT: ' END || CAST(CH.BOM_ALT AS varchar) AS BOM_ALT_DESC,
       COALESCE(BRS.EXTERNAL_REV_NO, CAST(CH.INT_REV_NO AS varchar)) AS EXTERNAL_REV_NO,
       COALESCE(CH.IS_UNDER_REV, 0) AS IS_UNDER_REV
FROM BOM_TREE_ITEM T
LEFT JOIN PART_MASTER PM ON PM.PART_ID = T.CHILD_PART_ID
LEFT JOIN PART_TYPE_MASTER PTM ON PTM.PART_TYPE_ID = PM.PART_TYPE_ID
LEFT JOIN UOM_MSTR UM ON UM.UOM_CODE = COALESCE(T.BASE_UOM_CODE, PM.UOM_CODE)
LEFT JOIN REV_SERIES_DTL_MSTR PRS ON PRS.REV_SERIES_ID = PM.REV_SERIES_ID AND PRS.INTERNAL_REV_NO = PM.INT_REV_NO
LEFT JOIN GENEALOGY G ON G.GENO_KEY = PM.GENO_KEY
LEFT JOIN SOURCE_MASTER SM ON SM.SOURCE_ID = T.SOURCE_ID
LEFT JOIN BOM_HDR CH ON CH.BOM_ID = T.CHILD_BOM_ID
LEFT JOIN BOM_USAGE_MASTER BUM ON BUM.BOM_USAGE_ID = CH.BOM_USAGE_ID
LEFT JOIN REV_SERIES_DTL_MSTR BRS ON BRS.REV_SERIES_ID = CH.REV_SERIES_ID AND BRS.INTERNAL_REV_NO = CH.INT_REV_NO;

-- a tree node of the explorer: the item columns plus the header of its child BOM (usage, group, type, revision series,
-- remarks, base quantity) and its part's geno key and unit, as the explorer's edit and assign dialogs read them
CREATE VIEW BOM_TREE_NODE AS
SELECT I.*, CH.BOM_USAGE_ID, CH.BOM_GROUP_ID, BGM.BOM_GROUP, CH.IS_VARIANT, CH.REV_SERIES_ID AS BOM_REV_SERIES_ID,
       RSH.DESCR AS REV_SERIES_DESCR, CH.REMARKS AS BOM_REMARKS, CH.QTY AS BOM_BASE_QTY,
       PM.GENO_KEY AS PART_GENOKEY, PM.UOM_CODE AS PART_UOM_CODE
FROM BOM_TREE_INFO I
LEFT JOIN BOM_HDR CH ON CH.BOM_ID = I.CHILD_BOM_ID
LEFT JOIN BOM_GROUP_MASTER BGM ON BGM.BOM_GROUP_ID = CH.BOM_GROUP_ID
LEFT JOIN REV_SERIES_HDR_MST RSH ON RSH.REV_SERIES_ID = CH.REV_SERIES_ID
LEFT JOIN PART_MASTER PM ON PM.PART_ID = I.CHILD_PART_ID;

-- row type of the tree procedures: SL_NO (node key), P_SL_NO (parent node), LEVEL (0 = top), DISPLAY_QTY, node columns
CREATE VIEW BOM_TREE_ROW AS
SELECT 0 AS SL_NO, 0 AS P_SL_NO, 0 AS "level", CAST(0 AS numeric(18,3)) AS DISPLAY_QTY, I.*
FROM BOM_TREE_NODE I WHERE false;

-- BOMTree BOM_ID, PLANT_ID, LOGIN_NAME, PATH, FILE: the whole tree of a BOM. The first row (SL_NO 1, LEVEL 0) is the BOM
-- itself (CHILD_BOM_ID = the BOM); then its items depth first in ITEM_NO order, each under its parent's SL_NO.
-- DISPLAY_QTY is the item's quantity times its parent's DISPLAY_QTY (the top counts 1).
CREATE FUNCTION BOMTree(p_bom_id integer, p_plant_id integer, p_login text, p_path text, p_file text)
RETURNS SETOF BOM_TREE_ROW LANGUAGE sql STABLE AS $$
    WITH RECURSIVE T (ITEM_ID, CHILD_BOM_ID, LVL, PATH, QTY) AS (
        SELECT 0, H.BOM_ID, 0, ARRAY[0, 0], CAST(1 AS numeric)
        FROM BOM_HDR H WHERE H.BOM_ID = p_bom_id
        UNION ALL
        SELECT D.ITEM_ID, NULLIF(D.CHILD_BOM_ID, 0), T.LVL + 1, T.PATH || ARRAY[D.ITEM_NO, D.ITEM_ID], D.BASE_QTY * T.QTY
        FROM T JOIN BOM_DTL D ON D.BOM_ID = T.CHILD_BOM_ID AND D.IS_DELETED = 0
        WHERE T.LVL < 50
    ), N AS (
        SELECT T.*, CAST(ROW_NUMBER() OVER (ORDER BY T.PATH) AS integer) AS SL_NO FROM T
    )
    SELECT N.SL_NO, COALESCE(P.SL_NO, 0), N.LVL, CAST(N.QTY AS numeric(18,3)), I.*
    FROM N
    LEFT JOIN N P ON P.PATH = N.PATH[1:array_length(N.PATH, 1) - 2] AND N.LVL > 0
    JOIN BOM_TREE_NODE I ON I.ITEM_ID = N.ITEM_ID AND (N.ITEM_ID <> 0 OR I.CHILD_BOM_ID = N.CHILD_BOM_ID)
    ORDER BY N.SL_NO
$$;

-- BOMTreeOnExpand BOM_ID, LEVEL, FIRST_SL_NO, PARENT_SL_NO, PLANT_ID, LOGIN_NAME, '', '': the items of one BOM as
-- children of an expanded node: LEVEL + 1, SL_NO from FIRST_SL_NO on, P_SL_NO = PARENT_SL_NO, DISPLAY_QTY = item quantity.
CREATE FUNCTION BOMTreeOnExpand(p_bom_id integer, p_level integer, p_first_sl_no integer, p_parent_sl_no integer,
                                p_plant_id integer, p_login text, p_arg1 text, p_arg2 text)
RETURNS SETOF BOM_TREE_ROW LANGUAGE sql STABLE AS $$
    SELECT CAST(p_first_sl_no + ROW_NUMBER() OVER (ORDER BY I.ITEM_NO, I.ITEM_ID) - 1 AS integer), p_parent_sl_no, p_level + 1,
           CAST(I.BASE_QTY AS numeric(18,3)), I.*
    FROM BOM_TREE_NODE I
    WHERE I.BOM_ID = p_bom_id AND I.ITEM_ID <> 0 AND I.IS_DELETED = 0
    ORDER BY I.ITEM_NO, I.ITEM_ID
$$;

-- BOM_DOCUMENT BOM_ID, PLANT_ID: the documents of the parts in the BOM's tree (its own part and every item's part, all levels).
CREATE FUNCTION BOM_DOCUMENT(p_bom_id integer, p_plant_id integer)
RETURNS TABLE (IDOC_ID integer, PART_ID integer, DOC_NO varchar, REVISION_NO integer) LANGUAGE sql STABLE AS $$
    WITH RECURSIVE P (PART_ID, CHILD_BOM_ID, LVL) AS (
        SELECT H.PARENT_PART_ID, H.BOM_ID, 0 FROM BOM_HDR H WHERE H.BOM_ID = p_bom_id
        UNION ALL
        SELECT D.CHILD_PART_ID, NULLIF(D.CHILD_BOM_ID, 0), P.LVL + 1
        FROM P JOIN BOM_DTL D ON D.BOM_ID = P.CHILD_BOM_ID AND D.IS_DELETED = 0
        WHERE P.LVL < 50
    )
    SELECT DISTINCT DI.IDOC_ID, PD.PART_ID, DI.DOC_NO, DI.IREV_NO
    FROM P JOIN PART_DOCUMENTS PD ON PD.PART_ID = P.PART_ID JOIN DOC_INFO DI ON DI.IDOC_ID = PD.IDOC_ID
    ORDER BY DI.IDOC_ID
$$;

-- BOM_WF PART_ID, PLANT_ID: TASK_HAS_WF 1 when a workflow is running on the part, else 0.
CREATE FUNCTION BOM_WF(p_part_id integer, p_plant_id integer)
RETURNS TABLE (PART_ID integer, TASK_HAS_WF integer) LANGUAGE sql STABLE AS $$
    SELECT p_part_id,
           CASE WHEN EXISTS (SELECT 1 FROM WF_RUN_STAGE_RES_LIST_PRES R WHERE R.OBJECT_ID = p_part_id AND R.OBJECT_TYPE = 'PART')
                  OR EXISTS (SELECT 1 FROM WF_RUN R WHERE R.OBJECT_ID = p_part_id AND R.OBJECT_TYPE = 'PART')
                THEN 1 ELSE 0 END
$$;

-- BOM_HDR.STATUS holds a BOM's state as text (read as STATUS IN('RELEASED','SHIPPING PENDING','SHIPPED','WIP')): it follows
-- BOM_STATUS whenever a BOM is inserted (New BOM, the imports) or its BOM_STATUS changes (complete, release, revoke).
CREATE FUNCTION BOM_HDR_STATUS() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
    -- The Excel import stores a new BOM's status as the number of the sheet's word; OPEN and NEW_BOM (4 and 5 in the stand-in
    -- Shared.Enumerators.BOM_Status, numbers of their own because the import reads their names back) are work in progress.
    IF NEW.BOM_STATUS IN (4, 5) THEN NEW.BOM_STATUS := 0; END IF;
    NEW.STATUS := CASE NEW.BOM_STATUS WHEN 2 THEN 'RELEASED' WHEN 3 THEN 'ARCHIVED' ELSE 'WIP' END;
    RETURN NEW;
END $$;
CREATE TRIGGER BOM_HDR_STATUS BEFORE INSERT OR UPDATE OF BOM_STATUS ON BOM_HDR FOR EACH ROW EXECUTE FUNCTION BOM_HDR_STATUS();

-- GET_PARENT_BOMS_ROOT PART_ID: the top BOMs (used in no other BOM) whose trees contain the part.
CREATE FUNCTION GET_PARENT_BOMS_ROOT(p_part_id integer)
RETURNS TABLE (BOM_ID integer, PARENT_PART_ID integer) LANGUAGE sql STABLE AS $$
    WITH RECURSIVE U (BOM_ID, PARENT_PART_ID, LVL) AS (
        SELECT H.BOM_ID, H.PARENT_PART_ID, 1
        FROM BOM_DTL D JOIN BOM_HDR H ON H.BOM_ID = D.BOM_ID
        WHERE D.CHILD_PART_ID = p_part_id AND D.IS_DELETED = 0
        UNION
        SELECT H.BOM_ID, H.PARENT_PART_ID, U.LVL + 1
        FROM U JOIN BOM_DTL D ON D.CHILD_PART_ID = U.PARENT_PART_ID AND D.IS_DELETED = 0
        JOIN BOM_HDR H ON H.BOM_ID = D.BOM_ID
        WHERE U.LVL < 50
    )
    SELECT DISTINCT U.BOM_ID, U.PARENT_PART_ID FROM U
    WHERE NOT EXISTS (SELECT 1 FROM BOM_DTL D WHERE D.CHILD_PART_ID = U.PARENT_PART_ID AND D.IS_DELETED = 0)
    ORDER BY U.BOM_ID
$$;

-- UPDATE_CHILD_BOMID IS_VARIANT, BOM_ALT, BOM_USAGE_ID, BOM_GROUP_ID, BOM_ID, PLANT_ID, PART_ID: a new BOM of a part
-- becomes the child BOM of the items that use the part (in BOMs of the same usage and plant) and have none yet.
CREATE FUNCTION UPDATE_CHILD_BOMID(p_is_variant integer, p_bom_alt integer, p_bom_usage_id integer, p_bom_group_id integer,
                                   p_bom_id integer, p_plant_id integer, p_part_id integer)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE
    v_rows integer;
BEGIN
    UPDATE BOM_DTL D SET CHILD_BOM_ID = p_bom_id
    WHERE D.CHILD_PART_ID = p_part_id AND COALESCE(D.CHILD_BOM_ID, 0) = 0 AND D.IS_DELETED = 0
      AND D.BOM_ID <> p_bom_id
      AND EXISTS (SELECT 1 FROM BOM_HDR H WHERE H.BOM_ID = D.BOM_ID
                  AND (p_bom_usage_id IS NULL OR H.BOM_USAGE_ID = p_bom_usage_id)
                  AND (p_plant_id IS NULL OR p_plant_id <= 0 OR H.PLANT_ID = p_plant_id));
    GET DIAGNOSTICS v_rows = ROW_COUNT;
    RETURN v_rows;
END $$;

-- the group may come as '' or null
CREATE FUNCTION UPDATE_CHILD_BOMID(p_is_variant integer, p_bom_alt integer, p_bom_usage_id integer, p_bom_group_id text,
                                   p_bom_id integer, p_plant_id integer, p_part_id integer)
RETURNS integer LANGUAGE sql AS $$
    SELECT UPDATE_CHILD_BOMID(p_is_variant, p_bom_alt, p_bom_usage_id, CAST(NULLIF(TRIM(p_bom_group_id), '') AS integer),
                              p_bom_id, p_plant_id, p_part_id)
$$;

-- ---------------------------------------------------------------------------------------------
-- Reference rows for a first start
-- ---------------------------------------------------------------------------------------------
INSERT INTO USER_MSTR (USER_ID, LOGIN_NAME, USER_NAME, MAIL_ID) VALUES (1, 'ADMIN', 'Administrator', 'admin@localhost');
INSERT INTO PLANT_MASTER VALUES (1, 'MAIN', 'Main plant');
INSERT INTO SYS_COUNTERS (NEXT_BOM_ID, NEXT_ITEM_ID, NEXT_PART_ID) VALUES (1, 1, 2);
INSERT INTO PRINT_PURPOSE_MSTR VALUES (1, 'Reference');
INSERT INTO SYS_CONFIG VALUES (1, 1, 100);
INSERT INTO CONFIG_PART (PART_NUM_AUTOGEN, REL_PART_ON_DOC_REL, DOC_NO_EQLTO_PART_NO, DOC_NO_EQLTO_PART_NO_PART_TYPE, DOC_NO_EQLTO_PART_NO_GENO_CODE)
    VALUES (0, 0, 0, 0, 0);
INSERT INTO CONFIG_BOM VALUES (0);
INSERT INTO UOM_MSTR VALUES ('EA', 'Each'), ('NOS', 'Numbers'), ('KG', 'Kilogram'), ('G', 'Gram'), ('M', 'Metre'),
    ('MM', 'Millimetre'), ('L', 'Litre'), ('SET', 'Set');
INSERT INTO BOM_USAGE_MASTER VALUES (1, 'PRODUCTION'), (2, 'ENGINEERING'), (3, 'COSTING');
INSERT INTO BOM_GROUP_MASTER VALUES (1, 'GENERAL'), (2, 'SPARES');
INSERT INTO PART_TYPE_MASTER VALUES (1, 'ASSY', 'Assembly'), (2, 'COMP', 'Component'), (3, 'RAW', 'Raw material');
INSERT INTO REV_SERIES_HDR_MST VALUES (1, 'NUMERIC', 1), (2, 'PART NUMERIC', 0);
INSERT INTO REV_SERIES_DTL_MSTR (REV_SERIES_ID, INTERNAL_REV_NO, EXTERNAL_REV_NO)
    SELECT S, N, CAST(N AS varchar) FROM generate_series(1, 2) S, generate_series(0, 99) N;
INSERT INTO SOURCE_MASTER VALUES (1, 'MAKE', 'In-house'), (2, 'BUY', 'Purchased');
INSERT INTO SUB_ITEM_SERIES_MASTER (SUB_ITEM_VAL, INTERNAL_SERIES_ID, EXTERNAL_SERIES_ID)
    SELECT 0, 1, 'A' UNION ALL SELECT V, N, chr(64 + N) FROM generate_series(1, 2) V, generate_series(1, 26) N;
INSERT INTO DOC_STATUS_MSTR VALUES (0, 'WORK-IN-PROGRESS'), (1, 'APPROVED'), (2, 'RELEASED'), (3, 'OBSOLETED');
INSERT INTO DOC_SIZE_MSTR VALUES ('A4', 'A4'), ('A3', 'A3'), ('A1', 'A1');
-- genealogy: a part classification root and the product structure (BOM) categories
INSERT INTO GENEALOGY (GENO_KEY, PARENT_GENO_KEY, OBJECT, LEVEL_CODE, LEVEL_NUMBER, GENEALOGY_STRING) VALUES
    (1, NULL, 2, 'PARTS', 0, 'PARTS'),
    (2, 1, 2, 'GENERAL', 1, 'PARTS\GENERAL'),
    (10, NULL, 7, 'Product Structure', 0, 'Product Structure'),
    (11, 10, 7, 'Standard BOM', 1, 'Product Structure\Standard BOM'),
    (12, 10, 7, 'Material BOM', 1, 'Product Structure\Material BOM');
INSERT INTO LEVEL_MASTER VALUES (2, 0, 'CLASS'), (2, 1, 'GROUP'), (8, 0, 'CATEGORY'), (8, 1, 'TYPE');
INSERT INTO DP_LEVEL_BOM VALUES (10, 10, 10), (11, 10, 10), (12, 10, 10);
UPDATE USER_MSTR SET PRT_GENO_KEY = 2 WHERE LOGIN_NAME = 'ADMIN';
INSERT INTO MESSAGE_SETTING VALUES ('ADMIN', 0, 0);
INSERT INTO WF_TEAM_MST VALUES (1, 'DEFAULT TEAM', 1, 1);
INSERT INTO WF_STAGE_DET VALUES (1, 1, 'REVIEW'), (1, 2, 'APPROVE');
INSERT INTO WF_TEAM_STAGE_DET VALUES (1, 1, 1, 0), (1, 2, 1, 0);
