/*
 * Version 1 temperature metadata, inheriting all three columns from TemperatureObjectInfo
 * unchanged.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    #region Versioned Metadata Class

    public class TemperatureObjectInfoV1 : TemperatureObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
