/*
 * Fills placeholders in an Aspose.Words document from a key-to-value dictionary. Replace formats
 * each key with AsposeConstant.StringmatchDefaultFormat, then sends Paragraph-typed values to
 * ReplaceParagraph and every other value to ReplaceString. Both methods change the document held
 * by the WordTemplate base, so Replace has to run before Save for the changes to reach the output.
 */
using System.Collections.Generic;
using Aspose.Words;
using Talrilix.Report.ReportExport.Bilu.Word.Model;

namespace Talrilix.Report.ReportExport.Bilu.Word.Replace
{
    /// <summary>
    /// 按字典把模板中的占位符（AsposeConstant.StringmatchDefaultFormat，如 &lt;姓名&gt;）替换为对应的值
    /// </summary>
    public class TemplateMergefield : WordTemplate
    {
        /// <summary>
        /// Held by reference, so entries added to the caller's dictionary before Replace are still
        /// processed.
        /// </summary>
        private readonly Dictionary<string, AsposeReplaceValue> _values;

        public TemplateMergefield(Document document, Dictionary<string, AsposeReplaceValue> values) : base(document)
        {
            _values = values;
        }

        public void Replace()
        {
            foreach (var item in _values)
            {
                string field = string.Format(AsposeConstant.StringmatchDefaultFormat, item.Key);
                // A failed 'as' cast gives null, so a Paragraph-typed value that is not an
                // AsposeParagraphInfo only clears its placeholder in ReplaceParagraph.
                if (item.Value.ValueType == AsposeReplaceValueType.Paragraph)
                {
                    ReplaceParagraph(field, item.Value.Value as AsposeParagraphInfo);
                }
                else
                {
                    ReplaceString(field, item.Value);
                }
            }
        }

        private void ReplaceString(string field, AsposeReplaceValue value)
        {
            Font current = CurrentDocument.Range.GetFont(field);
            // A null font from GetFont skips the entry and leaves the document unchanged.
            if (current == null)
            {
                return;
            }
            // A null value becomes an empty string, which the blank check below counts as blank.
            string text = value.Value?.ToString() ?? string.Empty;
            //标记为空行的内容删除整行
            if (AsposeHelper.DeleteLine(value.Tag) && text.Trim(AsposeConstant.CharSpace, AsposeConstant.CharSbcCase).Length == 0)
            {
                // Blank means nothing is left after trimming CharSpace and CharSbcCase, so a value
                // made only of those characters also removes its paragraph.
                CurrentDocument.Range.RemoveParagraphs(field);
                return;
            }
            var run = new Run(CurrentDocument, text);
            if (value.Tag.ContainsKey(AsposeReplaceValueTagType.FontSize))
            {
                // The new size is derived from the placeholder's own size through
                // AsposeHelper.FontSize; without this tag the run is not given that size.
                run.Font.Size = AsposeHelper.FontSize(current.Size, value.Tag);
            }
            AsposeHelper.FontConfig(run.Font, value.Tag);
            CurrentDocument.Range.Replace(field, new List<Run> { run });
        }

        private void ReplaceParagraph(string field, AsposeParagraphInfo info)
        {
            // A null info or RemoveField clears only the placeholder text and keeps its paragraph,
            // while RemoveParagraph below removes the paragraphs that contain it.
            if (info == null || info.OptionType == ParagraphOptionType.RemoveField)
            {
                CurrentDocument.Range.Replace(field, string.Empty);
                return;
            }
            if (info.OptionType == ParagraphOptionType.RemoveParagraph)
            {
                CurrentDocument.Range.RemoveParagraphs(field);
                return;
            }
            var runs = new List<Run>();
            // Queue order sets the run order, and a null Contents replaces the placeholder with no
            // runs.
            foreach (var content in info.Contents ?? new Queue<KeyValuePair<string, WenshuFont>>())
            {
                var run = new Run(CurrentDocument, content.Key);
                var font = content.Value;
                // When Switch is on, Underline and StrikeThrough are always copied, while Name,
                // Size and Scaling change only when they are set (non-empty, above 0).
                if (font != null && font.Switch)
                {
                    if (!string.IsNullOrEmpty(font.Name))
                    {
                        run.Font.Name = font.Name;
                    }
                    if (font.Size > 0)
                    {
                        run.Font.Size = font.Size;
                    }
                    run.Font.Underline = font.Underline;
                    if (font.Scaling > 0)
                    {
                        run.Font.Scaling = font.Scaling;
                    }
                    run.Font.StrikeThrough = font.StrikeThrough;
                }
                runs.Add(run);
            }
            CurrentDocument.Range.Replace(field, runs);
        }
    }
}
