-- Schema of the access-control module (Welririx.Core.AccessControl) for PostgreSQL 15.
--
-- Tables and columns follow the components' static GetSchemaTable definitions:
--   type "V" = varchar(Length), "I" = integer, "T" = timestamp;
--   default "GETDATE()" = now(); an empty default = no default.
-- Identifiers are unquoted, so the code's mixed-case SQL (Core_AccessControl.rolerights,
-- CORE_ACCESSCONTROL.ROLERIGHTS, ...) resolves to the same lower-case names.
-- The relations the components declare (their CRelations) are foreign keys; where the module deletes a
-- parent row and leaves its dependants to the database, they cascade. No check constraints.
-- Names that the module compares or caches upper-cased take the case-blind collation nocase.
-- Key columns with a RefTable ("ZEQ_...") take their next value from the sequence of that name.
-- Tables with HasNullRec = true hold their null record, key 1.
-- The script can be run again on a database that already has the schema.

CREATE SCHEMA IF NOT EXISTS core_accesscontrol;
CREATE SCHEMA IF NOT EXISTS core;
CREATE SCHEMA IF NOT EXISTS resources;

-- Case-blind comparison (ICU, nondeterministic): = and UNIQUE ignore case, as the module's UPPER(...) SQL does.
CREATE COLLATION IF NOT EXISTS core_accesscontrol.nocase
    (provider = icu, locale = 'und-u-ks-level2', deterministic = false);

---------------------------------------------------------------------------------------------
-- core_accesscontrol
---------------------------------------------------------------------------------------------

-- Users (AccessUserBase). HasNullRec.
CREATE TABLE IF NOT EXISTS core_accesscontrol.ZACCUSR (
    USRKEY          integer      PRIMARY KEY,       -- RefTable ZEQ_ZACCUSR
    USRNAME         varchar(20)  COLLATE core_accesscontrol.nocase UNIQUE, -- Key "UNIQUE" in the schema table
    NTUSRNAME       varchar(50)  COLLATE core_accesscontrol.nocase,
    AUTHCODE        varchar(50),
    DATAGRP         varchar(10),
    EMPID           varchar(12)  DEFAULT ' ',       -- ' ' = no employee (Resources.EMPLOYEE)
    EXPDAYS         integer,
    ISREPORTAUTHOR  varchar(1)   DEFAULT 'N',
    LOGINATTEMPTS   integer,
    PASSEXPDTTM     timestamp,
    ROLEADMIN       varchar(1)   DEFAULT 'N',
    UNIQUEPWD       varchar(1),
    ADDBY           varchar(30),
    ADDDTTM         timestamp    DEFAULT now(),
    MODBY           varchar(30),
    MODDTTM         timestamp
);
CREATE SEQUENCE IF NOT EXISTS core_accesscontrol.zeq_zaccusr START 2;

-- User logs (UserLogBase), one per password/authorisation change. HasNullRec.
CREATE TABLE IF NOT EXISTS core_accesscontrol.ZUSRLOG (
    USERLOGKEY      integer      PRIMARY KEY,       -- RefTable ZEQ_ZUSRLOG
    USRKEY          integer      DEFAULT 1,         -- ZACCUSR.USRKEY
    AUTHCODE        varchar(50),
    USGDTTM         timestamp,
    ADDBY           varchar(30),
    ADDDTTM         timestamp    DEFAULT now(),
    MODBY           varchar(30),
    MODDTTM         timestamp
);
CREATE SEQUENCE IF NOT EXISTS core_accesscontrol.zeq_zusrlog START 2;

-- Access groups (AccessGroupBase), a tree through PARENTKEY under the root group 999. HasNullRec.
CREATE TABLE IF NOT EXISTS core_accesscontrol.ACCESSGROUPS (
    GROUPKEY        integer      PRIMARY KEY,       -- RefTable ZEQ_ACCESSGROUPS
    GROUPNAME       varchar(70)  COLLATE core_accesscontrol.nocase,
    PARENTKEY       integer      DEFAULT 1,         -- ACCESSGROUPS.GROUPKEY
    DISPLAY         varchar(1)   DEFAULT 'Y',
    HIVERSION       varchar(10),
    LOVERSION       varchar(10),
    ISVIRTUAL       varchar(1),
    SOURCEGRPKEY    integer      DEFAULT 1,         -- template group a clone came from
    SYSTEMLICENSE   varchar(500),
    ADDBY           varchar(30),
    ADDDTTM         timestamp    DEFAULT now(),
    MODBY           varchar(30),
    MODDTTM         timestamp
);
-- Keys up to 999 are reserved (999 = root); real groups start at 1000.
CREATE SEQUENCE IF NOT EXISTS core_accesscontrol.zeq_accessgroups START 1000;

-- Access items (AccessItemBase). HasNullRec. Ids at or above 1 000 000 are agency ids.
CREATE TABLE IF NOT EXISTS core_accesscontrol.ACCESSITEMS (
    ACCESSID        integer      PRIMARY KEY,       -- RefTable ZEQ_ACCESSITEMS
    ACCESSNAME      varchar(100) COLLATE core_accesscontrol.nocase,
    ACCESSGROUPKEY  integer      DEFAULT 1,         -- ACCESSGROUPS.GROUPKEY
    GROUPPERMISSION varchar(1)   DEFAULT 'N',
    HIVERSION       varchar(10),
    LOVERSION       varchar(10),
    SOURCEID        integer,
    ADDBY           varchar(30),
    ADDDTTM         timestamp    DEFAULT now(),
    MODBY           varchar(30),
    MODDTTM         timestamp
);
CREATE SEQUENCE IF NOT EXISTS core_accesscontrol.zeq_accessitems START 2;

-- Roles (AccessRoleBase). HasNullRec.
CREATE TABLE IF NOT EXISTS core_accesscontrol.ACCESSROLES (
    ROLEKEY         integer      PRIMARY KEY,       -- RefTable ZEQ_ACCESSROLES
    ROLENAME        varchar(20),
    ROLEDESC        varchar(300),
    ADDBY           varchar(30),
    ADDDTTM         timestamp    DEFAULT now(),
    MODBY           varchar(30),
    MODDTTM         timestamp
);
CREATE SEQUENCE IF NOT EXISTS core_accesscontrol.zeq_accessroles START 2;

-- Rights of a role: one row per access item granted (RoleRightBase).
CREATE TABLE IF NOT EXISTS core_accesscontrol.ROLERIGHTS (
    ACCESSID        integer,                        -- ACCESSITEMS.ACCESSID
    ROLEKEY         integer,                        -- ACCESSROLES.ROLEKEY
    ADDBY           varchar(30),
    ADDDTTM         timestamp    DEFAULT now(),
    MODBY           varchar(30),
    MODDTTM         timestamp,
    PRIMARY KEY (ACCESSID, ROLEKEY)
);

-- Users of a role (RoleUserBase).
CREATE TABLE IF NOT EXISTS core_accesscontrol.ROLEUSERS (
    ROLEKEY         integer,                        -- ACCESSROLES.ROLEKEY
    USRKEY          integer,                        -- ZACCUSR.USRKEY
    ADDBY           varchar(30),
    ADDDTTM         timestamp    DEFAULT now(),
    MODBY           varchar(30),
    MODDTTM         timestamp,
    PRIMARY KEY (ROLEKEY, USRKEY)
);

-- Sub-roles: ROLEKEY is a sub-role of the role PARENT (SubRoleBase).
CREATE TABLE IF NOT EXISTS core_accesscontrol.SUBROLES (
    ROLEKEY         integer,                        -- ACCESSROLES.ROLEKEY
    PARENT          integer,                        -- ACCESSROLES.ROLEKEY
    ADDBY           varchar(30),
    ADDDTTM         timestamp    DEFAULT now(),
    MODBY           varchar(30),
    MODDTTM         timestamp,
    PRIMARY KEY (ROLEKEY, PARENT)
);

-- Null records (key 1) and the root group 999.
INSERT INTO core_accesscontrol.ZACCUSR (USRKEY, USRNAME) VALUES (1, NULL)
    ON CONFLICT DO NOTHING;
INSERT INTO core_accesscontrol.ZUSRLOG (USERLOGKEY, USRKEY) VALUES (1, 1)
    ON CONFLICT DO NOTHING;
INSERT INTO core_accesscontrol.ACCESSGROUPS (GROUPKEY, GROUPNAME, PARENTKEY) VALUES (1, ' ', 1)
    ON CONFLICT DO NOTHING;
INSERT INTO core_accesscontrol.ACCESSGROUPS (GROUPKEY, GROUPNAME, PARENTKEY, DISPLAY) VALUES (999, 'ROOT', 1, 'Y')
    ON CONFLICT DO NOTHING;
INSERT INTO core_accesscontrol.ACCESSITEMS (ACCESSID, ACCESSGROUPKEY) VALUES (1, 1)
    ON CONFLICT DO NOTHING;
INSERT INTO core_accesscontrol.ACCESSROLES (ROLEKEY) VALUES (1)
    ON CONFLICT DO NOTHING;

-- Access items whose rights differ between two roles (AccessRole.GetRoleDifferences).
-- One row per access item (ACCESSID > 1; with a non-empty targetversion only items with
-- LOVERSION IS NULL OR LOVERSION <= targetversion) that one role has and the other lacks:
--   AccessId, AccessName,
--   ParentGroupPath       group names from below the root 999 down to the item's group, joined with '/'
--                         ('' for an item of the root, or of a group not under the root),
--   ParentGroupPathOrder  the same path upper-cased, the sort key,
--   Permission            'Role1' / 'Role2' (the role that has the item; 'Both' / 'None' never differ),
--   InRole1, InRole2      'Y' when the role has a ROLERIGHTS row for the item, else 'N'.
-- Rows come ordered by ParentGroupPathOrder, AccessName. Call: SELECT * FROM core_accesscontrol.GetRolePermDiffPath(k1, k2, v).
CREATE OR REPLACE FUNCTION core_accesscontrol.GetRolePermDiffPath(
    rolekey1 integer, rolekey2 integer, targetversion varchar)
RETURNS TABLE (
    AccessId integer, AccessName varchar, ParentGroupPath varchar, ParentGroupPathOrder varchar,
    Permission varchar, InRole1 varchar, InRole2 varchar)
LANGUAGE sql STABLE
AS $$
    WITH RECURSIVE grouppath (groupkey, path) AS (
        -- the root itself has the empty path
        SELECT g.groupkey, CAST('' AS varchar) COLLATE core_accesscontrol.nocase
          FROM core_accesscontrol.accessgroups g
         WHERE g.groupkey = 999
        UNION ALL
        -- each child adds its name to its parent's path
        SELECT c.groupkey,
               CAST(CASE WHEN p.path = '' THEN c.groupname ELSE p.path || '/' || c.groupname END AS varchar)
          FROM core_accesscontrol.accessgroups c
          JOIN grouppath p ON c.parentkey = p.groupkey
         WHERE c.groupkey NOT IN (1, 999)
    ),
    items AS (
        SELECT i.accessid, i.accessname, COALESCE(gp.path, '') AS path,
               CASE WHEN EXISTS (SELECT 1 FROM core_accesscontrol.rolerights r
                                  WHERE r.accessid = i.accessid AND r.rolekey = rolekey1)
                    THEN 'Y' ELSE 'N' END AS inrole1,
               CASE WHEN EXISTS (SELECT 1 FROM core_accesscontrol.rolerights r
                                  WHERE r.accessid = i.accessid AND r.rolekey = rolekey2)
                    THEN 'Y' ELSE 'N' END AS inrole2
          FROM core_accesscontrol.accessitems i
          LEFT JOIN grouppath gp ON gp.groupkey = i.accessgroupkey
         WHERE i.accessid > 1
           AND (COALESCE(targetversion, '') = '' OR i.loversion IS NULL OR i.loversion <= targetversion)
    )
    SELECT accessid,
           CAST(accessname AS varchar),
           CAST(path AS varchar),
           CAST(upper(path) AS varchar) AS pathorder,
           CAST(CASE WHEN inrole1 = 'Y' AND inrole2 = 'Y' THEN 'Both'
                     WHEN inrole1 = 'Y' THEN 'Role1'
                     WHEN inrole2 = 'Y' THEN 'Role2'
                     ELSE 'None' END AS varchar),
           CAST(inrole1 AS varchar),
           CAST(inrole2 AS varchar)
      FROM items
     WHERE inrole1 <> inrole2
     ORDER BY pathorder, accessname
$$;

---------------------------------------------------------------------------------------------
-- core
---------------------------------------------------------------------------------------------

-- Sessions of logged-in users (AccessUser: CORE.SYSUSERLOG).
CREATE TABLE IF NOT EXISTS core.SYSUSERLOG (
    LOGKEY          integer      PRIMARY KEY,
    USRNAME         varchar(20)  COLLATE core_accesscontrol.nocase,
    WINDOWSNAME     varchar(50)  COLLATE core_accesscontrol.nocase,
    SESSIONID       varchar(100) COLLATE core_accesscontrol.nocase,
    VALIDSESSION    varchar(1)   DEFAULT 'N',
    ADDDTTM         timestamp    DEFAULT now()
);
CREATE SEQUENCE IF NOT EXISTS core.zeq_sysuserlog START 1;

-- Login/logout audit (UserAuditing).
CREATE TABLE IF NOT EXISTS core.USERAUDIT (
    AUDITKEY        integer      PRIMARY KEY,
    AUDITTYPE       varchar(10),
    USRNAME         varchar(20),
    SESSIONID       varchar(100),
    AUDITDTTM       timestamp    DEFAULT now()
);
CREATE SEQUENCE IF NOT EXISTS core.zeq_useraudit START 1;

---------------------------------------------------------------------------------------------
-- resources: employee -> contact -> identity (names shown for role users)
---------------------------------------------------------------------------------------------

CREATE TABLE IF NOT EXISTS resources.EMPLOYEE (
    EMPID           varchar(12)  PRIMARY KEY,
    HIREDATE        timestamp,
    EXPDATE         timestamp,
    CONTACTKEY      integer                         -- CONTACT.CONTACTKEY
);

CREATE TABLE IF NOT EXISTS resources.CONTACT (
    CONTACTKEY      integer      PRIMARY KEY,
    IDENTITYKEY     integer                         -- IDENTITY.IDENTITYKEY
);

CREATE TABLE IF NOT EXISTS resources.IDENTITY (
    IDENTITYKEY     integer      PRIMARY KEY,
    NAMEFIRST       varchar(40),
    NAMELAST        varchar(40)
);

-- The employee a user without one points to: EMPID ' ' (AccessUser.Employee).
INSERT INTO resources.EMPLOYEE (EMPID) VALUES (' ')
    ON CONFLICT DO NOTHING;

---------------------------------------------------------------------------------------------
-- Foreign keys: the components' CRelations, added once the null records exist.
-- A group's items, an item's and a role's rights, a role's users and sub-roles, a user's role users and logs
-- go with their parent row; a group's sub-groups (AccessGroup.Delete removes them first) and a user's
-- employee stay plain.
---------------------------------------------------------------------------------------------

ALTER TABLE core_accesscontrol.ACCESSGROUPS DROP CONSTRAINT IF EXISTS FK_ACCESSGROUPS_1,
    ADD CONSTRAINT FK_ACCESSGROUPS_1 FOREIGN KEY (PARENTKEY) REFERENCES core_accesscontrol.ACCESSGROUPS (GROUPKEY);
ALTER TABLE core_accesscontrol.ACCESSITEMS DROP CONSTRAINT IF EXISTS FK_ACCESSITEMS_1,
    ADD CONSTRAINT FK_ACCESSITEMS_1 FOREIGN KEY (ACCESSGROUPKEY) REFERENCES core_accesscontrol.ACCESSGROUPS (GROUPKEY)
    ON DELETE CASCADE;
ALTER TABLE core_accesscontrol.ROLERIGHTS DROP CONSTRAINT IF EXISTS FK_ROLERIGHTS_2,
    ADD CONSTRAINT FK_ROLERIGHTS_2 FOREIGN KEY (ACCESSID) REFERENCES core_accesscontrol.ACCESSITEMS (ACCESSID)
    ON DELETE CASCADE;
ALTER TABLE core_accesscontrol.ROLERIGHTS DROP CONSTRAINT IF EXISTS FK_ROLERIGHTS,
    ADD CONSTRAINT FK_ROLERIGHTS FOREIGN KEY (ROLEKEY) REFERENCES core_accesscontrol.ACCESSROLES (ROLEKEY)
    ON DELETE CASCADE;
ALTER TABLE core_accesscontrol.ROLEUSERS DROP CONSTRAINT IF EXISTS FK_ROLEUSERS_1,
    ADD CONSTRAINT FK_ROLEUSERS_1 FOREIGN KEY (ROLEKEY) REFERENCES core_accesscontrol.ACCESSROLES (ROLEKEY)
    ON DELETE CASCADE;
ALTER TABLE core_accesscontrol.ROLEUSERS DROP CONSTRAINT IF EXISTS FK_ZROLEUSR_2,
    ADD CONSTRAINT FK_ZROLEUSR_2 FOREIGN KEY (USRKEY) REFERENCES core_accesscontrol.ZACCUSR (USRKEY)
    ON DELETE CASCADE;
ALTER TABLE core_accesscontrol.SUBROLES DROP CONSTRAINT IF EXISTS FK_SUBROLES_1,
    ADD CONSTRAINT FK_SUBROLES_1 FOREIGN KEY (ROLEKEY) REFERENCES core_accesscontrol.ACCESSROLES (ROLEKEY)
    ON DELETE CASCADE;
ALTER TABLE core_accesscontrol.SUBROLES DROP CONSTRAINT IF EXISTS FK_SUBROLES_2,
    ADD CONSTRAINT FK_SUBROLES_2 FOREIGN KEY (PARENT) REFERENCES core_accesscontrol.ACCESSROLES (ROLEKEY)
    ON DELETE CASCADE;
ALTER TABLE core_accesscontrol.ZUSRLOG DROP CONSTRAINT IF EXISTS FK_ZUSRLOG_USRKEY,
    ADD CONSTRAINT FK_ZUSRLOG_USRKEY FOREIGN KEY (USRKEY) REFERENCES core_accesscontrol.ZACCUSR (USRKEY)
    ON DELETE CASCADE;
ALTER TABLE core_accesscontrol.ZACCUSR DROP CONSTRAINT IF EXISTS FK_ZACCUSR_EMPID,
    ADD CONSTRAINT FK_ZACCUSR_EMPID FOREIGN KEY (EMPID) REFERENCES resources.EMPLOYEE (EMPID);
