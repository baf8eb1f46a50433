/*
 * Version 1 location cleaning metadata, inheriting every column from LocationCleaningObjectInfo
 * unchanged.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    #region Versioned Metadata Class

    public class LocationCleaningObjectInfoV1 : LocationCleaningObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
