-- Frame tables of the client database fdnetData.db, with seed rows.
-- The build applies Schema/*.sql in name order with sqlite3; later parts add 20_*.sql, 30_*.sql.

-- API key pair of the unit server (SystemIniFile.InitUnitServer).
CREATE TABLE T_SYS_SETTING_LOCAL (
    ID TEXT PRIMARY KEY,
    SOFT_TYPE TEXT,
    PRO_KEY TEXT,
    PRO_VALUE TEXT,
    REMARK TEXT
);
INSERT INTO T_SYS_SETTING_LOCAL VALUES ('1', 'API', 'AppKey', 'talrilix-client', '单位服务接口AppKey');
INSERT INTO T_SYS_SETTING_LOCAL VALUES ('2', 'API', 'AppSecret', 'talrilix-unit-secret', '单位服务接口AppSecret');

-- System settings (BaseDataCache.InitSysSetting), synced from the unit server.
CREATE TABLE T_SYS_SETTING (
    ID TEXT PRIMARY KEY,
    SOFT_TYPE TEXT,
    PRO_KEY TEXT,
    PRO_VALUE TEXT,
    REMARK TEXT,
    IS_MODULE_SWITCH TEXT
);
INSERT INTO T_SYS_SETTING VALUES ('1', 'Init', 'GLZXURL', '', '管理中心地址', '0');
INSERT INTO T_SYS_SETTING VALUES ('2', 'Init', 'SoftType', 'JWS', '软件类型', '0');
INSERT INTO T_SYS_SETTING VALUES ('3', 'Init', 'SystemSaverTime', '20', '屏保时间（分钟）', '0');

-- Local users (LocalLogin). MM = Encrypt.MD5(password, true), as SystemLoginBsn.UserLogionLocal
-- computes it with GlobalParam.LoginEncryptType = MD5 (set in Program.cs).
-- Seeded user: admin / 123456.
CREATE TABLE T_USER_INFO (
    ID TEXT PRIMARY KEY,
    DLM TEXT,
    MM TEXT,
    XM TEXT,
    JH TEXT,
    SFZH TEXT,
    JZ TEXT,
    DeptCode TEXT,
    TSWT TEXT,
    TSDA TEXT
);
INSERT INTO T_USER_INFO VALUES ('1', 'admin', 'E10ADC3949BA59ABBE56E057F20F883E', '管理员', '000001', '110101199001011234', '01', '110000', '', '');

-- Code tables (DmDao.GetDmDataSet).
CREATE TABLE DM_AY (BH TEXT PRIMARY KEY, MC TEXT, AYLB TEXT, ZFBM TEXT, XH INTEGER);
INSERT INTO DM_AY VALUES ('0101', '盗窃', '01', '', 1);
INSERT INTO DM_AY VALUES ('0102', '诈骗', '01', '', 2);
INSERT INTO DM_AY VALUES ('0201', '故意伤害', '02', '', 3);

CREATE TABLE DM_BZ_CYZJ (BH TEXT PRIMARY KEY, MC TEXT, XH INTEGER);
INSERT INTO DM_BZ_CYZJ VALUES ('111', '居民身份证', 1);
INSERT INTO DM_BZ_CYZJ VALUES ('414', '普通护照', 2);
INSERT INTO DM_BZ_CYZJ VALUES ('990', '其他', 3);

CREATE TABLE DM_BZ_GJ (BH TEXT PRIMARY KEY, MC TEXT, XH INTEGER);
INSERT INTO DM_BZ_GJ VALUES ('CHN', '中国', 1);
INSERT INTO DM_BZ_GJ VALUES ('JPN', '日本', 2);
INSERT INTO DM_BZ_GJ VALUES ('USA', '美国', 3);

CREATE TABLE DM_BZ_MZ (BH TEXT PRIMARY KEY, MC TEXT, XH INTEGER);
INSERT INTO DM_BZ_MZ VALUES ('01', '汉族', 1);
INSERT INTO DM_BZ_MZ VALUES ('02', '蒙古族', 2);
INSERT INTO DM_BZ_MZ VALUES ('03', '回族', 3);

CREATE TABLE DM_BZ_WHCD (BH TEXT PRIMARY KEY, MC TEXT, XH INTEGER);
INSERT INTO DM_BZ_WHCD VALUES ('20', '大学本科', 1);
INSERT INTO DM_BZ_WHCD VALUES ('61', '高中', 2);
INSERT INTO DM_BZ_WHCD VALUES ('71', '初中', 3);

CREATE TABLE DM_BZ_XB (BH TEXT PRIMARY KEY, MC TEXT, XH INTEGER);
INSERT INTO DM_BZ_XB VALUES ('1', '男', 1);
INSERT INTO DM_BZ_XB VALUES ('2', '女', 2);
INSERT INTO DM_BZ_XB VALUES ('9', '未说明的性别', 3);

CREATE TABLE DM_BZ_XZQH (BH TEXT PRIMARY KEY, MC TEXT, XH INTEGER);
INSERT INTO DM_BZ_XZQH VALUES ('110000', '北京市', 1);
INSERT INTO DM_BZ_XZQH VALUES ('110101', '北京市东城区', 2);
INSERT INTO DM_BZ_XZQH VALUES ('310000', '上海市', 3);
INSERT INTO DM_BZ_XZQH VALUES ('310101', '上海市黄浦区', 4);

CREATE TABLE DM_BZ_ZZMM (BH TEXT PRIMARY KEY, MC TEXT, XH INTEGER);
INSERT INTO DM_BZ_ZZMM VALUES ('01', '中共党员', 1);
INSERT INTO DM_BZ_ZZMM VALUES ('03', '共青团员', 2);
INSERT INTO DM_BZ_ZZMM VALUES ('13', '群众', 3);

CREATE TABLE DM_DAFS (BH TEXT PRIMARY KEY, MC TEXT, XH INTEGER);
INSERT INTO DM_DAFS VALUES ('1', '问答', 1);
INSERT INTO DM_DAFS VALUES ('2', '陈述', 2);

CREATE TABLE DM_FLYZDX (BH TEXT PRIMARY KEY, MC TEXT, XH INTEGER);
INSERT INTO DM_FLYZDX VALUES ('1', '犯罪嫌疑人', 1);
INSERT INTO DM_FLYZDX VALUES ('2', '被害人', 2);
INSERT INTO DM_FLYZDX VALUES ('3', '证人', 3);

CREATE TABLE DM_RYJS (BH TEXT PRIMARY KEY, MC TEXT, XH INTEGER);
INSERT INTO DM_RYJS VALUES ('1', '犯罪嫌疑人', 1);
INSERT INTO DM_RYJS VALUES ('2', '被害人', 2);
INSERT INTO DM_RYJS VALUES ('3', '证人', 3);

-- Versions of the tables the base table sync keeps (SysTableBsn.DoSync; ver "-1" skips a table).
CREATE TABLE t_dm_version (TABLE_NAME TEXT PRIMARY KEY, VER TEXT, UPDATE_TIME TEXT);
INSERT INTO t_dm_version VALUES ('T_SYS_SETTING', '0', '');
INSERT INTO t_dm_version VALUES ('DM_AY', '0', '');
INSERT INTO t_dm_version VALUES ('DM_BZ_CYZJ', '0', '');
INSERT INTO t_dm_version VALUES ('DM_BZ_GJ', '0', '');
INSERT INTO t_dm_version VALUES ('DM_BZ_MZ', '0', '');
INSERT INTO t_dm_version VALUES ('DM_BZ_WHCD', '0', '');
INSERT INTO t_dm_version VALUES ('DM_BZ_XB', '0', '');
INSERT INTO t_dm_version VALUES ('DM_BZ_XZQH', '0', '');
INSERT INTO t_dm_version VALUES ('DM_BZ_ZZMM', '0', '');
INSERT INTO t_dm_version VALUES ('DM_DAFS', '0', '');
INSERT INTO t_dm_version VALUES ('DM_FLYZDX', '0', '');
INSERT INTO t_dm_version VALUES ('DM_RYJS', '0', '');
