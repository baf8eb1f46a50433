/*
 * Extends TemperatureObjectInfo directly rather than TemperatureObjectInfoV1 and overrides
 * nothing, so it reports the same values as V1.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    #region Versioned Metadata Class

    public class TemperatureObjectInfoV2 : TemperatureObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
