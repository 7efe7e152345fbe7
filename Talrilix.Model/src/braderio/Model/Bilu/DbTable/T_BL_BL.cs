using Talrilix.Model.Bilu.Attribute;
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace Talrilix.braderio.Model.Bilu.DbTable
{
    /// <summary>
    /// 笔录(T_BL_BL)
    /// </summary>

    [Serializable]
    [Description("T_BL_BL")]
    public class T_BL_BL
    {
        #region 实体属性
            /// <summary>
        /// Id
        /// </summary>        
        [SqlBuilder(DbFiledName = "id", PrimaryKey = "id")]
        public string Id { get; set; }

        /// <summary>
        /// 案件录页
        /// </summary>        
        [SqlBuilder(DbFiledName = "ajid")]
        public string Ajid { get; set; }

        /// <summary>
        /// 笔录类型
        /// </summary>        
        [SqlBuilder(DbFiledName = "bllx")]
        public string Bllx { get; set; }

        /// <summary>
        /// 笔录详细类型
        /// </summary>        
        [SqlBuilder(DbFiledName = "whdd")]
        public string Whdd { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>        
        [SqlBuilder(DbFiledName = "kssj")]
        public string Kssj { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>        
        [SqlBuilder(DbFiledName = "jssj")]
        public string Jssj { get; set; }

        /// <summary>
        /// 问题次数
        /// </summary>        
        [SqlBuilder(DbFiledName = "xwcs")]
        public string Xwcs { get; set; }

        /// <summary>
        /// 庭审记录类型
        /// </summary>        
        [SqlBuilder(DbFiledName = "xwdxlx")]
        public string Xwdxlx { get; set; }

        /// <summary>
        /// 答复折叠标志
        /// </summary>        
        [SqlBuilder(DbFiledName = "dafs")]
        public string Dafs { get; set; }

        /// <summary>
        /// 损余面单折叠标志
        /// </summary>        
        [SqlBuilder(DbFiledName = "symd")]
        public string Symd { get; set; }

        /// <summary>
        /// 笔录生成方式
        /// </summary>        
        [SqlBuilder(DbFiledName = "xwfs")]
        public string Xwfs { get; set; }

        /// <summary>
        /// 笔录讯问
        /// </summary>        
        [SqlBuilder(DbFiledName = "tzjxfs")]
        public string Tzjxfs { get; set; }

        /// <summary>
        /// 特征记录方式
        /// </summary>        
        [SqlBuilder(DbFiledName = "tzjg")]
        public string Tzjg { get; set; }

        /// <summary>
        /// 业务组
        /// </summary>        
        [SqlBuilder(DbFiledName = "yyz")]
        public string Yyz { get; set; }

        /// <summary>
        /// 笔录变更次数
        /// </summary>        
        [SqlBuilder(DbFiledName = "blbgcs")]
        public string Blbgcs { get; set; }

        /// <summary>
        /// 完成状态
        /// </summary>        
        [SqlBuilder(DbFiledName = "wczt")]
        public string Wczt { get; set; }

        /// <summary>
        /// 删除标志
        /// </summary>        
        [SqlBuilder(DbFiledName = "scbz")]
        public string Scbz { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>        
        [SqlBuilder(DbFiledName = "cjr")]
        public string Cjr { get; set; }

        /// <summary>
        /// 创建单位名称
        /// </summary>        
        [SqlBuilder(DbFiledName = "cjdwmc")]
        public string Cjdwmc { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>        
        [SqlBuilder(DbFiledName = "cjsj")]
        public string Cjsj { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>        
        [SqlBuilder(DbFiledName = "xgr")]
        public string Xgr { get; set; }

        /// <summary>
        /// 修改单位名称
        /// </summary>        
        [SqlBuilder(DbFiledName = "xgdwmc")]
        public string Xgdwmc { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>        
        [SqlBuilder(DbFiledName = "xgsj")]
        public string Xgsj { get; set; }

        /// <summary>
        /// 接警单位名称
        /// </summary>        
        [SqlBuilder(DbFiledName = "jcdxmc")]
        public string Jcdxmc { get; set; }

        /// <summary>
        /// 到达时间
        /// </summary>        
        [SqlBuilder(DbFiledName = "ddsj")]
        public string Ddsj { get; set; }

        /// <summary>
        /// 问答内容
        /// </summary>        
        [SqlBuilder(DbFiledName = "wdnr")]
        public string Wdnr { get; set; }

        /// <summary>
        /// 警情编号
        /// </summary>        
        public string Jqbh { get; set; }

        /// <summary>
        /// 工作人员1姓名
        /// </summary>        
        [SqlBuilder(DbFiledName = "gzry1xm")]
        public string Gzry1Xm { get; set; }

        /// <summary>
        /// 工作人员2姓名
        /// </summary>        
        [SqlBuilder(DbFiledName = "gzry2xm")]
        public string Gzry2Xm { get; set; }

        /// <summary>
        /// 工作人员3姓名
        /// </summary>        
        [SqlBuilder(DbFiledName = "gzry3xm")]
        public string Gzry3Xm { get; set; }

        /// <summary>
        /// 工作人员4姓名
        /// </summary>        
        [SqlBuilder(DbFiledName = "gzry4xm")]
        public string Gzry4Xm { get; set; }

        /// <summary>
        /// 工作人员1单位
        /// </summary>        
        [SqlBuilder(DbFiledName = "gzry1dw")]
        public string Gzry1Dw { get; set; }

        /// <summary>
        /// 工作人员2单位
        /// </summary>        
        [SqlBuilder(DbFiledName = "gzry2dw")]
        public string Gzry2Dw { get; set; }

        /// <summary>
        /// 工作人员3单位
        /// </summary>        
        [SqlBuilder(DbFiledName = "gzry3dw")]
        public string Gzry3Dw { get; set; }

        /// <summary>
        /// 密码
        /// </summary>        
        [SqlBuilder(DbFiledName = "pwd")]
        public string Pwd { get; set; }

        /// <summary>
        /// 密码创建人
        /// </summary>        
        [SqlBuilder(DbFiledName = "pwdCreateUser")]
        public string PwdCreateUser { get; set; }

        /// <summary>
        /// 密码创建时间
        /// </summary>        
        [SqlBuilder(DbFiledName = "pwdCreateTime")]
        public string PwdCreateTime { get; set; }

        /// <summary>
        /// 问答对象类型
        /// </summary>     
        [SqlBuilder(DbFiledName = "xwdxBh")]
        public string XwdxBh { get; set; }

        /// <summary>
        /// 是否受侵害人
        /// </summary>        
        [SqlBuilder(DbFiledName = "sfsc")]
        public string Sfsc { get; set; }

        /// <summary>
        /// 死亡标志
        /// </summary>        
        [SqlBuilder(DbFiledName = "sffx")]
        public string Sffx { get; set; }

        /// <summary>
        /// 笔录签字标志
        /// </summary>        
        [SqlBuilder(DbFiledName = "Zfjs")]
        public string Zfjs { get; set; }

        /// <summary>
        /// 系统Id
        /// </summary>        
        [SqlBuilder(DbFiledName = "xtid")]
        public string Xtid { get; set; }

        /// <summary>
        /// 业务组2
        /// </summary>        
        [SqlBuilder(DbFiledName = "yyz2")]
        public string Yyz2 { get; set; }

        /// <summary>
        /// 附件id
        /// </summary>        
        [SqlBuilder(DbFiledName = "fjh")]
        public string Fjh { get; set; }

        /// <summary>
        /// 双版表示回答是否有过修改， 0--否， 1--是
        /// </summary>      
        [JsonProperty("sfsq")]
        public string Sfsq { get; set; }
        #endregion

        /// <summary>
        /// 序号
        /// </summary>
        public string XH { get; set; }

        /// <summary>
        /// 案件名称
        /// </summary>
        public string Ajmc { get; set; }

        /// <summary>
        /// 案件编号
        /// </summary>
        public string Ajbh { get; set; }

        /// <summary>
        /// 案件种类：1正常案件，2用来接扩展数据
        /// </summary>
        public string Ajzl { get; set; }

        /// <summary>
        /// 人员姓名
        /// </summary>
        public string Xm { get; set; }

        /// <summary>
        /// 工作人员
        /// </summary>
        public string GzryXm { get; set; }

        /// <summary>
        /// 笔录类型
        /// </summary>
        public string BllxShow { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string KssjShow { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string JssjShow { get; set; }

        /// <summary>
        /// This is display text for Sfsc and is not stored.
        /// </summary>
        public string SfscShow { get; set; }

        /// <summary>
        /// These properties have no attribute, so they are neither columns nor renamed in JSON.
        /// </summary>
        public string A1 { get; set; }

        public string A2 { get; set; }
        public string A3 { get; set; }
    }
}
