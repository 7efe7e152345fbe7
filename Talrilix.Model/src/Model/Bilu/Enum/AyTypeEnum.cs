/*
 * Case-cause categories with six-digit codes and Description texts; All (0) and the search entry
 * (-1) fall outside those codes.
 */
using System;
using System.ComponentModel;

namespace Talrilix.Model.Bilu.Enum
{
    public enum AyTypeEnum
    {
        All=0,
        [Description("违纪行为")]
        Wjxw = 131000,
        [Description("职务犯罪")]
        Zwfz = 132000,
        [Description("职务违法")]
        Zwwf = 133000,
        [Description("搜索")]
        搜索 = -1,
    }
}
