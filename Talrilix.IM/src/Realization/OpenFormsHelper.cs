/*
 * Finds a form among Application.OpenForms by its exact runtime type and its Name property.
 */
using System;
using System.Windows.Forms;

namespace Talrilix.IM.Realization
{
    /// <summary>
    /// 查找已打开的窗体
    /// </summary>
    public static class OpenFormsHelper
    {
        /// <summary>
        /// 按类型与窗体名称（聊天窗体的名称为群ID或用户ID）查找
        /// </summary>
        public static Form FindOpenForm(Type type, string name)
        {
            FormCollection forms = Application.OpenForms;
            for (int i = 0; i < forms.Count; i++)
            {
                // GetType() equality means a subclass of type does not match. The first match in
                // OpenForms order is returned.
                if (forms[i].GetType() == type && forms[i].Name == name)
                {
                    return forms[i];
                }
            }
            // Null means no such form is open.
            return null;
        }
    }
}
