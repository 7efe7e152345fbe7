/*
 * Hands out one Word data translator per record type. Each translator is created on first request
 * and kept in a static dictionary for the life of the process, so every caller asking for a type
 * shares the same instance.
 */
using Talrilix.braderio.Model.Bilu.Enum;
using Talrilix.Report.ReportExport.Bilu.Frx;
using Talrilix.Report.ReportExport.Bilu.Word.Translate.TranslateItems;
using System;
using System.Collections.Generic;

namespace Talrilix.Report.ReportExport.Bilu.Word.Translate
{
    public static class DataTranslateFactory
    {
        /// <summary>
        /// 同步锁
        /// </summary>
        private static readonly object ObjLock = new object();

        /// <summary>
        /// Shared across threads and written only while ObjLock is held.
        /// </summary>
        private static readonly Dictionary<BiluTypeEnum, IDataTranslate> InstanceDictionary = new Dictionary<BiluTypeEnum, IDataTranslate>();
        public static IDataTranslate CreateInstance(BiluTypeEnum biluType)
        {
            // The first lookup runs without the lock, so cached types are returned without
            // locking. The second lookup, under ObjLock, stops two threads that both missed from
            // creating and adding the same type, which would make Add throw.
            if (!InstanceDictionary.TryGetValue(biluType, out IDataTranslate instance))
            {
                lock (ObjLock)
                {
                    if (!InstanceDictionary.TryGetValue(biluType, out instance))
                    {
                        switch (biluType)
                        {
                            case BiluTypeEnum.Jjxw2:
                                instance = new Jjxw2DataTranslate();
                                break;
                            case BiluTypeEnum.Jjxw4:
                                instance = new Jjxw4DataTranslate();
                                break;
                            case BiluTypeEnum.JJTH:
                                instance = new JjthDataTranslate();
                                break;
                            case BiluTypeEnum.SCTH:
                                instance = new scthDataTranslate();
                                break;
                            case BiluTypeEnum.SLTH:
                                instance = new slthDataTranslate();
                                break;
                            case BiluTypeEnum.JMTH:
                                instance = new jmthDataTranslate();
                                break;
                            // An unmapped type throws before anything is cached, so every later
                            // request for it throws again.
                            default:
                                throw new Exception("不支持的笔录模板：" + biluType);
                        }
                        InstanceDictionary.Add(biluType, instance);
                    }
                }
            }
            return instance;
        }

    }
}
