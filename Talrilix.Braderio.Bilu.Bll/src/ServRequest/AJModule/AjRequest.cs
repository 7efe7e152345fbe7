/*
 * Describes the case, person and item API calls as request and reply classes. Each request sends
 * its properties under the JSON keys given by JsonProperty, returns a fixed endpoint name from
 * GetApiName and has a Validate hook. The IRequest type argument fixes which reply class the
 * answer is read into. Several requests share a reply type: for example, the case-based and
 * item-based person queries both return RyDataListResponse. Only the case restore, case delete and
 * person delete requests check anything in Validate; each rejects a null or empty Id with a
 * TalrilixException coded 900.
 */
using TalriLix.BaseDAL.InnerApi;
using Talrilix.braderio.Model.Common.Core;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.AJModule
{
    /// <summary>
	/// 验证案件编号是否可用请求
	/// </summary>
	public class CheckIfAlreadyAjbhRequest : IRequest<ResultResponse<CheckResultResponse>>
    {
        /// <summary>
        /// 案件编号
        /// </summary>
        [JsonProperty("ajbh")]
        public string Ajbh { get; set; }

        /// <summary>
        /// 案件ID（为案件编号查找可用时传入，新增或保存案件编号时为空）
        /// </summary>
        [JsonProperty("ajid")]
        public string Ajid { get; set; }

        /// <summary>
        /// Returns a fixed endpoint name for every instance; the property values never change it.
        /// </summary>
        public string GetApiName()
        {
            return "checkIfAlreadyAjbh";
        }

        /// <summary>
        /// No checks here, so a null or empty Ajbh is accepted and sent as is.
        /// </summary>
        public void Validate()
        {
        }
    }

    /// <summary>
    /// Reply for the case-number check. IsExist arrives as a string, so callers compare text rather
    /// than a boolean.
    /// </summary>
    public class CheckResultResponse
    {
        /// <summary>
        /// 是否可用（是否已存在）
        /// </summary>
        [JsonProperty("isExist")]
        public string IsExist { get; set; }
    }

    /// <summary>
	/// 办理案件验证请求
	/// </summary>
	public class CheckIfAlreadyBLRequest : IRequest<ResultResponse<CheckBLResultResponse>>
    {
        /// <summary>
        /// 案件ID
        /// </summary>
        [JsonProperty("ajid")]
        public string Ajid { get; set; }

        /// <summary>
        /// Endpoint for the handling check; the body carries a single key, ajid.
        /// </summary>
        public string GetApiName()
        {
            return "checkIfAlreadyBL";
        }

        /// <summary>
        /// Ajid is not checked, so null is allowed.
        /// </summary>
        public void Validate()
        {
        }
    }

    /// <summary>
    /// ExistCode is a string, so codes such as 500 or 400 come back as text and must be compared as
    /// strings, not integers.
    /// </summary>
    public class CheckBLResultResponse
    {
        /// <summary>
	    /// 验证结果代码（0案件有问题，1嫌疑人有问题，2，案件嫌疑人均有问题EXIST_CONFILICT，500请求异常，400参数丢失）
	    /// </summary>
        [JsonProperty("existCode")]
        public string ExistCode { get; set; }
    }

    /// <summary>
	/// 验证人员姓名是否可用请求
	/// </summary>
	public class CheckIfAlreadyRYRequest : IRequest<ResultResponse<CheckRYResultResponse>>
    {
        /// <summary>
        /// 人员ID（为人员姓名查找可用时传入，新增或保存人员姓名时为空）
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Endpoint for the person check; the JSON body holds a single key, id.
        /// </summary>
        public string GetApiName()
        {
            return "checkIfAlreadyRy";
        }

        public void Validate()
        {
        }
    }

    /// <summary>
    /// Uses the same existCode key as the handling check, and its codes must likewise be compared
    /// as text, for example "1".
    /// </summary>
    public class CheckRYResultResponse
    {
        /// <summary>
        /// 验证结果代码（0验证成功重名，1姓名重复，500请求异常，400参数丢失SUCCEED/EXIST_SAME_NAME/FAIL_PARAM_LOST/EXCEPTION）
        /// </summary>
        [JsonProperty("existCode")]
        public string ExistCode { get; set; }
    }

    /// <summary>
    /// 根据ID获取案件信息请求
    /// </summary>
    public class GetAjDataByIdRequest : IRequest<ResultResponse<AjDataResponse>>
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Endpoint for loading one case; the reply's ajInfo object is mapped onto T_Core_AJ
        /// through AjDataResponse.
        /// </summary>
        public string GetApiName()
        {
            return "getAjDataById";
        }

        /// <summary>
        /// No check on Id.
        /// </summary>
        public void Validate()
        {
        }
    }

    /// <summary>
    /// 案件信息回参
    /// </summary>
    public class AjDataResponse
    {
        /// <summary>
        /// 案件信息
        /// </summary>
        [JsonProperty("ajInfo")]
        public T_Core_AJ AjData { get; set; }
    }

    /// <summary>
	/// 根据ID恢复案件数据
	/// </summary>
	public class RestoreAjDataByIdRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 案件ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Endpoint for restoring one case; the reply is a plain BaseResponse with no typed
        /// payload.
        /// </summary>
        public string GetApiName()
        {
            return "restoreAjDataById";
        }

        public void Validate()
        {
            // IsNullOrEmpty treats null and "" alike, so both throw, while a whitespace Id such as
            // " " passes.
            if (string.IsNullOrEmpty(Id))
            {
                // The code "900" is shared by the three ID guards in this file, so only the
                // message text tells the restore, case-delete and person-delete failures apart.
                throw new TalrilixException("900", "恢复案件时，案件ID不可为空！");
            }
        }
    }

    /// <summary>
    /// 根据ID删除案件数据
    /// </summary>
    public class DeleteAjDataByIdRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 案件ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }


        /// <summary>
        /// Endpoint for deleting one case by Id.
        /// </summary>
        public string GetApiName()
        {
            return "deleteAjDataById";
        }

        public void Validate()
        {
            // Same null-or-empty guard as the restore request.
            if (string.IsNullOrEmpty(Id))
            {
                throw new TalrilixException("900", "删除案件时，案件ID不可为空！");
            }
        }
    }

    /// <summary>
    /// 根据ID删除人员数据
    /// </summary>
    public class DeleteRyDataByIdRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 主键
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Endpoint for deleting one person by Id.
        /// </summary>
        public string GetApiName()
        {
            return "deleteRyDataById";
        }

        public void Validate()
        {
            // Mirrors the case delete guard, with the same code but a different message.
            if (string.IsNullOrEmpty(Id))
            {
                throw new TalrilixException("900", "删除人员信息时，人员ID不可为空！");
            }
        }
    }

    /// <summary>
    /// 根据ID删除物品数据
    /// </summary>
    public class DeleteWpDataByIdRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 物品ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }


        /// <summary>
        /// Endpoint for deleting one item by Id.
        /// </summary>
        public string GetApiName()
        {
            return "deleteWpDataById";
        }

        /// <summary>
        /// Validate performs no check on Id.
        /// </summary>
        public void Validate()
        {
        }
    }

    /// <summary>
    /// 无条件分页获取案件列表数据
    /// </summary>
    public class GetAjDataListRequest : IRequest<ResultResponse<AjDataListResponse>>
    {
        /// <summary>
        /// 案由类别
        /// </summary>
        [JsonProperty("aylb")]
        public string Aylb { get; set; }

        /// <summary>
        /// 案由编号
        /// </summary>
        [JsonProperty("aybh")]
        public string Aybh { get; set; }

        /// <summary>
        /// 案件编号
        /// </summary>
        [JsonProperty("ajbh")]
        public string Ajbh { get; set; }

        /// <summary>
        /// 案件名称
        /// </summary>
        [JsonProperty("ajmc")]
        public string Ajmc { get; set; }

        /// <summary>
        /// 承办人
        /// </summary>
        [JsonProperty("cbr")]
        public string Cbr { get; set; }

        /// <summary>
        /// 线索来源
        /// </summary>
        [JsonProperty("xsly")]
        public string Xsly { get; set; }

        /// <summary>
        /// 办案单位名称
        /// </summary>
        [JsonProperty("badwmc")]
        public string Badwmc { get; set; }

        /// <summary>
        /// 第二承办人
        /// </summary>
        [JsonProperty("dczmc")]
        public string Dczmc { get; set; }

        /// <summary>
        /// 案发时间起
        /// </summary>
        [JsonProperty("afsjBegin")]
        public string AfsjBegin { get; set; }

        /// <summary>
        /// 案发时间至
        /// </summary>
        [JsonProperty("afsjEnd")]
        public string AfsjEnd { get; set; }

        /// <summary>
        /// 是否是给查询用的数据，不传时默认查询全部数据
        /// </summary>
        [JsonProperty("scbz")]
        public string Scbz { get; set; }

        /// <summary>
        /// 当前页数
        /// </summary>
        [JsonProperty("curPage")]
        public string CurPage { get; set; }

        /// <summary>
        /// 每页显示条数
        /// </summary>
        [JsonProperty("pageSize")]
        public string PageSize { get; set; }

        /// <summary>
        /// Endpoint for the paged case list. All filters, CurPage and PageSize are strings, so page
        /// numbers are sent as text, for example "1" and "20".
        /// </summary>
        public string GetApiName()
        {
            return "getAjDataList";
        }

        /// <summary>
        /// Nothing is required here, so a request with every filter null is passed on as is.
        /// </summary>
        public void Validate()
        {
        }
    }

    /// <summary>
    /// 案件分页数据回参
    /// </summary>
    public class AjDataListResponse
    {
        /// <summary>
        /// 数据总条数
        /// </summary>
        [JsonProperty("totalSize")]
        public int TotalSize { get; set; }

        /// <summary>
        /// 案件信息列表
        /// </summary>
        [JsonProperty("ajDataList")]
        public System.Collections.Generic.List<T_Core_AJ> AjDataList { get; set; }
    }

    /// <summary>
    /// 根据案件ID获取人员列表数据
    /// </summary>
    public class GetAjRyDataListRequest : IRequest<ResultResponse<RyDataListResponse>>
    {
        /// <summary>
        /// 案件ID
        /// </summary>
        [JsonProperty("ajid")]
        public string Ajid { get; set; }

        /// <summary>
        /// 查询的人员类型
        /// </summary>
        [JsonProperty("rylx")]
        public string Rylx { get; set; }

        /// <summary>
        /// 当前页数
        /// </summary>
        [JsonProperty("curPage")]
        public string CurPage { get; set; }

        /// <summary>
        /// 每页显示条数
        /// </summary>
        [JsonProperty("pageSize")]
        public string PageSize { get; set; }

        /// <summary>
        /// Endpoint for a case's persons, with an optional Rylx type filter; its reply type is
        /// shared with GetWpRyDataListRequest.
        /// </summary>
        public string GetApiName()
        {
            return "getAjRyDataList";
        }

        /// <summary>
        /// Neither Ajid nor the paging values are checked.
        /// </summary>
        public void Validate()
        {
        }
    }

    /// <summary>
    /// Paged person list returned by both the case-based and item-based person queries. TotalSize
    /// is an int, although the paging inputs are strings.
    /// </summary>
    public class RyDataListResponse
    {
        /// <summary>
        /// 数据总条数
        /// </summary>
        [JsonProperty("totalSize")]
        public int TotalSize { get; set; }

        /// <summary>
        /// 人员列表
        /// </summary>
        [JsonProperty("ryDataList")]
        public System.Collections.Generic.List<T_Core_RY> RyDataList { get; set; }
    }

    /// <summary>
    /// 根据案件ID获取物品列表数据
    /// </summary>
    public class GetAjWpDataListRequest : IRequest<ResultResponse<WpDataListResponse>>
    {
        /// <summary>
        /// 案件ID
        /// </summary>
        [JsonProperty("ajid")]
        public string Ajid { get; set; }

        /// <summary>
        /// 当前页数
        /// </summary>
        [JsonProperty("curPage")]
        public string CurPage { get; set; }

        /// <summary>
        /// 每页显示条数
        /// </summary>
        [JsonProperty("pageSize")]
        public string PageSize { get; set; }

        /// <summary>
        /// Endpoint for a case's items; its reply type WpDataListResponse is shared with
        /// GetRyWpDataListRequest.
        /// </summary>
        public string GetApiName()
        {
            return "getAjWpDataList";
        }

        public void Validate()
        {
        }
    }

    /// <summary>
    /// Item list reply used by both the case-based and person-based item queries, read from the
    /// keys totalSize and wpDataList.
    /// </summary>
    public class WpDataListResponse
    {
        /// <summary>
        /// 数据总条数
        /// </summary>
        [JsonProperty("totalSize")]
        public int TotalSize { get; set; }

        /// <summary>
        /// 物品列表
        /// </summary>
        [JsonProperty("wpDataList")]
        public System.Collections.Generic.List<T_Core_WP> WpDataList { get; set; }
    }

    /// <summary>
    /// 根据ID获取单个人员信息请求
    /// </summary>
    public class GetRyDataByIdRequest : IRequest<ResultResponse<RyDataResponse>>
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Endpoint for one person; the reply's ryInfo object ends up in RyDataResponse.RyData.
        /// </summary>
        public string GetApiName()
        {
            return "getRyDataById";
        }

        /// <summary>
        /// No check on Id.
        /// </summary>
        public void Validate()
        {
        }
    }

    /// <summary>
    /// 人员信息回参
    /// </summary>
    public class RyDataResponse
    {
        /// <summary>
        /// 人员信息
        /// </summary>
        [JsonProperty("ryInfo")]
        public T_Core_RY RyData { get; set; }
    }

    /// <summary>
    /// 根据人员ID获取物品列表数据
    /// </summary>
    public class GetRyWpDataListRequest : IRequest<ResultResponse<WpDataListResponse>>
    {
        /// <summary>
        /// 人员ID
        /// </summary>
        [JsonProperty("ryid")]
        public string Ryid { get; set; }

        /// <summary>
        /// 当前页数
        /// </summary>
        [JsonProperty("curPage")]
        public string CurPage { get; set; }

        /// <summary>
        /// 每页显示条数
        /// </summary>
        [JsonProperty("pageSize")]
        public string PageSize { get; set; }

        /// <summary>
        /// Endpoint for the items linked to a person, keyed by ryid rather than ajid.
        /// </summary>
        public string GetApiName()
        {
            return "getRyWpDataList";
        }

        public void Validate()
        {
        }
    }

    /// <summary>
    /// 根据物品ID获取人员列表数据
    /// </summary>
    public class GetWpRyDataListRequest : IRequest<ResultResponse<RyDataListResponse>>
    {
        /// <summary>
        /// 物品ID
        /// </summary>
        [JsonProperty("wpid")]
        public string Wpid { get; set; }

        /// <summary>
        /// 当前页数
        /// </summary>
        [JsonProperty("curPage")]
        public string CurPage { get; set; }

        /// <summary>
        /// 每页显示条数
        /// </summary>
        [JsonProperty("pageSize")]
        public string PageSize { get; set; }

        /// <summary>
        /// Endpoint for the persons linked to an item, keyed by wpid.
        /// </summary>
        public string GetApiName()
        {
            return "getWpRyDataList";
        }

        public void Validate()
        {
        }
    }

    /// <summary>
    /// 保存案件数据
    /// </summary>
    public class SaveOrUpdateAjDataRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 案件信息
        /// </summary>
        [JsonProperty("ajInfo")]
        public T_Core_AJ AjInfo { get; set; }

        /// <summary>
        /// Endpoint saveAjData; the whole T_Core_AJ object is sent under ajInfo.
        /// </summary>
        public string GetApiName()
        {
            return "saveAjData";
        }

        public void Validate()
        {
        }
    }

    /// <summary>
    /// 保存人员数据
    /// </summary>
    public class SaveOrUpdateRyDataRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 案件ID
        /// </summary>
        [JsonProperty("ajid")]
        public string Ajid { get; set; }

        /// <summary>
        /// 人员信息
        /// </summary>
        [JsonProperty("ryInfo")]
        public T_Core_RY RyInfo { get; set; }

        /// <summary>
        /// Endpoint saveRyData; the case Ajid and the person object are sent together as ajid and
        /// ryInfo.
        /// </summary>
        public string GetApiName()
        {
            return "saveRyData";
        }

        public void Validate()
        {
        }
    }

    /// <summary>
    /// 保存物品数据
    /// </summary>
    public class SaveWpDataRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 案件ID
        /// </summary>
        [JsonProperty("ajid")]
        public string Ajid { get; set; }

        /// <summary>
        /// 人员ID
        /// </summary>
        [JsonProperty("ryid")]
        public string Ryid { get; set; }

        /// <summary>
        /// 物品信息
        /// </summary>
        [JsonProperty("wpInfo")]
        public T_Core_WP wpInfo { get; set; }

        /// <summary>
        /// Endpoint saveWpData; the item goes out with both its case ID and person ID, as ajid and
        /// ryid.
        /// </summary>
        public string GetApiName()
        {
            return "saveWpData";
        }

        public void Validate()
        {
        }
    }

    /// <summary>
    /// 为单个物品更新所属嫌疑人数据
    /// </summary>
    public class UpdateWpDataRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 案件ID
        /// </summary>
        [JsonProperty("ajid")]
        public string Ajid { get; set; }

        /// <summary>
        /// 物品所属人员ID
        /// </summary>
        [JsonProperty("ryid")]
        public string Ryid { get; set; }

        /// <summary>
        /// 物品信息（ID不为空）
        /// </summary>
        [JsonProperty("wpInfo")]
        public T_Core_WP wpInfo { get; set; }

        /// <summary>
        /// Endpoint updateWpData; it sends the same three keys as SaveWpDataRequest but under a
        /// different endpoint name.
        /// </summary>
        public string GetApiName()
        {
            return "updateWpData";
        }

        public void Validate()
        {
        }
    }

    /// <summary>
    /// 根据案件ID更新对应的案由编码(id传案件ID，aybh传案由ID，多个ID用逗号分隔开)
    /// </summary>
    public class UpdateAybhDataRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 案件id
        /// </summary>
        [JsonProperty("ajid")]
        public string Ajid { get; set; }

        /// <summary>
        /// 案由ID，多个用逗号隔开
        /// </summary>
        [JsonProperty("ayids")]
        public string Aybh { get; set; }

        /// <summary>
        /// Property Aybh is sent under the JSON key ayids. For example, Aybh = "x1,x2" is sent as
        /// ayids "x1,x2", because no splitting happens in this class.
        /// </summary>
        public string GetApiName()
        {
            return "updateAyData";
        }

        /// <summary>
        /// No checks on Ajid or the ID list, so an empty or malformed list is passed on unchanged.
        /// </summary>
        public void Validate()
        {
        }
    }
}
