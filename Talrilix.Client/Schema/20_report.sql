-- Talrilix.Report export: field mappings of the FRX / Word (Wenshu) templates and the Wenshu template list.
CREATE TABLE IF NOT EXISTS T_WS_AdapterTableField (
  Id TEXT PRIMARY KEY, SysTableName TEXT, ReportTableName TEXT, SysFieldName TEXT, ReportFieldName TEXT, IsShow TEXT);

CREATE TABLE IF NOT EXISTS T_WS_AdpterWordField (
  Id TEXT PRIMARY KEY, WSBH TEXT, ReportTableName TEXT, ReportFieldName TEXT, ReportFieldAlias TEXT, WordFieldName TEXT,
  WordLength INTEGER, CharSpace TEXT, DisplayType TEXT, TestData TEXT, IsShow TEXT, FieldType TEXT, BlankLength INTEGER,
  MaxLength INTEGER, ModifyTime TEXT, ModifyUser TEXT, GroupId TEXT, GroupCharSpace TEXT, GroupNo INTEGER,
  GroupTotalChar INTEGER, GroupRowCharNum INTEGER, GroupRowStartIndex INTEGER, GroupType INTEGER);

CREATE TABLE IF NOT EXISTS T_WS_TemplatePath (Id TEXT PRIMARY KEY, WSBH TEXT, MBLJ TEXT, MBLB TEXT, MBZT TEXT, BZ TEXT);

CREATE TABLE IF NOT EXISTS DM_WSML (Id TEXT PRIMARY KEY, Jdmc TEXT, Fid TEXT, Gjdid TEXT, Jdlx TEXT, Mbbh TEXT, MBZT TEXT);

-- Wenshu 初步核实呈批表 (template data/WsWord, placeholders <WordFieldName>) and its fields.
INSERT OR IGNORE INTO DM_WSML (Id, Jdmc, Fid, Gjdid, Jdlx, Mbbh, MBZT) VALUES ('WS0101', '初步核实呈批表', '0', '', '1', 'WS0101', '1');
INSERT OR IGNORE INTO T_WS_TemplatePath (Id, WSBH, MBLJ, MBLB, MBZT, BZ) VALUES ('WS0101', 'WS0101', '初步核实呈批表', '1', '1', '');
INSERT OR IGNORE INTO T_WS_AdpterWordField (Id, WSBH, ReportTableName, ReportFieldName, ReportFieldAlias, WordFieldName,
  WordLength, CharSpace, DisplayType, TestData, IsShow, FieldType, BlankLength, MaxLength, ModifyTime, ModifyUser,
  GroupId, GroupCharSpace, GroupNo, GroupTotalChar, GroupRowCharNum, GroupRowStartIndex, GroupType) VALUES
  ('WS0101F1', 'WS0101', 'WS_AJ', 'AJMC', '案件名称', '案件名称', 30, ' ', '1', '', '1', 'A1', 0, 30, '20200101000000', '', '', '', 0, 0, 0, 0, 0),
  ('WS0101F2', 'WS0101', 'WS_RY', 'XM', '姓名', '被反映人', 6, ' ', '3', '', '1', 'A1', 6, 6, '20200101000000', '', '', '', 0, 0, 0, 0, 0),
  ('WS0101F3', 'WS0101', 'WS_RY', 'XB', '性别', '性别', 2, ' ', '3', '', '1', 'A1', 2, 2, '20200101000000', '', '', '', 0, 0, 0, 0, 0),
  ('WS0101F4', 'WS0101', 'WS_RY', 'CSRQ', '出生日期', '出生日期', 11, ' ', '1', '', '1', 'A3', 0, 8, '20200101000000', '', '', '', 0, 0, 0, 0, 0),
  ('WS0101F5', 'WS0101', 'WS_RY', 'GZDW', '工作单位及职务', '工作单位及职务', 20, ' ', '2', '', '1', 'A1', 10, 20, '20200101000000', '', '', '', 0, 0, 0, 0, 0),
  ('WS0101F6', 'WS0101', 'WS_AJ', 'ZYWT', '主要问题', '主要问题', 40, ' ', '1', '', '1', 'A1', 0, 40, '20200101000000', '', '', '', 0, 0, 0, 0, 0),
  ('WS0101F7', 'WS0101', 'WS_AJ', 'CBR', '承办人', '承办人', 6, ' ', '3', '', '1', 'A1', 6, 6, '20200101000000', '', '', '', 0, 0, 0, 0, 0),
  ('WS0101F8', 'WS0101', 'WS_AJ', 'CPRQ', '呈批日期', '呈批日期', 11, ' ', '1', '', '1', 'A3', 0, 8, '20200101000000', '', '', '', 0, 0, 0, 0, 0);
