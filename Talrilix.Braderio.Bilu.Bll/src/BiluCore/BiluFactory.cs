/*
 * Maps a BiluTypeEnum, or the type that BllxTranHelper.GetBiluTypebyId derives from a record id,
 * to a concrete BaseBilu subclass. Both overloads use the same six-way mapping. The id overload
 * passes the id to each constructor, and the other overload uses parameterless constructors.
 * Unmapped types throw a plain Exception rather than returning null.
 */
using System;
using Talrilix.braderio.Model.Bilu.Enum;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.Braderio.Bilu.Bll.Common;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore
{
    public static class BiluFactory
    {
        public static BaseBilu GetBilu(BiluTypeEnum biluType)
        {
            switch (biluType)
            {
                // This mapping must match the one in the id overload, so a new type needs a case
                // in both switches.
                case BiluTypeEnum.讯问犯罪嫌疑人:
                    return new BiluCore.ChildrenBilu.ThBilu();
                case BiluTypeEnum.询问被害人:
                    return new BiluCore.ChildrenBilu.ScThBilu();
                case BiluTypeEnum.询问证人:
                    return new BiluCore.ChildrenBilu.SlThBilu();
                case BiluTypeEnum.讯问鉴定人:
                    return new BiluCore.ChildrenBilu.JmThBilu();
                case BiluTypeEnum.二人同步录制:
                    return new BiluCore.ChildrenBilu.Xsxw2Bilu();
                case BiluTypeEnum.四人同步录制:
                    return new BiluCore.ChildrenBilu.Xsxw4Bilu();
                default:
                    throw new Exception("不支持的笔录类型：");
            }
        }

        /// <summary>
        /// The type is resolved from the id before any object is built, so an unsupported id fails
        /// before construction.
        /// </summary>
        public static BaseBilu GetBilu(string biId)
        {
            switch (BllxTranHelper.GetBiluTypebyId(biId))
            {
                case BiluTypeEnum.讯问犯罪嫌疑人:
                    return new BiluCore.ChildrenBilu.ThBilu(biId);
                case BiluTypeEnum.询问被害人:
                    return new BiluCore.ChildrenBilu.ScThBilu(biId);
                case BiluTypeEnum.询问证人:
                    return new BiluCore.ChildrenBilu.SlThBilu(biId);
                case BiluTypeEnum.讯问鉴定人:
                    return new BiluCore.ChildrenBilu.JmThBilu(biId);
                case BiluTypeEnum.二人同步录制:
                    return new BiluCore.ChildrenBilu.Xsxw2Bilu(biId);
                case BiluTypeEnum.四人同步录制:
                    return new BiluCore.ChildrenBilu.Xsxw4Bilu(biId);
                default:
                    throw new Exception("根据笔录ID获取的笔录类型不被支持！");
            }
        }
    }
}
