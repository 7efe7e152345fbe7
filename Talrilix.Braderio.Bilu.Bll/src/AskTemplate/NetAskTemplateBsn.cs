/*
 * Implements IAskTemplate with every member throwing NotSupportedException, so any call through
 * this implementation fails at once instead of returning a response.
 */
using TalriLix.BaseBLL.Common;
using Talrilix.braderio.Model.Bilu.Entity;
using Talrilix.Model.AskTemplate;
using System;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.AskTemplate
{
    public  class NetAskTemplateBsn: IAskTemplate
    {

        public  ResultBllResponse<List<TemplateItem>> TemplateSearch(TemplateSearch search)
        {
            throw new NotSupportedException();
        }

        public  ResultBllResponse<string> GetContentById(string mbbh)
        {
            throw new NotSupportedException();
        }
        public BllResponse SaveTemplate(TemplateItem template)
        {
            throw new NotSupportedException();
        }
        public BllResponse UpdateTemplate(TemplateItem template)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// strContext has no default here; calls through IAskTemplate still get the interface's
        /// default of an empty string, while direct calls on this class must pass it.
        /// </summary>
        public  ResultBllResponse<List<TemplateStr>> AnalysisTemplateByMbbh(string mbbh, string strContext)
        {
            throw new NotSupportedException();
        }

        public ResultBllResponse<List<TemplateHead>> GetTemplateHead()
        {
            throw new NotSupportedException();
        }
    }
}
