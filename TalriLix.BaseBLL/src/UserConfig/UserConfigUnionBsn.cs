/*
 * Reads and writes per-user unified settings held on the server, with a read cache. UserConfig<T>
 * pairs a setting type with its value. GetUserConfigCache loads the whole set once through
 * QueryUserConfigCache into a static JObject shared by every instance, and returns the entry for a
 * type deserialized as T. UpdateUserConfig sends one setting straight to the server and, on
 * success, drops the cache so the next read fetches fresh data.
 */
using System;
using System.Collections.Generic;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace TalriLix.BaseBLL.UserConfig
{
    /// <summary>
    /// 用户统一配置
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class UserConfig<T>
    {
        /// <summary>
        /// 配置类型
        /// </summary>
        public string Type;
        /// <summary>
        /// 配置值
        /// </summary>
        public T Value;
    }
    public class UserConfigUnionBsn
    {
        #region 获取、更新用户统一配置

      /// <summary>
        /// 实时更新服务器配置，不走缓存
        /// </summary>
        /// <typeparam name="T">值类型</typeparam>
        /// <param name="config">用户统一配置</param>
        /// <returns>true-更新成功，false-更新失败</returns> 
        public bool UpdateUserConfig<T>(UserConfig<T> config)
        {
            // For a non-nullable value type T, Value never compares equal to null, so only an
            // empty Type is rejected here.
            if (string.IsNullOrEmpty(config.Type)||config.Value == null)
            {
                return false;
            }
           
            var requestData = new Dictionary<string, object>
            {
                {"ApiName", "updateUserUnionConfig"},
                {"type",config.Type},
                {"value",config.Value}
            };

            // Sends one setting per call under the API name updateUserUnionConfig. A failure is
            // logged and leaves the cache as it was.
            var result = DbServer.ApiClient.Execute(requestData);
            if (result.IsError)
            {

                Logger.Error(result.ErrorFulMsg);
                return false;
            }
            // Clearing the static cache makes the next GetUserConfigCache call query the server
            // again.
            _userConfigDic = null;
            return true;
        }

        /// <summary>
        /// 从缓存中获取指定类型配置
        /// </summary>
        /// <typeparam name="T">值类型</typeparam>
        /// <param name="type"></param>
        /// <returns></returns>
        public T GetUserConfigCache<T>(string type)
        {
            // A failed query leaves the cache null, so this call returns default(T) and the next
            // call tries the server again.
            if (_userConfigDic == null)
            {
                QueryUserConfigCache();
            }

            // The entry is turned back into text and deserialized, so a stored 5 read as int gives
            // 5. A missing cache or property gives default(T).
            return _userConfigDic != null && _userConfigDic.Property(type) != null && _userConfigDic[type] != null?JsonConvert.DeserializeObject<T>(_userConfigDic[type].ToString()):default(T);
        }

        /// <summary>
        /// 从缓存中获取指定类型配置
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type"></param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public T GetUserConfigCache<T>(string type,T defaultValue)
        {
            if (_userConfigDic == null)
            {
                QueryUserConfigCache();
            }
            // Same lookup as the overload above, but a missing cache or property returns
            // defaultValue instead.
            return _userConfigDic != null && _userConfigDic.Property(type) != null && _userConfigDic[type] != null ? JsonConvert.DeserializeObject<T>(_userConfigDic[type].ToString()) : defaultValue;
        }

        /// <summary>
        /// 查询用户统一配置,不走缓存
        /// </summary>
        /// <returns></returns>
        private bool QueryUserConfigCache()
        {
            var requestData = new Dictionary<string, object>
            {
                {"ApiName", "queryUserUnionConfig"}
            };

            var result = DbServer.ApiClient.Execute(requestData);
            if (result.IsError)
            {
                Logger.Error(result.ErrorFulMsg);
                    return false;
            }
            try
            {
                // The whole result object becomes the cache. The bool this method returns is not
                // read by its callers in this class.
                _userConfigDic = result.Result;
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
                Logger.Error(result.ErrorFulMsg);
                return false;
            }
          
            return true;
        }
        #endregion

        #region Private Variable Define
        /// <summary>
        /// Because it is static, all instances share one cache, and an update through any instance
        /// clears it for all of them.
        /// </summary>
        private static JObject _userConfigDic;
        #endregion
    }
}
