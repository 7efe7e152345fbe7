/*
 * Database operation kinds numbered 0 to 3, from Insert to Select.
 */
using System;

namespace Talrilix.braderio.Model.Bilu.Enum
{
    public enum DbOperationEnum
    {
        Insert =0,
        Update,
        Delete,
        Select,
    }
}
