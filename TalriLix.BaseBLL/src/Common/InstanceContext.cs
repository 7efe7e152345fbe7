/*
 * Keeps one lazily created instance of T for the whole process. Static fields belong to each
 * closed generic type, so every T has its own dictionary and lock, and the dictionary holds at
 * most the single entry for typeof(T). Creation happens under the lock, so concurrent first calls
 * share one instance.
 */
using System;
using System.Collections.Generic;

namespace TalriLix.BaseBLL.Common
{
    public class InstanceContext<T> where T : new()
    {
        /// <summary>
        /// 实例列表
        /// </summary>
        private static readonly Dictionary<Type, T> InstanceList = new Dictionary<Type, T>();
        /// <summary>
        /// 线程锁
        /// </summary>
        private static readonly object ObjLock = new object();
        /// <summary>
        /// 获取实例对象
        /// </summary>
        /// <returns></returns>
        public static T Get()
        {
            T instance;
            Type type = typeof(T);
            lock (ObjLock)
            {
                if (!InstanceList.TryGetValue(type, out instance))
                {
                    lock (ObjLock)
                    {
                        if (!InstanceList.TryGetValue(type, out instance))
                        {
                            instance = new T();
                            InstanceList.Add(type, instance);
                        }
                    }
                }

            }
            return instance;

        }
    }
}
