/*
 * Request body for the "uploadSystemLog" API, sent through IUploadRequest with a string-to-string
 * dictionary as the result. It carries the client's software, system, server, user and department
 * details, an upload type and an error time, all as strings under explicit JSON names. FileItems
 * holds the files that go with the report. Validate performs no checks, so a request with every
 * field null is accepted at this stage.
 */
using System;
using System.Collections.Generic;
using Dapper;
using System.Data.SQLite;
using TalriLix.BaseDAL.InnerApi;

namespace TalriLix.BaseBLL.ServRequest.ExceptionReport
{
    public class UploadLogRequest : IUploadRequest<ResultResponse<Dictionary<string, string>>>
    {
        public string GetApiName()
        {
            string apiname = "uploadSystemLog";
            return apiname;
        }


        /// <summary>
        /// Intentionally empty, so required-field rules, if any, are left to the server.
        /// </summary>
        public void Validate()
        {

        }

        /// <summary>
        /// 上报IP
        /// </summary>
        [Newtonsoft.Json.JsonProperty("clientIp")]
        public string ClientIp { get; set; }

        /// <summary>
        /// 软件名称
        /// </summary>
        [Newtonsoft.Json.JsonProperty("softwareName")]
        public string SoftwareName { get; set; }

        /// <summary>
        /// 软件类型
        /// </summary>
        [Newtonsoft.Json.JsonProperty("softwareType")]
        public string SoftwareType { get; set; }

        /// <summary>
        /// 软件版本号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("softwareVersion")]
        public string SoftwareVersion { get; set; }

        /// <summary>
        /// 操作系统
        /// </summary>
        [Newtonsoft.Json.JsonProperty("operatingSystem")]
        public string OperatingSystem { get; set; }

        /// <summary>
        /// 服务器IP
        /// </summary>
        [Newtonsoft.Json.JsonProperty("serverIp")]
        public string ServerIp { get; set; }

        /// <summary>
        /// 上报用户真实姓名
        /// </summary>
        [Newtonsoft.Json.JsonProperty("uploadRealName")]
        public string RealName { get; set; }

        /// <summary>
        /// 上报用户姓名
        /// </summary>
        [Newtonsoft.Json.JsonProperty("uploadUserName")]
        public string UserName { get; set; }

        /// <summary>
        /// 上报用户Id
        /// </summary>
        [Newtonsoft.Json.JsonProperty("uploadUserId")]
        public string UserId { get; set; }

        /// <summary>
        /// 上报用户手机号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("uploadUserPhone")]
        public string UserPhone { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        [Newtonsoft.Json.JsonProperty("departName")]
        public string DepartName { get; set; }

        /// <summary>
        /// 部门编码
        /// </summary>
        [Newtonsoft.Json.JsonProperty("departCode")]
        public string DepartCode { get; set; }


        /// <summary>
        /// 上报类型
        /// </summary>
        [Newtonsoft.Json.JsonProperty("uploadType")]
        public string UploadType { get; set; }

        /// <summary>
        /// 出错时间
        /// </summary>
        [Newtonsoft.Json.JsonProperty("occurTime")]
        public string OccurTime { get; set; }


        /// <summary>
        /// Unlike the other properties, this one has no JSON name attribute. How the files are
        /// attached is up to the upload request handling, not this class.
        /// </summary>
        public List<FileItem> FileItems { get; set; }
    }
}
