/*
 * Maps each record type to its translator and keeps one instance per type in a static dictionary.
 * Later calls with the same type therefore get the same shared object, so translators should hold
 * no per-call state. The shown ones have no fields. The lookup is checked twice, first without the
 * lock and again under ObjLock before an instance is created and added. Types outside the switch
 * throw.
 */
using System.Collections.Generic;
using TalriLix.BaseUtils;
using Talrilix.braderio.Model.Bilu.Enum;
using Talrilix.Model.Attribute;
using Talrilix.Report.ReportExport.Bilu.Frx.TranslateItem;

namespace Talrilix.Report.ReportExport.Bilu.Frx
{
    using System;

    public static class FrxDataTranslateFactory
    {
        /// <summary>
        /// Guards the second lookup, the creation and the Add, so that only one instance per type
        /// is stored.
        /// </summary>
        private static readonly object ObjLock = new object();
        private static readonly Dictionary<BiluTypeEnum, IFrxDataTranslate> InstanceDictionary = new Dictionary<BiluTypeEnum, IFrxDataTranslate>();

        public static IFrxDataTranslate CreateInstance(BiluTypeEnum biluType)
        {
            // The name lookup and the log line run on every call, including calls for unsupported
            // types.
            Logger.Info("Begin生成笔录：" + BiluTypeExtension.GetBiluName(biluType) + " 对应的转译类");
            if (!InstanceDictionary.TryGetValue(biluType, out var iRes))
            {
                lock (ObjLock)
                {
                    // Another thread may have added this type between the first check and taking
                    // the lock. Without this check, Add would throw on the duplicate key.
                    if (!InstanceDictionary.TryGetValue(biluType, out iRes))
                    {
                        switch (biluType)
                        {
                            case BiluTypeEnum.Th:
                                iRes = new ThFrxDataTranslate();
                                break;
                            case BiluTypeEnum.Scth:
                                iRes = new ScthFrxDataTranslate();
                                break;
                            case BiluTypeEnum.Slth:
                                iRes = new SlthFrxDataTranslate();
                                break;
                            case BiluTypeEnum.Jmth:
                                iRes = new JmthFrxDataTranslate();
                                break;
                            // Which class serves a type is set only by this switch, so the enum
                            // name and the class name need not match.
                            case BiluTypeEnum.Jddhs:
                                iRes = new Xw2FrxDataTranslate();
                                break;
                            case BiluTypeEnum.Xwbl:
                                iRes = new Xw4FrxDataTranslate();
                                break;
                            case BiluTypeEnum.ScJdXwbl:
                                iRes = new ScjdXwblDataTranslate();
                                break;
                            case BiluTypeEnum.ScJdXcbl:
                                iRes = new ScjdXcblDataTranslate();
                                break;
                            default:
                                // Nothing is cached for an unsupported type, so every later call
                                // for it throws again.
                                throw new Exception("不支持的笔录模板：" + biluType);
                        }

                        InstanceDictionary.Add(biluType, iRes);
                    }
                }
            }

            return iRes;
        }
    }
}
