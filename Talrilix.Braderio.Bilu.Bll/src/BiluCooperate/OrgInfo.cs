using TalriLix.BaseBLL.Model.Entity;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.BiluCooperate
{
    /// <summary>
    /// Department tree node: each node holds its child departments and its users, so one root
    /// object can carry a whole branch.
    /// </summary>
    public class OrgInfo
    {

        /// <summary>
        /// Every string member except DepCode starts empty and both lists start empty, so a new
        /// node can be walked or bound without null checks; DepCode alone starts null.
        /// </summary>
        public OrgInfo()
        {
            OrgId = "";
            OrgName = "";
            ParentId = "";
            LevelCode = "";
            LevelName = "";
            // Empty rather than null lists let recursive walks over ChildDetail stop at a leaf
            // without a null check.
            ChildDetail = new List<OrgInfo>();
            UserDetail = new List<Userinfo>();
        }

        /// <summary>
        /// 部门ID
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        /// 部门code
        /// </summary>
        public string DepCode { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string OrgName { get; set; }

        /// <summary>
        /// 父部门ID
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// 部门层级代码
        /// </summary>
        public string LevelCode { get; set; }

        /// <summary>
        /// 部门层级名称
        /// </summary>
        public string LevelName { get; set; }

        /// <summary>
        /// 子部门
        /// </summary>
        public List<OrgInfo> ChildDetail { get; set; }
        /// <summary>
        /// 部门下用户列表
        /// </summary>
        public List<Userinfo> UserDetail { get; set; }
    }
}
