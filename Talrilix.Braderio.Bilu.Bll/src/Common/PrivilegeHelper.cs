/*
 * Grants access when a grid row's or a record's owner id equals the logged-in user's id; any
 * exception while reading counts as no permission.
 */
using TalriLix.BaseBLL.Common;
using System.Windows.Forms;

namespace Talrilix.Braderio.Bilu.Bll.Common
{
    /// <summary>
    /// 权限处理帮助类
    /// </summary>
    public class PrivilegeHelper
    {
        /// <summary>
        /// 判断是否有对档案操作权限
        /// </summary>
        public static bool IsHavePermission(DataGridViewRow gridViewRow)
        {
            try
            {
                // A missing colyyz column throws and yields false; a null cell gives null, which
                // only equals a null user id.
                string yyz = gridViewRow.Cells["colyyz"].Value?.ToString();

                return yyz == BaseDataCache.Userinfo.UserID;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 笔录权限判断
        /// </summary>
        public static bool IsHavePermission(string yyz1, string yyz2)
        {
            try
            {
                // A match on either of the two ids is enough.
                return yyz1 == BaseDataCache.Userinfo.UserID || yyz2 == BaseDataCache.Userinfo.UserID;
            }
            catch
            {
                return false;
            }
        }
    }
}
