#!/usr/bin/env python3
"""Writes the Word templates (WordprocessingML packages named .doc, as the code names them) from
the texts below; <字段> marks a placeholder filled by the translators. The blank bilu forms that
BiLuTemplateReport prints get the same lines as BiLuTemplate/frx/<name>.frx too. Run: python3 make_doc.py"""
import os
import zipfile
from xml.sax.saxutils import escape, quoteattr

BILU_BODY = [
    "第<次数>次",
    "时间：<开始时间年>年<开始时间月>月<开始时间日>日<开始时间时>时<开始时间分>分至<结束时间年>年<结束时间月>月<结束时间日>日<结束时间时>时<结束时间分>分",
    "地点：<问话地点>",
    "工作人员：<工作人员一>、<工作人员二>%s　记录人：<记录人>",
    "单位：<单位>",
    "姓名：<姓名>　性别：<性别>　民族：<民族>　政治面貌：<政治面貌>",
    "出生日期：<出生日期>　证件号码：<证件号码>",
    "工作单位：<工作单位>　职务：<职务>",
    "政治身份：<政治身份>",
    "现住地详址：<现住地详址>　联系电话：<联系电话>",
    "<问答内容>",
]

TEMPLATES = {
    "BiluWord/审查谈话.doc": ["审查谈话笔录"] + [l % "" if "%s" in l else l for l in BILU_BODY],
    "BiluWord/审理谈话.doc": ["审理谈话笔录"] + [l % "" if "%s" in l else l for l in BILU_BODY],
    "BiluWord/提醒和警示诫勉谈话.doc": ["提醒和警示诫勉谈话笔录"] + [l % "" if "%s" in l else l for l in BILU_BODY],
    "BiluWord/谈话笔录.doc": ["谈话笔录"] + [l % "" if "%s" in l else l for l in BILU_BODY],
    "BiluWord/监察询问笔录.doc": ["询问笔录"] + [l % "" if "%s" in l else l for l in BILU_BODY],
    "BiluWord/监察讯问笔录.doc": ["讯问笔录"] + [l % "、<工作人员三>、<工作人员四>" if "%s" in l else l for l in BILU_BODY],
    "WsWord/初步核实呈批表.doc": [
        "初步核实呈批表",
        "案件名称：<案件名称>",
        "被反映人：<被反映人>　性别：<性别>　出生日期：<出生日期>",
        "工作单位及职务：<工作单位及职务>",
        "反映的主要问题：<主要问题>",
        "承办人：<承办人>　呈批日期：<呈批日期>",
    ],
}


# Blank forms (BiLuTemplateReport prints them without data), one per bilu type in DM_BLLX.
BLANK_BODY = [
    "第　　次",
    "时间：　　年　　月　　日　　时　　分至　　年　　月　　日　　时　　分",
    "地点：",
    "工作人员：　　　　　　记录人：",
    "姓名：　　　　性别：　　民族：　　政治面貌：",
    "出生日期：　　　　证件号码：",
    "工作单位：　　　　职务：",
    "现住地详址：　　　　联系电话：",
    "问：",
    "答：",
]
for blank in ["询问笔录", "讯问笔录", "谈话笔录", "审查谈话", "审理谈话", "提醒和警示诫勉谈话"]:
    TEMPLATES["BiLuTemplate/word/%s.doc" % blank] = [blank if blank.endswith("笔录") else blank + "笔录"] + BLANK_BODY


def run(text, size, bold=False):
    props = '<w:rFonts w:ascii="仿宋" w:hAnsi="仿宋" w:eastAsia="仿宋"/>%s<w:sz w:val="%d"/><w:szCs w:val="%d"/>' % (
        "<w:b/>" if bold else "", size, size)
    return '<w:r><w:rPr>%s</w:rPr><w:t xml:space="preserve">%s</w:t></w:r>' % (props, escape(text))


def document(lines):
    body = ['<w:p><w:pPr><w:jc w:val="center"/></w:pPr>%s</w:p>' % run(lines[0], 44, True)]
    body += ["<w:p>%s</w:p>" % run(l, 32) for l in lines[1:]]
    return ('<?xml version="1.0" encoding="UTF-8" standalone="yes"?>'
            '<w:document xmlns:w="http://schemas.openxmlformats.org/wordprocessingml/2006/main"><w:body>%s'
            '<w:sectPr><w:pgSz w:w="11906" w:h="16838"/><w:pgMar w:top="1440" w:right="1440" w:bottom="1440" w:left="1440" '
            'w:header="720" w:footer="720" w:gutter="0"/></w:sectPr></w:body></w:document>' % "".join(body))


def frx(lines):
    texts = "".join('\n      <TextObject Name="Text%d" Text=%s Font="宋体, 14pt"/>' % (i, quoteattr(l))
                    for i, l in enumerate(lines, 1))
    return ('<?xml version="1.0" encoding="utf-8"?>\n<Report ReportInfo.Name=%s>\n  <ReportPage Name="Page1" LeftMargin="25">\n'
            '    <ReportTitleBand Name="ReportTitle1">%s\n    </ReportTitleBand>\n  </ReportPage>\n</Report>\n'
            % (quoteattr(lines[0]), texts))


CONTENT_TYPES = ('<?xml version="1.0" encoding="UTF-8" standalone="yes"?>'
                 '<Types xmlns="http://schemas.openxmlformats.org/package/2006/content-types">'
                 '<Default Extension="rels" ContentType="application/vnd.openxmlformats-package.relationships+xml"/>'
                 '<Default Extension="xml" ContentType="application/xml"/>'
                 '<Override PartName="/word/document.xml" '
                 'ContentType="application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml"/></Types>')
RELS = ('<?xml version="1.0" encoding="UTF-8" standalone="yes"?>'
        '<Relationships xmlns="http://schemas.openxmlformats.org/package/2006/relationships">'
        '<Relationship Id="rId1" Type="http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument" '
        'Target="word/document.xml"/></Relationships>')

if __name__ == "__main__":
    here = os.path.dirname(os.path.abspath(__file__))
    for name, lines in TEMPLATES.items():
        path = os.path.join(here, name)
        os.makedirs(os.path.dirname(path), exist_ok=True)
        if name.startswith("BiLuTemplate/"):
            os.makedirs(os.path.join(here, "BiLuTemplate", "frx"), exist_ok=True)
            with open(os.path.join(here, "BiLuTemplate", "frx", os.path.basename(name)[:-4] + ".frx"), "w", encoding="utf-8") as f:
                f.write(frx(lines))
        with zipfile.ZipFile(path, "w", zipfile.ZIP_DEFLATED) as z:
            for part, data in (("[Content_Types].xml", CONTENT_TYPES), ("_rels/.rels", RELS),
                               ("word/document.xml", document(lines))):
                info = zipfile.ZipInfo(part, (2020, 1, 1, 0, 0, 0))
                info.compress_type = zipfile.ZIP_DEFLATED
                z.writestr(info, data)
