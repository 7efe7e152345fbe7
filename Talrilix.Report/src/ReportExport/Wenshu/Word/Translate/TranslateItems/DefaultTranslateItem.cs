/*
 * Translator with no template-specific values: its empty dictionary means only the configured
 * FieldItems, added by TranslateCommonAfter, fill the template.
 */
using System.Collections.Generic;
using Talrilix.Report.ReportExport.Bilu.Word.Model;
using Talrilix.Report.ReportExport.Wenshu.Common;

namespace Talrilix.Report.ReportExport.Wenshu.Word.Translate.TranslateItems
{
    public class DefaultTranslateItem : WordDataWenshuTranslate
    {
        protected override Dictionary<string, AsposeReplaceValue> TranslateDef(ReportTranslateParam4Wenshu param)
        {
            return new Dictionary<string, AsposeReplaceValue>();
        }
    }
}
