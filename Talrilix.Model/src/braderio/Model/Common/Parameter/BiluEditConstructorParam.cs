/*
 * Gathers the inputs for one edit as settable properties. The two enums come from different
 * namespaces. BiluType starts as BlankBl, and every other member stays null or default until set.
 */
using Talrilix.braderio.Model.Common.Core;
using System;
using Talrilix.Model.Bilu.Enum;

namespace Talrilix.braderio.Model.Common.Parameter
{
    public class BiluEditConstructorParam
    {
        public string Xwdxlx { get; set; }

        public string AjCode { get; set; }

        public string AjName { get; set; }

        public string AJAy { get; set; }

        public string Afsj { get; set; }

        public string Ajid { get; set; }

        /// <summary>
        /// This enum comes from Talrilix.Model.Bilu.Enum, not from the braderio namespace that BiluType
        /// uses.
        /// </summary>
        public BiluSourceTypeEnum Ajzl { get; set; }

        /// <summary>
        /// RyInfo holds a whole T_Core_RY object and is null unless the caller assigns one.
        /// </summary>
        public T_Core_RY RyInfo { get; set; }

        public string Xtid { get; set; }

        /// <summary>
        /// The initializer makes BlankBl the value when a caller sets nothing.
        /// </summary>
        public Talrilix.braderio.Model.Bilu.Enum.BiluTypeEnum BiluType { get; set; } = Talrilix.braderio.Model.Bilu.Enum.BiluTypeEnum.BlankBl;
    }
}
