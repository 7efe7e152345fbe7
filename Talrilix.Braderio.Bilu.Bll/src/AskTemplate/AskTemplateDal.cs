/*
 * Builds and runs SQLite statements over T_BLMB_TEMPLATE, T_BLMB_QUESTION, T_BLMB_ANSWER and
 * T_BLMB_HEAD. SQL is assembled as text, with string values passed through SqlQuote; the category
 * columns are the exception, written by WithCategory through SQLiteParameter values in a second
 * statement after each template insert or update. Lists are mapped onto model types by
 * DbSqlite.ConvertTable2Model. Writes report success as an affected-row count above zero, and
 * question and answer rows are written or deleted as a batch keyed by mbbh, apart from the
 * template row.
 */
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.Braderio.Bilu.Bll.Common;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL;
using TalriLix.BaseUtils;
using Talrilix.braderio.Model.Bilu.Entity;
using Talrilix.Model.AskTemplate;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace Talrilix.Braderio.Bilu.Bll.AskTemplate
{
    public class AskTemplateDal
    {
        /// <summary>
        /// Unpaged form: passes pageSize 0, so every matching row comes back and the discarded
        /// count is 0.
        /// </summary>
        public List<TemplateItem> GetTemplateList(TemplateSearch search)
        {
            int count = 0;
            return GetTemplateList(0, 0, out count, search);
        }
        /// <summary>
        /// Each non-empty field of search adds one AND clause to the 1=1 base, so an empty search
        /// returns all templates, newest zhgxsj first. With pageSize above zero, a count query over
        /// the same filter fills iTotalCount and PageSqlHelper wraps the SQL for the requested
        /// page; otherwise iTotalCount is 0 and all rows return. Any exception is logged and yields
        /// an empty list with a count of 0, so a failure looks the same as no matches.
        /// </summary>
        public List<TemplateItem> GetTemplateList(int pageIndex, int pageSize, out int iTotalCount, TemplateSearch search)
        {
            try
            {

                string sql = @"select *  from T_BLMB_TEMPLATE t where  1=1 ";
                if (!string.IsNullOrEmpty(search.Mbbh))
                {
                    sql += " and mbbh='" + SqlQuote(search.Mbbh) + "'";
                }
                if (!string.IsNullOrEmpty(search.Jgdw))
                {
                    sql += " and jgdw='" + SqlQuote(search.Jgdw) + "'";
                }
                if (!string.IsNullOrEmpty(search.Bllx))
                {
                    sql += " and bllx='" + SqlQuote(search.Bllx) + "'";
                }
                
                if (!string.IsNullOrEmpty(search.Whdx))
                {
                    sql += " and whdx='" + SqlQuote(search.Whdx) + "' ";
                }
                // AYBH is matched as a substring anywhere in ay, not as an exact value.
                if (!string.IsNullOrEmpty(search.AYBH))
                {
                    sql += " and ay like'%" + SqlQuote(search.AYBH) + "%'";
                }
                if (!string.IsNullOrEmpty(search.BeginDate))
                {
                    sql += string.Format(" and zhgxsj >=  '{0}'", SqlQuote(search.BeginDate));
                }
                if (!string.IsNullOrEmpty(search.EndDate))
                {
                    sql += string.Format(" and zhgxsj <=  '{0}'", SqlQuote(search.EndDate));
                }
                // Mblx "1" keeps rows with ly '1' whose tgz equals the logged-in UserID from
                // BaseDataCache; any other non-empty value keeps rows with ly '0' or null.
                // InsertTemplate writes ly as 1 and tgz as its userId.
                if (!string.IsNullOrEmpty(search.Mblx))
                {
                    if (search.Mblx == "1")
                    {
                        sql +=" and ly ='1' and tgz='"+ BaseDataCache.Userinfo.UserID+"' ";
                    }
                    else
                    {
                        sql += " and (ly ='0' or  ly is null ) ";
                    }
                }
                if (!string.IsNullOrEmpty(search.Mbmc))
                {
                    sql += " and mbmc   like'%" + SqlQuote(search.Mbmc) + "%'";
                }
                // TName is searched in both mbmc and nr. Full-width and ASCII colon forms of the
                // two prefixes are rewritten to the same W~ and D~ markers, so either spelling
                // matches, and the keyword then passes through sqliteEscape before quoting.
                if (!string.IsNullOrEmpty(search.TName))
                {
                    string keyWord = search.TName.Replace("问：", "W~").Replace("问:", "W~").Replace("答：", "D~").Replace("答:", "D~");
                  
                    sql += " and (mbmc   like'%" + SqlQuote(this.sqliteEscape(keyWord)) + "%' or  nr   like'%" + SqlQuote(this.sqliteEscape(keyWord)) + "%'  )";
                }
                sql += " order by zhgxsj desc ";

                if (pageSize > 0)
                {
                    iTotalCount = Convert.ToInt32(TalriLix.BaseDAL.DbSqlite.ExecuteScalar(PageSqlHelper.GetTotalSql(sql)));
                    return DbSqlite.ConvertTable2Model<TemplateItem>(PageSqlHelper.GetSql(sql, pageSize, pageIndex, "Sqlite"), null);
                }
                iTotalCount = 0;
                return DbSqlite.ConvertTable2Model<TemplateItem>(sql, null);
            }
            catch (Exception ex)
            {
                iTotalCount = 0;
                Logger.Error("获取本地笔录列表失败：" + ex.ToString());
                return new List<TemplateItem>();
            }
        }
        /// <summary>
        /// Undoes slash escapes in a keyword: "//" becomes "/", and "/(" and "/)" lose the slash.
        /// Example: "a//b/(c/)" becomes "a/b/(c/)", then "a/b(c/)", then "a/b(c)".
        /// </summary>
        public string sqliteEscape(string keyWord)
        {
            keyWord = keyWord.Replace("//", "/");
            keyWord = keyWord.Replace("/(", "(");
            keyWord = keyWord.Replace("/)", ")");
            return keyWord;
        }
        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted literal, e.g. O'Neil becomes
        /// O''Neil; null is returned as null, which concatenation and AppendFormat render as empty.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        public List<T_BLMB_QUESTION> GetQuestionListByMbbh(string mbbh)
        {
            try
            {
                return DbSqlite.ConvertTable2Model<T_BLMB_QUESTION>("select * from T_BLMB_QUESTION where mbbh ='" + SqlQuote(mbbh) + "' order by sx ", null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
           
        }
           
        public List<T_BLMB_ANSWER> GetAnswerListByXwbh(string xwbh)
        {
            try
            {
                return DbSqlite.ConvertTable2Model<T_BLMB_ANSWER>("select * from T_BLMB_ANSWER ", null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
           
        }
        public  List<TemplateHead> GetTemplateHead()
        {
            try
            {
                return DbSqlite.ConvertTable2Model<TemplateHead>("select * from T_BLMB_HEAD ", null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The new id is a GUID with its dashes removed, 32 hex characters; true only when the
        /// insert reports a changed row.
        /// </summary>
        public  bool InsertTemplateHead(string bllx,string contentHead)
        {
            StringBuilder sbBuilder = new StringBuilder();
            sbBuilder.AppendFormat("insert into T_BLMB_HEAD(id, Bllxbh, HeadContent) values('{0}','{1}','{2}')", System.Guid.NewGuid().ToString().Replace("-", ""), SqlQuote(bllx), SqlQuote(contentHead));
            if (DbSqlite.ExecuteNonQuery(sbBuilder.ToString(),true) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Writes the template with ly fixed at 1 and tgz set to userId, then the category columns
        /// through WithCategory. Only the first statement's count decides the result, so the
        /// outcome of the category update does not affect it.
        /// </summary>
        public bool InsertTemplate(string mbbh, string mbmc, string mbnr, string userId, string xgsj, string bllx, string whdx, string jgdw, string ay)
        {
            StringBuilder sbBuilder = new StringBuilder();
            sbBuilder.AppendFormat("insert into T_BLMB_TEMPLATE(mbbh, mbmc,nr,ly,tgz, zhgxsj) values('{0}','{1}','{2}','{3}','{4}','{5}')",  SqlQuote(mbbh),  SqlQuote(mbmc),  SqlQuote(mbnr), 1, SqlQuote(userId), SqlQuote(xgsj));
            if (DbSqlite.ExecuteNonQuery(WithCategory(sbBuilder.ToString(), mbbh, bllx, whdx, jgdw, ay))[0] > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes answers before questions for one mbbh in a single batch call; the template row
        /// itself stays.
        /// </summary>
        public bool DeleteAnswerAndQuestion(string mbbh)
        {
            List<string> sqlList = new List<string> { string.Format("delete from T_BLMB_ANSWER where mbbh = '{0}'", SqlQuote(mbbh)), string.Format("delete from T_BLMB_QUESTION where mbbh = '{0}'", SqlQuote(mbbh)) };
            if (DbSqlite.ExecuteNonQuery(sqlList) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Builds one statement per question and per answer and submits them in one call. Each
        /// question gets a new 32-character xwbh that its answers carry, and every item's zhgxsj is
        /// overwritten with the current time, so the caller's objects change too. answerList must
        /// not be null.
        /// </summary>
        public bool InsertAnswerAndQuestion(List<T_BLMB_QUESTION> questionList)
        {
            List<string> sqlList = new List<string>();

            foreach (var item in questionList)
            {
                StringBuilder sbBuilder = new StringBuilder();
                string xwbh = System.Guid.NewGuid().ToString().Replace("-", "");
                item.zhgxsj =DataConvert.DateToFourt(DateTime.Now);
                sbBuilder.AppendFormat(@" insert into T_BLMB_QUESTION(xwbh, mbbh,sx,nr,zhgxsj) values('{0}','{1}','{2}','{3}','{4}');",
                    xwbh, SqlQuote(item.mbbh), item.sx, SqlQuote(item.nr), item.zhgxsj);
                sqlList.Add(sbBuilder.ToString());
               
                if (item.answerList.Count>0)
                {
                   // Answer sx restarts at 1 for each question and follows list order: three
                   // answers get 1, 2, 3.
                   int iSx = 0;
                    foreach (var a in item.answerList)
                    {
                        iSx++;
                        // Empties the shared builder, whose question text is already in sqlList,
                        // so each answer statement stands alone.
                        sbBuilder.Length = 0;
                        sbBuilder.AppendFormat(@" insert into T_BLMB_ANSWER(hdbh,xwbh, mbbh,sx,nr,zhgxsj) values('{0}','{1}','{2}','{3}','{4}','{5}');",
                           System.Guid.NewGuid().ToString().Replace("-", ""),xwbh, SqlQuote(item.mbbh), iSx, SqlQuote(a), item.zhgxsj);
                        sqlList.Add(sbBuilder.ToString());

                    }
                }
             
            }
            if (DbSqlite.ExecuteNonQuery(sqlList) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// id is matched against mbbh; mbmc, nr and zhgxsj are replaced, then WithCategory sets the
        /// category columns for the same mbbh. Only the first statement's row count decides the
        /// result.
        /// </summary>
        public bool UpdateTemplate(string mbmc, string mbnr, string xgsj, string id, string bllx, string whdx, string jgdw, string ay)
        {
            StringBuilder sbBuilder = new StringBuilder();
            sbBuilder.AppendFormat(@"update T_BLMB_TEMPLATE set  mbmc='{0}',nr='{1}',zhgxsj='{2}' where mbbh='{3}' ",
                                     SqlQuote(mbmc), SqlQuote(mbnr), SqlQuote(xgsj), SqlQuote(id));
            if (DbSqlite.ExecuteNonQuery(WithCategory(sbBuilder.ToString(), id, bllx, whdx, jgdw, ay))[0] > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 模板语句之后在同一事务中写入笔录类型、文书对象、机构单位与案由（列表筛选用）
        /// </summary>
        private static List<KeyValuePair<string, SQLiteParameter[]>> WithCategory(string sql, string mbbh, string bllx, string whdx, string jgdw, string ay)
        {
            // The template statement goes first, with an empty parameter array, so on insert the
            // category update finds the row it targets by mbbh.
            return new List<KeyValuePair<string, SQLiteParameter[]>>
            {
                new KeyValuePair<string, SQLiteParameter[]>(sql, new SQLiteParameter[0]),
                new KeyValuePair<string, SQLiteParameter[]>("update T_BLMB_TEMPLATE set bllx=@bllx, whdx=@whdx, jgdw=@jgdw, ay=@ay where mbbh=@mbbh",
                    new[] { new SQLiteParameter("@bllx", bllx), new SQLiteParameter("@whdx", whdx), new SQLiteParameter("@jgdw", jgdw), new SQLiteParameter("@ay", ay), new SQLiteParameter("@mbbh", mbbh) })
            };
        }
        /// <summary>
        /// Deletes only the T_BLMB_TEMPLATE row; its questions and answers are removed separately
        /// by DeleteAnswerAndQuestion.
        /// </summary>
        public bool DeleteTemplateRecordSql(string id)
        {
            if (DbSqlite.ExecuteNonQuery(string.Format("delete from T_BLMB_TEMPLATE where mbbh = '{0}'", SqlQuote(id)).ToString(),true) > 0)
            {
                return true;
            }
            return false;
        }
    }
}
