using System;

namespace TalriLix.BaseBLL.Model.Entity
{
    /// <summary>
    /// Serializable so the logged-in user can be cached or copied. Only JH has a JSON name
    /// ("policeNo"); the other fields bind by property name.
    /// </summary>
    [Serializable]
    public class Userinfo
    {


        /// <summary>
        /// Several fields here are sent by the server in the login reply, and their names must
        /// match the JSON keys.
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 所属单位类型
        /// </summary>
        public string OfficType { get; set; }
        /// <summary>
        /// 所属单位名称
        /// </summary>
        public string OfficName { get; set; }
        /// <summary>
        /// 行政区名称
        /// </summary>
        public string DeptName { get; set; }
        /// <summary>
        /// 行政区代码
        /// </summary>
        public string DeptCode { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string DeptAddress { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string Contacter { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Phone { get; set; }

        public string DeptId { get; set; }
        /// <summary>
        /// 顶级部门ID
        /// </summary>
        public string TopDeptId { get; set; }

        /// <summary>
        /// UserID is a string, while CreateUserID and UpdateUserID are ints, so the two cannot be
        /// compared directly.
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string Sfzh { get; set; }
        /// <summary>
        /// 登录名称
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 登录密码
        /// </summary>
        public string PassWord { get; set; }
        /// <summary>
        /// 状态位1：启用
        /// </summary>
        public int Flag { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public int CreateUserID { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public int UpdateUserID { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// 安全问题
        /// </summary>
        public string Question { get; set; }
        /// <summary>
        /// 安全答案
        /// </summary>
        public string Answer { get; set; }
        /// <summary>
        /// 警种
        /// </summary>
        public string JZ { get; set; }
        /// <summary>
        /// 警号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("policeNo")]
        public string JH { get; set; }
        /// <summary>
        /// 检察机关名称
        /// </summary>
        public string InspectionDeptName { get; set; }
        /// <summary>
        /// 法律监督机关名称
        /// </summary>
        public string SupervisionDeptName { get; set; }

        /// <summary>
        /// 证件号码
        /// </summary>
        public string CertificateNum { get; set; }
    }
}
