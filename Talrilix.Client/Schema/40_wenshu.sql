-- Talrilix.Braderio.Bilu.Bll Wenshu collection data (WenShuCore/CollectionDataBsn): the columns its queries read, and
-- the collection items of the Wenshu seeded in 20_report.sql (WS0101 初步核实呈批表).
-- Bilu template config (Wenshu/BiLuTemplateBsn): one row per blank form in data/BiLuTemplate.

-- Collection items (采集项) of a Wenshu template.
CREATE TABLE IF NOT EXISTS T_F01 (
    id TEXT PRIMARY KEY, xwbh TEXT, wsmbbh TEXT, sx INTEGER, xwnr TEXT, hdlx TEXT, jygz TEXT, sjly TEXT,
    sfqtyx TEXT, yxlx TEXT, sfdfdy TEXT, sydy TEXT, sfyx TEXT, yxqssj TEXT, yxzzsj TEXT, zhgxsj TEXT,
    GXKG TEXT, tcmb TEXT, qjjg TEXT, dw TEXT, bz TEXT, lmjh TEXT, zdhs TEXT, cjxbh TEXT, cjxjc TEXT,
    plxx TEXT, sszt TEXT, szdw TEXT, sfdx TEXT, bhzd TEXT
);
-- Items an item affects.
CREATE TABLE IF NOT EXISTS T_F0101 (
    id TEXT PRIMARY KEY, xwid TEXT, wtbh TEXT, lx TEXT, bhxx TEXT, xx TEXT, bhsx TEXT, sx INTEGER,
    gdz TEXT, jsgs TEXT, dw TEXT, zhgxsj TEXT
);
-- Answer options of an item.
CREATE TABLE IF NOT EXISTS T_F02 (
    id TEXT PRIMARY KEY, xwid TEXT, sx INTEGER, jz TEXT, hdxznr TEXT, sfmr TEXT, sfqtyx TEXT, yxlx TEXT,
    sfyx TEXT, zhgxsj TEXT, gxkg TEXT
);
-- Items an answer option affects.
CREATE TABLE IF NOT EXISTS T_F0201 (
    id TEXT PRIMARY KEY, xxbh TEXT, wtbh TEXT, lx TEXT, bhxx TEXT, xx TEXT, bhsx TEXT, sx INTEGER,
    gdz TEXT, jsgs TEXT, dw TEXT, zhgxsj TEXT
);
-- Third-party source of a template's fields; Wenshu of a cause; template clauses; blank-form defaults.
CREATE TABLE IF NOT EXISTS T_F03 (wsmbbh TEXT, lybm TEXT);
CREATE TABLE IF NOT EXISTS T_G01 (aybm TEXT, mbbh TEXT);
CREATE TABLE IF NOT EXISTS T_H01 (mbbh TEXT);
CREATE TABLE IF NOT EXISTS T_H0101 (wstkbh TEXT);
CREATE TABLE IF NOT EXISTS T_WSSC_DEFAULT_COLLECTION (mbbh TEXT);

INSERT OR IGNORE INTO T_F01 (id, xwbh, wsmbbh, sx, xwnr, hdlx, jygz, sjly, sfqtyx, yxlx, sfdfdy, sydy, sfyx, yxqssj,
  yxzzsj, zhgxsj, GXKG, tcmb, qjjg, dw, bz, lmjh, zdhs, cjxbh, cjxjc, plxx, sszt, szdw, sfdx, bhzd) VALUES
  ('WS0101X01', 'X01', 'WS0101', 1, '被反映人是否为中共党员', '1', '', '', '1', '1', '0', '', '1', '20200101', '',
   '20200101000000', '1', '', '', '', '', '', '', 'ZZMM', '党员', '', '', '', '0', ''),
  ('WS0101X02', 'X02', 'WS0101', 2, '问题线索来源', '1', '', '', '0', '', '0', '', '1', '20200101', '',
   '20200101000000', '1', '', '', '', '', '', '', 'XSLY', '来源', '', '', '', '0', '');
INSERT OR IGNORE INTO T_F0101 (id, xwid, wtbh, lx, bhxx, xx, bhsx, sx, gdz, jsgs, dw, zhgxsj) VALUES
  ('WS0101X01A', 'WS0101X01', 'X02', '1', '', '', '', 1, '', '', '', '20200101000000');
INSERT OR IGNORE INTO T_F02 (id, xwid, sx, jz, hdxznr, sfmr, sfqtyx, yxlx, sfyx, zhgxsj, gxkg) VALUES
  ('WS0101X01O1', 'WS0101X01', 1, '1', '是', '1', '1', '1', '1', '20200101000000', '1'),
  ('WS0101X01O2', 'WS0101X01', 2, '0', '否', '0', '0', '', '1', '20200101000000', '1'),
  ('WS0101X02O1', 'WS0101X02', 1, '1', '来信', '1', '0', '', '1', '20200101000000', '1'),
  ('WS0101X02O2', 'WS0101X02', 2, '2', '来访', '0', '0', '', '1', '20200101000000', '1');
INSERT OR IGNORE INTO T_F0201 (id, xxbh, wtbh, lx, bhxx, xx, bhsx, sx, gdz, jsgs, dw, zhgxsj) VALUES
  ('WS0101X01O1A', 'WS0101X01O1', 'X02', '1', '', '', '', 1, '', '', '', '20200101000000');
INSERT INTO T_F03 (wsmbbh, lybm) VALUES ('WS0101', 'ThirdRY');
INSERT INTO T_G01 (aybm, mbbh) VALUES ('0101', 'WS0101');
INSERT INTO T_H01 (mbbh) VALUES ('WS0101');
INSERT INTO T_WSSC_DEFAULT_COLLECTION (mbbh) VALUES ('WS0101');

-- BLBH: the bilu type (DM_BLLX.bh); BLLJ: the template under the run folder; BLLB: its kind; BLZT '1': in use.
CREATE TABLE IF NOT EXISTS T_WS_BiLuTemplateConfig (ID TEXT PRIMARY KEY, BLBH TEXT, BLLJ TEXT, BLLB TEXT, BLZT TEXT);
INSERT OR IGNORE INTO T_WS_BiLuTemplateConfig (ID, BLBH, BLLJ, BLLB, BLZT) VALUES
  ('BLMB01', '15000100', 'data\BiLuTemplate\frx\询问笔录.frx', 'frx', '1'),
  ('BLMB02', '15000200', 'data\BiLuTemplate\frx\讯问笔录.frx', 'frx', '1'),
  ('BLMB03', '15001800', 'data\BiLuTemplate\frx\谈话笔录.frx', 'frx', '1'),
  ('BLMB04', '15001900', 'data\BiLuTemplate\frx\审查谈话.frx', 'frx', '1'),
  ('BLMB05', '15002000', 'data\BiLuTemplate\frx\审理谈话.frx', 'frx', '1'),
  ('BLMB06', '15002100', 'data\BiLuTemplate\frx\提醒和警示诫勉谈话.frx', 'frx', '1');
