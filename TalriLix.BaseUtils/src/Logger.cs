/*
 * Static log4net facade. The single-argument methods all write to one shared logger named
 * "TalriLix". The overloads taking a Type fetch a logger for that type on each call. Object
 * arguments pass through Text first.
 */
using System;
using log4net;
using Newtonsoft.Json;

namespace TalriLix.BaseUtils
{
    /// <summary>
    /// 日志记录(log4net)
    /// </summary>
    public static class Logger
    {
        private static readonly ILog Log = LogManager.GetLogger("TalriLix");

        /// <summary>
        /// 获取自定义名称的日志记录器
        /// </summary>
        public static ILog GetCustomLogger(string name)
        {
            return LogManager.GetLogger(name);
        }

        private static object Text(object msg)
        {
            // Strings, exceptions and null reach log4net unchanged; any other object is serialized
            // to JSON, e.g. new { Id = 3 } is logged as {"Id":3}.
            return msg is string || msg is Exception || msg == null ? msg : JsonConvert.SerializeObject(msg);
        }

        public static void Debug(object msg) { Log.Debug(Text(msg)); }

        public static void Debug(Type type, string msg, object data)
        {
            LogManager.GetLogger(type).Debug(msg + " " + Text(data));
        }

        public static void Info(object msg) { Log.Info(Text(msg)); }

        public static void Info(Type type, string msg) { LogManager.GetLogger(type).Info(msg); }

        public static void Warn(object msg) { Log.Warn(Text(msg)); }

        public static void Error(object msg) { Log.Error(Text(msg)); }

        public static void Fatal(object msg) { Log.Fatal(Text(msg)); }
    }
}
