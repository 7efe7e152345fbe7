/*
 * Exposes record-type lookups and template configuration to callers by delegating to a
 * BiLuTemplateDal that each instance creates for itself. The two list queries log any exception
 * and turn it into a ResultBllResponse carrying error code 997, a fixed message and the exception
 * text, so callers check ErrorCode instead of catching. The configuration lookup returns the DAL
 * result directly and lets exceptions through.
 */
using System.Collections.Generic;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.Model.DectGuid;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;

namespace Talrilix.Braderio.Bilu.Bll.Wenshu
{
    public class BiLuTemplateBsn : IBiLuTemplate
    {
        private readonly BiLuTemplateDal _dal;

        public BiLuTemplateBsn()
        {
            // The DAL class has no fields, so each business instance owning its own copy shares no
            // state with others.
            _dal = new BiLuTemplateDal();
        }

        /// <summary>
        /// 获取笔录大类型
        /// </summary>
        /// <returns></returns>
        public ResultBllResponse<List<DM_BLDLX>> GetBLDLX()
        {
            ResultBllResponse<List<DM_BLDLX>> result = new ResultBllResponse<List<DM_BLDLX>>();
            try
            {
                var bllxList = _dal.GetBLDLXList();
                result.Result = bllxList;
            }
            catch (System.Exception ex)
            {
                Logger.Fatal(ex);

                result.ErrorCode = "997";
                result.ErrorMsg = "笔录大类型数据查询列表出错:997";
                // ErrorMsg stays fixed per method while ErrorFulMsg carries the exception's own
                // message; Result is left unset because the exception happens before it is
                // assigned.
                result.ErrorFulMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 获取笔录类型
        /// </summary>
        /// <param name="dlx"></param>
        /// <returns></returns>
        public ResultBllResponse<List<DM_BLLX>> GetBLLX(string dlx)
        {
            ResultBllResponse<List<DM_BLLX>> result = new ResultBllResponse<List<DM_BLLX>>();
            try
            {
                var bllxList = _dal.GetBLLXList(dlx);
                result.Result = bllxList;
            }
            catch (System.Exception ex)
            {
                Logger.Fatal(ex);

                result.ErrorCode = "997";
                result.ErrorMsg = "笔录类型数据查询列表出错:997";
                result.ErrorFulMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 获取笔录模板配置
        /// </summary>
        /// <param name="blbh"></param>
        /// <returns></returns>
        public T_WS_BiLuTemplateConfig GetBiLuBiLuTemplateConfig(string blbh)
        {
            // No try/catch here, unlike the list methods: a DAL exception, already logged there,
            // reaches the caller, and a blbh with no matching row gives null.
            return _dal.GetBiLuBiLuTemplateConfig(blbh);
        }
    }
}
