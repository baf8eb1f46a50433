/*
 * Extends LocationDisinfectionObjectInfo directly, so it lacks V1's CleaningSubstanceId column and
 * V1's DisinfectantId override.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    #region Versioned Metadata Class

    public class DisinfectionObjectInfoV2 : LocationDisinfectionObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
