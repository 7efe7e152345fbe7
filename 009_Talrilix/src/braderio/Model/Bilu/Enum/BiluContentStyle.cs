using System;

namespace Talrilix.braderio.Model.Bilu.Enum
{
    public enum BiluContentStyle
    {
        Dialog = 1,
        Clob = 2,
    }

   
}
