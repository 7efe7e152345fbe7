/*
 * Maps a template name to the translator that fills its Word template. In the switch, every name,
 * including the one listed case, gets a DefaultTranslateItem.
 */
using System.Collections.Generic;
using Talrilix.Report.ReportExport.Wenshu.Word.Translate.TranslateItems;

namespace Talrilix.Report.ReportExport.Wenshu.Word.Translate
{
    public class DataTranslateFactory
    {
        /// <summary>
        /// 检测策略对象
        /// </summary> 
        private static readonly Dictionary<string, IDataTranslate> InstanctDictionary = new Dictionary<string, IDataTranslate>();

        private static readonly object ObjLock = new object();

        /// <summary>
        /// A name already in InstanctDictionary returns the stored translator; otherwise one is
        /// chosen under ObjLock. A null mbmc makes TryGetValue throw ArgumentNullException before
        /// the lock is taken.
        /// </summary>
        public static IDataTranslate CreateInstance(string mbmc)
        {
            IDataTranslate excute;
            if (!InstanctDictionary.TryGetValue(mbmc, out excute))
            {
                lock (ObjLock)
                {
                    if (!InstanctDictionary.TryGetValue(mbmc, out excute))
                    {
                        switch (mbmc)
                        {
                            case "初步核实呈批表":
                                excute = new DefaultTranslateItem();
                                break;

                            default:
                                excute = new DefaultTranslateItem();
                                break;
                        }
                    }
                }
            }
            return excute;
        }
    }
}
