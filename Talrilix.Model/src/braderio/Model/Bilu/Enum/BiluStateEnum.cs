/*
 * Record states numbered from New = 0; ReadOnly aliases View and 复用 aliases NewRepeat.
 */
using System;

namespace Talrilix.braderio.Model.Bilu.Enum
{
    public enum BiluStateEnum
    {
        New = 0,
        Starting, 
        Modify,
        View,
        Finish,
        Delete,
        NewRepeat,
        ReadOnly = View,
        复用 = NewRepeat
    }
}
