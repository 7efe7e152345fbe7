/*
 * Changes the application's current input language among those installed in Windows. One method
 * cycles to the next installed language, one selects by layout name, and one picks the first
 * language whose handle prints without a minus sign; each logs any exception instead of throwing.
 */
using System;
using System.Windows.Forms;
using TalriLix.BaseUtils;

namespace Talrilix.Utils
{
    /// <summary>
    /// 输入法工具类
    /// </summary>
    public class InputLanguages
    {
        /// <summary>
        /// 切换输入法
        /// </summary>
        public static void InputLanguagesChange()
        {
            try
            {
                int inputCount = InputLanguage.InstalledInputLanguages.Count;
                // A current language that is not in the list gives -1, which the increment turns
                // into 0.
                int inputLength = InputLanguage.InstalledInputLanguages.IndexOf(InputLanguage.CurrentInputLanguage);
                inputLength++;
                // Wraps past the end: with 3 installed and the current one at index 2, the next
                // index 3 equals the count and becomes 0.
                if (inputLength == inputCount)
                {
                    inputLength = 0;
                }
                InputLanguage.CurrentInputLanguage = InputLanguage.InstalledInputLanguages[inputLength];
            }
            catch (Exception ex)
            {
                Logger.Fatal("设置输入法出错："+ex);
            }
        }

        /// <summary>
        /// 设置输入法的语言
        /// 当前输入法与指定输入法不同时，切换为指定输入法
        /// </summary>
        /// <param name="SetLanguage"></param>
        public static void SetLanguages(string SetLanguage)
        {
            try
            {
                if (InputLanguage.CurrentInputLanguage.LayoutName != SetLanguage)
                {
                    // There is no break, so if several installed languages share the layout name,
                    // the last one is selected; if none match, nothing changes.
                    foreach (InputLanguage la in InputLanguage.InstalledInputLanguages)
                    {
                        if (la.LayoutName == SetLanguage)
                        {
                            InputLanguage.CurrentInputLanguage = la;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Fatal("设置输入法出错：" + ex);
            }
        }

        /// <summary>
        /// 设置系统输入法为英文输入法[2017-03-20]
        /// </summary>
        public static void SetEnLanguages()
        {
            try
            {
                System.Windows.Forms.InputLanguageCollection langList = System.Windows.Forms.InputLanguage.InstalledInputLanguages;
                System.Windows.Forms.InputLanguage language = null;
                foreach (System.Windows.Forms.InputLanguage lang in langList)
                {
                    // IntPtr.ToString prints the handle in decimal, so this keeps the first
                    // language whose handle value is not negative; if there is none, language
                    // stays null and is still assigned.
                    if (lang.Handle.ToString().IndexOf("-") < 0)
                    {
                        language = lang;
                        break;
                    }
                }
                System.Windows.Forms.InputLanguage.CurrentInputLanguage = language;
            }
            catch (Exception ex)
            {
                Logger.Fatal("设置输入法出错：" + ex);
            }
        }
    }
}
