/*
 * Creates event objects by type through Activator.CreateInstance, so each T needs a public
 * parameterless constructor. GetEvent keeps the first instance per type in a static dictionary and
 * returns it on later calls. GetEventNew always builds a fresh object that is not stored.
 */
using System;
using System.Collections.Generic;

namespace TalriLix.BaseBLL.EventCenter
{
    public class EventFactory
    {
        /// <summary>
        /// 事件对象
        /// </summary>
        private static readonly Dictionary<Type, IBaseEvent> EventList = new Dictionary<Type, IBaseEvent>();

        /// <summary>
        /// 根据类型获取事件对象，已创建的对象会被复用
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T GetEvent<T>() where T : IBaseEvent
        {
            IBaseEvent ev;
            if (!EventList.TryGetValue(typeof(T), out ev))
            {
                //不存在
                ev = (T)Activator.CreateInstance(typeof(T));
                EventList.Add(typeof(T), ev);
            }
            return (T)ev;
        }


        /// <summary>
        /// 根据类型创建新的事件对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T GetEventNew<T>() where T : IBaseEvent
        {
            return (T)Activator.CreateInstance(typeof(T));
        }
    }
}
