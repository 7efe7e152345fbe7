namespace Talrilix.Model.Enum
{
    public enum ModuleType
    {
        /// <summary>
        /// Values run from 10001 to 10010 with no zero member, so default names none.
        /// </summary>
        Case = 10001, //案件
        Person = 10002, //人员
        Goods = 10003, //随案物品
        Bilu = 10004, //笔录
        WenShu = 10005, //法律文书
        BLAnalystLog = 10006, //笔录分析日志
        BLCooperate = 10007, //笔录协作
        BLAlliance = 10008, //笔录联动
        Template =10009,   //问话词库
        Notice = 10010, //公告
    }
}
