/*
 * Plain property bag for one operation-log entry, with nested enums Actions and Module naming
 * operation and module kinds; it holds no logic.
 */
namespace TalriLix.BaseDAL.InnerApi
{
    /// <summary>
    /// 操作日志，序列化后随请求放在opLog字段中
    /// </summary>
    public class ActionLogInfo
    {
        public enum Actions
        {
            OperFind,
            OperIns
        }

        public enum Module
        {
            ModVoice
        }

        public string OperType { get; set; }

        public string OperDesc { get; set; }

        public string ModuleType { get; set; }

        public string softVersion { get; set; }

        public string terminalId { get; set; }
    }
}
