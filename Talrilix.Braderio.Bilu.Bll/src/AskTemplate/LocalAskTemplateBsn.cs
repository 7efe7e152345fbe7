/*
 * Serves template data from the local database for the IAskTemplate interface, wrapping each
 * result in a ResultBllResponse or BllResponse and turning any exception into error code 997 with
 * the exception message. Queries go through one AskTemplateDal created in the constructor, while
 * saves and updates hand off to AskTemplateBsn.SaveOrUpdateLocal so questions and answers are
 * split out the same way as there. Question and answer text is stored with "W~" and "D~" markers,
 * which are replaced by display prefixes on the way out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.Model.AskTemplate;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseUtils;
using Talrilix.braderio.Model.Bilu.Entity;

namespace Talrilix.Braderio.Bilu.Bll.AskTemplate
{
    public  class LocalAskTemplateBsn:IAskTemplate
    {
        private  readonly AskTemplateDal  _dal;

        public LocalAskTemplateBsn()
        {
            _dal=new AskTemplateDal();
        }

        /// <summary>
        /// Returns all templates matching search with no paging; a null list from the DAL throws on
        /// Count and is reported as error 997.
        /// </summary>
        public ResultBllResponse<List<TemplateItem>> TemplateSearch(TemplateSearch search)
        {
            try
            {
                var lists = _dal.GetTemplateList(search);
                var count = lists.Count;
            
                return new ResultBllResponse<List<TemplateItem>>()
                {
                    Result = lists
            
                };
            }
            catch (Exception e)
            {
                Logger.Fatal(e);
                return new ResultBllResponse<List<TemplateItem>>()
                {
                    ErrorCode = "997",
                    ErrorFulMsg = e.Message,
                    ErrorMsg = "模板查询列表出错:997"
                };
            }

        }

        /// <summary>
        /// Returns the Nr text of the first template with this mbbh, or an empty string when none
        /// matches, so an unknown id produces no error.
        /// </summary>
        public ResultBllResponse<string> GetContentById(string mbbh)
        {
            try
            {
                var lists = _dal.GetTemplateList(new TemplateSearch(){Mbbh = mbbh});
                if (lists.Count > 0)
                    return new ResultBllResponse<string>()
                    {
                        Result = lists[0]?.Nr
            
                    };
                else
                    return new ResultBllResponse<string>()
                    {
                        Result = ""
                    };
            }
            catch (Exception e)
            {
                Logger.Fatal(e);
                return new ResultBllResponse<string>()
                {
                    ErrorCode = "997",
                    ErrorFulMsg = e.Message,
                    ErrorMsg = "模板查询列表出错:997"
                };
            }

        }

        /// <summary>
        /// Saves a new template with its questions and answers (the local branch of
        /// AskTemplateBsn.SaveOrUpdateAskTemplate).
        /// </summary>
        public BllResponse SaveTemplate(TemplateItem template)
        {
            return new AskTemplateBsn().SaveOrUpdateLocal(template)
                ? new BllResponse()
                : new BllResponse() { ErrorCode = "997", ErrorMsg = "模板保存出错:997" };
        }

        /// <summary>
        /// Updates the template with the given mbbh and replaces its questions and answers.
        /// </summary>
        public BllResponse UpdateTemplate(TemplateItem template)
        {
            // Shares SaveOrUpdateLocal with SaveTemplate, so a template whose mbbh is empty is
            // inserted as new here rather than updated.
            return new AskTemplateBsn().SaveOrUpdateLocal(template)
                ? new BllResponse()
                : new BllResponse() { ErrorCode = "997", ErrorMsg = "模板更新出错:997" };
        }

        /// <summary>
        /// Returns the template's questions, turning "W~" into "问：" and attaching each question's
        /// answers; an empty or null keyWord, "0" or "-1" returns all questions.
        /// </summary>
        public ResultBllResponse<List<TemplateStr>> AnalysisTemplateByMbbh(string mbbh,string keyWord)
        {
            try
            {
                List<TemplateStr> templateList = new List<TemplateStr>();
                // Answers are loaded once, before the loop, and filtered per question by xwbh in
                // AnalysisTemplateAnswer.
                var questionList = _dal.GetQuestionListByMbbh(mbbh);
                var answerList = _dal.GetAnswerListByXwbh(mbbh);
                if (questionList?.Count >0)
                {
                    foreach(T_BLMB_QUESTION question in questionList)
                    {
                        // The keyword is rewritten with the stored marker so text typed as
                        // displayed still matches: "问：abc" becomes "W~abc". Repeating this on each
                        // pass changes nothing after the first.
                        keyWord= keyWord?.Replace("问:", "W~");
                        keyWord = keyWord?.Replace("问：", "W~");
                        // The match is a case-sensitive substring test on the stored text, markers
                        // included.
                        if (string.IsNullOrEmpty(keyWord) || keyWord == "0" || keyWord == "-1" || question.nr.Contains(keyWord))
                        {
                            var model = new TemplateStr();
                            model.Mbbh = mbbh;
                            model.Xwbh = question.xwbh;
                            model.OrderNumber = question.sx;
                            model.StrContent = question.nr.Replace("W~","问：");
                            model.AnswerList = AnalysisTemplateAnswer(answerList, question.xwbh);
                            templateList.Add(model);
                        }
                    }
                }

                return new ResultBllResponse<List<TemplateStr>>()
                {
                    Result = templateList
                };
            }
            catch (Exception e)
            {
                Logger.Fatal(e);
                return new ResultBllResponse<List<TemplateStr>>()
                {
                    ErrorCode = "997",
                    ErrorFulMsg = e.Message,
                    ErrorMsg = "模板查询列表出错:997"
                };
            }
        }

        /// <summary>
        /// Returns the DAL's template head list unchanged, or error 997 if the DAL throws.
        /// </summary>
        public ResultBllResponse<List<TemplateHead>> GetTemplateHead()
        {
            try
            {
                return new ResultBllResponse<List<TemplateHead>>()
                {
                    Result = _dal.GetTemplateHead()
                };
            }
            catch (Exception e)
            {
                Logger.Fatal(e);
                return new ResultBllResponse<List<TemplateHead>>()
                {
                    ErrorCode = "997",
                    ErrorFulMsg = e.Message,
                    ErrorMsg = "模板头部内容列表出错:997"
                };
            }
        }

        /// <summary>
        /// Collects, in list order, the answers whose xwbh equals the question's, replacing "D~"
        /// with "答："; a null answerList throws here and is caught by the caller's error path.
        /// </summary>
        private List<string> AnalysisTemplateAnswer(List<T_BLMB_ANSWER> answerList,string xwbh)
        {
            var results = new List<string>();
            if (answerList.Count<0)
            {
                return results;
            }
            else
            {
                var newAnwerList = answerList.FindAll(x => x.xwbh == xwbh);
                foreach (T_BLMB_ANSWER model in newAnwerList)
                {
                    results.Add(model.nr.Replace("D~", "答："));
                }
            }
            return results;
        }
    }
}
