/*
 * Extends HumidityObjectInfo directly rather than HumidityObjectInfoV1, and overrides no column.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    #region Versioned Metadata Class

    public class HumidityObjectInfoV2 : HumidityObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
