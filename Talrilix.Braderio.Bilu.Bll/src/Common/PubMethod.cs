/*
 * Static helpers used by the record code: a person lookup by card number within a case, conversion
 * of BH/MC tables into combo-box items, and quote doubling for SQL text. They also cover path
 * encryption for Frx templates, print template paths, and grouping of question and answer
 * paragraphs. The helpers keep no state of their own; results depend on the arguments and on
 * settings read through GlobalParam and GlobalParamChildren.
 */
using Talrilix.braderio.Model.Common.Core;
using TalriLix.BaseBLL.Common;
using Talrilix.Utils;
using TalriLix.BaseBLL.Model.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using Talrilix.Braderio.Bilu.Bll.BiluCore.BiluRecordListManage;
using System.Text.RegularExpressions;
using Talrilix.Report.ReportExport.Bilu.Common;
using Talrilix.braderio.Model.Bilu.Entity;
using System.IO;

namespace Talrilix.Braderio.Bilu.Bll.Common
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public class PubMethod
    {
        /// <summary>
        /// 验证案件中证件号是否存在（人员信息）
        /// </summary>
        public static bool IsExistCardId(string cardId, string ajId, out T_Core_RY ry)
        {
            // ry is cleared first, so it is null on every false return.
            ry = null;
            if (string.IsNullOrEmpty(cardId))
            {
                return false;
            }
            if (string.IsNullOrEmpty(ajId))
            {
                return false;
            }
            IBiluRecordListBsn biluRecordListBsn;
            // The network implementation is used only when not in local-net mode and connected;
            // otherwise the local one is used.
            if (!GlobalParam.IsLocalNet && GlobalParam.ConnectStatus)
            {
                biluRecordListBsn = new NetBiluRecordListBsn();
            }
            else
            {
                biluRecordListBsn = new LocalBiluRecordListBsn();
            }

            var ret = biluRecordListBsn.Load_Ry_Model_List(cardId, ajId);
            // An error result and an empty list both count as not found; when several people
            // match, the first is returned.
            if (ret.IsError == false)
            {
                if (ret.Result?.Count > 0)
                {
                    ry = ret.Result[0];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 转换数据
        /// </summary>
        public static List<CombListinfo> GetDataToCombox(DataTable data)
        {
            List<CombListinfo> dateList = new List<CombListinfo>();
            LetterChina lc = new LetterChina();
            if (data.Rows.Count > 0)
            {
                foreach (DataRow dr in data.Rows)
                {
                    var combListinfo = new CombListinfo();
                    // Rows must have BH and MC columns; DBNull values become empty strings through
                    // ToString.
                    combListinfo.KeyWord = dr["BH"].ToString();
                    combListinfo.DisplayName = dr["MC"].ToString();
                    // LessWord is the mkPinyinString result for the display name in lower case,
                    // and BigLessWord the same text in upper case.
                    combListinfo.LessWord = lc.mkPinyinString(combListinfo.DisplayName).ToLower();
                    combListinfo.BigLessWord = combListinfo.LessWord.ToUpper();
                    dateList.Add(combListinfo);
                }
            }
            return dateList;
        }


        /// <summary>
        /// 转义处理
        /// </summary>
        public static string ConvertSqlKeyword(string sql)
        {
            // Single quotes are doubled for use inside a quoted SQL literal, so it's becomes
            // it''s.
            return sql.Replace("'", "''");
        }

        /// <summary>
        /// 获取Frx模板加密字符串
        /// </summary>
        public static string GetFileNameEncryptPath(string frxFileName, string frxPath)
        {
            // The template folder and file name are joined first, then passed to
            // ContentEncrypt.EncryptPath with a fixed key.
            return ContentEncrypt.EncryptPath(Path.Combine(frxPath, frxFileName), "ZNBL");
        }

        /// <summary>
        /// 打印
        /// </summary>
        public static BiluPrintConfig PrintConfig()
        {
            return new BiluPrintConfig()
            {
                FrxTemplatePath = GlobalParamChildren.GetPathFrx(),
                WordTemplatePath = GlobalParamChildren.GetPathWord()
            };
        }
        /// <summary>
        /// Groups paragraphs into question entries. The patterns allow zero following characters,
        /// so any paragraph containing 问： starts a new group, and any containing 答： joins the
        /// current group's answers; other paragraphs are dropped. For example, 问：A, 答：B, 答：C, 问：D
        /// gives group 1 with answers B and C and group 2 with none.
        /// </summary>
        public static List<TemplateStr> buildWdnr(string[] paraList)
        {
            string wreg = "问：[一-龥]*";
            string areg = "答：[一-龥]*";
            List<TemplateStr> list = new List<TemplateStr>();
            if (paraList.Length < 1)
            {
                return list;
            }
            TemplateStr tempStr = new TemplateStr();
            int xwbh = 1;
            foreach (string para in paraList)
            {
                if (Regex.IsMatch(para, wreg))
                {
                    // The previous group is stored only if it has question text, and the number
                    // advances only then, which keeps the numbering consecutive.
                    if (!string.IsNullOrEmpty(tempStr.StrContent))
                    {
                        list.Add(tempStr);
                        xwbh++;
                    }
                    tempStr = new TemplateStr();
                    tempStr.StrContent = para;
                    tempStr.Xwbh = xwbh.ToString();
                }
                // This is not an else: a paragraph containing both markers is a question and also
                // its own first answer.
                if (Regex.IsMatch(para, areg))
                {
                    tempStr.AnswerList.Add(para);
                }
            }
            // The last group is added after the loop, since no later question paragraph triggers
            // its storing.
            if (!string.IsNullOrEmpty(tempStr.StrContent))
            {
                list.Add(tempStr);
            }
            return list;
        }
    }
}
