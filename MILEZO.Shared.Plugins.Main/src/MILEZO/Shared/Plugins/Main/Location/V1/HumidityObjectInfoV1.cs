/*
 * Version 1 humidity metadata, inheriting every column from HumidityObjectInfo unchanged.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    #region Versioned Metadata Class

    public class HumidityObjectInfoV1 : HumidityObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
