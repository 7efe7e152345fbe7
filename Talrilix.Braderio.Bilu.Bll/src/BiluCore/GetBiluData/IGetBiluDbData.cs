/*
 * Declares one operation taking a biluId and a BiluDataCache, reporting its outcome as a
 * BllResponse.
 */
using TalriLix.BaseBLL.Common;
using Talrilix.braderio.Model.Bilu.Entity;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore.GetBiluData
{
    public interface IGetBiluDbData
    {
        BllResponse GetBiluData(string biluId, BiluDataCache cache);

    }

}
