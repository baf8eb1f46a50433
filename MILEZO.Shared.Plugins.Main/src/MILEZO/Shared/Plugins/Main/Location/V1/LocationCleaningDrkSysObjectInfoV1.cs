/*
 * Version 1 metadata for LocationCleaningDrkSysObjectInfo, adding and overriding no columns.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    #region Versioned Metadata Class

    public class LocationCleaningDrkSysObjectInfoV1 : LocationCleaningDrkSysObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
