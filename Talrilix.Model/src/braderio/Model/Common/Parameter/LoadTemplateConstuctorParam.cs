/*
 * Carries a BiluTypeEnum and an XwdxBh as public fields, not properties.
 */
using Talrilix.braderio.Model.Bilu.Enum;

namespace Talrilix.braderio.Model.Common.Parameter
{
    public class LoadTemplateConstuctorParam
    {
        public BiluTypeEnum BiluType;

        public string XwdxBh;
    }
}
