/*
 * Plain key and value holder for one multipart form field.
 */
namespace TalriLix.BaseDAL.InnerApi
{
    /// <summary>
    /// multipart表单项，Value为FileItem时作为文件上传
    /// </summary>
    public class FormItemModel
    {
        public string Key { get; set; }

        public object Value { get; set; }
    }
}
