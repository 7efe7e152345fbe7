using Talrilix.braderio.Model.Common.Core;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.BaseModule
{
    /// <summary>
    /// Manages evidence items and links them to cases by ajid or to persons by ryid. Most
    /// operations report success as a bool.
    /// </summary>
    public interface IGoodsManageBsn
    {
        /// <summary>
        /// 增加物品
        /// </summary>
        /// <param name="wpInfo"></param>
        /// <returns></returns>
        bool AddGoodsInfo(T_Core_WP wpInfo);

        /// <summary>
        /// Adds an item and links it to the person with id ryid.
        /// </summary>
        bool AddRYGoodsInfo(string ryid, T_Core_WP wpInfo);

        /// <summary>
        /// Adds an item and links it to the case with id ajid.
        /// </summary>
        bool AddAJGoodsInfo(string ajid, T_Core_WP wpInfo);
        /// <summary>
        /// 修改物品信息，根据ajid和ryid进行修改
        /// </summary>
        /// <param name="wpInfo"></param>
        /// <param name="ajid"></param>
        /// <param name="ryid"></param>
        /// <returns></returns>
        bool UpdateGoodsInfo(T_Core_WP wpInfo, string ajid, string ryid);
        /// <summary>
        /// 获取指定的物品信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        T_Core_WP GetGoodsInfo(string id);
        /// <summary>
        /// 获取案件中的财物列表
        /// </summary>
        /// <param name="ajid"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="iTotalCount"></param>
        /// <returns></returns>
        List<T_Core_WP> GetAjGoodsInfo(string ajid, int pageIndex, int pageSize, out int iTotalCount);
        /// <summary>
        /// 获取人员关联的物品列表
        /// </summary>
        /// <param name="ryid"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="iTotalCount"></param>
        /// <returns></returns>
        List<T_Core_WP> GetRYGoodsInfo(string ryid, int pageIndex, int pageSize, out int iTotalCount);
        /// <summary>
        /// 删除物品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool DelGoodsInfo(string id);
        /// <summary>
        /// 从案件中删除该物品
        /// </summary>
        /// <param name="ajid"></param>
        /// <returns></returns>
        bool DelAjGoodsInfo(string ajid);
        /// <summary>
        /// 从人员信息中删除该物品
        /// </summary>
        /// <param name="ryid"></param>
        /// <returns></returns>
        bool DelRYGoodsInfo(string ryid);
    }
}
