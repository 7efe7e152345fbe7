/*
 * Dialog and Clob are the two values; Normal and the Chinese-named member both alias Dialog.
 */
using System;

namespace Talrilix.braderio.Model.Bilu.Enum
{
    public enum BiluContentStyle
    {
        Dialog = 1,
        Clob = 2,
        Normal = Dialog,
        常规问答式 = Dialog,
    }

   
}
