-- Tables and columns the stand-ins of the product's other modules (stubs/Platform: CBom, workflow, documents, custom
-- properties, mail ...) need beyond db/schema.sql. Loaded by db/setup.sh after schema.sql.

-- ---------------------------------------------------------------------------------------------
-- BOM logic (WBizLogics.CBom)
-- ---------------------------------------------------------------------------------------------
-- the genealogy node of each BOM category (CEnum.BOMCategory value = BOM_HDR.BOM_CATEGORY_ID)
CREATE TABLE BOM_CATEGORY_MASTER (
    BOM_CATEGORY_ID integer PRIMARY KEY,
    BOM_CATEGORY    varchar(100) NOT NULL,
    GENO_KEY        integer NOT NULL
);
INSERT INTO BOM_CATEGORY_MASTER VALUES (0, 'Standard BOM', 11), (1, 'Material BOM', 12), (2, 'Model BOM', 10), (3, 'Costing BOM', 10),
    (4, 'Configurable BOM', 10), (5, 'Project template', 10), (6, 'Book', 10), (7, 'Mask', 10), (8, 'Work in progress', 10),
    (9, 'Archive', 10), (10, 'BOM list', 10), (11, 'Single level', 10), (99, 'All', 10);

-- module settings (one row)
CREATE TABLE BOM_CONTROL_SETTING (
    COMP_BOM_CHILD_BOM_REL      integer NOT NULL DEFAULT 0,
    ALLOW_PART_NO_DUPLICATE_BOM integer NOT NULL DEFAULT 0
);
INSERT INTO BOM_CONTROL_SETTING VALUES (0, 0);

-- status changes (complete, release, revoke, revise)
CREATE TABLE BOM_STATUS_HISTORY (
    BOM_ID     integer NOT NULL,
    ACTION     varchar(50),
    OLD_STATUS integer,
    NEW_STATUS integer,
    COMMENTS   varchar(2000),
    CHANGED_BY varchar(100),
    CHANGED_ON timestamp
);

-- the items of a revision when the BOM is revised (read by CBom.GetOldBOM)
CREATE TABLE BOM_DTL_REV (LIKE BOM_DTL);
ALTER TABLE BOM_DTL_REV ADD COLUMN INT_REV_NO integer NOT NULL DEFAULT 0;

-- change notes of item edits
CREATE TABLE BOM_ITEM_CHANGES (
    ITEM_ID    integer NOT NULL,
    CHANGES    varchar(4000),
    CHANGED_BY varchar(100),
    CHANGED_ON timestamp
);

CREATE TABLE BOM_SUBSTITUTE_PARTS (
    ITEM_ID     integer NOT NULL,
    BOM_ID      integer,
    SUB_PART_ID integer NOT NULL,
    PRIORITY    integer,
    REMARKS     varchar(500)
);

CREATE TABLE BOM_ITEM_VENDORS (
    ITEM_ID   integer NOT NULL,
    SOURCE_ID integer NOT NULL
);

-- accessories offered when a part is added as an item
CREATE TABLE PART_ACCESSORIES (
    PART_ID     integer NOT NULL,
    ACC_PART_ID integer NOT NULL,
    QTY         numeric(18,6) NOT NULL DEFAULT 1
);

-- unit conversions of a part
CREATE TABLE PART_UOM_CONVERSION (
    CON_ID      integer PRIMARY KEY,
    PART_ID     integer NOT NULL,
    CON_UOM     varchar(20) NOT NULL,
    CON_FACT    numeric(18,6) NOT NULL DEFAULT 1,
    CON_TYPE    integer NOT NULL DEFAULT 0,
    CON_FORMULA varchar(500)
);

-- vendors approved for a part
CREATE TABLE PART_VENDORS (
    PART_ID     integer NOT NULL,
    SOURCE_ID   integer NOT NULL,
    PLANT_ID    integer,
    IS_APPROVED integer NOT NULL DEFAULT 1
);

-- tasks of the work breakdown linked to objects
CREATE TABLE WBS_TASK_LINK (
    TASK_ID     integer NOT NULL,
    OBJECT_TYPE varchar(20) NOT NULL,
    OBJECT_ID   integer NOT NULL,
    UPDATED_ON  timestamp
);

ALTER TABLE SUB_ITEM_SERIES_MASTER ADD COLUMN IF NOT EXISTS INTERNAL_SERIES_ID integer;

-- ---------------------------------------------------------------------------------------------
-- Rights (WSecurity): administrators
-- ---------------------------------------------------------------------------------------------
ALTER TABLE USER_MSTR ADD COLUMN IF NOT EXISTS IS_ADMIN integer NOT NULL DEFAULT 0;
UPDATE USER_MSTR SET IS_ADMIN = 1 WHERE LOGIN_NAME = 'ADMIN';

-- ---------------------------------------------------------------------------------------------
-- Workflow: runs, their stages and users (OBJECT_TYPE as the callers name it: 'DOC', 'PART', 'BOM', 'TSK')
-- ---------------------------------------------------------------------------------------------
ALTER TABLE WF_TEAM_STAGE_DET ADD COLUMN IF NOT EXISTS STAGE_SEQ integer;
CREATE TABLE WF_TEAM_STAGE_USERS (
    WF_TEAM_ID integer NOT NULL,
    STAGE_ID   integer NOT NULL,
    LOGIN_NAME varchar(100) NOT NULL
);
INSERT INTO WF_TEAM_STAGE_USERS SELECT WF_TEAM_ID, STAGE_ID, 'ADMIN' FROM WF_TEAM_STAGE_DET;
INSERT INTO WF_TEAM_MST (WF_TEAM_ID, WF_TEAM_NAME, WF_ID, STATUS)
    SELECT 1, 'AD HOC', NULL, 1 WHERE NOT EXISTS (SELECT 1 FROM WF_TEAM_MST WHERE WF_TEAM_ID = 1);
ALTER TABLE WF_RUN ADD COLUMN IF NOT EXISTS CURRENT_STAGE_ID integer;
ALTER TABLE WF_RUN ADD COLUMN IF NOT EXISTS STATUS integer NOT NULL DEFAULT 0;
ALTER TABLE WF_RUN ADD COLUMN IF NOT EXISTS PURPOSE integer NOT NULL DEFAULT 0;
ALTER TABLE WF_RUN ADD COLUMN IF NOT EXISTS IS_GUIDED integer NOT NULL DEFAULT 1;
ALTER TABLE WF_RUN ADD COLUMN IF NOT EXISTS ROUTE_MSG varchar(2000);
ALTER TABLE WF_RUN ADD COLUMN IF NOT EXISTS MAIL_REQUIRED integer NOT NULL DEFAULT 0;
ALTER TABLE WF_RUN ADD COLUMN IF NOT EXISTS REMARKS varchar(2000);
ALTER TABLE WF_RUN ADD COLUMN IF NOT EXISTS STARTED_BY varchar(100);
ALTER TABLE WF_RUN ADD COLUMN IF NOT EXISTS STARTED_ON timestamp;
ALTER TABLE WF_RUN ADD COLUMN IF NOT EXISTS FINISHED_ON timestamp;
ALTER TABLE WF_RUN_STAGE_RES_LIST_PRES ADD COLUMN IF NOT EXISTS STAGE_ID integer;
ALTER TABLE WF_RUN_STAGE_RES_LIST_PRES ADD COLUMN IF NOT EXISTS STAGE_SEQ integer;
ALTER TABLE WF_RUN_STAGE_RES_LIST_PRES ADD COLUMN IF NOT EXISTS STATUS integer NOT NULL DEFAULT 0;

-- ---------------------------------------------------------------------------------------------
-- Documents and files (Document / Utilities): vault files, check-out, requests to outside applications
-- ---------------------------------------------------------------------------------------------
ALTER TABLE DOC_INFO ADD COLUMN IF NOT EXISTS GENO_KEY integer;
ALTER TABLE DOC_INFO ADD COLUMN IF NOT EXISTS CHECKED_OUT_BY varchar(100);
ALTER TABLE DOC_INFO ADD COLUMN IF NOT EXISTS CHECKED_OUT_ON timestamp;
ALTER TABLE DOC_INFO ADD COLUMN IF NOT EXISTS CHECKOUT_PATH varchar(1000);
ALTER TABLE DOC_INFO ADD COLUMN IF NOT EXISTS CREATED_BY varchar(100);
ALTER TABLE DOC_INFO ADD COLUMN IF NOT EXISTS CREATED_ON timestamp;
ALTER TABLE DOC_INFO ADD COLUMN IF NOT EXISTS LAST_EDITED_BY varchar(100);
ALTER TABLE DOC_INFO ADD COLUMN IF NOT EXISTS LAST_EDITED_ON timestamp;

-- viewer, printer, scanner and open-with requests (the outside applications are not part of this program)
CREATE TABLE APP_REQUESTS (
    REQUEST_ID   integer PRIMARY KEY,
    REQUEST_TYPE varchar(20) NOT NULL,
    IDOC_ID      integer,
    REVISION_NO  integer,
    FILE_ID      integer,
    FILE_PATH    varchar(1000),
    PARAMS       varchar(2000),
    STATUS       integer NOT NULL DEFAULT 0,
    REQUESTED_BY varchar(100),
    REQUESTED_ON timestamp
);

-- documents sent in a transmittal
CREATE TABLE DOC_TRANSMITTAL_LINK (
    TRANSMITTAL_ID integer NOT NULL,
    IDOC_ID        integer NOT NULL
);

-- actions blocked on an object by an extended object (ACTION '*' blocks every action)
CREATE TABLE OBJECT_LOCKS (
    OBJECT_TYPE integer NOT NULL,
    OBJECT_ID   integer NOT NULL,
    ACTION      varchar(50) NOT NULL DEFAULT '*',
    REASON      varchar(500),
    LOCKED_BY   varchar(100)
);

-- files attached to documents
CREATE TABLE DOC_ATTACHMENTS (
    IDOC_ID     integer NOT NULL,
    FILE_ID     integer NOT NULL,
    ATTACHED_BY varchar(100),
    ATTACHED_ON timestamp
);

-- ---------------------------------------------------------------------------------------------
-- Parts (PartMaster / Utilities.PartTools), personal folders
-- ---------------------------------------------------------------------------------------------
CREATE TABLE PART_STATUS_HISTORY (
    PART_ID    integer NOT NULL,
    OLD_STATUS integer,
    NEW_STATUS integer,
    COMMENTS   varchar(2000),
    CHANGED_BY varchar(100),
    CHANGED_ON timestamp
);
ALTER TABLE PERSONAL_FOLDER ADD COLUMN IF NOT EXISTS PARENT_FOLDER_ID integer;

-- defaults for new parts of a genealogy node (the nearest node up the tree applies)
CREATE TABLE PART_DEFAULT_PROPERTIES (
    GENO_KEY            integer PRIMARY KEY,
    PART_NUM_TMPL_ID    integer,
    CAN_CHANGE_NUM_LOGIC integer NOT NULL DEFAULT 0,
    PART_DESC           varchar(500),
    UOM_CODE            varchar(20),
    REV_SERIES_ID       integer,
    PART_TYPE_ID        integer,
    IS_DESIGN_DRIVEN    integer NOT NULL DEFAULT 0,
    IS_CONFIGURABLE     integer NOT NULL DEFAULT 0,
    IS_ASSEMBLY         integer NOT NULL DEFAULT 0,
    IS_ASSEMBLY_DRIVEN  integer NOT NULL DEFAULT 0,
    IS_APPROVAL_REQD    integer NOT NULL DEFAULT 0
);

-- number templates (NumberGenerator): PREFIX, {FIELD} tokens from the caller's parameters, then the serial
CREATE TABLE NUMBER_TEMPLATE (
    TEMPLATE_ID    integer PRIMARY KEY,
    TEMPLATE_NAME  varchar(200),
    PATTERN        varchar(200) NOT NULL,
    NO_OF_DIGITS   integer NOT NULL DEFAULT 5,
    NEXT_SERIAL_NO integer NOT NULL DEFAULT 1
);
INSERT INTO NUMBER_TEMPLATE VALUES (1, 'Part number', 'P-{CLASS}-', 5, 1);

-- ---------------------------------------------------------------------------------------------
-- Search: searched words, saved searches, import templates
-- ---------------------------------------------------------------------------------------------
CREATE TABLE SEARCH_HISTORY (
    MODULE_ID   integer NOT NULL,
    LOGIN_NAME  varchar(100) NOT NULL,
    SEARCH_TEXT varchar(500) NOT NULL,
    SEARCHED_ON timestamp
);
CREATE TABLE SAVED_SEARCH_HDR (
    SEARCH_ID    integer PRIMARY KEY,
    SEARCH_NAME  varchar(200) NOT NULL,
    SEARCH_TYPE  integer NOT NULL,
    LOGIN_NAME   varchar(100),
    IS_PUBLIC    integer NOT NULL DEFAULT 0,
    VIEW_FILE_ID integer,
    CREATED_ON   timestamp
);
CREATE TABLE SAVED_SEARCH_BASIC (
    SEARCH_ID     integer NOT NULL,
    CONTROL_NAME  varchar(200),
    CONTROL_VALUE varchar(2000)
);
CREATE TABLE SAVED_SEARCH_CUSTOM (
    SEARCH_ID  integer NOT NULL,
    CHAR_ID    varchar(50),
    CLASS_ID   varchar(50),
    CHAR_VALUE varchar(2000),
    CHAR_NAME  varchar(200)
);
CREATE TABLE IMPORT_TEMPLATES (
    TEMPLATE_ID integer PRIMARY KEY,
    FILE_ID     integer NOT NULL
);

-- ---------------------------------------------------------------------------------------------
-- Custom properties: values per object, picked list values
-- ---------------------------------------------------------------------------------------------
CREATE TABLE CUSTOM_CHAR_VALUES (
    OBJECT_TYPE   integer NOT NULL,
    OBJECT_ID     integer NOT NULL,
    OBJECT_REV_NO integer NOT NULL DEFAULT 0,
    CHAR_ID       integer NOT NULL,
    CLASS_ID      integer,
    CHAR_VALUE    varchar(2000)
);
CREATE TABLE CUSTOM_OBJECT_LOV (
    OBJECT_TYPE   integer NOT NULL,
    OBJECT_ID     integer NOT NULL,
    OBJECT_REV_NO integer NOT NULL DEFAULT 0,
    CHAR_ID       integer NOT NULL,
    LOV_ID        integer NOT NULL
);

-- ---------------------------------------------------------------------------------------------
-- Mail outbox (CUtilities_Mail), plant attributes (cPlant), shapes, item vendors
-- ---------------------------------------------------------------------------------------------
CREATE TABLE MAIL_OUTBOX (
    MAIL_ID     integer PRIMARY KEY,
    MAIL_TYPE   integer,
    FROM_LOGIN  varchar(100),
    TO_LOGIN    varchar(100),
    TO_ADDRESS  varchar(200) NOT NULL,
    SUBJECT     varchar(500),
    BODY        varchar(4000),
    OBJECT_TYPE varchar(20),
    OBJECT_ID   integer,
    STATUS      integer NOT NULL DEFAULT 0,
    QUEUED_ON   timestamp,
    SENT_ON     timestamp
);
CREATE TABLE PLANT_ATTRIBUTES (
    ATTRIBUTE_ID   integer PRIMARY KEY,
    ATTRIBUTE_NAME varchar(200) NOT NULL,
    DEFAULT_VALUE  varchar(500)
);
INSERT INTO PLANT_ATTRIBUTES VALUES (1, 'PROCUREMENT TYPE', 'MAKE'), (2, 'LEAD TIME DAYS', '0');
CREATE TABLE PLANT_OBJECT_ATTRIBUTES (
    OBJECT_TYPE     integer NOT NULL,
    OBJECT_ID       integer NOT NULL,
    PLANT_ID        integer NOT NULL,
    ATTRIBUTE_ID    integer NOT NULL,
    ATTRIBUTE_VALUE varchar(500)
);
ALTER TABLE SHAPE_MASTER ADD COLUMN IF NOT EXISTS DIMENSION1 varchar(100), ADD COLUMN IF NOT EXISTS DIMENSION2 varchar(100),
    ADD COLUMN IF NOT EXISTS DIMENSION3 varchar(100), ADD COLUMN IF NOT EXISTS DIMENSION4 varchar(100), ADD COLUMN IF NOT EXISTS DIMENSION5 varchar(100),
    ADD COLUMN IF NOT EXISTS DIMENSION6 varchar(100), ADD COLUMN IF NOT EXISTS DIMENSION7 varchar(100), ADD COLUMN IF NOT EXISTS DIMENSION8 varchar(100),
    ADD COLUMN IF NOT EXISTS DIMENSION9 varchar(100);
ALTER TABLE BOM_ITEM_VENDORS ADD COLUMN PRIORITY integer, ADD COLUMN VENDOR_REMARKS varchar(500);
ALTER TABLE PART_VENDORS ADD COLUMN PRIORITY integer, ADD COLUMN VENDOR_REMARKS varchar(500);

-- genealogy root of BOM items (LevelTools.GetObjectGenokey(Objects.Item))
INSERT INTO GENEALOGY (GENO_KEY, PARENT_GENO_KEY, OBJECT, LEVEL_CODE, LEVEL_NUMBER, GENEALOGY_STRING)
    SELECT 20, NULL, 10, 'ITEMS', 0, 'ITEMS' WHERE NOT EXISTS (SELECT 1 FROM GENEALOGY WHERE GENO_KEY = 20);

-- item columns the item screen writes that the item table lacks
ALTER TABLE BOM_DTL ADD COLUMN IF NOT EXISTS WEIGHT_UOM varchar(20), ADD COLUMN IF NOT EXISTS ITEM_QTY numeric(18,6), ADD COLUMN IF NOT EXISTS FORMULA varchar(500);
ALTER TABLE BOM_DTL_REV ADD COLUMN IF NOT EXISTS WEIGHT_UOM varchar(20), ADD COLUMN IF NOT EXISTS ITEM_QTY numeric(18,6), ADD COLUMN IF NOT EXISTS FORMULA varchar(500);
