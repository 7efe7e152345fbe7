-- Talrilix.Braderio.Bilu.Bll (bilu business layer): ask templates, cases, persons, goods, cause tree, department,
-- bilu records and their links, and the code tables DataCache.InitCache loads.
-- Applied after 10_frame.sql and 20_report.sql; IF NOT EXISTS so a table another file already
-- made is kept. scbz columns default to '0' (inserts leave them out, lists filter scbz='0').

CREATE TABLE IF NOT EXISTS T_BLMB_TEMPLATE (
    mbbh TEXT PRIMARY KEY, mbmc TEXT, nr TEXT, ly TEXT, tgz TEXT, zhgxsj TEXT,
    jgdw TEXT, ajlx TEXT, bllx TEXT, whdx TEXT, ay TEXT, sffx TEXT, sfsc TEXT, shbz TEXT
);
CREATE TABLE IF NOT EXISTS T_BLMB_QUESTION (
    xwbh TEXT PRIMARY KEY, mbbh TEXT, sx INTEGER, nr TEXT, zhgxsj TEXT
);
CREATE TABLE IF NOT EXISTS T_BLMB_ANSWER (
    hdbh TEXT PRIMARY KEY, xwbh TEXT, mbbh TEXT, sx INTEGER, nr TEXT, zhgxsj TEXT, sfmr TEXT
);
CREATE TABLE IF NOT EXISTS T_BLMB_HEAD (
    id TEXT PRIMARY KEY, Bllxbh TEXT, Dxlxbh TEXT, HeadContent TEXT, DefalultTemplateContent TEXT, DefaultShow TEXT
);

CREATE TABLE IF NOT EXISTS T_Core_AJ (
    Id TEXT PRIMARY KEY, ajbh TEXT, aybh TEXT, afsj TEXT, ajmc TEXT, xsly TEXT, badwjgdm TEXT, badwmc TEXT,
    yyz TEXT, dczmc TEXT, cbr1 TEXT, cbr2 TEXT, bz TEXT, zhgxsj TEXT, Ajzl TEXT, scbz TEXT DEFAULT '0'
);
CREATE TABLE IF NOT EXISTS T_Core_RY (
    id TEXT PRIMARY KEY, rylx TEXT, rybh TEXT, zjlx TEXT, zjhm TEXT, xm TEXT, cym TEXT, ch TEXT, xb TEXT,
    csrq TEXT, nl TEXT, mz TEXT, whcd TEXT, zy TEXT, gzdw TEXT, gj TEXT, lxdh TEXT, zzmm TEXT, zzsf TEXT,
    hjd TEXT, hjdxz TEXT, xzd TEXT, xzdxz TEXT, zw TEXT, lyfs TEXT, fybz TEXT, wxhm TEXT, DLR TEXT,
    sfczgl TEXT, rdsj TEXT, dnzw TEXT, qtzw TEXT, xzzw TEXT, zj TEXT, sfzxwy TEXT, zxwyhj TEXT, sfrddb TEXT,
    rddbhj TEXT, sfddb TEXT, ddbhj TEXT, dwmc TEXT, dwztzgzzmc TEXT, dwtyshxydm TEXT, dwdz TEXT,
    dwfddbrxm TEXT, dwlxdh TEXT, dwrysf TEXT, gxbh TEXT, zhgxsj TEXT, SCBZ TEXT DEFAULT '0'
);
CREATE TABLE IF NOT EXISTS T_Core_WP (
    id TEXT PRIMARY KEY, cclx TEXT, sary TEXT, qtry TEXT, cqzh TEXT, cqmj TEXT, province TEXT, city TEXT,
    country TEXT, address TEXT, yh TEXT, zh TEXT, saje TEXT, mc TEXT, bz TEXT, zhgxsj TEXT, scbz TEXT DEFAULT '0'
);
CREATE TABLE IF NOT EXISTS T_Core_AJRY (
    id TEXT PRIMARY KEY, ajid TEXT, ryid TEXT, zhgxsj TEXT, scbz TEXT DEFAULT '0'
);
CREATE TABLE IF NOT EXISTS T_Core_RYWP (
    id TEXT PRIMARY KEY, ryid TEXT, wpid TEXT, zhgxsj TEXT, scbz TEXT DEFAULT '0'
);
CREATE TABLE IF NOT EXISTS T_Core_AJWP (
    id TEXT PRIMARY KEY, ajid TEXT, wpid TEXT, zhgxsj TEXT, scbz TEXT DEFAULT '0'
);

CREATE TABLE IF NOT EXISTS T_BL_BL (
    id TEXT PRIMARY KEY, ajid TEXT, bllx TEXT, whdd TEXT, kssj TEXT, jssj TEXT, xwcs TEXT, xwdxlx TEXT,
    dafs TEXT, symd TEXT, xwfs TEXT, tzjxfs TEXT, tzjg TEXT, yyz TEXT, blbgcs TEXT, wczt TEXT, cjr TEXT,
    cjdwmc TEXT, cjsj TEXT, xgr TEXT, xgdwmc TEXT, xgsj TEXT, jcdxmc TEXT, ddsj TEXT, wdnr TEXT,
    gzry1xm TEXT, gzry2xm TEXT, gzry3xm TEXT, gzry4xm TEXT, gzry1dw TEXT, gzry2dw TEXT, gzry3dw TEXT,
    pwd TEXT, pwdCreateUser TEXT, pwdCreateTime TEXT, xwdxBh TEXT, sfsc TEXT, sffx TEXT, Zfjs TEXT,
    xtid TEXT, yyz2 TEXT, fjh TEXT, scbz TEXT DEFAULT '0'
);
CREATE TABLE IF NOT EXISTS T_BL_RY (
    id TEXT PRIMARY KEY, blid TEXT, ryid TEXT, ryjslx TEXT, zhgxsj TEXT, scbz TEXT DEFAULT '0'
);
-- Documents: only the columns the case and person checks read; the document part extends it.
CREATE TABLE IF NOT EXISTS T_WS_Manage (
    ID TEXT PRIMARY KEY, AJID TEXT, RYID TEXT, SCBZ TEXT DEFAULT '0'
);

-- Local users (10_frame.sql): phone and the supervising/inspecting organ names that
-- LocalUserCreateBsn reads and DataCache.InitCache copies onto the department.
ALTER TABLE T_USER_INFO ADD COLUMN DH TEXT;
ALTER TABLE T_USER_INFO ADD COLUMN SupervisionDeptName TEXT;
ALTER TABLE T_USER_INFO ADD COLUMN InspectionDeptName TEXT;

-- Department of a local (offline) installation, one row (DeptInfo, LocalDeptInfoBsn).
CREATE TABLE IF NOT EXISTS t_dept_init (
    Id TEXT PRIMARY KEY, RegionName TEXT, OfficType TEXT, OfficName TEXT, OfficShortName TEXT,
    DeptName TEXT, DeptShortName TEXT, InspectionDeptName TEXT, SupervisionDeptName TEXT, DeptCode TEXT,
    HigherDeptName TEXT, HigherDeptShortName TEXT, DepartName TEXT, DepartShortName TEXT,
    ContactName TEXT, ContactPhone TEXT
);

-- Code tables (bh/mc; filled by the base table sync when online).
CREATE TABLE IF NOT EXISTS DM_AY (bh TEXT PRIMARY KEY, mc TEXT, AYLB TEXT, ZFBM TEXT);
CREATE TABLE IF NOT EXISTS DM_AYLB (dm TEXT PRIMARY KEY, mc TEXT, ph TEXT, zfbm TEXT);
CREATE TABLE IF NOT EXISTS DM_RYGX (bh TEXT PRIMARY KEY, mc TEXT);
CREATE TABLE IF NOT EXISTS DM_BLDLX (bh TEXT PRIMARY KEY, mc TEXT);
CREATE TABLE IF NOT EXISTS DM_BLLX (bh TEXT PRIMARY KEY, mc TEXT, xh INTEGER, dlx TEXT, jgdw TEXT);
CREATE TABLE IF NOT EXISTS DM_XWDXLX (bh TEXT PRIMARY KEY, mc TEXT);
CREATE TABLE IF NOT EXISTS DM_XSLY (bh TEXT PRIMARY KEY, mc TEXT);
CREATE TABLE IF NOT EXISTS DM_RYLX (bh TEXT PRIMARY KEY, mc TEXT);
CREATE TABLE IF NOT EXISTS DM_BZ_ZYLB (bh TEXT PRIMARY KEY, mc TEXT);
CREATE TABLE IF NOT EXISTS DM_BZ_ZJ (bh TEXT PRIMARY KEY, mc TEXT);
CREATE TABLE IF NOT EXISTS DM_BZ_RDDB (bh TEXT PRIMARY KEY, mc TEXT);
CREATE TABLE IF NOT EXISTS DM_BZ_ZXWY (bh TEXT PRIMARY KEY, mc TEXT);
CREATE TABLE IF NOT EXISTS DM_CCLX (bh TEXT PRIMARY KEY, mc TEXT);
CREATE TABLE IF NOT EXISTS DM_BZ_XZQH (bh TEXT PRIMARY KEY, mc TEXT);

-- Roots of the cause tree (AyTypeEnum: the key of a root row is the enum's value).
INSERT OR IGNORE INTO DM_AYLB (dm, mc, ph, zfbm) VALUES ('131000', '违纪行为', '', '');
INSERT OR IGNORE INTO DM_AYLB (dm, mc, ph, zfbm) VALUES ('132000', '职务犯罪', '', '');
INSERT OR IGNORE INTO DM_AYLB (dm, mc, ph, zfbm) VALUES ('133000', '职务违法', '', '');
-- Categories of the causes seeded in DM_AY (AYLB '01', '02').
INSERT OR IGNORE INTO DM_AYLB (dm, mc, ph, zfbm) VALUES ('01', '侵犯财产', '132000', '');
INSERT OR IGNORE INTO DM_AYLB (dm, mc, ph, zfbm) VALUES ('02', '侵犯人身权利', '132000', '');

-- Bilu categories and the bilu types under them (BiLuTemplateBsn.GetBLLX filters dlx,
-- AdapterHelper.GetBllx filters jgdw, both by the category's bh); bh is the type's BiluTypeEnum code.
INSERT OR IGNORE INTO DM_BLDLX (bh, mc) VALUES ('01', '询问讯问');
INSERT OR IGNORE INTO DM_BLDLX (bh, mc) VALUES ('02', '谈话');
INSERT OR IGNORE INTO DM_BLLX (bh, mc, xh, dlx, jgdw) VALUES ('15000100', '询问笔录', 1, '01', '01');
INSERT OR IGNORE INTO DM_BLLX (bh, mc, xh, dlx, jgdw) VALUES ('15000200', '讯问笔录', 2, '01', '01');
INSERT OR IGNORE INTO DM_BLLX (bh, mc, xh, dlx, jgdw) VALUES ('15001800', '谈话笔录', 3, '02', '02');
INSERT OR IGNORE INTO DM_BLLX (bh, mc, xh, dlx, jgdw) VALUES ('15001900', '审查谈话', 4, '02', '02');
INSERT OR IGNORE INTO DM_BLLX (bh, mc, xh, dlx, jgdw) VALUES ('15002000', '审理谈话', 5, '02', '02');
INSERT OR IGNORE INTO DM_BLLX (bh, mc, xh, dlx, jgdw) VALUES ('15002100', '提醒和警示诫勉谈话', 6, '02', '02');
